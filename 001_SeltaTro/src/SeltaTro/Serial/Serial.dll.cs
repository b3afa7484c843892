using System.IO.Ports;

namespace SeltaTro.Serial
{
    /// <summary>
    /// Represents the type of parity-bit checking used during
    ///  serial communications.
    /// </summary>
    /// <remarks>
    /// Parity checking is a simple method of detecting
    ///  transmission errors.
    /// </remarks>
    public enum Parity
    {
        /// <summary>
        /// Turns off parity checking.
        /// </summary>
        none = 0,
        /// <summary>
        /// Parity bit is set so that the total number of 1-bits is odd.
        /// </summary>
        odd,
        /// <summary>
        /// Parity bit will be 1 if the number of 1-bits in the first 7 bits
        ///  of the low byte is odd, or it will be 0 if the number of 1-bits
        ///  in the first 7 bits of the low byte is even.
        /// </summary>
        even,
        /// <summary>
        /// Parity bit is always set to 1.
        /// </summary>
        mark,
        /// <summary>
        /// Parity bit is always set to 0.
        /// </summary>
        space
    }
}
