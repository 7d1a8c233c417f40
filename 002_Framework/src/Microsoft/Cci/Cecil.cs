using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Cci {
  /// <summary>
  /// A name with keys for case-sensitive and case-insensitive comparison.
  /// </summary>
  public interface IName {
    /// <summary>
    /// Names equal ignoring case share UniqueKeyIgnoringCase, while UniqueKey also tells case
    /// apart.
    /// </summary>
    int UniqueKey { get; }
    int UniqueKeyIgnoringCase { get; }
    string Value { get; }
  }

  /// <summary>
  /// A name and information about the corresponding entity in the syntactic scope in which the use of a namespace or
  /// type is made visible without qualification.
  /// </summary>
  public interface IUsedNamespace {
    /// <summary>
    /// An alias for some namespace or type.
    /// </summary>
    IName/*?*/ Alias { get; }

    /// <summary>
    /// A possibly zero length sequence of names identifying a namespace.
    /// </summary>
    IName NamespaceName { get; }
  }
}

namespace Microsoft.Cci {
  /// <summary>
  /// A container that has a collection of namespace aliases (extern alias) and namespace using declarations.
  /// </summary>
  public interface INamespaceScope {
    /// <summary>
    /// A possibly empty list of namespaces and types that are referred to by their simple names (no namespace qualification).
    /// </summary>
    IEnumerable<IUsedNamespace> UsedNamespaces { get; }
  }
}

namespace Microsoft.Cci {
  /// <summary>
  /// Offset and Length are unsigned, so a scope can never have a negative start or size.
  /// </summary>
  public interface ILocalScope {
    uint Offset { get; }
    uint Length { get; }
  }
}

namespace Microsoft.Cci.Pdb {
  /// <summary>
  /// Value 3 has no member; C13 is 4.
  /// </summary>
  internal enum CV_SIGNATURE {
    C6 = 0,      // 16 bit code symbols
    C7 = 1,      // first explicit signature
    C11 = 2,     // C11 (vc5.x) 32-bit types
    C13 = 4,     // C13 (vc7.x) zero terminated names

    RESERVERD = 5,      // All signatures from 5 to 64K are reserved
  };

  internal enum CV_LABEL_TYPE {
    CV_LABEL_NEAR = 0,     // near return
    CV_LABEL_FAR = 4,     // far return
  };

  internal enum CV_cookietype {
    CV_COOKIETYPE_COPY = 0,
    CV_COOKIETYPE_XOR_SP = 1,
    CV_COOKIETYPE_XOR_BP = 2,
    CV_COOKIETYPE_XOR_R13 = 3,
  }

  /// <summary>
  /// Under default sequential layout isectStart is padded to 4 bytes, so the marshaled size is 12,
  /// not the 10 the fields add up to.
  /// </summary>
  internal struct CV_lvar_addr_range {
    internal uint offStart;
    internal ushort isectStart;
    internal uint cbRange;
  }

  /// <summary>
  /// Flags combine by OR: a managed code function is fCode | fFunction | fManaged = 0x7.
  /// </summary>
  [Flags]
  internal enum CV_PUBSYMFLAGS : uint {
    fNone = 0,
    fCode = 0x00000001,
    fFunction = 0x00000002,
    fManaged = 0x00000004,
    fMSIL = 0x00000008,
  }

  [Flags]
  internal enum CV_SEPCODEFLAGS : uint {
    fIsLexicalScope = 0x00000001, //S_SEPCODE doubles as lexical scope.
    fReturnsToParent = 0x00000002, // code frag returns to parent.
  }

  /// <summary>
  /// Leaf indices representing numeric values in a type record.
  /// </summary>
  internal enum CV_integral {
    CV_IN_1BYTE = 0,
    CV_IN_2BYTE = 1,
    CV_IN_4BYTE = 2,
    CV_IN_8BYTE = 3,
    CV_IN_16BYTE = 4,
  }

