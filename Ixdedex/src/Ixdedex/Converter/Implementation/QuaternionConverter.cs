/*
 * Writes four FloatConverter floats in x, y, z, w order and reads them back; both sides must pass
 * the same lowPrecision, because it alone decides whether each component takes 4 bytes or 2.
 */
using System.Linq;

namespace Ixdedex.Converter.Implementation
{
    /// <summary>
    /// Datatype.Quaternion as its components x, y, z, w, one after the other through FloatConverter.
    /// </summary>
    public class QuaternionConverter : DataConverterInterface<Datatype.Quaternion>
    {
        /// <summary>
        /// x's out size, 4 or 2, is the stride for y, z and w; left-to-right argument evaluation
        /// sets it before those offsets are computed. At lowPrecision from startIndex 6, components
        /// sit at 6, 8, 10 and 12.
        /// </summary>
        public static Datatype.Quaternion FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            var result = new Datatype.Quaternion(
                FloatConverter.FromBytes(value, out int size, startIndex, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size * 2, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size * 3, lowPrecision));
            // 16 or 8 bytes, so a caller can continue in the same array right after this
            // quaternion.
            bytesRead = size * 4;
            return result;
        }

        public static byte[] GetBytes(Datatype.Quaternion value, bool lowPrecision = false)
        {
            return new[] { value.x, value.y, value.z, value.w }.SelectMany(f => FloatConverter.GetBytes(f, lowPrecision)).ToArray();
        }
    }
}
