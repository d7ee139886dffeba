using System.IO;
using System.Linq;
using System.Windows.Forms;
using X.Framework;
using X.Projects.GWP;
using Xunit;

namespace GWP.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void FoldersAndSiteLinksOpenWithTheDesktopsOpener()
        {
            using (new App())
            {
                File.Delete(App.OpenerLog);
                ToolStripItem[] folders = App.UI(() => App.Field<ToolStripMenuItem>(App.Client, "foldersToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().ToArray());
                Assert.Equal(new[] { "Projects", "Photoshop", "Statics", "Maps", "System", "Transitions" }, folders.Select(f => f.Text));

                App.UI(() => folders[2].PerformClick());
                foreach (string link in new[] { "donateToolStripMenuItem", "genesisWorldsToolStripMenuItem", "fensazoToolStripMenuItem", "pelmevioToolStripMenuItem" })
                    App.Click(link);

                App.Wait(() => File.Exists(App.OpenerLog) && File.ReadAllLines(App.OpenerLog).Length == 5);
                // The opener runs apart for each, so the lines come in any order.
                Assert.Equal(new[]
                {
                    Path.Combine(App.DataPath, "Statics"),
                    "http://uo.shard-two.example",
                    "http://www.mapmaker.example",
                    "http://www.mapmaker.example/donate.php",
                    "http://www.shard-one.example"
                }, File.ReadAllLines(App.OpenerLog).OrderBy(l => l, System.StringComparer.Ordinal));
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndWindowsCascadeAndTile()
        {
            using (App app = new App())
            {
                string version = null;
                App.ClickToDialog(() => App.Field<ToolStripMenuItem>(App.Client, "aboutGWPToolStripMenuItem").PerformClick(), "AboutGWP", about =>
                {
                    version = App.Field<Label>(about, "_Version").Text;
                    about.Close();
                });
                Assert.Equal(Central.Version.FullVersionInfo, version);

                App.Click("newToolStripMenuItem");
                App.Click("compileMapToolStripMenuItem");
                Form[] children = App.UI(() => App.Client.MdiChildren);
                Assert.Equal(2, children.Length);

                App.Click("tileVerticallyToolStripMenuItem");
                Assert.Equal(2, App.UI(() => children.Select(c => c.Left).Distinct().Count()));
                Assert.Single(App.UI(() => children.Select(c => c.Top).Distinct()));

                App.Click("cascadeToolStripMenuItem");
                Assert.Equal(2, App.UI(() => children.Select(c => c.Top).Distinct().Count()));

                // The tray menu's Quit ends the program as File > Exit does.
                Assert.True(app.Exit("quitToolStripMenuItem"));
            }
        }
    }
}
