using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using X.Framework;
using X.Framework.IO;
using X.Framework.Ultima;

using X.Projects.GWP.Transitions;

namespace X.Projects.GWP
{
    public static class Program
    {
        #region Entry
        /// <summary>
        /// Sets up the data folders and the registry values the updater reads, loads the
        /// terrains, altitudes, transitions, rough edges and maps, then runs the main window
        /// until Client.Exit sets Central.DoKill.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            Parse parse = new Parse();

            // DataPath and ClientPath are settings: a stored value is kept, else the default
            // is stored.
            Manager.DataPath = Central.GetSetting("DataPath") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Central.Project.Name);
            foreach (ManagerGroup group in Manager.GetManagerGroups())
                Manager.GetDirectoryPath(group);

            Origin.Art.ClientPath = Central.GetSetting("ClientPath") ?? Path.Combine(Manager.DataPath, "Client");

            Central.SetSetting("DataPath", Manager.DataPath);
            Central.SetSetting("ClientPath", Origin.Art.ClientPath);
            Central.SetSetting("ExePath", Assembly.GetExecutingAssembly().Location);

            Core.Client = new Client();
            Core.Compiler = new Compiler();
            Core.Compiler.InitializeCompiler();

            Core.TerrainCollection = new TerrainCollection();
            Core.TerrainCollection.Load(parse);
            Core.AltitudeCollection = new AltitudeCollection();
            Core.AltitudeCollection.Load(parse);
            Core.TransitionCollection = new TransitionCollection();
            Core.TransitionCollection.MassLoad(parse);
            Core.RoughEdges = new RoughEdge();
            Core.RoughEdges.Load(parse);

            parse.SendMessage("Loading Maps...");
            Core.Maps = File.Exists(Core.MapsFile) ? Manager.XmlDeserialize<List<MapInfo>>(Core.MapsFile) : new List<MapInfo>();

            // File > Exit and the tray's Quit only set DoKill; the loop ends once it is set.
            Central.DoKill = false;
            Application.Idle += EndOnKill;
            Application.Run(Core.Client);
            Application.Idle -= EndOnKill;

            Core.Client.Dispose();
        }

        private static void EndOnKill(object sender, EventArgs e)
        {
            if (Central.DoKill)
                Application.ExitThread();
        }
        #endregion
    }
}
