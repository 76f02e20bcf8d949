/*
 * Declares opaque, fixed-size native blocks with no managed fields, so code reaches their contents
 * through byte offsets from a pointer.
 */
namespace Cabinet {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 21644)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CabinetContext {
        /// <summary>
        /// These 5268 bytes are the encryption state at the start of the context, so the context's
        /// other fields begin at +5268.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 5268)]
        [Microsoft.VisualC.MiscellaneousBits(64)]
        [Microsoft.VisualC.DebugInfoInPDB]
        [System.Runtime.CompilerServices.NativeCppClass]
        internal struct kEncrypt {
        }
    }
}
