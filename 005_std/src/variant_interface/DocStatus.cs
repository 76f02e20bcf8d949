namespace variant_interface
{
    /// <summary>
    /// The state of one signature, as getStatus returns it.
    /// </summary>
    public enum DocStatus
    {
        DOC_NOT_SIGNED = 0,
        NCERT_SIGNED_VALID = 1,
        CCERT_SIGNED_VALID = 2,
        SIGNED_INVALID = 3,
    }
}
