/*
 * Four-byte value type whose assignment copies the source's four bytes into the target as a single
 * int; no other members are shown.
 */
namespace boost.archive {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    [Microsoft.VisualC.MiscellaneousBits(65)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct class_id_type {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(class_id_type* target, class_id_type* source) {
            *(int*)target = *(int*)source;
        }
    }
}
