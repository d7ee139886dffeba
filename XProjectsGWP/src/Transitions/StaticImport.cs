using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Xml.Serialization;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// A static piece file in a static set, with the chance that a cell gets one of its
    /// objects.
    /// </summary>
    public class StaticImport
    {
        #region Fields
        private string _File;
        private int _Chance;
        private bool _Disabled;
        private StaticData _Data = new StaticData();
        #endregion

        #region Properties
        [XmlAttribute]
        [Editor(typeof(StaticFileEditor), typeof(UITypeEditor))]
        [Description("The static piece (.gsp) file.")]
        public string File
        {
            get { return _File; }
            set { _File = value; }
        }

        [XmlAttribute]
        [Description("The chance in percent that a cell gets a static.")]
        public int Chance
        {
            get { return _Chance; }
            set { _Chance = value; }
        }

        [XmlAttribute]
        public bool Disabled
        {
            get { return _Disabled; }
            set { _Disabled = value; }
        }

        /// <summary>
        /// The piece read from File by Statics.Load.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public StaticData Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// For example, "trees.gsp (25%)", marked when disabled.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1}%){2}", _File == null ? "(no file)" : Path.GetFileName(_File), _Chance, _Disabled ? " [disabled]" : "");
        }
        #endregion
    }
}
