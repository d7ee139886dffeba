using System.Collections.Generic;
using System.IO;
using X.Framework.IO;
using X.Framework.Tiles;
using X.Framework.Ultima;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// Statics placed by hand: the static piece (.gsp) files in a map's folder, whose tiles' X
    /// and Y are map coordinates.
    /// </summary>
    public static class ImportTiles
    {
        #region Methods
        /// <summary>
        /// Adds each tile to the block that holds it.
        /// </summary>
        public static void Process(List<StaticCell>[,] blocks, string mapPath)
        {
            foreach (string file in Directory.GetFiles(mapPath, "*.gsp"))
            {
                foreach (StaticObject obj in Manager.XmlDeserialize<StaticData>(file).Statics)
                {
                    foreach (StaticTile tile in obj.StaticObjects)
                        Place(blocks, tile.X, tile.Y, tile.Z, tile.ID, tile.Hue);
                }
            }
        }

        /// <summary>
        /// Adds a static at map cell (x, y) to the block that holds it, at its place within that
        /// block; a static off the map is left out.
        /// </summary>
        internal static void Place(List<StaticCell>[,] blocks, int x, int y, int z, ushort id, ushort hue)
        {
            if (x < 0 || y < 0 || x / 8 >= blocks.GetLength(0) || y / 8 >= blocks.GetLength(1))
                return;

            blocks[x / 8, y / 8].Add(new StaticCell(id, (byte)(x % 8), (byte)(y % 8), (sbyte)z, hue));
        }
        #endregion
    }
}
