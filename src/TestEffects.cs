/*
 * This test harness spawns the named effect once at the origin each time Test is ticked, after
 * Start loads the director synchronously.
 */
using UnityEngine;

public class TestEffects : MonoBehaviour
{
    public string EffectToTest;
    public bool Test;

    void Start()
    {
        Director.CreateAndLoadSynchronous();
    }

    void Update()
    {
        if (Test)
        {
            Test = false;
            EffectPool.Instance.SpawnEffect(EffectToTest, Vector3.zero, 20);
        }
    }
}
