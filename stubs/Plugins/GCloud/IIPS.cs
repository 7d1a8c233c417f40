// Stand-in for the IIPS update SDK's callback and error-code holders (IIPSMobile) and the Tdr error type (GCloudTdr): the enum types that the code names.
namespace IIPSMobile
{
    public class IIPSMobileVersionCallBack
    {
        public enum VERSIONSTAGE
        {
        }
    }

    public class IIPSMobileErrorCodeCheck
    {
        public enum error_type
        {
        }
    }
}

namespace GCloudTdr
{
    public class TdrError
    {
        public enum ErrorType
        {
        }
    }
}
