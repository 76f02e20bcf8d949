/// <summary>
/// Maps a 176-byte native document with explicit offsets, so each field sits at its stated byte
/// position and the bytes between fields stay unnamed. Traced through: form_view takes bytes 0–15,
/// audit_log 40–55, last_modified 68–71, state starts at 72 and ends at 75 or 79 depending on
/// pointer size, audit_data takes 128–167, and adapter sits at 168. Every offset is hard-coded, so
/// resizing a nested type moves nothing else.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 176)]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct GenericDocument {
    [System.Runtime.InteropServices.FieldOffset(0)]
    public FormView form_view;
    [System.Runtime.InteropServices.FieldOffset(40)]
    public std.ElementBlock audit_log;
    [System.Runtime.InteropServices.FieldOffset(68)]
    public int last_modified;
    // Slot of the DocumentState (see Module1.7.cs).
    [System.Runtime.InteropServices.FieldOffset(72)]
    public System.IntPtr state;
    [System.Runtime.InteropServices.FieldOffset(128)]
    public AuditData audit_data;
    [System.Runtime.InteropServices.FieldOffset(168)]
    public FrameworkAdapter adapter;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 16)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct FormView {
        /// <summary>
        /// Four bytes at offset 12 fill the last four of FormView's 16 bytes, and bytes 0 to 11 are
        /// left unnamed.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(12)]
        public int size;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 40)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct AuditData {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public stdext.DocumentMap xobj_map;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct SigBlocksCbk {
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct DocumentPair {
    }
}
