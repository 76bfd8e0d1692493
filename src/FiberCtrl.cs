using Fibers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps every Update-bucket fiber once a frame.
/// </summary>
public class FiberCtrl : MonoBehaviour
{
    internal static readonly List<Fiber> updateBucket = new List<Fiber>();

    private void Update()
    {
        // Fibers started during this step join the next frame.
        foreach (var fiber in updateBucket.ToArray())
        {
            if (!fiber.Step())
                updateBucket.Remove(fiber);
        }
    }

    public static class Pool
    {
        public static void Run(IEnumerator routine, bool stepNow)
        {
            var fiber = new Fiber(FiberBucket.Update);
            fiber.Start(routine);
            if (stepNow)
                fiber.Step();
        }
    }
}
