/*
 * Struct with an empty assignment body; the target stays unchanged whatever source is assigned.
 */
namespace std {
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct TrivialRecordH {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(TrivialRecordH* target, TrivialRecordH* source) {
        }
    }
}
