namespace variant_interface
{
    /// <summary>
    /// The tag of a Union value; a field of any other type is UNALLOWED_TYPE.
    /// </summary>
    public enum FieldType
    {
        UNALLOWED_TYPE = -1,
        STRING = 0,
        INT = 1,
        DOUBLE = 2,
        BOOLEAN = 3,
    }
}
