// Stand-in for the GCloud SDK's result and info types (GCloud): the types that the code names.
namespace GCloud
{
    public class Result
    {
    }

    public class ConnectorResult : Result
    {
    }

    public class ConnectorInitInfo
    {
    }

    public class Token
    {
    }

    public class AccountInfo
    {
    }

    public class PufferConfig
    {
    }

    public interface IServiceBase
    {
    }

    public interface IExtendPayServiceBase
    {
    }
}
