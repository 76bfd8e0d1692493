using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Fibers
{
    public enum FiberBucket
    {
        Update,
        Manual
    }

    /// <summary>
    /// Runs a routine one yield at a time, going into a yielded IEnumerator and back to its parent when it ends.
    /// An Update-bucket fiber is stepped once a frame by FiberCtrl; a Manual one only by its owner.
    /// </summary>
    public class Fiber
    {
        private readonly FiberBucket bucket;
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();

        public Fiber(FiberBucket bucket)
        {
            this.bucket = bucket;
        }

        public void Start(IEnumerator routine)
        {
            routines.Push(routine);
            if (bucket == FiberBucket.Update)
                FiberCtrl.updateBucket.Add(this);
        }

        /// <summary>
        /// Runs to the next yield; false once the routine has finished.
        /// </summary>
        public bool Step()
        {
            while (routines.Count > 0)
            {
                var routine = routines.Peek();
                if (!routine.MoveNext())
                {
                    routines.Pop();
                    continue;
                }
                var inner = routine.Current as IEnumerator;
                if (inner == null)
                    return true;
                routines.Push(inner);
            }
            return false;
        }
    }

    public static class FiberHelper
    {
        public static IEnumerator Wait(float seconds)
        {
            for (float waited = 0; waited < seconds; waited += Time.deltaTime)
                yield return null;
        }
    }
}
