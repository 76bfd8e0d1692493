/*
 * This test harness loops forever, showing LevelStartView with an invalid level, waiting, closing
 * all views and waiting again. A fiber that Update steps once per frame drives the loop.
 */
using Fibers;
using System.Collections;
using UnityEngine;

public class TestViewAnimator : MonoBehaviour
{
    private Fiber fiber;

    private void OnEnable()
    {
        Director.CreateAndLoadSynchronous();
    }

    private void Update()
    {
        if (fiber == null)
        {
            // In the Manual bucket, the fiber advances only through the Step call below.
            fiber = new Fiber(FiberBucket.Manual);
            fiber.Start(Logic());
        }
        fiber.Step();
    }

    private IEnumerator Logic()
    {
        while (true)
        {
            var input = new LevelStartView.Input();
            input.levelToPlay = LevelProxy.Invalid;
            UIViewManager.Instance.ShowView<LevelStartView>(input);
            yield return FiberHelper.Wait(1);
            UIViewManager.Instance.CloseAll();
            yield return FiberHelper.Wait(1);
        }
    }
}
