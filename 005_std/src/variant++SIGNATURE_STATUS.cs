/// <summary>
/// Native value type that only nests an approval-state enum, with unknown as zero.
/// </summary>
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNATURE_STATUS {
    internal enum APPROVAL_STATE {
        AS_UNKNOWN = 0,
        AS_VALID = 1,
        AS_INVALID = 2,
        AS_REVOKED = 3,
    }
}
