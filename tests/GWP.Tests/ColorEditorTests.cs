using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using X.Framework.IO;
using X.Projects.GWP;
using X.Projects.GWP.Transitions;
using Xunit;

namespace GWP.Tests
{
    public class ColorEditorTests
    {
        private static void ClickAndConfirm(ColorEditor form, string button)
        {
            App.ClickToDialog(() => App.Field<Button>(form, button).PerformClick(), "MessageBoxForm", dialog => dialog.Close());
        }

        [Fact]
        public void EditedTerrainIsSavedReloadedAndExportedAsSwatches()
        {
            using (new App())
            {
                App.Click("colorEditorToolStripMenuItem");
                ColorEditor form = App.UI(() => App.Client.FindForm<ColorEditor>());
                App.UI(() => App.Field<Button>(form, "x_LoadTerrains").PerformClick());

                Assert.Equal(256, App.UI(() => App.Field<ListBox>(form, "x_ColorList").Items.Count));
                Assert.Equal(new object[] { (ushort)3, (ushort)4, (ushort)22, (ushort)168 }, App.UI(() => App.Field<ComboBox>(form, "x_TileID").Items.Cast<object>().ToArray()));

                App.UI(() =>
                {
                    App.Field<ListBox>(form, "x_ColorList").SelectedIndex = 5;
                    App.Field<ComboBox>(form, "x_TileID").SelectedItem = (ushort)22;
                    App.Field<TextBox>(form, "x_Name").Text = "Sand";
                    App.Field<CheckBox>(form, "x_Random").Checked = true;
                    App.Field<Button>(form, "x_Update").PerformClick();
                });
                Assert.Equal("5", App.UI(() => App.Field<TextBox>(form, "x_SelectedID").Text));

                // A terrain whose tile the art files lack keeps it on Update, not the tile shown before.
                App.UI(() =>
                {
                    App.Field<ListBox>(form, "x_ColorList").SelectedIndex = 6;
                    App.Field<Button>(form, "x_Update").PerformClick();
                });
                Assert.Equal((ushort)0, App.UI(() => ((Terrain)App.Field<ListBox>(form, "x_ColorList").Items[6]).TileID));

                // The colour picked after Update goes to the updated entry.
                App.UI(() => App.Field<ListBox>(form, "x_ColorList").SelectedIndex = 5);
                App.ClickToDialog(() => App.Field<Button>(form, "x_ColorPicker").PerformClick(), "DialogForm", dialog =>
                {
                    ColorDialog picker = App.Field<ColorDialog>(dialog, "owner");
                    picker.Color = Color.FromArgb(10, 20, 30);
                    App.Field<Button>(picker, "okButton").PerformClick();
                });
                Assert.Equal("(10,20,30)", App.UI(() => App.Field<TextBox>(form, "x_Color").Text));
                ClickAndConfirm(form, "x_SaveColors");
                ClickAndConfirm(form, "x_SaveACOs");

                Core.TerrainCollection.Load(new Parse());
                Terrain sand = Core.TerrainCollection[5];
                Assert.Equal(new object[] { "Sand", (ushort)22, true, Color.FromArgb(10, 20, 30).ToArgb() }, new object[] { sand.Name, sand.TileID, sand.Random, sand.Color.ToArgb() });

                // Version 1 and 2 sections of the one named colour; 256 colours in the .act.
                string photoshop = Path.Combine(App.DataPath, "Photoshop");
                byte[] record = { 0, 0, 10, 10, 20, 20, 30, 30, 0, 0 };
                byte[] name = { 0, 0, 0, 5, 0, (byte)'S', 0, (byte)'a', 0, (byte)'n', 0, (byte)'d', 0, 0 };
                byte[] aco = new byte[] { 0, 1, 0, 1 }.Concat(record).Concat(new byte[] { 0, 2, 0, 1 }).Concat(record).Concat(name).ToArray();
                Assert.Equal(aco, File.ReadAllBytes(Path.Combine(photoshop, "Terrain.aco")));
                byte[] act = File.ReadAllBytes(Path.Combine(photoshop, "Terrain.act"));
                Assert.Equal(768, act.Length);
                Assert.Equal(new byte[] { 10, 20, 30 }, act.Skip(15).Take(3));
            }
        }

        [Fact]
        public void AltitudeSwatchesHoldEveryHeight()
        {
            using (new App())
            {
                App.Click("colorEditorToolStripMenuItem");
                ColorEditor form = App.UI(() => App.Client.FindForm<ColorEditor>());
                App.UI(() => App.Field<Button>(form, "x_LoadAltitudes").PerformClick());
                // An unused slot, its Z outside the list, stays unused on Update.
                App.UI(() =>
                {
                    App.Field<ListBox>(form, "x_ColorList").SelectedIndex = 0;
                    App.Field<Button>(form, "x_Update").PerformClick();
                });
                Assert.Equal(256, App.UI(() => ((Altitude)App.Field<ListBox>(form, "x_ColorList").Items[0]).Z));
                ClickAndConfirm(form, "x_SaveACOs");

                string photoshop = Path.Combine(App.DataPath, "Photoshop");
                byte[] aco = File.ReadAllBytes(Path.Combine(photoshop, "Altitude.aco"));
                Assert.Equal(new byte[] { 0, 1, 0, 240 }, aco.Take(4));
                byte[] act = File.ReadAllBytes(Path.Combine(photoshop, "Altitude.act"));
                Assert.Equal(768, act.Length);
                Assert.Equal(new byte[] { 16, 16, 16 }, act.Skip(16 * 3).Take(3));
                Assert.Equal(new byte[] { 255, 255, 255 }, act.Skip(255 * 3).Take(3));

                // The list switches back to terrains, drawn as terrains.
                App.UI(() => App.Field<Button>(form, "x_LoadTerrains").PerformClick());
                App.UI(() => App.Field<ListBox>(form, "x_ColorList").Refresh());
                Assert.Equal("[0] -Empty-", App.UI(() => App.Field<ListBox>(form, "x_ColorList").Items[0].ToString()));
            }
        }
    }
}
