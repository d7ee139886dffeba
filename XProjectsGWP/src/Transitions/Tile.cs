using System.Xml.Serialization;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// A land or static tile with the height it is placed at.
    /// </summary>
    public class Tile
    {
        #region Fields
        private ushort _ID;
        private short _Z;
        #endregion

        #region Properties
        [XmlAttribute]
        public ushort ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [XmlAttribute]
        public short Z
        {
            get { return _Z; }
            set { _Z = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A tile of the given ID at height 0.
        /// </summary>
        public static Tile AddTile(ushort id)
        {
            Tile tile = new Tile();
            tile._ID = id;
            return tile;
        }
        #endregion
    }
}
