/*
 * Converts Unity Vector3 values to and from bytes: GetBytes and FromBytes copy the value through
 * Datatype.Vector3 with ToBuiltin and FromBuiltin, and Vector3Converter does the actual encoding
 * and decoding.
 */
using Ixdedex.Converter;
using UnityEngine;
using Ixdedex.Converter.Implementation;

namespace Ixdedex.Unity.Converters
{
    /// <summary>
    /// Adapts Unity vectors to Ixdedex's byte format by copying through Datatype.Vector3.
    /// </summary>
    internal class UnityVector3Converter : DataConverterInterface<Vector3>
    {
        public static Vector3 FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            // Vector3Converter sets bytesRead; this wrapper only converts the decoded result.
            return FromBuiltin(Vector3Converter.FromBytes(value, out bytesRead, startIndex, lowPrecision));
        }

        public static byte[] GetBytes(Vector3 value, bool lowPrecision = false)
        {
            return Vector3Converter.GetBytes(ToBuiltin(value), lowPrecision);
        }


        public static Datatype.Vector3 ToBuiltin(Vector3 value)
        {
            // Only the three x, y, z components are copied, in that order.
            return new Datatype.Vector3(value.x, value.y, value.z);
        }

        public static Vector3 FromBuiltin(Datatype.Vector3 value)
        {
            return new Vector3(value.x, value.y, value.z);
        }
    }
}
