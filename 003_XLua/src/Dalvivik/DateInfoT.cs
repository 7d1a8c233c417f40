/*
 * Plain date and time fields, each an unsigned 16-bit value.
 */
namespace Dalvivik
{
    public struct DateInfoT
    {
        public ushort Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Min;
        public ushort Sec;
    }
}