  /// <summary>
  /// Method properties
  /// </summary>
  [Flags]
  internal enum CV_fldattr : int {
    /// <summary>
    /// access is a 2-bit field (bits 0-1) and mprop a 3-bit field (bits 2-4); extract with masks,
    /// e.g. 0x0E gives access 0x0E &amp; 3 = 2 and mprop (0x0E &amp; 0x1C) &gt;&gt; 2 = 3.
    /// </summary>
    access = 3,
    mprop = 0x1C,
    pseudo = 0x20,
    noinherit = 0x40,
    noconstruct = 0x80,
    compgenx = 0x0100,
  }

  /// <summary>
  /// Virtual Table Shape Descriptor
  ///
  /// Values of CV_VTS_desc.
  /// </summary>
  internal enum CV_VTS_desc : int {
    CV_VTS_near = 0,
    CV_VTS_far = 1,
    CV_VTS_thin = 2,
    CV_VTS_outer = 3,
    CV_VTS_meta = 4,
    CV_VTS_near32 = 5,
    CV_VTS_far32 = 6,
    CV_VTS_unused = 7,
  }

  /// <summary>
  /// Generic layout classification for code
  /// </summary>
  internal enum CV_GENERIC_STYLE : int {
    /// <summary>
    /// Values run 0 to 5; CV_GENERIC_UNUSED (6) marks the first unused value.
    /// </summary>
    CV_GENERIC_VOID = 0x00,     // void return type
    CV_GENERIC_REG = 0x01,      // return data in registers
    CV_GENERIC_ICAN = 0x02,     // indirect caller allocated near
    CV_GENERIC_ICAF = 0x03,     // indirect caller allocated far
    CV_GENERIC_IRAN = 0x04,     // indirect returnee allocated near
    CV_GENERIC_IRAF = 0x05,     // indirect returnee allocated far
    CV_GENERIC_UNUSED = 0x06,   // first unused
  }

  [Flags]
  internal enum CV_GENERIC_FLAG : ushort {
    cstyle = 0x0001, // true if extern "C" style aka no this
    rsclean = 0x0002, // true if returnee stack cleanup
  }

  /// <summary>
  /// compile flags symbol record
  /// </summary>
  [Flags]
  internal enum COMPILESYM_FLAGS : uint {
    // These form a bitfield.
    iLanguage = 0x000000FF, // language index
    /// <summary>
    /// iLanguage takes the low byte and the flags start at bit 8, so 0x1203 means language 3 with
    /// fNoDbgInfo and fManagedPresent set.
    /// </summary>
    fEC = 0x00000100, // compiled for E/C
    fNoDbgInfo = 0x00000200, // not compiled with debug info
    fLTCG = 0x00000400, // compiled with LTCG
    fNoDataAlign = 0x00000800, // compiled with -Bzalign
    fManagedPresent = 0x00001000, // managed code/data present
    fSecurityChecks = 0x00002000, // compiled with /GS
    fHotPatch = 0x00004000, // compiled with /hotpatch
    fCVTCIL = 0x00008000, // converted with CVTCIL
    fMSILModule = 0x00010000, // MSIL netmodule
  }

  /// <summary>
  /// Values for Call flavors
  ///
  /// Code pointer access flavors
  /// </summary>
  internal enum CV_CFL_CODE : int {
    CV_CFL_CNEAR = 0x00,     // near call/jump/return
    CV_CFL_CFAR = 0x01,     // far call/jump/return
    CV_CFL_CHUGE = 0x02,     // huge call/jump/return
  }

  /// <summary>
  /// Values for Call flavors
  ///
  /// Data pointer access flavors
  /// </summary>
  internal enum CV_CFL_DATA : int {
    CV_CFL_DNEAR = 0x00,     // near data access through pointer
    CV_CFL_DFAR = 0x01,     // far data access through pointer
    CV_CFL_DHUGE = 0x02,     // huge data access through pointer
  }

  /// <summary>
  /// Values for Call flavors
  ///
  /// floating point package flavors
  /// </summary>
  internal enum CV_CFL_FPKG : int {
    CV_CFL_NDP = 0x00,     // Uses 8087
    CV_CFL_EMU = 0x01,     // emulator calls are used
    CV_CFL_ALT = 0x02,     // altmath emulation used
  }

