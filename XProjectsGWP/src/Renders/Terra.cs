namespace X.Projects.GWP.Renders
{
    /// <summary>
    /// Renders the terrain map: the map's terrain ID in every pixel, and with DungeonArea the
    /// dungeon columns from 5120 on get DungeonDefault.
    /// </summary>
    public class Terra : Map
    {
        #region Constructors
        public Terra(Map map)
            : base(map)
        {
        }
        #endregion

        #region Methods
        protected override byte PixelAt(int x, int y)
        {
            return DungeonArea && x >= DungeonStart ? DungeonDefault : Default;
        }
        #endregion
    }
}
