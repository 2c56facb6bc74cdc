/*
 * Three components this time: 12 bytes, or 6 at lowPrecision, and FromBytes must be given the
 * precision that GetBytes used.
 */
using System.Linq;

namespace Ixdedex.Converter.Implementation
{
    /// <summary>
    /// Datatype.Vector3 as its components x, y, z, one after the other through FloatConverter.
    /// </summary>
    public class Vector3Converter : DataConverterInterface<Datatype.Vector3>
    {
        /// <summary>
        /// x's out size sets the stride and is known before y's and z's offsets are computed; it
        /// throws if fewer than that many bytes remain from startIndex.
        /// </summary>
        public static Datatype.Vector3 FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            var result = new Datatype.Vector3(
                FloatConverter.FromBytes(value, out int size, startIndex, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size, lowPrecision),
                FloatConverter.FromBytes(value, out _, startIndex + size * 2, lowPrecision));
            bytesRead = size * 3;
            return result;
        }

        public static byte[] GetBytes(Datatype.Vector3 value, bool lowPrecision = false)
        {
            return new[] { value.x, value.y, value.z }.SelectMany(f => FloatConverter.GetBytes(f, lowPrecision)).ToArray();
        }
    }
}
