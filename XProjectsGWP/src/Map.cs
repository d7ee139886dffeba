using System;
using System.Drawing;
using X.Framework.Drawing;
using X.Framework.Ultima;

namespace X.Projects.GWP
{
    /// <summary>
    /// A map bitmap of a project and the values it is rendered with. The base map writes its
    /// Default into every pixel; Renders.Terra and Renders.Terraform render the terrain and
    /// altitude maps.
    /// </summary>
    public class Map : IMapRender, IDungeon, IDisposable
    {
        #region Fields
        /// <summary>
        /// The first column of the dungeon area at the east side of the client's maps.
        /// </summary>
        public const int DungeonStart = 5120;

        private Bitmap _Image;
        private byte _Default;
        private byte _BaseAltitude;
        private MapInfo _MapInfo;
        private byte _DungeonDefault;
        private bool _DungeonArea;
        #endregion

        #region Constructors
        public Map()
        {
        }

        /// <param name="terrain">The terrain ID the map is filled with.</param>
        /// <param name="dungeonArea">Whether the columns from 5120 on are dungeon.</param>
        public Map(byte terrain, bool dungeonArea)
        {
            _Default = terrain;
            _DungeonArea = dungeonArea;
        }

        /// <summary>
        /// Takes over another map's values, for the renders that wrap it.
        /// </summary>
        protected Map(Map map)
        {
            _Image = map._Image;
            _Default = map._Default;
            _BaseAltitude = map._BaseAltitude;
            _MapInfo = map._MapInfo;
            _DungeonDefault = map._DungeonDefault;
            _DungeonArea = map._DungeonArea;
        }
        #endregion

        #region Properties
        public Bitmap Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public byte Default
        {
            get { return _Default; }
        }

        /// <summary>
        /// The height the altitude map starts at.
        /// </summary>
        public byte BaseAltitude
        {
            get { return _BaseAltitude; }
        }

        public MapInfo MapInfo
        {
            get { return _MapInfo; }
            set { _MapInfo = value; }
        }

        public byte DungeonDefault
        {
            get { return _DungeonDefault; }
        }

        public bool DungeonArea
        {
            get { return _DungeonArea; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the map's pixels into the locked 8bpp bitmap at scan0, row by row, moving the
        /// progress bar once a row.
        /// </summary>
        public virtual void DoRenderProgress(ThreadProgressBar progress, MapInfo info, IntPtr scan0, int stride)
        {
            progress.Initialize(info.Height);

            unsafe
            {
                byte* pixels = (byte*)scan0;
                for (int y = 0; y < info.Height; y++)
                {
                    for (int x = 0; x < info.Width; x++)
                        pixels[y * stride + x] = PixelAt(x, y);

                    progress.PerformProgress(y + 1);
                }
            }
        }

        /// <summary>
        /// The palette index of the pixel at (x, y).
        /// </summary>
        protected virtual byte PixelAt(int x, int y)
        {
            return _Default;
        }

        public void Dispose()
        {
            if (_Image != null)
                _Image.Dispose();

            _Image = null;
        }
        #endregion
    }
}
