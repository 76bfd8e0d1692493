/*
 * Answers the ad manager's state queries from game state: Fyber setup and interstitials follow the
 * RequestControl flags, banners are always allowed, pausing or resuming the game pauses or resumes
 * music, and ad configuration comes from ConfigurationManager.
 */
using BeeBrilliantBlast.Fyber;
using VelviNia.Fyber.Configuration;
using Tactile;

internal class AdManagerStateProvider : DialogViewProvider, AdManager.IAdManagerStateProvider, FyberManager.IFyberUserSettings
{
	bool FyberManager.IFyberUserSettings.IsPayingUser => UserSettingsManager.Get<InAppPurchaseManager.PersistableState>().IsPayingUser;
		
	public bool IsFyberInitializationAllowed() => !RequestControl.isRequestsBlocked;
	/// <summary>
	/// Interstitials count as blocked whenever the interstitial flag is off.
	/// </summary>
	public bool IsInterstitialsBlocked() => !RequestControl.isInterstitialEnabled;
	public bool IsBannersAllowedToShow() => true;

	public void GamePaused() => AudioManager.Instance.PauseMusic(true);
	public void GameResumed() => AudioManager.Instance.PauseMusic(false);

	public AdConfigContainer GetAdConfigContainer() => ConfigurationManager.Get<AdConfigContainer>();
}
