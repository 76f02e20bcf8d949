namespace variant_interface
{
    /// <summary>
    /// FROM_ID marks a field bound to a signature; NO_ID any other field.
    /// </summary>
    public enum FieldInfoEnum
    {
        NO_ID = 0,
        FROM_ID = 1,
    }
}
