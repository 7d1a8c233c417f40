// Stand-in for the GCloud SDK's result and info types (GCloud): plain data holders.
using System.Collections.Generic;

namespace GCloud
{
    public enum ErrorCode
    {
        Success = 0,
        Error = 1
    }

    public class Result
    {
        public ErrorCode ErrorCode;
        public string Reason;

        public Result()
        {
        }

        public Result(ErrorCode errorCode, string reason = null)
        {
            ErrorCode = errorCode;
            Reason = reason;
        }

        public bool IsSuccess()
        {
            return ErrorCode == ErrorCode.Success;
        }

        public override string ToString()
        {
            return string.Format("[{0}] {1}", ErrorCode, Reason);
        }
    }

    public class ConnectorResult : Result
    {
        public int Extend;

        public ConnectorResult()
        {
        }

        public ConnectorResult(ErrorCode errorCode, string reason = null) : base(errorCode, reason)
        {
        }
    }

    public class ConnectorInitInfo
    {
        public string Url;
        public bool ClearBuffer = true;
    }

    public class Token
    {
        public int Type;
        public string Value;
        public long Expiration;
    }

    public class AccountInfo
    {
        public int Channel;
        public string OpenId;
        public string UserId;
        public List<Token> Tokens = new List<Token>();
    }

    public class PufferConfig
    {
        public string ResUrl;
        public string SavePath;
        public string Config;
    }

    public interface IServiceBase
    {
    }

    public interface IExtendPayServiceBase
    {
    }
}
