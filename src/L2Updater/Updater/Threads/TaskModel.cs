/*
 * Holds a thread id and the FromBegin flag for one worker.
 */
namespace L2Updater.Updater.Threads
{
    public class TaskModel
    {
        public int ThreadId { get; set; }

        public bool FromBegin { get; set; }
    }
}
