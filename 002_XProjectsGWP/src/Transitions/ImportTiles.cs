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
        /// Adds each tile to the block that holds it; tiles off the map are left out.
        /// </summary>
        public static void Process(List<StaticCell>[,] blocks, string mapPath)
        {
            foreach (string file in Directory.GetFiles(mapPath, "*.gsp"))
            {
                foreach (StaticObject obj in Manager.XmlDeserialize<StaticData>(file).Statics)
                {
                    foreach (StaticTile tile in obj.StaticObjects)
                    {
                        if (tile.X < 0 || tile.Y < 0 || tile.X / 8 >= blocks.GetLength(0) || tile.Y / 8 >= blocks.GetLength(1))
                            continue;

                        blocks[tile.X / 8, tile.Y / 8].Add(new StaticCell(tile.ID, (byte)(tile.X % 8), (byte)(tile.Y % 8), (sbyte)tile.Z, tile.Hue));
                    }
                }
            }
        }
        #endregion
    }
}
