/*
 * A right-side map button that shows a live countdown for one special offer. Init supplies the
 * offer id. Until then the button stays hidden and its countdown is left unchanged.
 */
using UnityEngine;

public class SpecialOfferSideButton : SideMapButton
{
    public UILabel countdown;
    private string offerId = string.Empty;

    public override AreaSide Side { get { return AreaSide.Right; } }

    /// <summary>
    /// Hidden when the offer is bought or its remaining time reads "00:00:00".
    /// </summary>
    public override bool VisibilityChecker(object data)
    {
        if (string.IsNullOrEmpty(offerId))
            return false;

        if (SpecialOffersManager.HasOfferBeenPurchased(offerId))
            return false;

        // The open view is matched by name, so offer "x" stays hidden while a view named "xView"
        // is active.
        return SpecialOffersManager.Instance.WasViewShownThisSession(offerId) &&
            (
                SpecialOffersManager.Instance.ActiveOfferView == null ||
                SpecialOffersManager.Instance.ActiveOfferView.name != (offerId + "View")
            ) &&
            SpecialOffersManager.Instance.GetRemainingTimeOnSpecialOfferAsString(offerId) != "00:00:00";
    }

    public void Init(string pOfferId)
    {
        offerId = pOfferId;
    }

    public override Vector2 Size { get { return Vector2.zero; } }
    public override object Data { get { return null; } }

    protected override void UpdateOncePerSecond()
    {
        if (!string.IsNullOrEmpty(offerId))
        {
            countdown.text = SpecialOffersManager.Instance.GetRemainingTimeOnSpecialOfferAsString(offerId);
        }
    }

    private void Clicked(UIEvent e)
    {
        // Starts the offer view through the fiber pool.
        FiberCtrl.Pool.Run(SpecialOffersManager.Instance.ShowOfferView(offerId, null), false);
    }
}
