using System;

namespace X.Framework
{
    /// <summary>
    /// Gives a form type the guid that Client keys its open MDI children by. A type with the
    /// attribute opens once at a time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class GuidFormAttribute : Attribute
    {
        #region Fields
        private Guid _Guid;
        #endregion

        #region Constructors
        /// <param name="guid">The guid in its registry form, e.g. "3AB5EFA2-AA3B-45da-86B4-919862DF7BA1".</param>
        public GuidFormAttribute(string guid)
        {
            _Guid = new Guid(guid);
        }
        #endregion

        #region Properties
        public Guid Guid
        {
            get { return _Guid; }
        }
        #endregion
    }
}
