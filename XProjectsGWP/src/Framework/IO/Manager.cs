using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using X.Projects.GWP;

namespace X.Framework.IO
{
    /// <summary>
    /// The data folders under the data root, and the files and addresses the program opens.
    /// </summary>
    public static class Manager
    {
        #region Fields
        private static string _DataPath;
        #endregion

        #region Properties
        /// <summary>
        /// The data root. Every ManagerGroup is a folder of it.
        /// </summary>
        public static string DataPath
        {
            get { return _DataPath; }
            set { _DataPath = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Every group that GManagerGroup names, in the order it declares them.
        /// </summary>
        public static ManagerGroup[] GetManagerGroups()
        {
            List<ManagerGroup> groups = new List<ManagerGroup>();

            foreach (PropertyInfo p in typeof(GManagerGroup).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                if (p.PropertyType == typeof(ManagerGroup))
                    groups.Add((ManagerGroup)p.GetValue(null, null));
            }

            return groups.ToArray();
        }

        /// <summary>
        /// The group's folder under the data root, made if it is missing.
        /// </summary>
        public static string GetDirectoryPath(ManagerGroup group)
        {
            string path = Path.Combine(_DataPath, group.FolderName);
            EnsureDirectory(path);
            return path;
        }

        public static void EnsureDirectory(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Opens the address, or a folder, with the desktop's opener. Off Windows that is
        /// xdg-open, which Mono's Process.Start does not reach for a folder or an address.
        /// </summary>
        public static void OpenWebBrowser(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(url);
            else
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
        }

        public static void XmlSerialize<T>(string file, T value)
        {
            using (StreamWriter writer = new StreamWriter(file, false))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
        }

        public static T XmlDeserialize<T>(string file)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
        #endregion
    }
}
