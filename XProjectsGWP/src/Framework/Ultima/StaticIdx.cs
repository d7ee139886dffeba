using System.IO;

namespace X.Framework.Ultima
{
    /// <summary>
    /// One entry of the statics index, 12 bytes: where a block's statics start in the statics
    /// file, their length, and an unused word.
    /// </summary>
    public class StaticIdx
    {
        #region Fields
        private int _Start;
        private int _Length;
        #endregion

        #region Properties
        public int Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        #endregion

        #region Methods
        public void Write(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(_Start);
            writer.Write(_Length);
            writer.Write(0);
            writer.Flush();
        }
        #endregion
    }
}
