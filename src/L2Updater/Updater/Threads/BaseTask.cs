/*
 * Base type for queued work items, holding a stop flag and the progress and info-block callback
 * signatures that worker threads share.
 */
namespace L2Updater.Updater.Threads
{
    public class BaseTask
    {
        public bool NeedExit { get; set; } = false;

        public delegate void ProgressHandler(ProgressHandlerArgs args);

        public delegate void SetupInfoBlockHandler(string info_text, double maxProgressFull, double progressFull, double maxProgressCount, double progressCount, ProgressManager progressManager = null);
    }
}
