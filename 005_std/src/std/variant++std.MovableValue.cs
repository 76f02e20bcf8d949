/*
 * Twenty-eight-byte value type, the same size as CppValue. Assignment forwards target and source
 * to Module1.gza and destruction forwards target to Module1.gzb, so neither method touches the
 * bytes itself.
 */
namespace std {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.UnsafeValueType]
    internal struct MovableValue {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(MovableValue* target, MovableValue* source) {
            Module1.gza(target, source);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(MovableValue* target) {
            Module1.gzb(target);
        }
    }
}
