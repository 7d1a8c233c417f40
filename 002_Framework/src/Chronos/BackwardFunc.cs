/*
 * Declares a generic void delegate that takes one value of type T.
 */
namespace Chronos
{
    public delegate void BackwardFunc<T>(T transfer);
}
