/*
 * Holds one static's tile ID, its X, Y and Z offset and its hue as short values, which the
 * constructor sets once and the getters return.
 */
namespace X.Framework.Tiles
{
    /// <summary>
    /// A static that a transition may place: its tile, its offset from the cell and its hue.
    /// </summary>
    public class RandomStatic
    {
        #region Fields
        private short _ID;
        private short _X;
        private short _Y;
        private short _Z;
        private short _Hue;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the arguments as given, with no checks; no property has a setter, so changing a
        /// value means building a new instance.
        /// </summary>
        public RandomStatic(short id, short x, short y, short z, short hue)
        {
            _ID = id;
            _X = x;
            _Y = y;
            _Z = z;
            _Hue = hue;
        }
        #endregion

        #region Properties
        public short ID
        {
            get { return _ID; }
        }

        public short X
        {
            get { return _X; }
        }

        public short Y
        {
            get { return _Y; }
        }

        public short Z
        {
            get { return _Z; }
        }

        public short Hue
        {
            get { return _Hue; }
        }
        #endregion
    }
}
