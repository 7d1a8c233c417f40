/*
 * Result of a center message: not yet received (zero), ok or failed.
 */
namespace Framework
{
    public enum CenterMsgStaus
    {
        NotGet = 0,
        Ok,
        Fail
    }
}
