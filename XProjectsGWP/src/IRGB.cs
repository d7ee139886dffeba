/*
 * Declares settable red, green and blue byte channels for a color.
 */
namespace X.Projects.GWP
{
    public interface IRGB
    {
        byte Red { get; set; }
        byte Green { get; set; }
        byte Blue { get; set; }
    }
}
