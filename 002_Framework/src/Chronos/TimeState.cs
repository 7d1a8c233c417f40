/*
 * Lists five time states: accelerated, normal, slowed, paused and reversed.
 */
namespace Chronos
{
    public enum TimeState
    {
        Accelerated,
        Normal,
        Slowed,
        Paused,
        Reversed
    }
}
