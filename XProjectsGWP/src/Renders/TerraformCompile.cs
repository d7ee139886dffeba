namespace X.Projects.GWP.Renders
{
    /// <summary>
    /// Reads a project's altitude bitmap for the compiler: each pixel's altitude ID into
    /// Pixels[x, y].
    /// </summary>
    public class TerraformCompile : TerraCompile
    {
        #region Constructors
        public TerraformCompile(int width, int height)
            : base(width, height)
        {
        }
        #endregion
    }
}
