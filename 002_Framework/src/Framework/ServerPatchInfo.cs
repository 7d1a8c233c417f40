/*
 * Serializable patch response with code, message, resource URL, maximum version and zip size.
 */
namespace Framework
{
    [System.Serializable]
    public struct ServerPatchInfo
    {
        public PatchCode code;
        public string msg;
        public string res_url;
        public int max_ver;
        public int zip_size;
    }
}
