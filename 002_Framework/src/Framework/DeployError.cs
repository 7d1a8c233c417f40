/*
 * Pairs a file name with the error message reported for it.
 */
namespace Framework
{
    public struct DeployError
    {
        public string FileName;
        public string ErrorMessage;
    }
}
