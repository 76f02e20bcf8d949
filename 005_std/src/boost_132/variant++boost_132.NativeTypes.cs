/*
 * Declares one 8-byte opaque value type whose bytes are copied as a single unit whenever an
 * instance is passed by value.
 */
namespace boost_132 {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct SharedBuffer {
    }
}
