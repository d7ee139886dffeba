using System.Collections.Generic;

namespace X.Framework
{
    /// <summary>
    /// Fills named entries into a text template: each {Key} in the template is replaced by the
    /// value added under Key.
    /// </summary>
    public static class XTemplate
    {
        #region Fields
        private static readonly Dictionary<string, string> _Entries = new Dictionary<string, string>();
        #endregion

        #region Methods
        /// <summary>
        /// Adding a key again replaces its value.
        /// </summary>
        public static void AddEntry(string key, string value)
        {
            _Entries[key] = value;
        }

        public static string Parse(string template)
        {
            foreach (KeyValuePair<string, string> entry in _Entries)
                template = template.Replace("{" + entry.Key + "}", entry.Value);

            return template;
        }
        #endregion
    }
}
