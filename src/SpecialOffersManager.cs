using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Time-limited offers: each starts at its first view and runs, across sessions, for its duration.
/// </summary>
public class SpecialOffersManager
{
    private const string PurchasedKey = "SpecialOfferPurchased_";
    private const string StartKey = "SpecialOfferStart_";

    public static SpecialOffersManager Instance;

    private readonly List<SpecialOfferConfig> offers;
    private readonly HashSet<string> shownThisSession = new HashSet<string>();

    public SpecialOffersManager(List<SpecialOfferConfig> offers)
    {
        this.offers = offers;
    }

    /// <summary>
    /// The open offer view, else null.
    /// </summary>
    public UIView ActiveOfferView { get; private set; }

    /// <summary>
    /// The store's purchase flow is not part of this code; only its recorded answer is read here.
    /// </summary>
    public static bool HasOfferBeenPurchased(string id)
    {
        return PlayerPrefs.GetInt(PurchasedKey + id) == 1;
    }

    public bool WasViewShownThisSession(string id)
    {
        return shownThisSession.Contains(id);
    }

    /// <summary>
    /// "hh:mm:ss" of the time left, rounded down to whole seconds; the whole duration before the first view,
    /// "00:00:00" once it is over or for an unknown id.
    /// </summary>
    public string GetRemainingTimeOnSpecialOfferAsString(string id)
    {
        var offer = offers.Find(o => o.Id == id);
        if (offer == null)
            return "00:00:00";
        var remaining = TimeSpan.FromSeconds(offer.DurationSeconds);
        var start = PlayerPrefs.GetString(StartKey + id);
        if (start != string.Empty)
            remaining -= DateTime.UtcNow - DateTime.Parse(start, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        if (remaining <= TimeSpan.Zero)
            return "00:00:00";
        return string.Format("{0:00}:{1:00}:{2:00}", (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
    }

    public IEnumerator ShowOfferView(string offerId, Action onClosed)
    {
        if (PlayerPrefs.GetString(StartKey + offerId) == string.Empty)
            PlayerPrefs.SetString(StartKey + offerId, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        shownThisSession.Add(offerId);
        var view = UIViewManager.Instance.ShowView<UIView>(offers.Find(o => o.Id == offerId));
        view.gameObject.name = offerId + "View";
        ActiveOfferView = view;
        // Close deactivates the view.
        while (view.gameObject.activeSelf)
            yield return null;
        ActiveOfferView = null;
        if (onClosed != null)
            onClosed();
    }
}
