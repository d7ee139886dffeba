using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using X.Framework.IO;

namespace X.Projects.GWP.Transitions
{
    /// <summary>
    /// The rough-edge rules of the RoughEdges folder: a cell of a terrain whose neighbour on an
    /// edge shows a given tile gets the rule's height.
    /// </summary>
    [XmlRoot("RoughEdges")]
    public class RoughEdge
    {
        #region Nested Types
        public class Rule
        {
            [XmlAttribute]
            public byte Terrain;

            [XmlAttribute]
            public ushort Tile;

            [XmlAttribute]
            public Edges Edge;

            [XmlAttribute]
            public short Z;
        }
        #endregion

        #region Fields
        private Rule[] _Rules = new Rule[0];
        private Dictionary<long, short> _Checks = new Dictionary<long, short>();
        #endregion

        #region Properties
        [XmlElement("Rule")]
        public Rule[] Rules
        {
            get { return _Rules; }
            set { _Rules = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads every *.xml file of the RoughEdges folder. A later rule for the same terrain,
        /// tile and edge replaces an earlier one; a file that cannot be read is skipped.
        /// </summary>
        public void Load(Parse p)
        {
            _Checks.Clear();

            if (p != null)
                p.SendMessage("Loading Rough Edges...");

            foreach (string file in Directory.GetFiles(Manager.GetDirectoryPath(GManagerGroup.RoughEdges), "*.xml"))
            {
                try
                {
                    foreach (Rule rule in Manager.XmlDeserialize<RoughEdge>(file).Rules)
                        _Checks[ToKey(rule.Terrain, rule.Tile, rule.Edge)] = rule.Z;
                }
                catch (InvalidOperationException)
                {
                    if (p != null)
                        p.SendMessage("Skipping Rough Edge file " + Path.GetFileName(file) + "...");
                }
            }
        }

        /// <summary>
        /// The height of the rule for the cell's terrain and its neighbour's tile on that edge,
        /// else 0.
        /// </summary>
        public short Check(byte terrain, ushort tile, Edges edge)
        {
            short z;
            return _Checks.TryGetValue(ToKey(terrain, tile, edge), out z) ? z : (short)0;
        }

        private static long ToKey(byte terrain, ushort tile, Edges edge)
        {
            return ((long)terrain << 32) | ((long)tile << 8) | (long)edge;
        }
        #endregion
    }
}
