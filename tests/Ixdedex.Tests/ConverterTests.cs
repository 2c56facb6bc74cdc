/*
 * Round-trips Unity's Color, Quaternion and Vector3 through the Unity converters at full and half
 * precision, checking values and byte counts, and reads two fields back to back using the first
 * read's bytesRead as the second's start.
 */
using System.Linq;
using Ixdedex.Unity.Converters;
using UnityEngine;
using Xunit;

namespace Ixdedex.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void ColorRoundTripsAtBothPrecisions()
        {
            // Only 0.1 is inexact in half precision; 0.25, -0.75 and 1 are exact.
            var color = new Color(0.1f, 0.25f, -0.75f, 1f);
            Assert.Equal(color, UnityColorConverter.FromBytes(UnityColorConverter.GetBytes(color), out int bytesRead));
            Assert.Equal(16, bytesRead);
            // Half precision truncates 0.1 to 0.0999755859375.
            Assert.Equal(new Color(0.0999755859375f, 0.25f, -0.75f, 1f), UnityColorConverter.FromBytes(UnityColorConverter.GetBytes(color, true), out bytesRead, 0, true));
            Assert.Equal(8, bytesRead);
        }

        [Fact]
        public void QuaternionRoundTripsAtBothPrecisions()
        {
            // Every component is exact in half precision (0.875 is 1.75 x 2^-1), so both round
            // trips compare equal.
            var rotation = new Quaternion(0.5f, -0.5f, 0.125f, 0.875f);
            Assert.Equal(rotation, UnityQuaternionConverter.FromBytes(UnityQuaternionConverter.GetBytes(rotation), out int bytesRead));
            Assert.Equal(16, bytesRead);
            Assert.Equal(rotation, UnityQuaternionConverter.FromBytes(UnityQuaternionConverter.GetBytes(rotation, true), out bytesRead, 0, true));
            Assert.Equal(8, bytesRead);
        }

        [Fact]
        public void Vector3RoundTripsAndHalvesSubnormalsAndOverflow()
        {
            // 2^-20 lies below half's smallest normal 2^-14 yet survives as a subnormal, 16 x
            // 2^-24; 70000 exceeds half's largest finite 65504 and becomes infinity.
            var position = new Vector3(-1.5f, 1f / (1 << 20), 70000f);
            Assert.Equal(position, UnityVector3Converter.FromBytes(UnityVector3Converter.GetBytes(position), out int bytesRead));
            Assert.Equal(12, bytesRead);
            var half = UnityVector3Converter.FromBytes(UnityVector3Converter.GetBytes(position, true), out bytesRead, 0, true);
            Assert.Equal(6, bytesRead);
            Assert.Equal(new Vector3(-1.5f, 1f / (1 << 20), float.PositiveInfinity), half);
        }

        [Fact]
        public void FieldsReadOneAfterAnotherFromOneArray()
        {
            var position = new Vector3(1f, 2f, 3f);
            var rotation = new Quaternion(0f, 0.5f, 0f, 1f);
            byte[] bytes = UnityVector3Converter.GetBytes(position, true).Concat(UnityQuaternionConverter.GetBytes(rotation, true)).ToArray();
            Assert.Equal(position, UnityVector3Converter.FromBytes(bytes, out int bytesRead, 0, true));
            Assert.Equal(rotation, UnityQuaternionConverter.FromBytes(bytes, out int rotationBytes, bytesRead, true));
            // 6 bytes of half-precision vector plus 8 of quaternion make all 14.
            Assert.Equal(bytes.Length, bytesRead + rotationBytes);
        }
    }
}
