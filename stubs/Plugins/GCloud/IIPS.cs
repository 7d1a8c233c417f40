// Stand-in for the IIPS update SDK's callback and error-code holders (IIPSMobile) and the Tdr error type (GCloudTdr): enums only.
namespace IIPSMobile
{
    public class IIPSMobileVersionCallBack
    {
        public enum VERSIONSTAGE
        {
            VS_Start = 0,
            VS_CheckVersion,
            VS_Download,
            VS_Extract,
            VS_Finish,
            VS_Fail
        }
    }

    public class IIPSMobileErrorCodeCheck
    {
        public enum error_type
        {
            error_type_none = 0,
            error_type_network,
            error_type_storage,
            error_type_other
        }
    }
}

namespace GCloudTdr
{
    public class TdrError
    {
        public enum ErrorType
        {
            TDR_NO_ERROR = 0,
            TDR_ERR_SHORT_BUF_FOR_WRITE,
            TDR_ERR_SHORT_BUF_FOR_READ,
            TDR_ERR_OTHER
        }
    }
}
