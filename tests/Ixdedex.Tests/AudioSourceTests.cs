/*
 * Pulls samples through the source's clip callback as the audio thread would: queued 16-bit PCM is
 * expected tenfold and clipped to plus or minus 1, Stop drops input until Start, and the settings
 * land on the Unity AudioSource.
 */
using Ixdedex.Unity.Voice;
using Ixdedex.Unity.Voice.Audio;
using UnityEngine;
using Xunit;

namespace Ixdedex.Tests
{
    public class AudioSourceTests
    {
        /// <summary>
        /// Both playback tests start from this running source.
        /// </summary>
        private static IxdedexAudioSource StartedSource()
        {
            var source = new GameObject().AddComponent<IxdedexAudioSource>();
            source.Initialize(new UnityVoiceClient());
            source.Start();
            return source;
        }

        private static float[] Read(IxdedexAudioSource source, int count)
        {
            var data = new float[count];
            source.AudioSource.clip.ReadStream(data);
            return data;
        }

        [Fact]
        public void QueuedSamplesPlayTenfoldClippedThenSilence()
        {
            var source = StartedSource();
            // PCM 1000, -1000 and -16384, little-endian, then an odd trailing byte.
            source.QueuePlay(new byte[] { 0xE8, 0x03, 0x18, 0xFC, 0x00, 0xC0, 0x7F });
            Assert.True(source.AudioSource.isPlaying);
            // 1000 x 10 / 32768 is about 0.305, and -16384 x 10 / 32768 is -5, clipped to -1; the
            // trailing byte yields no sample, so reads past the queue are 0.
            Assert.Equal(new[] { 10000f / 32768, -10000f / 32768, -1f, 0f, 0f }, Read(source, 5));
        }

        [Fact]
        public void StopPausesAndDropsWhatArrivesUntilStart()
        {
            var source = StartedSource();
            // The sample queued before Stop survives it, the one queued while stopped is dropped,
            // so after Start only 10000/32768 comes out, then silence.
            source.QueuePlay(new byte[] { 0xE8, 0x03 });
            source.Stop();
            Assert.False(source.AudioSource.isPlaying);
            source.QueuePlay(new byte[] { 0x18, 0xFC });
            source.Start();
            Assert.True(source.AudioSource.isPlaying);
            Assert.Equal(new[] { 10000f / 32768, 0f }, Read(source, 2));
        }

        [Fact]
        public void SettingsShapeTheAudioSource()
        {
            // No Initialize or Start: the settings apply to the AudioSource straight away.
            var source = new GameObject().AddComponent<IxdedexAudioSource>();
            var audio = source.AudioSource;
            source.SetVolume(0.5f);
            source.SetMute(true);
            // Mute zeroes audio.volume while GetVolume keeps 0.5, which unmuting restores.
            Assert.Equal((true, 0.5f, 0f), (source.GetMute(), source.GetVolume(), audio.volume));
            source.SetMute(false);
            Assert.Equal(0.5f, audio.volume);
            source.SetProximity(true);
            Assert.Equal((true, 1f, 5f, 50f, AudioRolloffMode.Linear), (audio.spatialize, audio.spatialBlend, audio.minDistance, audio.maxDistance, audio.rolloffMode));
            source.SetProximity(false);
            Assert.Equal((false, 0f), (audio.spatialize, audio.spatialBlend));
        }
    }
}
