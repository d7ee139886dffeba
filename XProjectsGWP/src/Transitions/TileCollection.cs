/*
 * A list of tiles tagged with one TileTypes value, from which a random tile can be drawn.
 */
using System.Collections.Generic;
using X.Framework;

namespace X.Projects.GWP.Transitions
{
    public class TileCollection : List<Tile>
    {
        private TileTypes _TileType;

        public TileCollection(TileTypes tType)
        {
            _TileType = tType;
        }

        /// <summary>
        /// Returns null for an empty list, otherwise the tile at the index given by
        /// Utility.Random(0, Count).
        /// </summary>
        public Tile RandomTile()
        {
            if (Count == 0)
                return null;
            else
            {
                int index = Utility.Random(0, Count);
                return this[index];
            }
        }

        public TileTypes Type { get { return _TileType; } set { _TileType = value; } }
    }
}
