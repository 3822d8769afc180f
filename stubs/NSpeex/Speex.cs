// Small working replacement of the NSpeex speech codec (no registry serves it), written from the
// calls in src/Chat/Voice/AudioClipCompressor.cs. It is not Speex: each frame of the band's size
// (160 samples narrow, 320 wide, 640 ultra-wide) is coded as 4-bit IMA ADPCM behind a 3-byte
// header (start sample, step index), so a narrow frame of 320 bytes of samples becomes 83 bytes.
using System;

namespace NSpeex
{
    public enum BandMode
    {
        Narrow,
        Wide,
        UltraWide
    }

    internal static class Adpcm
    {
        internal static readonly int[] StepTable = {
            7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28, 31, 34, 37, 41, 45,
            50, 55, 60, 66, 73, 80, 88, 97, 107, 118, 130, 143, 157, 173, 190, 209, 230, 253, 279, 307,
            337, 371, 408, 449, 494, 544, 598, 658, 724, 796, 876, 963, 1060, 1166, 1282, 1411, 1552, 1707, 1878, 2066,
            2272, 2499, 2749, 3024, 3327, 3660, 4026, 4428, 4871, 5358, 5894, 6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899,
            15289, 16818, 18500, 20350, 22385, 24623, 27086, 29794, 32767 };

        internal static readonly int[] IndexTable = { -1, -1, -1, -1, 2, 4, 6, 8 };

        internal static int FrameSize(BandMode mode)
        {
            return mode == BandMode.Narrow ? 160 : mode == BandMode.Wide ? 320 : 640;
        }

        internal static int EncodedFrameSize(BandMode mode)
        {
            return 3 + FrameSize(mode) / 2;
        }

        /// <summary>Moves predictor and index by one 4-bit code, as encoder and decoder both do.</summary>
        internal static void Step(int code, ref int predictor, ref int index)
        {
            int step = StepTable[index];
            int diff = step >> 3;
            if ((code & 4) != 0) diff += step;
            if ((code & 2) != 0) diff += step >> 1;
            if ((code & 1) != 0) diff += step >> 2;
            predictor += (code & 8) != 0 ? -diff : diff;
            predictor = Math.Max(short.MinValue, Math.Min(short.MaxValue, predictor));
            index = Math.Max(0, Math.Min(StepTable.Length - 1, index + IndexTable[code & 7]));
        }
    }

    public class SpeexEncoder
    {
        private readonly BandMode mode;
        private int index;

        public SpeexEncoder(BandMode mode)
        {
            this.mode = mode;
        }

        public int FrameSize
        {
            get { return Adpcm.FrameSize(mode); }
        }

        /// <summary>
        /// Encodes the whole frames in inData[inOffset, inOffset + inCount) and returns the number
        /// of bytes written to outData.
        /// </summary>
        public int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset, int outCount)
        {
            int frameSize = Adpcm.FrameSize(mode);
            int frames = inCount / frameSize;
            if (frames * Adpcm.EncodedFrameSize(mode) > outCount)
            {
                throw new ArgumentException("output buffer too small");
            }
            int o = outOffset;
            for (int f = 0; f < frames; f++)
            {
                int s = inOffset + f * frameSize;
                int predictor = inData[s];
                outData[o++] = (byte)predictor;
                outData[o++] = (byte)(predictor >> 8);
                outData[o++] = (byte)index;
                for (int i = 0; i < frameSize; i++)
                {
                    int diff = inData[s + i] - predictor;
                    int step = Adpcm.StepTable[index];
                    int code = 0;
                    if (diff < 0) { code = 8; diff = -diff; }
                    if (diff >= step) { code |= 4; diff -= step; }
                    if (diff >= step >> 1) { code |= 2; diff -= step >> 1; }
                    if (diff >= step >> 2) { code |= 1; }
                    Adpcm.Step(code, ref predictor, ref index);
                    if ((i & 1) == 0) outData[o] = (byte)code;
                    else outData[o++] |= (byte)(code << 4);
                }
            }
            return o - outOffset;
        }
    }

    public class SpeexDecoder
    {
        private readonly BandMode mode;

        /// <summary>enhanced is taken as Speex takes it; this codec has no enhancer to switch.</summary>
        public SpeexDecoder(BandMode mode, bool enhanced)
        {
            this.mode = mode;
        }

        public int FrameSize
        {
            get { return Adpcm.FrameSize(mode); }
        }

        /// <summary>
        /// Decodes the whole frames in inData[inOffset, inOffset + inCount) into outData and returns
        /// the number of samples written; a lost frame gives one frame of silence.
        /// </summary>
        public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lostFrame)
        {
            int frameSize = Adpcm.FrameSize(mode);
            if (lostFrame)
            {
                Array.Clear(outData, outOffset, frameSize);
                return frameSize;
            }
            int frames = inCount / Adpcm.EncodedFrameSize(mode);
            int o = outOffset;
            int p = inOffset;
            for (int f = 0; f < frames; f++)
            {
                int predictor = (short)(inData[p] | (inData[p + 1] << 8));
                int index = Math.Min(inData[p + 2], Adpcm.StepTable.Length - 1);
                p += 3;
                for (int i = 0; i < frameSize; i++)
                {
                    int code = (i & 1) == 0 ? inData[p] & 15 : inData[p++] >> 4;
                    Adpcm.Step(code, ref predictor, ref index);
                    outData[o++] = (short)predictor;
                }
            }
            return o - outOffset;
        }
    }
}
