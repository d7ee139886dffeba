using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace X.Framework.Ultima
{
    /// <summary>
    /// The client's own files.
    /// </summary>
    public static class Origin
    {
        /// <summary>
        /// Reads tiles from the client's art files in ClientPath: artidx.mul (12 bytes a tile:
        /// offset, length, extra), art.mul (land tiles first, statics from index 0x4000) and the
        /// tile names of tiledata.mul.
        /// </summary>
        public static class Art
        {
            #region Fields
            /// <summary>
            /// The first index of the static tiles in artidx.mul.
            /// </summary>
            public const int StaticStart = 0x4000;

            private const int LandGroupLength = 4 + 32 * 26;
            private const int StaticGroupLength = 4 + 32 * 37;

            private static string _ClientPath;
            #endregion

            #region Properties
            /// <summary>
            /// The folder that holds the client's files.
            /// </summary>
            public static string ClientPath
            {
                get { return _ClientPath; }
                set { _ClientPath = value; }
            }
            #endregion

            #region Methods
            /// <summary>
            /// The 44 x 44 land tile. Its 1012 pixels are stored as rows of a diamond, 2, 4, ... 44
            /// and back to 2 pixels wide.
            /// </summary>
            public static Bitmap GetLand(int index)
            {
                using (BinaryReader reader = Open(index))
                {
                    Bitmap bmp = new Bitmap(44, 44);

                    for (int y = 0; y < 44; y++)
                    {
                        int run = y < 22 ? (y + 1) * 2 : (44 - y) * 2;
                        int x = 22 - run / 2;

                        for (int i = 0; i < run; i++)
                            bmp.SetPixel(x + i, y, ToColor(reader.ReadUInt16()));
                    }

                    return bmp;
                }
            }

            /// <summary>
            /// The static tile: a header, its width and height, a table of row offsets, then each
            /// row as runs (skip, count, count pixels) ended by a run of 0, 0.
            /// </summary>
            public static Bitmap GetStatic(int index)
            {
                using (BinaryReader reader = Open(StaticStart + index))
                {
                    long start = reader.BaseStream.Position;
                    reader.ReadInt32();
                    int width = reader.ReadUInt16();
                    int height = reader.ReadUInt16();

                    ushort[] rows = new ushort[height];
                    for (int y = 0; y < height; y++)
                        rows[y] = reader.ReadUInt16();

                    long data = start + 8 + height * 2;
                    Bitmap bmp = new Bitmap(width, height);

                    for (int y = 0; y < height; y++)
                    {
                        reader.BaseStream.Seek(data + rows[y] * 2, SeekOrigin.Begin);

                        for (int x = 0; ; )
                        {
                            int skip = reader.ReadUInt16();
                            int count = reader.ReadUInt16();
                            if (skip + count == 0)
                                break;

                            x += skip;
                            for (int i = 0; i < count; i++, x++)
                                bmp.SetPixel(x, y, ToColor(reader.ReadUInt16()));
                        }
                    }

                    return bmp;
                }
            }

            /// <summary>
            /// The land or static tiles present in the art files, with their names and sizes. None
            /// when the files are missing.
            /// </summary>
            internal static List<ArtEntry> ReadEntries(bool land)
            {
                List<ArtEntry> entries = new List<ArtEntry>();
                string idx = Path.Combine(_ClientPath ?? "", "artidx.mul");
                string art = Path.Combine(_ClientPath ?? "", "art.mul");
                string tiledata = Path.Combine(_ClientPath ?? "", "tiledata.mul");

                if (!File.Exists(idx) || !File.Exists(art))
                    return entries;

                byte[] names = File.Exists(tiledata) ? File.ReadAllBytes(tiledata) : new byte[0];

                using (BinaryReader index = new BinaryReader(File.OpenRead(idx)))
                using (BinaryReader reader = new BinaryReader(File.OpenRead(art)))
                {
                    int count = (int)(index.BaseStream.Length / 12);
                    int first = land ? 0 : StaticStart;
                    int last = land ? System.Math.Min(count, StaticStart) : count;

                    index.BaseStream.Seek(first * 12L, SeekOrigin.Begin);
                    for (int i = first; i < last; i++)
                    {
                        int lookup = index.ReadInt32();
                        int length = index.ReadInt32();
                        index.ReadInt32();

                        if (lookup < 0 || length <= 0)
                            continue;

                        if (land)
                        {
                            entries.Add(new ArtEntry(i, ReadName(names, (i / 32) * LandGroupLength + 4 + (i % 32) * 26 + 6), 44, 44));
                        }
                        else
                        {
                            int s = i - StaticStart;
                            reader.BaseStream.Seek(lookup + 4, SeekOrigin.Begin);
                            int width = reader.ReadUInt16();
                            int height = reader.ReadUInt16();
                            int offset = 512 * LandGroupLength + (s / 32) * StaticGroupLength + 4 + (s % 32) * 37 + 17;

                            entries.Add(new ArtEntry(s, ReadName(names, offset), width, height));
                        }
                    }
                }

                return entries;
            }

            private static BinaryReader Open(int index)
            {
                BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(_ClientPath ?? "", "art.mul")));

                using (BinaryReader idx = new BinaryReader(File.OpenRead(Path.Combine(_ClientPath ?? "", "artidx.mul"))))
                {
                    idx.BaseStream.Seek(index * 12L, SeekOrigin.Begin);
                    int lookup = idx.ReadInt32();
                    if (lookup < 0)
                    {
                        reader.Close();
                        throw new FileNotFoundException("Art " + index + " is not in artidx.mul.");
                    }

                    reader.BaseStream.Seek(lookup, SeekOrigin.Begin);
                }

                return reader;
            }

            /// <summary>
            /// A 20-byte name, ended by its first 0.
            /// </summary>
            private static string ReadName(byte[] data, int offset)
            {
                if (offset + 20 > data.Length)
                    return "";

                int end = System.Array.IndexOf<byte>(data, 0, offset, 20);
                return Encoding.ASCII.GetString(data, offset, (end < 0 ? offset + 20 : end) - offset);
            }

            /// <summary>
            /// The art's 15-bit colour, 5 bits each of red, green and blue.
            /// </summary>
            private static Color ToColor(ushort c)
            {
                return Color.FromArgb(((c >> 10) & 0x1F) * 255 / 31, ((c >> 5) & 0x1F) * 255 / 31, (c & 0x1F) * 255 / 31);
            }
            #endregion
        }
    }
}
