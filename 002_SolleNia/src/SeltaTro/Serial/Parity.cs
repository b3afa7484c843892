/*
 * Lists serial parity modes, numbered implicitly from none 0 to space 4.
 */
namespace SeltaTro.Serial
{
    public enum Parity : int
    {
        none,
        odd,
        even,
        mark,
        space
    }
}
