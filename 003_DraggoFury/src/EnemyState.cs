/*
 * Holds the per-instance state of an enemy sequence: frame and timing values, delays, counters, a
 * StateMachine reference and a Finished event.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using Math = System.Math; // http://www.flatredball.com/frb/docs/index.php?title=Cheat_Sheet

internal sealed partial class EnemyState
{
    Sprite sprite;
    bool[] bits;
    float armour;
    int currentFrame = 0;
    double lastTime = 0;
    double ticker = 0;
    /// <summary>
    /// The hold time starts at 100, while the other timers start at zero.
    /// </summary>
    double maxHoldTime = 100;
    double initialDelay = 0;
    double finaliseDelay = 0;
    int baddyCount = 0;
    int bitsCollected = 0;

    public EventHandler Finished;

    StateMachine state;

    bool finalise;
}
