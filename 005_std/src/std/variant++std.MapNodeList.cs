/*
 * Pairs an empty, one-byte MapNodeList with a nested 28-byte _Node. The outer type does not grow
 * to hold the node, because a nested type is not a field.
 */
namespace std {
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct MapNodeList {
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
        [Microsoft.VisualC.MiscellaneousBits(64)]
        [Microsoft.VisualC.DebugInfoInPDB]
        [System.Runtime.CompilerServices.NativeCppClass]
        internal struct _Node {
        }
    }
}
