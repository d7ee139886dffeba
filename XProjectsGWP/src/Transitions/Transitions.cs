/*
 * Maps the root element of a transition file: a Description attribute and a TranstionList wrapper
 * element that holds one Transition element per entry.
 */
using System.Xml.Serialization;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// The root of a transition file in the Transitions folder.
    /// </summary>
    [XmlRoot("Transitions")]
    public class Transitions
    {
        #region Fields
        private string _Description;
        private Transition[] _TranstionList = new Transition[0];
        #endregion

        #region Properties
        [XmlAttribute]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [XmlArray, XmlArrayItem("Transition")]
        public Transition[] TranstionList
        {
            get { return _TranstionList; }
            set { _TranstionList = value; }
        }
        #endregion
    }
}
