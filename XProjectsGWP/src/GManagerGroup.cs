/*
 * Named directory groups, each pairing a fixed numeric id with a folder name; the compiler
 * resolves its Projects and Maps paths through these. Every getter builds a new ManagerGroup on
 * each access rather than returning a stored one.
 */
using System;
using X.Framework;
using X.Framework.IO;

namespace X.Projects.GWP
{
    public struct GManagerGroup
    {
        public static ManagerGroup Projects { get { return new ManagerGroup(1000, "Projects"); } }
        public static ManagerGroup Profile { get { return new ManagerGroup(1001, "Users", false); } }
        public static ManagerGroup Photoshop { get { return new ManagerGroup(1002, "Photoshop"); } }
        public static ManagerGroup Statics { get { return new ManagerGroup(1005, "Statics"); } }
        public static ManagerGroup Maps { get { return new ManagerGroup(1006, "Maps"); } }
        public static ManagerGroup _Updates { get { return new ManagerGroup(1007, "_Updates", false); } }
        public static ManagerGroup System { get { return new ManagerGroup(1008, "System"); } }
        public static ManagerGroup Transitions { get { return new ManagerGroup(1009, "Transitions"); } }
        public static ManagerGroup RoughEdges { get { return new ManagerGroup(1010, "RoughEdges", false); } }
        public static ManagerGroup Convert { get { return new ManagerGroup(1011, "Convert", false); } }
    }
}
