/*
 * Converts Unity colours to and from bytes: GetBytes and FromBytes copy the value through
 * Datatype.Color with ToBuiltin and FromBuiltin, and ColorConverter does the actual encoding and
 * decoding.
 */
using Ixdedex.Converter;
using UnityEngine;
using Ixdedex.Converter.Implementation;

namespace Ixdedex.Unity.Converters
{
    /// <summary>
    /// Adapts Unity colours to Ixdedex's byte format by copying through Datatype.Color.
    /// </summary>
    internal class UnityColorConverter : DataConverterInterface<Color>
    {
        public static Color FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            // bytesRead, startIndex and lowPrecision pass straight to ColorConverter, so the byte
            // layout is its own.
            return FromBuiltin(ColorConverter.FromBytes(value, out bytesRead, startIndex, lowPrecision));
        }

        public static byte[] GetBytes(Color value, bool lowPrecision = false)
        {
            return ColorConverter.GetBytes(ToBuiltin(value), lowPrecision);
        }


        public static Datatype.Color ToBuiltin(Color value)
        {
            // Components map one-to-one in r, g, b, a order.
            return new Datatype.Color(value.r, value.g, value.b, value.a);
        }

        public static Color FromBuiltin(Datatype.Color value)
        {
            return new Color(value.r, value.g, value.b, value.a);
        }
    }
}
