/*
 * Base for the updater's workers: Run starts Loop once on a long-running task, and IsRunning both
 * blocks a second start and tells others when a worker has finished, since the Loop overrides
 * clear it on exit.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace L2Updater.Updater.Threads
{
    public abstract class ThreadBase
    {
        public Task RunningTask { get; set; }

        public bool IsRunning { get; set; } = false;

        public virtual void Run(CancellationToken token)
        {
            if(!IsRunning)
            {
                IsRunning = true;
                // Not handed the token: a task cancelled before it starts never runs Loop, which is
                // what clears IsRunning.
                RunningTask = Task.Factory.StartNew(() => Loop(token), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Only clears the flag; a loop started by the base Run keeps going until its token is
        /// cancelled or it exits by itself.
        /// </summary>
        public virtual void Cancel()
        {
            if (IsRunning)
            {
                IsRunning = false;
            }
        }

        public virtual async void Loop(CancellationToken token)
        {
        }

        /// <summary>
        /// A missing file is skipped, and File.Exists returns false for null, so a null path is
        /// skipped too.
        /// </summary>
        protected void DeleteFile(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
    }
}
