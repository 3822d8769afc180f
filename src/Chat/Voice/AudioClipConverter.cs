/*
 * Two loops convert sample arrays element by element, each one scaling by gain and clamping to
 * -1..1. ShortsToAudioClip then wraps the float result in a new clip.
 */
using System;
using UnityEngine;

namespace Chat.Voice
{
    /// <summary>
    /// Voice samples between the engine's floats (-1 to 1) and the codec's 16-bit shorts, with a
    /// gain applied on the way.
    /// </summary>
    public static class AudioClipConverter
    {
        public static short[] FloatsToShorts(float[] data, float gain)
        {
            short[] shorts = new short[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                // Clamping before scaling keeps a gained sample from overflowing short: 0.8 with
                // gain 2 gives 1.6, which is clamped to 1 and stored as 32767, and -1 maps to
                // -32767, never to -32768.
                float v = Math.Max(-1f, Math.Min(1f, data[i] * gain));
                shorts[i] = (short)(v * short.MaxValue);
            }
            return shorts;
        }

        public static float[] ShortsToFloats(short[] data, float gain)
        {
            float[] floats = new float[data.Length];
            for (int i = 0; i < data.Length; i++)
                floats[i] = Math.Max(-1f, Math.Min(1f, data[i] / (float)short.MaxValue * gain));
            return floats;
        }

        public static AudioClip ShortsToAudioClip(short[] data, int channels, int frequency, bool threeD, float gain)
        {
            float[] floats = ShortsToFloats(data, gain);
            // The length is counted per channel, so 960 interleaved samples in 2 channels give a
            // 480-sample clip; stream is false, so SetData fills the clip at once.
            AudioClip clip = AudioClip.Create("voice", data.Length / channels, channels, frequency, threeD, false);
            clip.SetData(floats, 0);
            return clip;
        }
    }
}
