using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using X.Framework.IO;
using X.Framework.Ultima;
using X.Projects.GWP;
using X.Projects.GWP.Transitions;
using Xunit;

namespace GWP.Tests
{
    public class NewMapTests
    {
        /// <summary>
        /// The palette indices of an 8bpp bitmap file, as [x, y].
        /// </summary>
        public static byte[,] Indices(string file, out Color[] palette)
        {
            using (Bitmap bmp = new Bitmap(file))
            {
                Assert.Equal(PixelFormat.Format8bppIndexed, bmp.PixelFormat);
                palette = bmp.Palette.Entries;

                byte[,] pixels = new byte[bmp.Width, bmp.Height];
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
                byte[] row = new byte[data.Stride];
                for (int y = 0; y < bmp.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, data.Stride);
                    for (int x = 0; x < bmp.Width; x++)
                        pixels[x, y] = row[x];
                }

                bmp.UnlockBits(data);
                return pixels;
            }
        }

        [Fact]
        public void CreateWritesTheTerrainAndAltitudeBitmapsAndRemembersTheMap()
        {
            using (new App())
            {
                Core.TerrainCollection[7] = new Terrain("Forest", 7, 3, Color.FromArgb(0, 90, 0), false);
                App.Click("newToolStripMenuItem");
                NewMap form = App.UI(() => App.Client.FindForm<NewMap>());

                App.UI(() =>
                {
                    App.Field<TextBox>(form, "x_ProjectNameBox").Text = "Isle";
                    App.Field<ComboBox>(form, "_MapList").SelectedIndex = 2;
                    // 642 blocks are 5136 cells, past the dungeon area's first column, 5120.
                    App.Field<NumericUpDown>(form, "x_Width").Value = 642;
                    App.Field<NumericUpDown>(form, "x_Height").Value = 2;
                    App.Field<ComboBox>(form, "x_TerrainList").SelectedItem = Core.TerrainCollection[7];
                    App.Field<Button>(form, "x_MakeMap").PerformClick();
                });
                App.Wait(() => App.UI(() => App.Field<Button>(form, "x_Cancel").Text) == "Close");

                string dir = Path.Combine(App.DataPath, "Projects", "Isle", "2");
                Color[] palette;
                byte[,] terrain = Indices(Path.Combine(dir, "Terrain.bmp"), out palette);
                Assert.Equal(5136, terrain.GetLength(0));
                Assert.Equal(16, terrain.GetLength(1));
                Assert.Equal(7, terrain[0, 0]);
                Assert.Equal(7, terrain[5119, 15]);
                Assert.Equal(0, terrain[5120, 0]);
                Assert.Equal(Color.FromArgb(0, 90, 0).ToArgb(), palette[7].ToArgb());

                byte[,] altitude = Indices(Path.Combine(dir, "Altitude.bmp"), out palette);
                Assert.Equal(128, altitude[0, 0]);
                Assert.Equal(128, altitude[5135, 15]);
                Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), palette[128].ToArgb());

                Assert.Contains(Manager.XmlDeserialize<System.Collections.Generic.List<MapInfo>>(Core.MapsFile), m => m.MapName == "Isle" && m.MapID == 2 && m.Width == 5136);
            }
        }

        [Fact]
        public void CreateThatFailsSaysSoAndCanBeClosed()
        {
            using (new App())
            {
                // A file where the project's folder goes.
                File.WriteAllText(Path.Combine(App.DataPath, "Projects", "Taken"), "");
                App.Click("newToolStripMenuItem");
                NewMap form = App.UI(() => App.Client.FindForm<NewMap>());

                App.UI(() =>
                {
                    App.Field<TextBox>(form, "x_ProjectNameBox").Text = "Taken";
                    App.Field<NumericUpDown>(form, "x_Width").Value = 2;
                    App.Field<NumericUpDown>(form, "x_Height").Value = 2;
                    App.Field<ComboBox>(form, "x_TerrainList").SelectedIndex = 0;
                    App.Field<Button>(form, "x_MakeMap").PerformClick();
                });
                App.Wait(() => App.UI(() => App.Field<Button>(form, "x_Cancel").Text) == "Close");

                Assert.Contains("The project could not be created", App.Log);
                Assert.DoesNotContain(Core.Maps, m => m.MapName == "Taken");
            }
        }

        [Fact]
        public void CreateWithoutATerrainWarnsAndMakesNothing()
        {
            using (new App())
            {
                App.Click("newToolStripMenuItem");
                NewMap form = App.UI(() => App.Client.FindForm<NewMap>());

                App.UI(() =>
                {
                    App.Field<TextBox>(form, "x_ProjectNameBox").Text = "Nowhere";
                    App.Field<Button>(form, "x_MakeMap").PerformClick();
                });

                Assert.Contains("the Default Terrain List was not selected", App.Log);
                Assert.False(Directory.Exists(Path.Combine(App.DataPath, "Projects", "Nowhere")));
            }
        }
    }
}
