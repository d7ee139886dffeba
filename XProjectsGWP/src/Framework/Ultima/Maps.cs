namespace X.Framework.Ultima
{
    /// <summary>
    /// The client's map sets a map belongs to.
    /// </summary>
    public enum Maps
    {
        All = 0
    }
}
