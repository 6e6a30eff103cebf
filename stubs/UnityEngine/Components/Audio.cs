// Stand-in for the Unity engine (UnityEngine.AudioClip, AudioSource): clips keep their samples, sources
// keep their settings and play state; no sound is made.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] m_Data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };

        // offsetSamples counts sample frames; data is interleaved by channel.
        public bool GetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            int n = Math.Max(0, Math.Min(data.Length, m_Data.Length - start));
            Array.Copy(m_Data, start, data, 0, n);
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            int n = Math.Max(0, Math.Min(data.Length, m_Data.Length - start));
            Array.Copy(data, 0, m_Data, start, n);
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        bool m_Paused;

        public void Play() { if (clip == null) return; time = 0f; isPlaying = true; m_Paused = false; }
        public void Stop() { isPlaying = false; m_Paused = false; time = 0f; }
        public void Pause() { if (isPlaying) { isPlaying = false; m_Paused = true; } }
        public void UnPause() { if (m_Paused) { isPlaying = true; m_Paused = false; } }
        /// <summary>
        /// This does nothing in this stub, unlike Unity, which plays the given clip once, scaled by
        /// volumeScale, without changing clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
