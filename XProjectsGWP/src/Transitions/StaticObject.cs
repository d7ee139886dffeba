using System.ComponentModel;
using System.Xml.Serialization;
using X.Framework.Tiles;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// A group of statics placed together, as the Static Piece Editor edits it.
    /// </summary>
    public class StaticObject
    {
        #region Fields
        private int _Loop = 1;
        private StaticTile[] _StaticObjects = new StaticTile[0];
        #endregion

        #region Properties
        [XmlAttribute]
        [Description("How many times the tiles are repeated when a transition loads them.")]
        public int Loop
        {
            get { return _Loop; }
            set { _Loop = value; }
        }

        [Description("The statics of this object.")]
        public StaticTile[] StaticObjects
        {
            get { return _StaticObjects; }
            set { _StaticObjects = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// For example, "Static Object: 2 tiles x 1".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Static Object: {0} tiles x {1}", _StaticObjects == null ? 0 : _StaticObjects.Length, _Loop);
        }
        #endregion
    }
}
