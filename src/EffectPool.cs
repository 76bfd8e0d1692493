using Fibers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses inactive effects by name; an effect goes back to the pool when its lifetime ends.
/// </summary>
public class EffectPool
{
    public static EffectPool Instance;

    private readonly List<GameObject> effects = new List<GameObject>();

    public GameObject SpawnEffect(string effectName, Vector3 position, float lifetime)
    {
        var effect = effects.Find(e => !e.activeSelf && e.name == effectName);
        if (effect == null)
        {
            // The effects' art is missing, so a blank object of that name stands in for it.
            effect = new GameObject(effectName);
            effects.Add(effect);
        }
        effect.transform.position = position;
        effect.SetActive(true);
        FiberCtrl.Pool.Run(Expire(effect, lifetime), true);
        return effect;
    }

    private static IEnumerator Expire(GameObject effect, float lifetime)
    {
        yield return FiberHelper.Wait(lifetime);
        effect.SetActive(false);
    }
}
