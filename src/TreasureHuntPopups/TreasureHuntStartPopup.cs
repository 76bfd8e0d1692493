/*
 * Map popup that announces a treasure hunt event. It registers itself with the map popup manager
 * when constructed. When asked, it queues the start view only if the feature is enabled and may
 * start, and the player's farthest level meets the configured requirement.
 */
using System.Collections;

namespace TreasureHuntPopups
{
    public class TreasureHuntStartPopup : MapPopupManager.IMapPopup
    {
        public TreasureHuntStartPopup()
        {
            MapPopupManager.Instance.RegisterPopupObject(this);
        }

        private bool ShouldShowPopup()
        {
            return TreasureHuntManager.Instance.provider.Config.FeatureEnabled
                   && FeatureManager.Instance.ShouldStart("treasure-hunt")
                   && PuzzleGame.PlayerState.FarthestUnlockedLevelHumanNumber >=
                   TreasureHuntManager.Instance.GetTreasureHuntConfig().LevelRequired;
        }

        private IEnumerator ShowPopup()
        {
            // Marks the feature started before waiting on the start view.
            FeatureManager.Instance.StartFeature("treasure-hunt");
            yield return TreasureHuntManager.Instance.provider.ShowEventStartView();
        }

        public void TryShowPopup(int unlockedLevelIndex, MapPopupManager.PopupFlow popupFlow)
        {
            if (ShouldShowPopup())
            {
                // Calling ShowPopup only builds the iterator. Its body, including StartFeature,
                // runs when the flow enumerates it.
                popupFlow.AddPopup(ShowPopup());
            }
        }
    }
}
