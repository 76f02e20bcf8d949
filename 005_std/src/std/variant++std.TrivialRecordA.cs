/*
 * Struct whose assignment operator has an empty body, so assigning one instance to another changes
 * nothing.
 */
namespace std {
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TrivialRecordA {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(TrivialRecordA* target, TrivialRecordA* source) {
        }
    }
}
