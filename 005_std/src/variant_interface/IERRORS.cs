namespace variant_interface
{
    /// <summary>
    /// Results of the framework calls: positive values are outcomes, negative ones errors.
    /// </summary>
    public enum IERRORS
    {
        ALL_OK = 0,
        DATA_CHANGED = 1,
        SIGS_NOT_SYNC = 2,
        CERT_INVALID = 3,
        CANCELLED = 5,
        SAME_VALUE = -10,
        UNKNOWN_SIGNATURE = -11,
        BAD_BLOCK = -12,
        NOT_BOUND = -13,
        NO_FIELDS = -14,
        FILE_ERROR = -15,
        PREF_NOT_FOUND = -16,
        HOOK_FAILED = -17,
        UNKNOWN = -9,
    }
}
