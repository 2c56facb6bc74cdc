/*
 * GetBytes and FromBytes must be given the same lowPrecision, since it alone sets whether each
 * channel takes 4 bytes or 2, so bytes written at one precision misread at the other.
 */
using System.Linq;

namespace Ixdedex.Converter.Implementation
{
    /// <summary>
    /// Datatype.Color as its channels r, g, b, a, one after the other through FloatConverter.
    /// </summary>
    public class ColorConverter : DataConverterInterface<Datatype.Color>
    {
        /// <summary>
        /// The first channel's out size, 4 or 2, is the stride for the rest; C# evaluates arguments
        /// left to right, so size is set before later offsets use it. At lowPrecision from
        /// startIndex 10, channels sit at 10, 12, 14 and 16.
        /// </summary>
        public static Datatype.Color FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            var result = new Datatype.Color(
                FloatConverter.FromBytes(value, out int size, startIndex, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size * 2, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size * 3, lowPrecision));
            // 16 or 8, so a caller reading several fields from one array can start the next right
            // after this colour.
            bytesRead = size * 4;
            return result;
        }

        public static byte[] GetBytes(Datatype.Color value, bool lowPrecision = false)
        {
            return new[] { value.r, value.g, value.b, value.a }.SelectMany(f => FloatConverter.GetBytes(f, lowPrecision)).ToArray();
        }
    }
}
