/*
 * Converts Unity quaternions to and from bytes: GetBytes and FromBytes copy the value through
 * Datatype.Quaternion with ToBuiltin and FromBuiltin, and QuaternionConverter does the actual
 * encoding and decoding.
 */
using Ixdedex.Converter;
using UnityEngine;
using Ixdedex.Converter.Implementation;

namespace Ixdedex.Unity.Converters
{
    /// <summary>
    /// Adapts Unity quaternions to Ixdedex's byte format by copying through Datatype.Quaternion.
    /// </summary>
    internal class UnityQuaternionConverter : DataConverterInterface<Quaternion>
    {
        public static Quaternion FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            // bytesRead is set by QuaternionConverter, and startIndex and lowPrecision reach it
            // unchanged.
            return FromBuiltin(QuaternionConverter.FromBytes(value, out bytesRead, startIndex, lowPrecision));
        }

        public static byte[] GetBytes(Quaternion value, bool lowPrecision = false)
        {
            return QuaternionConverter.GetBytes(ToBuiltin(value), lowPrecision);
        }


        public static Datatype.Quaternion ToBuiltin(Quaternion value)
        {
            // Components copy in x, y, z, w order, w included, with no normalising done here.
            return new Datatype.Quaternion(value.x, value.y, value.z, value.w);
        }

        public static Quaternion FromBuiltin(Datatype.Quaternion value)
        {
            return new Quaternion(value.x, value.y, value.z, value.w);
        }
    }
}
