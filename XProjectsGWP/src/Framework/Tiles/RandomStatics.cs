using System.Collections.Generic;

namespace X.Framework.Tiles
{
    /// <summary>
    /// The collections a transition picks its statics from, and the chance in percent that a
    /// cell gets one.
    /// </summary>
    public class RandomStatics : List<RandomStaticCollection>
    {
        #region Fields
        private int _Chance;
        #endregion

        #region Constructors
        public RandomStatics(int chance)
        {
            _Chance = chance;
        }
        #endregion

        #region Properties
        public int Chance
        {
            get { return _Chance; }
            set { _Chance = value; }
        }
        #endregion

        #region Methods
        public void AddStatic(RandomStaticCollection collection)
        {
            Add(collection);
        }
        #endregion
    }
}