  internal struct CV_EXPROCFLAGS {
    internal byte flags;
    internal byte reserved;
  }

  internal enum CV_DISCARDED : uint {
    CV_DISCARDED_UNKNOWN = 0,
    CV_DISCARDED_NOT_SELECTED = 1, // COMDAT not selected
    CV_DISCARDED_NOT_REFERENCED = 2, // not referenced
  }

  internal struct CV_SourceFile {
    internal uint index; // index to string table
    internal uint count; // number of segments
    internal uint linsiz; // size of baseSrcLn record
  }

  /// <summary>
  /// This structure represent a record in the line number section of the PDB
  /// debug information.
  /// </summary>
  internal struct CV_LineSection {
    internal uint off;
    internal ushort sec;
    internal ushort flags;
    internal uint cod;
  }

  internal enum CV_LINE_SUBSECTION_FLAGS : ushort {
    CV_LINES_HAVE_COLUMNS = 0x0001,
  }

  /// <summary>
  /// Backed by a byte, the same width as CV_FileCheckSum.type.
  /// </summary>
  internal enum CV_FILE_CHECKSUM_TYPE : byte {
    None = 0,
    MD5 = 1,
  }

  internal struct CV_FileCheckSum {
    internal uint name; // Index into name buffer containing name of this file.
    internal byte len;
    internal byte type;
  }

  internal struct CV_Line {
    internal uint offset;
    internal uint flags;
  }

  [Flags]
  internal enum CV_Line_Flags : uint {
    /// <summary>
    /// linenumStart takes bits 0-23 (lines up to 16777215), deltaLineEnd bits 24-30 and fStatement
    /// bit 31; e.g. 0x8300000A is line 10, delta (x &amp; 0x7f000000) &gt;&gt; 24 = 3, a statement.
    /// </summary>
    linenumStart = 0x00ffffff,      // line where statement/expression starts
    deltaLineEnd = 0x7f000000,      // delta to line where statement ends (optional)
    fStatement = 0x80000000,        // true if a statement linenumber, else an expression line num
  }

  /// <summary>
  /// ushort limits column offsets to 65535.
  /// </summary>
  internal struct CV_Column {
    internal ushort offColumnStart;
    internal ushort offColumnEnd;
  }

  internal struct CV_PDMR32_NVVFCN {
    internal int mdisp;
  }

  internal struct CV_PDMR32_VBASE {
    internal int mdisp;
    internal int pdisp;
    internal int vdisp;
  }

  internal struct CV_PMFR32_NVSA {
    internal uint off;
  }

  internal struct CV_PMFR32_VBASE {
    internal uint off;
    internal int mdisp;
    internal int pdisp;
    internal int vdisp;
  }

  internal struct CV_PMFR32_NVMA {
    internal uint off;
    internal int disp;
  }

  /// <summary>
  /// The string field makes this struct non-blittable, so it cannot be filled by a raw memory copy.
  /// </summary>
  internal struct BlockSym32 {
    internal uint parent;
    internal uint end;
    internal uint len;
    internal uint off;
    internal ushort seg;
    internal string name;
  }

  /// <summary>
  /// off is signed, so offsets below the base are representable.
  /// </summary>
  internal struct BpRelSym32 {
    internal int off;
    internal uint typind;
    internal string name;
  }

  internal struct AttrSlotSym {
    internal uint index;
    internal uint typind;
    internal uint offCod;
    internal ushort segCod;
    internal ushort flags;
    internal string name;
  }

  internal struct AttrRegSym {
    internal uint typind;
    internal uint offCod;
    internal ushort segCod;
    internal ushort flags;
    internal ushort reg;
    internal string name;
  }

  internal struct AnnotationSym {
    internal uint off;
    internal ushort seg;
    internal ushort csz;
    internal string[] rgsz;
  }

  internal struct CFlagSym {
    internal byte machine;
    internal byte language;
    internal ushort flags;
    internal string ver;
  }
}
