/*
 * Declares a read-only default byte and a boolean dungeon-area flag.
 */
namespace X.Projects.GWP
{
    public interface IDungeon
    {
        byte DungeonDefault { get;}
        bool DungeonArea { get; }
    }
}
