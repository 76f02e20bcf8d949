/*
 * Struct whose assignment operator has an empty body, so assignment leaves the target unchanged.
 */
namespace std {
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TrivialRecordI {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(TrivialRecordI* target, TrivialRecordI* source) {
        }
    }
}
