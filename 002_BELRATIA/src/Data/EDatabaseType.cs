namespace BELRATIA.Data
{
    /// <summary>
    /// Dialect for CVersion's keywords. No member is 0, so a CVersion built without a type has
    /// none and BuildKeyword refuses.
    /// </summary>
    public enum EDatabaseType
    {
        Access = 1,
        SqlServer = 2
    }
}
