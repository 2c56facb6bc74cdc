using System;

namespace Ixdedex.Converter.Implementation
{
    /// <summary>
    /// A float as a 4-byte IEEE single, little-endian, or with lowPrecision as a 2-byte IEEE half
    /// float; the other converters write each of their components through it.
    /// </summary>
    public class FloatConverter : DataConverterInterface<float>
    {
        public static float FromBytes(byte[] value, out int bytesRead, int startIndex = 0, bool lowPrecision = false)
        {
            if (!lowPrecision)
            {
                bytesRead = 4;
                return BitConverter.ToSingle(value, startIndex);
            }
            bytesRead = 2;
            int half = value[startIndex] | value[startIndex + 1] << 8;
            int exponent = (half >> 10) & 0x1F;
            int mantissa = half & 0x3FF;
            // Exponent 31 is infinity or NaN; exponent 0 is a subnormal without the implicit 1.
            float result = exponent == 31
                ? (mantissa == 0 ? float.PositiveInfinity : float.NaN)
                : (exponent == 0 ? mantissa : mantissa + 1024) * (float)Math.Pow(2, Math.Max(exponent, 1) - 25);
            return (half & 0x8000) != 0 ? -result : result;
        }

        /// <summary>
        /// With lowPrecision the mantissa is truncated, and a value past the half range becomes
        /// infinity.
        /// </summary>
        public static byte[] GetBytes(float value, bool lowPrecision = false)
        {
            if (!lowPrecision)
            {
                return BitConverter.GetBytes(value);
            }
            int bits = BitConverter.SingleToInt32Bits(value);
            int singleExponent = (bits >> 23) & 0xFF;
            int exponent = singleExponent - 127 + 15;
            int mantissa = bits & 0x7FFFFF;
            int half;
            if (exponent >= 31)
            {
                half = 0x7C00 | (singleExponent == 255 && mantissa != 0 ? 0x200 : 0);
            }
            else if (exponent > 0)
            {
                half = exponent << 10 | mantissa >> 13;
            }
            else if (exponent > -11)
            {
                half = (mantissa | 0x800000) >> (14 - exponent);
            }
            else
            {
                half = 0;
            }
            half |= (bits >> 16) & 0x8000;
            return new[] { (byte)half, (byte)(half >> 8) };
        }
    }
}
