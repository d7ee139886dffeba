/*
 * Declares a settable bitmap image, a default byte, a base altitude and MapInfo.
 */
using System.Drawing;
using X.Framework.Ultima;

namespace X.Projects.GWP
{
    public interface IMapRender
    {
        Bitmap Image { get; set; }
        byte Default { get; }
        byte BaseAltitude { get; }
        MapInfo MapInfo { get; }
    }
}
