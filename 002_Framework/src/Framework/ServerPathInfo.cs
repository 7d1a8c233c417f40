/*
 * Serializable pair of a path string and an integer size.
 */
namespace Framework
{
    [System.Serializable]
    public struct ServerPathInfo
    {
        public string Path;
        public int Size;
    }
}
