/*
 * Speex-encodes 16-bit voice samples and GZips the result, and reverses both steps to rebuild an
 * AudioClip. One narrow-band encoder and decoder and the buffers data and tmp are static and
 * shared by every call, which clear them before reuse. The band in use comes from the static
 * codecMode. The sample count that CompressAudioClipData reports must be passed back as samples to
 * DecompressAudioClip.
 */
using System.Collections.Generic;
using System.IO;
using Ionic.Zlib;
using NSpeex;
using UnityEngine;
using XLua;

namespace Chat.Voice
{
    public class AudioClipCompressor:MonoBehaviour
    {
        private static readonly BandMode codecMode = NSpeex.BandMode.Narrow;
        public static SpeexEncoder encoder = new SpeexEncoder(codecMode);
        public static SpeexDecoder decoder = new SpeexDecoder(codecMode, true);

        static List<byte> data = new List<byte>();

        static List<short> tmp = new List<short> ();

        public static byte[] CompressAudioClipData(float[] clipData, out int samples, BandMode mode, float gain = 1)
        {
            data.Clear();
            samples = 0;
            // Input shorter than one 160-sample frame returns an empty array with samples 0.
            if (clipData.Length < 160f)
            {
                return data.ToArray();
            }
            short[] shorts = AudioClipConverter.FloatsToShorts(clipData, gain);


            // Keeps whole 160-sample frames minus one: 1000 samples gives floor(6.25) = 6, so 160
            // * 5 = 800 are encoded.
            int length = 160 * (Mathf.FloorToInt(clipData.Length / 160f) - 1);
            short[] shortsCut = new short[length];
            for (int i = 0; i < length; i++)
            {
                shortsCut[i] = shorts[i];
            }

            // The output buffer is sized at one byte per input sample.
            byte[] encoded = new byte[length];
            samples = encoder.Encode(shortsCut, 0, shortsCut.Length, encoded, 0, encoded.Length);

            data.AddRange(encoded);
            return zip(data.ToArray());
        }

        public static AudioClip DecompressAudioClip(byte[] data, int samples, int channels, bool threeD, BandMode mode, float gain)
        {
            // The rate follows the band of the shared codec: 8000 Hz for narrow, 16000 Hz for wide.
            int frequency = 8000;
            if (codecMode == BandMode.Wide)
            {
                frequency = 16000;
            }
            byte[] unzipdata = unzip(data);
            // Sized at one short per unzipped byte.
            short[] decoded = new short[unzipdata.Length];


            try
            {
                // Decode errors are swallowed, and any part of decoded that was not written stays
                // zero.
                decoder.Decode(unzipdata, 0, samples, decoded, 0, false);
            }
            catch
            {
            }

            tmp.Clear ();
            tmp.AddRange (decoded);
            return AudioClipConverter.ShortsToAudioClip(tmp.ToArray(), channels, frequency, threeD, gain);
        }

        static byte[] zip(byte[] data)
        {
            var inputStream = new MemoryStream(data);
            var resultStream = new MemoryStream();
            // Disposing the GZip stream flushes the compressed tail into resultStream, and
            // MemoryStream.ToArray still works after it is closed.
            using (var outZStream = new GZipStream(resultStream, CompressionMode.Compress, CompressionLevel.BestCompression))
            {
                inputStream.WriteTo(outZStream);
            }
            return resultStream.ToArray();
        }

        static byte[] unzip(byte[] data)
        {
            var outZStream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress, CompressionLevel.BestCompression);
            MemoryStream memoryStreamOutput = new MemoryStream();
            CopyStream(outZStream, memoryStreamOutput);

            return memoryStreamOutput.ToArray();
        }

        static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[32768];
            int count;
            // Copies in 32 KB chunks until Read returns 0 at the end of the stream.
            while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, count);
            }
        }
    }
}
