/*
 * Queues a PCM file on an IxdedexAudioSource, pulls the resulting samples through the clip and
 * logs their peak, then round-trips a position parsed from the arguments at both precisions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Ixdedex.Logging;
using Ixdedex.Unity;
using Ixdedex.Unity.Converters;
using Ixdedex.Unity.Voice;
using Ixdedex.Unity.Voice.Audio;
using UnityEngine;

/// <summary>
/// Plays Unity's part: usage is Example PCM_FILE X Y Z, with 16-bit little-endian mono PCM at 16 kHz.
/// </summary>
internal class Program
{
    private static void Main(string[] args)
    {
        IxdedexUnity.Initialize();

        var source = new GameObject().AddComponent<IxdedexAudioSource>();
        // Initialize then Start before any QueuePlay, the same order as the tests' StartedSource.
        source.Initialize(new UnityVoiceClient());
        source.Start();
        byte[] pcm = File.ReadAllBytes(args[0]);
        // 640 bytes is 320 16-bit samples, 20 ms at 16 kHz; a 1000-byte file queues 640 then 360
        // bytes.
        for (int i = 0; i < pcm.Length; i += 640)
        {
            source.QueuePlay(pcm.Skip(i).Take(640).ToArray());
        }
        // What Unity's audio thread reads from the clip.
        float[] samples = new float[pcm.Length / 2];
        // samples holds one float per 16-bit sample; ReadStream hands the array to the clip's
        // reader callback.
        source.AudioSource.clip.ReadStream(samples);
        Log.Write(Log.Type.Info, $"Read {samples.Length} samples, peak {samples.Max(Math.Abs)}");

        var position = new Vector3(Parse(args[1]), Parse(args[2]), Parse(args[3]));
        foreach (bool lowPrecision in new[] { false, true })
        {
            byte[] bytes = UnityVector3Converter.GetBytes(position, lowPrecision);
            var read = UnityVector3Converter.FromBytes(bytes, out int bytesRead, 0, lowPrecision);
            Log.Write(Log.Type.Info, $"Position at lowPrecision {lowPrecision}: {bytes.Length} bytes, read back {bytesRead}: ({read.x}, {read.y}, {read.z})");
        }
    }

    private static float Parse(string value)
    {
        // InvariantCulture so "1.5" parses the same on any locale; other input throws
        // FormatException.
        return float.Parse(value, CultureInfo.InvariantCulture);
    }
}
