using System;
using X.Framework.Drawing;
using X.Framework.Ultima;

namespace X.Projects.GWP.Renders
{
    /// <summary>
    /// Reads a project's terrain bitmap for the compiler: each pixel's palette index into
    /// Pixels[x, y].
    /// </summary>
    public class TerraCompile : Map
    {
        #region Fields
        private byte[,] _Pixels;
        #endregion

        #region Constructors
        public TerraCompile(int width, int height)
        {
            _Pixels = new byte[width, height];
        }
        #endregion

        #region Properties
        public byte[,] Pixels
        {
            get { return _Pixels; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the locked 8bpp bitmap at scan0, row by row, moving the progress bar once a row.
        /// </summary>
        public override void DoRenderProgress(ThreadProgressBar progress, MapInfo info, IntPtr scan0, int stride)
        {
            int width = _Pixels.GetLength(0), height = _Pixels.GetLength(1);
            progress.Initialize(height);

            unsafe
            {
                byte* pixels = (byte*)scan0;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                        _Pixels[x, y] = pixels[y * stride + x];

                    progress.PerformProgress(y + 1);
                }
            }
        }
        #endregion
    }
}
