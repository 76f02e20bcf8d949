/*
 * Names a node type nested in a set node list. Both are empty structs without a Size, so each
 * takes one byte and the nesting adds nothing.
 */
namespace std {
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct SetNodeList {
        [Microsoft.VisualC.MiscellaneousBits(64)]
        [Microsoft.VisualC.DebugInfoInPDB]
        [System.Runtime.CompilerServices.NativeCppClass]
        internal struct _Node {
        }
    }
}
