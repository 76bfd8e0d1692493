/*
 * Ties ads to screen transitions. The main map becoming the fullscreen owner turns interstitials
 * on and may initialize ads. Leaving the map turns them off. Every finished level requests a
 * scene-transition interstitial, which is shown mid-change when the map takes over. Only play
 * flows created after the constructor runs get the level-end hook.
 */
using System.Collections;
using VelviNia.PuzzleGames.GameCore;

public class AdsTransitionPlugin
{
	readonly AdManager m_adManager;

	public AdsTransitionPlugin(IFullScreenManager fullScreenManager, AdManager adManager, VelviNia.PuzzleCore.LevelPlaying.IPlayFlowEvents playFlowEvents)
	{
		m_adManager = adManager;

		fullScreenManager.MidChange.Register(HandleFullscreenMidChange);
		fullScreenManager.PreChange.Register(HandleFullscreenPreChange);
		playFlowEvents.PlayFlowCreated += HandlePlayFlowCreated;
	}

	void HandlePlayFlowCreated(VelviNia.PuzzleCore.LevelPlaying.ICorePlayFlow playFlow)
	{
		playFlow.LevelEndedHook.Register(HandleLevelPlayed);
	}

	IEnumerator HandleLevelPlayed(VelviNia.PuzzleCore.LevelPlaying.ILevelAttempt result)
	{
		m_adManager.RequestSceneTransitionInterstitial();
		yield break;
	}

	IEnumerator HandleFullscreenPreChange(ChangeInfo info)
	{
		if(info.NextOwner is VelviNia.SagaCore.MainMapFlow)
		{
			RequestControl.isInterstitialEnabled.Value = true;
			m_adManager.InitializeIfEnabled();
		}
		else if(info.PreviousOwner is VelviNia.SagaCore.MainMapFlow)
		{
			// Interstitials stay off until the map is entered again.
			RequestControl.isInterstitialEnabled.Value = false;
		}
		yield break;
	}

	IEnumerator HandleFullscreenMidChange(ChangeInfo info)
	{
		if(info.NextOwner is VelviNia.SagaCore.MainMapFlow)
		{
			yield return m_adManager.ShowSceneTransitionInterstitial();
		}
	}
}
