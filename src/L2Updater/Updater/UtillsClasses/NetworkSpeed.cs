/*
 * Gives the average byte rate of one timed run. Start zeroes the count and restarts the clock,
 * AddInfo adds bytes, Stop freezes the clock, and GetSpeed divides the bytes by the elapsed
 * seconds.
 */
using System.Diagnostics;

namespace L2Updater.Updater.UtillsClasses
{
    /// <summary>
    /// Counts the bytes the download threads receive between Start and Stop.
    /// </summary>
    public static class NetworkSpeed
    {
        /// <summary>
        /// One lock guards both the counter and the stopwatch, so a reading never mixes a new count
        /// with an old time.
        /// </summary>
        private static readonly object _lock = new object();
        private static readonly Stopwatch _watch = new Stopwatch();
        private static long _bytes;

        public static void Start()
        {
            lock (_lock)
            {
                _bytes = 0;
                _watch.Restart();
            }
        }

        public static void AddInfo(long bytes)
        {
            lock (_lock)
            {
                _bytes += bytes;
            }
        }

        public static void Stop()
        {
            lock (_lock)
            {
                _watch.Stop();
            }
        }

        /// <summary>
        /// Average bytes per second since Start.
        /// </summary>
        public static double GetSpeed()
        {
            lock (_lock)
            {
                var sec = _watch.Elapsed.TotalSeconds;
                // For example, 10,485,760 bytes over 5 s gives 2,097,152 bytes per second; with no
                // time elapsed it returns 0 rather than dividing by zero.
                return sec > 0 ? _bytes / sec : 0;
            }
        }
    }
}
