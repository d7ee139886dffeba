using System.IO;
using System.Linq;
using System.Windows.Forms;
using X.Framework;
using X.Framework.IO;
using X.Projects.GWP;
using Xunit;

namespace GWP.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartMakesTheDataFoldersAndDefaultsAndFileExitEndsIt()
        {
            using (App app = new App())
            {
                string system = Path.Combine(App.DataPath, "System");
                Assert.True(File.Exists(Path.Combine(system, "Terrains.xml")));
                Assert.True(File.Exists(Path.Combine(system, "Altitudes.xml")));
                Assert.All(Manager.GetManagerGroups(), g => Assert.True(Directory.Exists(Path.Combine(App.DataPath, g.FolderName))));
                Assert.Equal(App.DataPath, Central.GetSetting("DataPath"));
                Assert.EndsWith("GWP.exe", Central.GetSetting("ExePath"));

                Assert.Equal("-Empty-", Core.TerrainCollection[7].Name);
                Assert.Equal(0, Core.AltitudeCollection[128].Z);
                Assert.Equal(127, Core.AltitudeCollection[255].Z);

                Assert.Contains(" *** Genesis World Project *** <br />", App.Log);
                Assert.Equal(Central.Version.FullVersionInfo, App.UI(() => App.Field<ToolStripStatusLabel>(App.Client, "_Version").Text));

                Assert.True(app.Exit("exitToolStripMenuItem"));
            }
        }
    }
}
