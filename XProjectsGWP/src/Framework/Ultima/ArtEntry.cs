/*
 * Holds one tile's index, name and pixel size, all fixed at construction.
 */
namespace X.Framework.Ultima
{
    /// <summary>
    /// A tile of the client's art: its index, its name from tiledata.mul and its size.
    /// </summary>
    public class ArtEntry
    {
        #region Fields
        private int _Index;
        private string _Name;
        private int _Width;
        private int _Height;
        #endregion

        #region Constructors
        /// <summary>
        /// ReadEntries gives static tiles an index counted from the first static and land tiles a
        /// size of 44 x 44, and it passes an empty name when tiledata.mul is missing or too short.
        /// </summary>
        public ArtEntry(int index, string name, int width, int height)
        {
            _Index = index;
            _Name = name;
            _Width = width;
            _Height = height;
        }
        #endregion

        #region Properties
        public int Index
        {
            get { return _Index; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public int Width
        {
            get { return _Width; }
        }

        public int Height
        {
            get { return _Height; }
        }
        #endregion
    }
}
