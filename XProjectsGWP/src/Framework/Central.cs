using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Microsoft.Win32;
using X.Framework.IO;
using X.Projects.GWP;
using X.Updater;

namespace X.Framework
{
    /// <summary>
    /// The program's name, version, registry settings and patches.
    /// </summary>
    public static class Central
    {
        #region Fields
        private static volatile bool _DoKill;
        #endregion

        #region Nested Types
        public static class Project
        {
            /// <summary>
            /// The process name, which the updater ends by name.
            /// </summary>
            public static string ShortName
            {
                get { return "GWP"; }
            }

            /// <summary>
            /// The registry key under SOFTWARE\ that holds the settings.
            /// </summary>
            public static string Name
            {
                get { return "Genesis World Project"; }
            }
        }

        public static class Version
        {
            /// <summary>
            /// For example, assembly version 1.0.0.0 gives "v1.0.0.0".
            /// </summary>
            public static string FullVersionInfo
            {
                get { return "v" + Assembly.GetExecutingAssembly().GetName().Version; }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set by Client.Exit. The start loop ends the program once it is set.
        /// </summary>
        public static bool DoKill
        {
            get { return _DoKill; }
            set { _DoKill = value; }
        }
        #endregion

        #region Settings
        /// <summary>
        /// A value of the program's registry key, from the machine's hive or else the user's;
        /// null when neither has it.
        /// </summary>
        public static string GetSetting(string name)
        {
            GRegKey key = GRegKey.GetKey(Project.Name);
            object value = key.GetRegString(Registry.LocalMachine, name) ?? key.GetRegString(Registry.CurrentUser, name);

            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Stores a value in the program's registry key, in the machine's hive where it may be
        /// written, else in the user's.
        /// </summary>
        public static void SetSetting(string name, string value)
        {
            GRegKey.GetKey(Project.Name).SetRegString(Registry.LocalMachine, name, value);

            // Mono writes its registry to disk a few seconds after a change; the updater, another
            // process, reads these values.
            foreach (RegistryKey hive in new RegistryKey[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                RegistryKey key = hive.OpenSubKey("SOFTWARE\\" + Project.Name);
                if (key != null)
                    key.Flush();
            }
        }
        #endregion

        #region Patching
        /// <summary>
        /// Asks the update server named by UpdateUrl for ShortName~idx.patch. Gives 0 when there
        /// is none, or when it equals the copy kept in the _Updates folder. Else, with download,
        /// saves the index and each entry's checksum.patch into DataPath\~_Core\~_Patches for
        /// the updater, keeps a copy of the index, and gives 1; without download it only gives 1.
        /// </summary>
        public static int RunPatch(bool download)
        {
            string url = GetSetting("UpdateUrl");
            if (string.IsNullOrEmpty(url))
                return 0;
            if (!url.EndsWith("/"))
                url += "/";

            string indexName = Project.ShortName + "~idx.patch";
            string kept = Path.Combine(Manager.GetDirectoryPath(GManagerGroup._Updates), indexName);

            using (WebClient web = new WebClient())
            {
                byte[] index;
                try
                {
                    index = web.DownloadData(url + indexName);
                }
                catch (WebException)
                {
                    return 0;
                }

                if (File.Exists(kept) && File.ReadAllBytes(kept).SequenceEqual(index))
                    return 0;

                if (!download)
                    return 1;

                string patches = Path.Combine(Path.Combine(Manager.DataPath, "~_Core"), "~_Patches");
                Manager.EnsureDirectory(patches);

                using (BinaryReader reader = new BinaryReader(new MemoryStream(index)))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        // Delete entries carry their attributes and the name of the file to delete.
                        if ((reader.ReadByte() & 0x01) != 0)
                        {
                            reader.ReadString();
                            continue;
                        }

                        long checksum = reader.ReadInt64();
                        reader.ReadString();
                        reader.ReadInt32();

                        web.DownloadFile(url + checksum + ".patch", Path.Combine(patches, checksum + ".patch"));
                    }
                }

                File.WriteAllBytes(Path.Combine(patches, indexName), index);
                File.WriteAllBytes(kept, index);
            }

            return 1;
        }
        #endregion
    }
}
