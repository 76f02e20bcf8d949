/*
 * Twenty-eight-byte value type whose assignment forwards to Module1.gyu and whose destruction
 * forwards to Module1.gyv. UnionVisitor calls gyv directly to release a temporary CppValue it
 * built.
 */
namespace std {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    internal struct CppValue {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(CppValue* target, CppValue* source) {
            Module1.gyu(target, source);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(CppValue* target) {
            Module1.gyv(target);
        }
    }
}
