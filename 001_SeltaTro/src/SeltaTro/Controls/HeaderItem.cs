/*
 * Holds a caption string for a header entry.
 */
namespace SeltaTro.Controls
{
    public class HeaderItem
    {
        public string Caption { get; set; }
    }
}
