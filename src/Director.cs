using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the game's managers on the first call; later calls do nothing.
/// </summary>
public static class Director
{
    private static bool loaded;

    public static void CreateAndLoadSynchronous()
    {
        if (loaded)
            return;
        loaded = true;
        new GameObject("FiberCtrl").AddComponent<FiberCtrl>();
        UIViewManager.Instance = new UIViewManager();
        EffectPool.Instance = new EffectPool();
        var offers = OCFramework.JsonSerializer.Deserialize<List<SpecialOfferConfig>>(Resources.Load<TextAsset>("SpecialOffers").text);
        SpecialOffersManager.Instance = new SpecialOffersManager(offers);
    }
}
