/*
 * Tracks progress on two tracks, First and Second. Each event names a track and a byte size, and
 * ProgressManager adds it to that track's ProgressHolder, which keeps a byte total and a file
 * count against their maximums.
 */
namespace L2Updater.Updater.Threads
{
    public class ProgressHandlerArgs
    {
        public ProgressHandlerType ProgressHandlerType { get; set; }

        public long Size { get; set; }
    }

    public class ProgressHolder
    {
        public double MaxProgressFull { get; set; }
        public double ProgressFull { get; set; }
        public double ProgressCount { get; set; }
        public double MaxProgressCount { get; set; }
    }

    public class ProgressManager
    {
        public ProgressHandlerType CurrentType { get; set; } = ProgressHandlerType.First;

        public ProgressHolder First { get; set; } = new ProgressHolder();
        public ProgressHolder Second { get; set; } = new ProgressHolder();

        /// <summary>
        /// Overwrites all four values of the chosen holder. Any other track value is ignored.
        /// </summary>
        public void SetupHolder(ProgressHandlerType progressHandlerType, double maxProgressFull, double progressFull, double maxProgressCount, double progressCount)
        {
            var holder = GetProgressHolder(progressHandlerType);

            if (holder != null)
            {
                holder.MaxProgressFull = maxProgressFull;
                holder.ProgressFull = progressFull;
                holder.MaxProgressCount = maxProgressCount;
                holder.ProgressCount = progressCount;
            }
        }

        /// <summary>
        /// Adds the event's size to ProgressFull and counts one file. For example, a holder at 100
        /// bytes and 3 files becomes 150 and 4 after an event with Size 50.
        /// </summary>
        public void ProcessArgs(ProgressHandlerArgs args)
        {
            var holder = GetProgressHolder(args.ProgressHandlerType);
            if (holder != null)
            {
                holder.ProgressFull += args.Size;
                holder.ProgressCount++;
            }
        }

        /// <summary>
        /// Maps the track to its holder. Any value other than First or Second returns null, which
        /// callers treat as a no-op.
        /// </summary>
        public ProgressHolder GetProgressHolder(ProgressHandlerType progressHandlerType)
        {
            ProgressHolder res = null;
            switch (progressHandlerType)
            {
                case ProgressHandlerType.First: res = First; break;
                case ProgressHandlerType.Second: res = Second; break;
            }

            return res;
        }

    }
}
