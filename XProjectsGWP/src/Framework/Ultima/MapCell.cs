namespace X.Framework.Ultima
{
    /// <summary>
    /// One cell of the map file: its land tile and height.
    /// </summary>
    public struct MapCell
    {
        #region Fields
        private ushort _Tile;
        private sbyte _Z;
        #endregion

        #region Properties
        public ushort Tile
        {
            get { return _Tile; }
        }

        public short Altitude
        {
            get { return _Z; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets the base height.
        /// </summary>
        public void SetAltID(short z)
        {
            _Z = (sbyte)z;
        }

        /// <summary>
        /// A tile of 0 changes nothing; otherwise the last change wins.
        /// </summary>
        public void ChangeTile(short tile)
        {
            if (tile != 0)
                _Tile = (ushort)tile;
        }

        /// <summary>
        /// A height of 0 changes nothing; otherwise the last change wins.
        /// </summary>
        public void ChangeAltID(short z)
        {
            if (z != 0)
                _Z = (sbyte)z;
        }
        #endregion
    }
}
