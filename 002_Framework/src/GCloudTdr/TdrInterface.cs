/*
 * Interfaces for writing a value into a TLV byte buffer and reading it back.
 */
namespace GCloudTdr
{
    public interface IPackable
    {
        /// <summary>
        /// The buffer is passed by ref, size bounds it, and used reports how many bytes have been
        /// consumed.
        /// </summary>
        TdrError.ErrorType packTLV(ref byte[] buffer, int size, ref int used, bool useVarInt);
    }

    public interface IUnpackable
    {
        TdrError.ErrorType unpackTLV(ref byte[] buffer, int size, ref int used);
    }
}
