/*
 * A mutable width and height pair with no checks on sign or range; as a struct, each assignment
 * copies both values.
 */
using System.Xml.Serialization;

namespace X.Framework.Ultima
{
    /// <summary>
    /// A width and height, in cells or blocks.
    /// </summary>
    public struct Size2D
    {
        #region Fields
        private int _Width;
        private int _Height;
        #endregion

        #region Constructors
        public Size2D(int width, int height)
        {
            _Width = width;
            _Height = height;
        }
        #endregion

        #region Properties
        /// <summary>
        /// XmlSerializer writes Width and Height as attributes of the owning element, not as child
        /// elements.
        /// </summary>
        [XmlAttribute]
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        [XmlAttribute]
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        #endregion
    }
}
