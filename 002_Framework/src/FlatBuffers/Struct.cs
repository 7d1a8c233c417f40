/*
 * Pairs a ByteBuffer with an integer position into that buffer.
 */
namespace FlatBuffers
{
    public struct Struct
    {
        public int bb_pos;
        public ByteBuffer bb;
    }
}
