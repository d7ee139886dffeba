using System;
using X.Framework.Drawing;
using X.Framework.Ultima;

namespace X.Projects.GWP.Renders
{
    /// <summary>
    /// Renders the altitude map: every pixel gets the altitude ID whose Z is the map's
    /// BaseAltitude, ID 128 for Z 0 in the default altitudes.
    /// </summary>
    public class Terraform : Map
    {
        #region Fields
        private byte _AltitudeID;
        #endregion

        #region Constructors
        public Terraform(Map map)
            : base(map)
        {
        }
        #endregion

        #region Methods
        public override void DoRenderProgress(ThreadProgressBar progress, MapInfo info, IntPtr scan0, int stride)
        {
            for (int i = 0; i < 256; i++)
            {
                if (Core.AltitudeCollection[(byte)i].Z == BaseAltitude)
                {
                    _AltitudeID = (byte)i;
                    break;
                }
            }

            base.DoRenderProgress(progress, info, scan0, stride);
        }

        protected override byte PixelAt(int x, int y)
        {
            return _AltitudeID;
        }
        #endregion
    }
}
