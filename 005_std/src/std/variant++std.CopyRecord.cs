/*
 * Struct marked NativeCppClass whose assignment passes both target and source pointers to
 * Module1.gzc, which does all the copy work.
 */
namespace std {
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CopyRecord {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(CopyRecord* target, CopyRecord* source) {
            Module1.gzc(target, source);
        }
    }
}
