namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// A static piece, saved as a .gsp file.
    /// </summary>
    public class StaticData
    {
        #region Fields
        private StaticObject[] _Statics = new StaticObject[0];
        #endregion

        #region Properties
        public StaticObject[] Statics
        {
            get { return _Statics; }
            set { _Statics = value; }
        }
        #endregion
    }
}
