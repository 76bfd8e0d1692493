/*
 * Adapts a shared cross-promotion base to this game by supplying its configuration, level
 * progress, asset bundles and lives count, and offers a promotion popup to the map's popup flow.
 * The constructor loads the current config, subscribes to game events and config updates, and
 * registers the instance with the map popup manager. A level win shortly before the configured
 * level threshold triggers the base's promotion check. Once the threshold is reached, the popup
 * can be queued, and the button appears only after the promotion view has been shown.
 */
using System.Collections;
using System.Collections.Generic;
using Tactile;
using VelviNia.CrossPromotion.Configuration;
using VelviNia.CrossPromotion.Core;
using VelviNia.CrossPromotion.View;
using VelviNia.Foundation;
using VelviNia.TactileCloud.AssetBundles;
using PuzzleGame;
using UnityEngine;

public class CrossPromotionManager : CrossPromotionManagerBase, MapPopupManager.IMapPopup
{
    private readonly ConfigurationManager configurationManager;
    private static readonly string campaignContext = "BBB";
    public override string CAMPAIGN_CONTEXT => campaignContext;
    public CrossPromotionManager(AdManagerBase adManagerBase, ConfigurationManager configurationManager,
        AssetBundleManager assetBundleManager, IAssetBundleDownloader assetBundleDownloader) : base(adManagerBase,
        assetBundleManager, assetBundleDownloader, campaignContext)
    {
        this.configurationManager = configurationManager;
        UpdateConfiguration(configurationManager.GetConfig<CrossPromotionConfig>());
        GameEventManager.Instance.OnGameEvent += HandleGameEvent;
        configurationManager.ConfigurationUpdated += ConfigurationUpdatedHandler;
        MapPopupManager.Instance.RegisterPopupObject(this);
    }

    public static new CrossPromotionManager Instance => CrossPromotionManagerBase.Instance as CrossPromotionManager;
    
    /// <summary>
    /// A new promotion is selected and the view count stored only when the base reports one is
    /// needed. The view is shown in either case.
    /// </summary>
    public IEnumerator ShowPopup(bool activatedByTheUser, AdGroupContext context) {
        if (NeedToGetNewPromotion()) {
            yield return WaitForSelectPromotion();
            TactilePlayerPrefs.SetInt(LAST_PROMOTION_VIEWS_KEY, currentPromotionViews);
        }

        yield return ShowPromotionView(null, activatedByTheUser, context);
    }

    public void TryShowPopup(int unlockedLevelIndex, MapPopupManager.PopupFlow popupFlow)
    {
        if (ShouldShowPopup())
        {
            // The string argument depends on a conversion to AdGroupContext.
            popupFlow.AddPopup(ShowPopup(false, "Popup"));
        }
    }

    private bool ShouldShowPopup()
    {
        return currentPromotion != null && !currentPromotion.isInstalled && 
                Config != null &&
                PlayerState.FarthestUnlockedLevelHumanNumber >= Config.LevelNrRequired;
    }

    /// <summary>
    /// Unlike ShouldShowPopup, this also requires a button object and a view that was already
    /// shown.
    /// </summary>
    public bool ShouldShowPromotionButton => currentPromotion != null 
        && !currentPromotion.isInstalled 
        && currentPromotionButton != null && Config != null 
        && GetFarthestUnlockedLevelNr() >= Config.LevelNrRequired
        && currentPromotion.wasViewShown;

    private void ConfigurationUpdatedHandler() 
    {
        UpdateConfiguration(configurationManager.GetConfig<CrossPromotionConfig>());
    }

    protected override void HandleGameEvent(GameEvent e) {
        // With LevelNrRequired 10, the check runs on a win when the farthest unlocked level is 8.
        if (e.type == GameEvent.Type.LEVEL_WON && Config != null && GetFarthestUnlockedLevelNr() == Config.LevelNrRequired - 2) {
            VerifyPromotionsToHandle();
        }
    }
    
    protected override int GetFarthestUnlockedLevelNr() {
        return PlayerState.FarthestUnlockedLevelHumanNumber;
    }

    protected override Dictionary<string, AssetBundleInfo> GetAvailableAssetBundles() {
        return ManagerRepository.Get<AssetBundleManager>().AvailableAssetBundles;
    }

    protected override bool IsOutOfLives() {
        // Zero or negative lives both count as out of lives.
        return InventoryManager.Instance.Lives <= 0;
    }
}
