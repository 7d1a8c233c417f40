// Stand-in for the GCloud SDK's ApolloBufferWriter/Reader (GCloud): little-endian binary encoding into a byte buffer.
using System.IO;
using System.Text;

namespace GCloud
{
    public class ApolloBufferWriter
    {
        readonly MemoryStream _stream = new MemoryStream();
        readonly BinaryWriter _writer;

        public ApolloBufferWriter()
        {
            _writer = new BinaryWriter(_stream, Encoding.UTF8);
        }

        public void Write(bool value) { _writer.Write(value); }
        public void Write(byte value) { _writer.Write(value); }
        public void Write(short value) { _writer.Write(value); }
        public void Write(int value) { _writer.Write(value); }
        public void Write(uint value) { _writer.Write(value); }
        public void Write(long value) { _writer.Write(value); }
        public void Write(ulong value) { _writer.Write(value); }
        public void Write(float value) { _writer.Write(value); }
        public void Write(double value) { _writer.Write(value); }

        public void Write(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            _writer.Write(bytes.Length);
            _writer.Write(bytes);
        }

        public void Write(byte[] value)
        {
            value = value ?? new byte[0];
            _writer.Write(value.Length);
            _writer.Write(value);
        }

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
            _reader = new BinaryReader(new MemoryStream(data ?? new byte[0]), Encoding.UTF8);
        }

        public void Read(ref bool value) { value = _reader.ReadBoolean(); }
        public void Read(ref byte value) { value = _reader.ReadByte(); }
        public void Read(ref short value) { value = _reader.ReadInt16(); }
        public void Read(ref int value) { value = _reader.ReadInt32(); }
        public void Read(ref uint value) { value = _reader.ReadUInt32(); }
        public void Read(ref long value) { value = _reader.ReadInt64(); }
        public void Read(ref ulong value) { value = _reader.ReadUInt64(); }
        public void Read(ref float value) { value = _reader.ReadSingle(); }
        public void Read(ref double value) { value = _reader.ReadDouble(); }

        public void Read(ref string value)
        {
            int length = _reader.ReadInt32();
            value = Encoding.UTF8.GetString(_reader.ReadBytes(length));
        }

        public void Read(ref byte[] value)
        {
            int length = _reader.ReadInt32();
            value = _reader.ReadBytes(length);
        }
    }
}
