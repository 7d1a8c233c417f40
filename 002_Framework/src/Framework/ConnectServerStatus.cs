/*
 * Outcomes of a server connection attempt, from in progress (zero) to several failure reasons.
 */
namespace Framework
{
    public enum ConnectServerStatus
    {
        Onprocess = 0,
        Success,
        Timeout,
        Server_Not_Open,
        Ip_Not_Get,
        Socket_Error,
        Msg_Error,
    }
}
