/*
 * Logging abstraction with plain, warning and error string outputs.
 */
namespace Framework.Cecil
{
    public interface ILogger
    {
        void Log(string str);
        void LogWarning(string str);
        void LogError(string str);
    }

}
