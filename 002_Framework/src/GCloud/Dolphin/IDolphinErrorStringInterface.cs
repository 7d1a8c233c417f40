/*
 * Maps an update error type to the message string shown for it.
 */
using IIPSMobile;

namespace GCloud.Dolphin
{
    public interface IDolphinErrorStringInterface
    {
        string GetUpdateErrorString(IIPSMobileErrorCodeCheck.error_type errortype);
    }
}
