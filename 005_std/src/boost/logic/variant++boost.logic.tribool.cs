/*
 * Declares a three-state boolean as a four-byte native C++ value type, with a one-byte nested
 * dummy type and an enum naming its three states.
 */
namespace boost.logic {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct tribool {
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
        [Microsoft.VisualC.MiscellaneousBits(64)]
        [Microsoft.VisualC.DebugInfoInPDB]
        [System.Runtime.CompilerServices.NativeCppClass]
        internal struct dummy {
        }
        /// <summary>
        /// Values run from 0 to 2, so a zeroed value_t reads as false_value.
        /// </summary>
        internal enum value_t {
            false_value = 0,
            true_value = 1,
            indeterminate_value = 2,
        }
    }
}
