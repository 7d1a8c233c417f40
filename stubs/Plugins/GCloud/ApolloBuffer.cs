// Stand-in for the GCloud SDK's ApolloBufferWriter/Reader (GCloud): little-endian binary encoding into a byte buffer.
using System.IO;

namespace GCloud
{
    public class ApolloBufferWriter
    {
        readonly MemoryStream _stream = new MemoryStream();
        readonly BinaryWriter _writer;

        public ApolloBufferWriter()
        {
            _writer = new BinaryWriter(_stream);
        }

        public void Write(int value) { _writer.Write(value); }

        public byte[] GetBufferData()
        {
            _writer.Flush();
            return _stream.ToArray();
        }
    }

    public class ApolloBufferReader
    {
        readonly BinaryReader _reader;

        public ApolloBufferReader(byte[] data)
        {
            _reader = new BinaryReader(new MemoryStream(data));
        }

        public void Read(ref int value) { value = _reader.ReadInt32(); }
    }
}
