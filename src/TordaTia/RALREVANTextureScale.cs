/*
 * Resizes a Texture2D in place by nearest-neighbour or bilinear sampling, splitting the output
 * rows across threads. ThreadedScale reads the source pixels and sets the shared static ratios and
 * widths. It hands row ranges to worker threads, does the last range itself, and waits until every
 * range has reported before resizing the texture and writing the new pixels. Because all state is
 * static, one scale must finish before another starts.
 */
using UnityEngine;
using System.Threading;

namespace TordaTia
{
    public class RALREVANTextureScale
    {
        //a: x +(y-x)a

        //纹理颜色
        private static Color[] texColors;

        //处理结果
        private static Color[] newColors;

        //线程
        public class ThreadData
        {
            /// <summary>
            /// Rows from start up to, but not including, end.
            /// </summary>
            public int start;
            public int end;

            public ThreadData(int s, int e)
            {
                start = s;
                end = e;
            }
        }

        private static int w = 0;

        private static float ratioX = 0f;
        private static float ratioY = 0f;
        private static int w2 = 0;
        //完成的线程
        private static int finishCount = 0;

        //多线程锁
        private static Mutex mutex;

        //最近邻插值
        public static void Point(Texture2D tex, int newWidth, int newHeight)
        {
            ThreadedScale(tex, newWidth, newHeight, false);
        }

        //双线性插值
        public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
        {
            ThreadedScale(tex, newWidth, newHeight, true);
        }

        private static void ThreadedScale(Texture2D tex, int newWidth, int newHeight, bool useBilinear)
        {
            texColors = tex.GetPixels();
            newColors = new Color[newWidth * newHeight];

            if (useBilinear)
            {
                // Bilinear maps the new width onto the last source index: width 5 to 8 gives ratio
                // 4/8 = 0.5, so x = 7 samples between source pixels 3 and 4 and stays inside the
                // row.
                ratioX = 1.0f / ((float)newWidth / (tex.width - 1));
                ratioY = 1.0f / ((float)newHeight / (tex.height - 1));
            }
            else
            {
                // Point sampling uses plain size ratios: width 4 to 8 gives 0.5, so output columns
                // 4 and 5 both take source column 2.
                ratioX = ((float)tex.width) / newWidth;
                ratioY = ((float)tex.height) / newHeight;
            }
            w = tex.width;
            w2 = newWidth;
            // The worker count is capped at the row count; for example, 10 rows on 4 processors
            // gives slice 2, so threads take rows 0-2, 2-4 and 4-6 and the caller takes 6-10,
            // absorbing the remainder. A newHeight of 0 makes the slice division divide by zero.
            var cores = Mathf.Min(SystemInfo.processorCount, newHeight);
            var slice = newHeight / cores;

            finishCount = 0;
            if (mutex == null)
            {
                mutex = new Mutex(false);
            }
            if (cores > 1)
            {
                int i = 0;

                for (i = 0; i < cores - 1; i++)
                {
                    ThreadData threadData = new ThreadData(slice * i, slice * (i + 1));

                    ParameterizedThreadStart ts = useBilinear ?
                                                   new ParameterizedThreadStart(BilinearScale) :
                                                   new ParameterizedThreadStart(PointScale);
                    Thread thread = new Thread(ts);

                    thread.Start(threadData);
                }
                ThreadData data = new ThreadData(slice * i, newHeight);
                if (useBilinear)
                {
                    BilinearScale(data);
                }
                else
                {
                    PointScale(data);
                }

                // The caller polls until all workers and its own slice have counted in, so
                // newColors is complete before it is written to the texture.
                while (finishCount < cores)
                {
                    Thread.Sleep(1);
                }
            }
            else
            {
                ThreadData threadData = new ThreadData(0, newHeight);
                if (useBilinear)
                {
                    BilinearScale(threadData);
                }
                else
                {
                    PointScale(threadData);
                }
            }

            tex.Resize(newWidth, newHeight);
            tex.SetPixels(newColors);
            tex.Apply();
        }

        public static void BilinearScale(System.Object obj)
        {
            ThreadData threadData = (ThreadData)obj;
            for (int y = threadData.start; y < threadData.end; y++)
            {
                // yFloor + 1 is the next source row for the vertical blend, and the row fraction y
                // * ratioY - yFloor weights it.
                int yFloor = (int)Mathf.Floor(y * ratioY);
                var y1 = yFloor * w;
                var y2 = (yFloor + 1) * w;
                var yw = y * w2;

                for (var x = 0; x < w2; x++)
                {
                    int xFloor = (int)Mathf.Floor(x * ratioX);
                    var xLerp = x * ratioX - xFloor;
                    newColors[yw + x] = ColorLerpUnclamped(ColorLerpUnclamped(texColors[y1 + xFloor], texColors[y1 + xFloor + 1], xLerp),
                                                           ColorLerpUnclamped(texColors[y2 + xFloor], texColors[y2 + xFloor + 1], xLerp),
                                                           y * ratioY - yFloor);
                }
            }
            // The mutex keeps concurrent increments of finishCount from being lost.
            mutex.WaitOne();
            finishCount += 1;
            mutex.ReleaseMutex();
        }

        public static void PointScale(System.Object obj)
        {
            ThreadData threadData = (ThreadData)obj;
            for (var y = threadData.start; y < threadData.end; y++)
            {
                // Source row start offset; the column offset is added as a float and the sum is
                // truncated.
                var thisY = (int)(ratioY * y) * w;
                var yw = y * w2;
                for (var x = 0; x < w2; x++)
                {
                    newColors[yw + x] = texColors[(int)(thisY + ratioX * x)];
                }
            }
            mutex.WaitOne();
            finishCount += 1;
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Per-channel linear blend that includes alpha, with no clamping of value.
        /// </summary>
        private static Color ColorLerpUnclamped(Color c1, Color c2, float value)
        {
            return new Color(c1.r + (c2.r - c1.r) * value,
                              c1.g + (c2.g - c1.g) * value,
                              c1.b + (c2.b - c1.b) * value,
                              c1.a + (c2.a - c1.a) * value);
        }
    }
}
