/*
 * Struct with an empty assignment operator; copying one instance onto another leaves the target
 * unchanged.
 */
namespace std {
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct TrivialRecordF {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(TrivialRecordF* target, TrivialRecordF* source) {
        }
    }
}
