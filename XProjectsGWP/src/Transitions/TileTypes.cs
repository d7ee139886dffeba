/*
 * Separates map tiles from static tiles, valued zero and one.
 */
namespace X.Projects.GWP.Transitions
{
    public enum TileTypes
    {
        MapTile=0, StaticTile=1
    }
}
