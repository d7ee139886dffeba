using System.Collections.Generic;

namespace X.Framework.Tiles
{
    /// <summary>
    /// Statics that are placed together, such as the pieces of one tree.
    /// </summary>
    public class RandomStaticCollection : List<RandomStatic>
    {
    }
}
