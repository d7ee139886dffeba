using System.IO;
using System.Xml.Serialization;
using X.Framework.IO;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// A static set: the static piece files a transition draws its statics from.
    /// </summary>
    [XmlRoot("Statics")]
    public class Statics
    {
        #region Fields
        private StaticImport[] _Imports = new StaticImport[0];
        #endregion

        #region Properties
        [XmlArrayItem("Import")]
        public StaticImport[] Imports
        {
            get { return _Imports; }
            set { _Imports = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the set and each import's piece. A file name is taken within the Statics
        /// folder unless it is a full path; a missing piece leaves the import empty.
        /// </summary>
        public void Load(string path)
        {
            _Imports = Manager.XmlDeserialize<Statics>(path).Imports;

            string folder = Manager.GetDirectoryPath(GManagerGroup.Statics);
            foreach (StaticImport import in _Imports)
            {
                string file = Path.Combine(folder, import.File ?? "");
                if (System.IO.File.Exists(file))
                    import.Data = Manager.XmlDeserialize<StaticData>(file);
            }
        }
        #endregion
    }
}
