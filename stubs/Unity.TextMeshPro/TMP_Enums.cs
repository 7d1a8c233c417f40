// Stand-in for the TextMeshPro enum TextAlignmentOptions (TMPro): TMP's member names; values are horizontal | vertical flags.
namespace TMPro
{
    /// <summary>
    /// Unlike TextMeshPro's enum, this one has no Converted member.
    /// </summary>
    public enum TextAlignmentOptions
    {
        TopLeft = 0x1 | 0x100,
        Top = 0x2 | 0x100,
        TopRight = 0x4 | 0x100,
        TopJustified = 0x8 | 0x100,
        TopFlush = 0x10 | 0x100,
        TopGeoAligned = 0x20 | 0x100,
        Left = 0x1 | 0x200,
        Center = 0x2 | 0x200,
        Right = 0x4 | 0x200,
        Justified = 0x8 | 0x200,
        Flush = 0x10 | 0x200,
        CenterGeoAligned = 0x20 | 0x200,
        BottomLeft = 0x1 | 0x400,
        Bottom = 0x2 | 0x400,
        BottomRight = 0x4 | 0x400,
        BottomJustified = 0x8 | 0x400,
        BottomFlush = 0x10 | 0x400,
        BottomGeoAligned = 0x20 | 0x400,
        BaselineLeft = 0x1 | 0x800,
        Baseline = 0x2 | 0x800,
        BaselineRight = 0x4 | 0x800,
        BaselineJustified = 0x8 | 0x800,
        BaselineFlush = 0x10 | 0x800,
        BaselineGeoAligned = 0x20 | 0x800,
        MidlineLeft = 0x1 | 0x1000,
        Midline = 0x2 | 0x1000,
        MidlineRight = 0x4 | 0x1000,
        MidlineJustified = 0x8 | 0x1000,
        MidlineFlush = 0x10 | 0x1000,
        MidlineGeoAligned = 0x20 | 0x1000,
        CaplineLeft = 0x1 | 0x2000,
        Capline = 0x2 | 0x2000,
        CaplineRight = 0x4 | 0x2000,
        CaplineJustified = 0x8 | 0x2000,
        CaplineFlush = 0x10 | 0x2000,
        CaplineGeoAligned = 0x20 | 0x2000
    }
}
