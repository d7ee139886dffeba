/*
 * Enumerates the edge positions Left, Top and Corner, valued zero to two.
 */
namespace X.Projects.GWP.Transitions
{
    public enum Edges
    {
        Left=0, Top=1,Corner=2
    }
}
