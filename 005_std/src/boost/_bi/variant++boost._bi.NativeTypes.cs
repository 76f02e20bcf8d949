/*
 * Declares one opaque native C++ value type that reserves four bytes and shows no members to
 * managed code.
 */
namespace boost._bi {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct DocumentBinding {
    }
}
