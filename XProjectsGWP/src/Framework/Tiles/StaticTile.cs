/*
 * Holds one static's tile ID, offset and hue as settable properties. Each property is written as
 * an XML attribute, so a static serializes as a single element, and the ID is chosen in a property
 * grid through the art-picking editor.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using X.Projects.GWP;

namespace X.Framework.Tiles
{
    /// <summary>
    /// A static of a static piece: its tile, its offset and its hue.
    /// </summary>
    public class StaticTile
    {
        #region Fields
        /// <summary>
        /// ID and Hue hold 0 to 65535, while the offsets can be negative.
        /// </summary>
        private ushort _ID;
        private short _X;
        private short _Y;
        private short _Z;
        private ushort _Hue;
        #endregion

        #region Properties
        [XmlAttribute]
        [Editor(typeof(ArtViewerEditor), typeof(UITypeEditor))]
        [Description("The static's tile, picked from the client's art.")]
        public ushort ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [XmlAttribute]
        public short X
        {
            get { return _X; }
            set { _X = value; }
        }

        [XmlAttribute]
        public short Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        [XmlAttribute]
        public short Z
        {
            get { return _Z; }
            set { _Z = value; }
        }

        [XmlAttribute]
        public ushort Hue
        {
            get { return _Hue; }
            set { _Hue = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// For example, "0x0CCA (1, 2, 0)".
        /// </summary>
        public override string ToString()
        {
            // The hue is left out, and X4 pads the ID to four hex digits, so ID 31 gives "0x001F";
            // a ushort never needs more than four.
            return string.Format("0x{0:X4} ({1}, {2}, {3})", _ID, _X, _Y, _Z);
        }
        #endregion
    }
}
