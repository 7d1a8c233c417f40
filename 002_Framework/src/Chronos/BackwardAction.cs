/*
 * Declares BackwardAction, a delegate with no parameters and no return value.
 */
namespace Chronos
{
    public delegate void BackwardAction();
}
