namespace variant_interface
{
    /// <summary>
    /// A certificate check result that may be unknown.
    /// </summary>
    public enum TRI_BOOL
    {
        TRI_FALSE = 0,
        TRI_TRUE = 1,
        TRI_UNKNOWN = 2,
    }
}
