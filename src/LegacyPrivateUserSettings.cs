/*
 * Holds a player's saved settings: level progress, booster inventory, lives, coins, one-time free
 * reward flags and paying status. Each property carries a short JSON key that names it in
 * serialized form.
 */
using System.Collections.Generic;
using VelviNia.PuzzleGame.MainLevels;

public class LegacyPrivateUserSettings
{
    #region Properties

    /// <summary>
    /// Persistable state for loaded in-game assets.
    /// </summary>
    [JsonSerializable("le")]
    public MainProgressionManager.PersistableState LevelDatabaseState { get; set; }

    /// <summary>
    /// Persistable state for booster.
    /// </summary>
    [JsonSerializable("bo")]
    public BoosterManagerPersistableState BoostManagerState { get; set; }

    /// <summary>
    /// Lives and coins are plain counts stored under the keys shown.
    /// </summary>
    [JsonSerializable("li")]
    public int Lives { get; set; }

    [JsonSerializable("co")]
    public int Coins { get; set; }

    [JsonSerializable("lu")]
    public bool LikeUsFreeBeeConsumed { get; set; }

    [JsonSerializable("ft")]
    public bool FollowUsFreeBeeConsumedTwitter { get; set; }

    [JsonSerializable("fi")]
    public bool FollowFreeBeeConsumedInstagram { get; set; }

    [JsonSerializable("pu")]
    public bool IsPayingUser { get; set; }

    #endregion

    /// <summary>
    /// Booster inventory and attention flags, each as a dictionary keyed by string.
    /// </summary>
    public class BoosterManagerPersistableState
    {
        /// <summary>
        /// The extra int type argument gives the type of the dictionary values.
        /// </summary>
        [JsonSerializable("inv", typeof(int))]
        public Dictionary<string, int> Inventory { get; set; }

        [JsonSerializable("att", typeof(int))]
        public Dictionary<string, int> NeedAttention { get; set; }
    }
}
