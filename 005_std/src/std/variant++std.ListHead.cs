/*
 * Declares a 12-byte opaque list head and an 8-byte iterator type nested inside it. Nesting is
 * only a naming scope, so ListHead stays 12 bytes and this declaration never stores an iterator
 * inside it.
 */
namespace std {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ListHead {
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
        [Microsoft.VisualC.MiscellaneousBits(64)]
        [Microsoft.VisualC.DebugInfoInPDB]
        [System.Runtime.CompilerServices.NativeCppClass]
        internal struct ListIterator {
        }
    }
}
