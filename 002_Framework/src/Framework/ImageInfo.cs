/*
 * Internal record of an image's X and Y, size, key length and index.
 */
namespace Framework
{
    internal struct ImageInfo
    {
        public float X, Y, Size;
        public int KeyLength;
        public int index;
    }
}
