/*
 * Reasons a connection ended: ok, network change, exception or socket close.
 */
namespace Framework
{
    public enum DisconnectStatus
    {
        Ok,
        NetworkChange,
        Exception,
        SocketClose
    }
}
