using System.IO;

namespace X.Framework.Ultima
{
    /// <summary>
    /// A block of 8 x 8 cells, row by row, as the map file holds it: a 4-byte header, then each
    /// cell's tile (2 bytes) and height (1 byte), 196 bytes in all.
    /// </summary>
    public class MapBlock
    {
        #region Fields
        public const int Length = 4 + 64 * 3;

        private MapCell[] _Cells = new MapCell[64];
        #endregion

        #region Properties
        public MapCell[] Cells
        {
            get { return _Cells; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the block at its place in the map file, block number x 196.
        /// </summary>
        public void Write(int block, Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);

            stream.Seek((long)block * Length, SeekOrigin.Begin);
            writer.Write(0);

            foreach (MapCell cell in _Cells)
            {
                writer.Write(cell.Tile);
                writer.Write((sbyte)cell.Altitude);
            }

            writer.Flush();
        }
        #endregion
    }
}
