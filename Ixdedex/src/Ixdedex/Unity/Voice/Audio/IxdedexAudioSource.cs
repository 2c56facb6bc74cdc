/*
 * Plays incoming voice packets through a Unity AudioSource on the same GameObject. QueuePlay turns
 * raw PCM bytes into float samples and pushes them onto a shared queue. A looping streaming clip
 * empties that queue through its reader callback. The playing flag set by Start and Stop decides
 * whether packets are accepted, and each mute, volume or proximity change is reapplied to the
 * AudioSource.
 */
using Ixdedex.Unity.Voice.Codec;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixdedex.Unity.Voice.Audio
{
    public class IxdedexAudioSource : MonoBehaviour
    {
        private UnityVoiceClient voiceClient;

        private bool muted = false;
        private float volume = 1;
        private bool proximity = true;
        private AudioSource audioSource = null;
        /// <summary>
        /// The component is added on first access. The field is assigned before UpdateAudioSource
        /// runs, so that call's own reads of this property do not add a second AudioSource.
        /// </summary>
        public AudioSource AudioSource { 
            get { 
                if (audioSource == null) {
                    audioSource = gameObject.AddComponent<AudioSource>();
                    UpdateAudioSource();
                }
                return audioSource; 
            } 
        }
        private bool playing = false;
        internal Queue<float> audioBuffer = new Queue<float>();

        public void Initialize(UnityVoiceClient voiceClient)
        {
            this.voiceClient = voiceClient;
        }

        public void Start()
        {
            // Start is also a Unity message, so packets are accepted from the component's first
            // frame. Resuming only affects a clip that already exists.
            playing = true;
            if (audioSource == null) return;
            if (audioSource.clip == null) return;
            audioSource.UnPause();
        }

        public void Stop()
        {
            playing = false;
            if (audioSource == null) return;
            if (audioSource.clip == null) return;
            audioSource.Pause();
        }

        public void QueuePlay(byte[] bytes)
        {
            // Packets that arrive while stopped are dropped, not buffered.
            if (!playing) return;
            PlayAudio(bytes);
        }

        public bool GetMute()
        {
            return muted;
        }

        public void SetMute(bool mute)
        {
            muted = mute;
            UpdateAudioSource();
        }

        public float GetVolume()
        {
            return volume;
        }

        public void SetVolume(float volume)
        {
            this.volume = volume;
            UpdateAudioSource();
        }

        public void SetProximity(bool proximity)
        {
            this.proximity = proximity;
            UpdateAudioSource();
        }

        public void UpdateAudioSource()
        {
            // Muting zeroes the output but keeps the stored volume, so unmuting restores it.
            AudioSource.volume = muted ? 0 : volume;
            if (proximity) { 
                AudioSource.spatialize = true;
                AudioSource.spatialBlend = 1;
                // Fully 3D sound that is at full volume up to 5 units and fades linearly to
                // silence at 50.
                AudioSource.minDistance = 5;
                AudioSource.maxDistance = 50;
                AudioSource.rolloffMode = AudioRolloffMode.Linear;
            } else {
                AudioSource.spatialize = false;
                AudioSource.spatialBlend = 0;
            }
        }

        internal void PlayAudio(byte[] voiceData)
        {
            // The bytes are little-endian signed 16-bit samples, so 0x00,0x80 gives -32768, which
            // becomes -1.0. An odd trailing byte is ignored.
            float[] samples = new float[voiceData.Length / 2];
            for (int i = 0; i < samples.Length; i++)
            {
                short val = (short)(voiceData[i * 2] | voiceData[i * 2 + 1] << 8);
                samples[i] = val / 32768f;
            }

            lock (audioBuffer)
            {
                foreach (var sample in samples)
                {
                    audioBuffer.Enqueue(sample);
                }
            }

            if (AudioSource.clip == null)
            {
                //Create a streaming clip with a streaming buffer
                AudioSource.loop = true;
                // The clip holds two seconds of mono audio at 16 kHz. Looping keeps the reader
                // callback pulling from the queue.
                AudioSource.clip = AudioClip.Create("StreamingClip", 32000, 1, 16000, true, OnAudioFilterRead);
            }

            //Play the audio if not playing
            if (!AudioSource.isPlaying) AudioSource.Play();
        }

        private void OnAudioFilterRead(float[] data)
        {
            // This uses the same lock as PlayAudio, so enqueuing and dequeuing never interleave.
            lock (audioBuffer)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    // Check if we have enough samples in the buffer
                    if (audioBuffer.Count > 0)
                    {
                        // Samples are amplified tenfold and clipped to -1..1.
                        data[i] = Math.Max(-1f, Math.Min(1f, audioBuffer.Dequeue() * 10));
                    }
                    else
                    {
                        // If we don't have enough samples in the buffer, fill the rest with 0
                        data[i] = 0;
                    }
                }
            }
        }
    }
}
