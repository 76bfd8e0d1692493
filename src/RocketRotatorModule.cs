/*
 * After each interaction, this rotates the rockets on the board's active cells by one direction
 * step and animates all the turns in parallel. A rocket flagged as created this turn skips one
 * rotation and has its flag cleared. LevelBegin must run first so the stored TurnLogic is set.
 */
using Fibers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketRotatorModule : LogicModule
{
    TurnLogic turnLogic;

    public override void LevelBegin(TurnLogic turnLogic)
    {
        this.turnLogic = turnLogic;
    }

    public override IEnumerator ResolveAfterInteraction()
    {
        // Start rotating rockets.
        var rotatingRockets = new List<IEnumerator>();
        foreach (Hex rocketCell in turnLogic.Board.ActiveCellsWithPieceType<PowerRocket>())
        {
            var rocket = rocketCell.piece as PowerRocket;
            if (rocket != null)
            {
                if (rocket.CreatedThisTurn)
                {
                    // Don't rotate if created this turn.
                    rocket.CreatedThisTurn = false;
                }
                else
                {
                    rotatingRockets.Add(RotateRocket(rocket));
                }
            }
        }
            
        yield return FiberHelper.RunParallel(rotatingRockets);
    }

    private IEnumerator RotateRocket(PowerRocket rocket)
    {
        // The next direction is one step along via Shift(1).
        var targetDirection = rocket.Direction.Shift(1);
        var sourceRotation = rocket.transform.localRotation;
        // Its angle is negated to become the Z rotation.
        var destRotation = Quaternion.Euler(0, 0, -targetDirection.AngleDegrees());
        yield return new Fiber.OnExit(delegate
        {
            // Direction changes only through this exit delegate, not when the animation starts.
            rocket.Direction = targetDirection;
        });
        yield return FiberAnimation.Animate(0, SingletonAsset<ResolverSettings>.Instance.rocketSettings.rotateCurve, delegate(float t)
        {
            // SlerpUnclamped lets curve values outside 0..1 overshoot the rotation.
            rocket.transform.localRotation = Quaternion.SlerpUnclamped(sourceRotation, destRotation, t);
        });
    }
}
