/*
 * Builds a rewarded video manager. Cooldowns read the ad configuration and get a new store
 * factory, analytics wrap the supplied analytics service, and the manager combines both with the
 * music control provider.
 */
using VelviNia.Analytics.Interfaces;
using VelviNia.Fyber.Interfaces;

namespace VelviNia.Fyber
{
	public static class RewardedVideoSystemBuilder
	{
		public static RewardedVideoManager Build(IMusicControlProvider musicControlProvider, IAdConfigurationProvider adConfigurationProvider, IAnalytics tactileAnalytics)
		{
			var cooldowns = new RewardedVideoCoolDowns(adConfigurationProvider, new RewardedVideoStoreFactory());
			var analytics = new RewardedVideoAnalytics(tactileAnalytics);
			var manager = new RewardedVideoManager(musicControlProvider, cooldowns, analytics);

			return manager;
		}
	}
}
