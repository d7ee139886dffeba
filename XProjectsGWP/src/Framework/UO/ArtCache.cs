using System.Collections.Generic;
using X.Framework.Ultima;

namespace X.Framework.UO
{
    /// <summary>
    /// The tiles present in the client's art files, read once on first use.
    /// </summary>
    public static class ArtCache
    {
        #region Fields
        private static List<ArtEntry> _LandArts;
        private static List<ArtEntry> _StaticArts;
        #endregion

        #region Properties
        public static List<ArtEntry> LandArts
        {
            get { return _LandArts ?? (_LandArts = Origin.Art.ReadEntries(true)); }
        }

        public static List<ArtEntry> StaticArts
        {
            get { return _StaticArts ?? (_StaticArts = Origin.Art.ReadEntries(false)); }
        }
        #endregion
    }
}
