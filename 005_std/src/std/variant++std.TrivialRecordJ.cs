/*
 * Struct with an empty assignment operator; assigning one instance to another changes nothing.
 */
namespace std {
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct TrivialRecordJ {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(TrivialRecordJ* target, TrivialRecordJ* source) {
        }
    }
}
