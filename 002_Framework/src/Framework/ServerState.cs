/*
 * Server states, declared in order: maintenance, fluent and hot.
 */
namespace Framework
{
    public enum ServerState
    {
        Maintain,
        Fluent,
        Hot
    }
}
