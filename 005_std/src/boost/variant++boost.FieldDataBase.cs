/*
 * Lays out a 40-byte opaque blob with a nested one-byte type. The nested declaration is a naming
 * scope, not a field, so it adds nothing to FieldDataBase, whose size comes only from its own Size
 * of 40.
 */
namespace boost {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct FieldDataBase {
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
        [Microsoft.VisualC.MiscellaneousBits(64)]
        [Microsoft.VisualC.DebugInfoInPDB]
        [System.Runtime.CompilerServices.NativeCppClass]
        internal struct has_fallback_type_ {
        }
    }
}
