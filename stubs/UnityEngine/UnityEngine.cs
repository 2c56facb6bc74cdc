// A plain stand-in for the Unity engine, which is not on these machines: only the members that
// this project calls, with no mixer, no spatial maths and nothing else.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's console; each kind of message is written with its own prefix.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[Unity] " + message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("[Unity warning] " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[Unity error] " + message);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public class GameObject
    {
        public T AddComponent<T>() where T : Component, new()
        {
            return new T { gameObject = this };
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear
    }

    public class AudioSource : Component
    {
        public float volume;
        public bool spatialize;
        public float spatialBlend;
        public float minDistance;
        public float maxDistance;
        public AudioRolloffMode rolloffMode;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = true;
        }
    }

    public class AudioClip
    {
        public delegate void PCMReaderCallback(float[] data);

        private PCMReaderCallback pcmReaderCallback;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmReaderCallback)
        {
            return new AudioClip { pcmReaderCallback = pcmReaderCallback };
        }

        /// <summary>
        /// The host's side, as Unity's audio thread does it: asks the clip's callback to fill data
        /// with what reaches the speaker.
        /// </summary>
        public void ReadStream(float[] data)
        {
            pcmReaderCallback(data);
        }
    }
}
