using System.Collections.Generic;
using System.Xml.Serialization;
using X.Framework;
using X.Framework.Tiles;
using X.Framework.Ultima;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// What a 3x3 neighbourhood of terrains becomes: the map tiles its centre cell picks from,
    /// and the statics it may place there.
    /// </summary>
    public class Transition
    {
        #region Fields
        private string _Key;
        private TileCollection _MapTiles = new TileCollection(TileTypes.MapTile);
        private TileCollection _StaticTiles = new TileCollection(TileTypes.StaticTile);
        private string _StaticSetFile;
        private RandomStatics _RandomStatics;
        #endregion

        #region Properties
        /// <summary>
        /// The neighbourhood's nine terrain IDs as hex text, bottom row first, e.g.
        /// "010101010201010101".
        /// </summary>
        [XmlAttribute]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        [XmlIgnore]
        public HashKey HashKey
        {
            get { return HashKey.ToHash(_Key); }
        }

        public TileCollection MapTiles
        {
            get { return _MapTiles; }
        }

        public TileCollection StaticTiles
        {
            get { return _StaticTiles; }
        }

        /// <summary>
        /// A static set of the Statics folder, loaded into RandomStatics at start.
        /// </summary>
        [XmlAttribute]
        public string StaticSetFile
        {
            get { return _StaticSetFile; }
            set { _StaticSetFile = value; }
        }

        [XmlIgnore]
        public RandomStatics RandomStatics
        {
            get { return _RandomStatics; }
            set { _RandomStatics = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// One of the map tiles, or null when there are none.
        /// </summary>
        public Tile RandomMapTile()
        {
            return _MapTiles.RandomTile();
        }

        /// <summary>
        /// Where the terrain's Random flag is set, places one of the static collections at (x, y,
        /// z) plus each static's offset, by Chance percent. Each static goes into the block that
        /// holds it, at its place within that block; statics off the map are left out.
        /// </summary>
        public void RandomStaticTile(byte terrain, short x, short y, short z, List<StaticCell>[,] blocks)
        {
            if (_RandomStatics == null || _RandomStatics.Count == 0 || !Core.TerrainCollection[terrain].Random)
                return;

            if (Utility.Random(0, 100) >= _RandomStatics.Chance)
                return;

            foreach (RandomStatic s in _RandomStatics[Utility.Random(0, _RandomStatics.Count)])
                ImportTiles.Place(blocks, x + s.X, y + s.Y, z + s.Z, (ushort)s.ID, (ushort)s.Hue);
        }
        #endregion
    }
}
