using System;
using System.Diagnostics;
using System.Drawing;

namespace X.Framework
{
    /// <summary>
    /// Small helpers shared by the forms and the compiler.
    /// </summary>
    public static class Utility
    {
        #region Fields
        private static readonly System.Random _Random = new System.Random();
        #endregion

        #region Methods
        /// <summary>
        /// A random number from min up to, but not including, max, so Random(0, Count) picks an
        /// index. Safe to call from the worker threads.
        /// </summary>
        public static int Random(int min, int max)
        {
            lock (_Random)
            {
                return _Random.Next(min, max);
            }
        }

        /// <summary>
        /// Stops the watch and returns the time it ran.
        /// </summary>
        public static string CompletedTimeStamp(Stopwatch watch)
        {
            watch.Stop();
            return ReturnTimeStampInfo(watch.Elapsed);
        }

        /// <summary>
        /// For example, 1 minute 2.5 seconds gives "00:01:02.500".
        /// </summary>
        public static string ReturnTimeStampInfo(TimeSpan span)
        {
            return string.Format("{0:00}:{1:00}:{2:00}.{3:000}", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds);
        }

        /// <summary>
        /// Centres an image of the given size in a control of the given bounds. The result is in
        /// the control's own coordinates, so only the bounds' size counts.
        /// </summary>
        public static Rectangle CenterImage(Rectangle bounds, Size size)
        {
            return new Rectangle((bounds.Width - size.Width) / 2, (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }
        #endregion
    }
}
