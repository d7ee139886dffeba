/*
 * Describes one map for XML storage. The ID, name and map set are written as attributes and the
 * cell size as a child element, and the block counts are worked out from that size.
 */
using System.Xml.Serialization;

namespace X.Framework.Ultima
{
    /// <summary>
    /// A map's ID, name and size, as kept in System\Maps.xml. Sizes are in cells; a block is
    /// 8 x 8 cells.
    /// </summary>
    public class MapInfo
    {
        #region Fields
        private ushort _MapID;
        private string _MapName;
        private Size2D _MapSize;
        /// <summary>
        /// The map set the map belongs to, written as the enum member's name in an attribute.
        /// </summary>
        private Maps _Maps;
        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs a parameterless constructor and fills in the properties afterwards.
        /// </summary>
        public MapInfo()
        {
        }

        public MapInfo(ushort id, string name, Size2D size, Maps maps)
        {
            _MapID = id;
            _MapName = name;
            _MapSize = size;
            _Maps = maps;
        }
        #endregion

        #region Properties
        [XmlAttribute]
        public ushort MapID
        {
            get { return _MapID; }
            set { _MapID = value; }
        }

        [XmlAttribute]
        public string MapName
        {
            get { return _MapName; }
            set { _MapName = value; }
        }

        public Size2D MapSize
        {
            get { return _MapSize; }
            set { _MapSize = value; }
        }

        [XmlAttribute]
        public Maps Maps
        {
            get { return _Maps; }
            set { _Maps = value; }
        }

        /// <summary>
        /// Derived values are marked XmlIgnore, so only the stored size goes to the file.
        /// </summary>
        [XmlIgnore]
        public Size2D MapBlockSize
        {
            get { return new Size2D(BlockWidth, BlockHeight); }
        }

        [XmlIgnore]
        public int Width
        {
            get { return _MapSize.Width; }
        }

        [XmlIgnore]
        public int Height
        {
            get { return _MapSize.Height; }
        }

        [XmlIgnore]
        public int BlockWidth
        {
            // Integer division: 7168 x 4096 cells give 896 x 512 blocks, and a width of 7170 still
            // gives 896, which drops the partial block.
            get { return _MapSize.Width / 8; }
        }

        [XmlIgnore]
        public int BlockHeight
        {
            get { return _MapSize.Height / 8; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// For example, "[0] Felucca (7168 x 4096)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0}] {1} ({2} x {3})", _MapID, _MapName, Width, Height);
        }
        #endregion
    }
}
