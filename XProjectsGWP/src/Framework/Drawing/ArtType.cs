namespace X.Framework.Drawing
{
    /// <summary>
    /// Which of the client's tiles an art viewer shows.
    /// </summary>
    public enum ArtType
    {
        Statics = 0
    }
}
