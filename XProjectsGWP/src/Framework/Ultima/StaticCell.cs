/*
 * Packs one static's tile, in-block position, height and hue into the 7-byte record of the statics
 * file, and writes an array of such records back to back to a stream.
 */
using System.IO;

namespace X.Framework.Ultima
{
    /// <summary>
    /// One static of the statics file, 7 bytes: tile, x and y within its block, height, hue.
    /// </summary>
    public struct StaticCell
    {
        #region Fields
        private ushort _ID;
        private byte _X;
        private byte _Y;
        private sbyte _Z;
        private ushort _Hue;
        #endregion

        #region Constructors
        public StaticCell(ushort id, byte x, byte y, sbyte z, ushort hue)
        {
            _ID = id;
            _X = x;
            _Y = y;
            _Z = z;
            _Hue = hue;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fields go out in declaration order as little-endian ushort, byte, byte, sbyte, ushort:
        /// 2+1+1+1+2 = 7 bytes per cell, so 10 cells write 70 bytes; an empty array writes nothing.
        /// </summary>
        public static void Write(Stream stream, StaticCell[] cells)
        {
            BinaryWriter writer = new BinaryWriter(stream);

            foreach (StaticCell cell in cells)
            {
                writer.Write(cell._ID);
                writer.Write(cell._X);
                writer.Write(cell._Y);
                writer.Write(cell._Z);
                writer.Write(cell._Hue);
            }

            // The writer is flushed but not disposed, so the caller's stream is left open.
            writer.Flush();
        }
        #endregion
    }
}
