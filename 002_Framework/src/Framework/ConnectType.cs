/*
 * Distinguishes no connection (zero), a first connect and a reconnect.
 */
namespace Framework
{
    public enum ConnectType
    {
        None = 0,
        Connect,
        Reconnect
    }
}
