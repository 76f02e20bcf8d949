/*
 * Struct marked NativeCppClass whose assignment passes both target and source pointers to
 * Module1.gyz, which does all the copy work.
 */
namespace std {
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct CopyHolder {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(CopyHolder* target, CopyHolder* source) {
            Module1.gyz(target, source);
        }
    }
}
