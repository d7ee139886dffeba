using System;

namespace X.Framework.IO
{
    /// <summary>
    /// Carries the progress messages of the loaders at start, before the main window is up.
    /// </summary>
    public class Parse
    {
        #region Methods
        public void SendMessage(string message)
        {
            Console.WriteLine(message);
        }
        #endregion
    }
}
