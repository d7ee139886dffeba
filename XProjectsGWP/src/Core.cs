using System.Collections.Generic;
using System.IO;
using X.Framework.IO;
using X.Framework.Ultima;
using X.Projects.GWP.Transitions;

namespace X.Projects.GWP
{
    /// <summary>
    /// The parts of the running program that every form reaches. Program.Main sets them up.
    /// </summary>
    public static class Core
    {
        #region Properties
        public static Client Client { get; set; }

        public static Compiler Compiler { get; set; }

        public static TerrainCollection TerrainCollection { get; set; }

        public static AltitudeCollection AltitudeCollection { get; set; }

        public static TransitionCollection TransitionCollection { get; set; }

        public static RoughEdge RoughEdges { get; set; }

        /// <summary>
        /// The maps made so far, kept in System\Maps.xml.
        /// </summary>
        public static List<MapInfo> Maps { get; set; }

        /// <summary>
        /// The client's six standard maps, offered by New Map.
        /// </summary>
        public static MapInfo[] DefaultMaps
        {
            get
            {
                return new MapInfo[]
                {
                    new MapInfo(0, "Felucca", new Size2D(7168, 4096), X.Framework.Ultima.Maps.All),
                    new MapInfo(1, "Trammel", new Size2D(7168, 4096), X.Framework.Ultima.Maps.All),
                    new MapInfo(2, "Ilshenar", new Size2D(2304, 1600), X.Framework.Ultima.Maps.All),
                    new MapInfo(3, "Malas", new Size2D(2560, 2048), X.Framework.Ultima.Maps.All),
                    new MapInfo(4, "Tokuno", new Size2D(1448, 1448), X.Framework.Ultima.Maps.All),
                    new MapInfo(5, "TerMur", new Size2D(1280, 4096), X.Framework.Ultima.Maps.All)
                };
            }
        }

        /// <summary>
        /// System\Maps.xml.
        /// </summary>
        public static string MapsFile
        {
            get { return Path.Combine(Manager.GetDirectoryPath(GManagerGroup.System), "Maps.xml"); }
        }
        #endregion

        #region Methods
        public static void SaveMaps()
        {
            Manager.XmlSerialize(MapsFile, Maps);
        }
        #endregion
    }
}
