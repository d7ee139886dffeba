using System.IO;
using System.Linq;
using System.Windows.Forms;
using X.Framework.Drawing;
using X.Framework.IO;
using X.Framework.Tiles;
using X.Projects.GWP;
using X.Projects.GWP.Transitions;
using Xunit;

namespace GWP.Tests
{
    public class StaticEditorTests
    {
        [Fact]
        public void PieceAndSetLoadIntoATransitionsRandomStatics()
        {
            using (new App())
            {
                string statics = Path.Combine(App.DataPath, "Statics");

                // A piece as the Static Piece Editor saves it: one object of two tiles, looped twice.
                StaticObject rocks = new StaticObject();
                rocks.Loop = 2;
                rocks.StaticObjects = new[] { new StaticTile { ID = 3240 }, new StaticTile { ID = 3241, X = 1, Z = 4, Hue = 2 } };
                Manager.XmlSerialize(Path.Combine(statics, "rocks.gsp"), new StaticData { Statics = new[] { rocks } });

                // A set as the Static Set Editor saves it; the disabled import is passed over.
                Manager.XmlSerialize(Path.Combine(statics, "stones.gss"), new Statics
                {
                    Imports = new[]
                    {
                        new StaticImport { File = Path.Combine(statics, "rocks.gsp"), Chance = 40 },
                        new StaticImport { File = "rocks.gsp", Chance = 90, Disabled = true }
                    }
                });

                Statics set = new Statics();
                set.Load(Path.Combine(statics, "stones.gss"));
                Assert.Equal(2, set.Imports[1].Data.Statics[0].StaticObjects.Length);

                Transition hills = new Transition();
                hills.Key = "030303030303030303";
                hills.StaticSetFile = "stones.gss";
                Manager.XmlSerialize(Path.Combine(App.DataPath, "Transitions", "hills.xml"), new Transitions { Description = "Hills", TranstionList = new[] { hills } });
                Core.TransitionCollection.MassLoad(null);

                RandomStatics loaded = Core.TransitionCollection["030303030303030303"].RandomStatics;
                Assert.Equal(40, loaded.Chance);
                Assert.Single(loaded);
                Assert.Equal(new short[] { 3240, 3241, 3240, 3241 }, loaded[0].Select(s => s.ID));
                Assert.Equal(4, loaded[0][1].Z);
            }
        }

        [Fact]
        public void ArtViewerShowsTheClientsStaticsAndFindsOneByName()
        {
            using (new App())
            {
                int found = App.UI(() =>
                {
                    using (ArtViewerDialog dialog = new ArtViewerDialog())
                    {
                        dialog.Show();
                        ArtViewerControl viewer = App.Field<ArtViewerControl>(dialog, "_ArtViewer");
                        Assert.Equal(new[] { "tree", "tree", "bush" }, viewer.ArtViewer.Items.Select(a => a.Name));
                        Assert.Equal(20, viewer.ArtViewer.Items[2].Width);

                        App.Field<TextBox>(dialog, "_SearchBox").Text = "BUSH";
                        App.Field<Button>(dialog, "_SearchNow").PerformClick();
                        return dialog.SelectedArtID;
                    }
                });

                Assert.Equal(3340, found);
            }
        }
    }
}
