/*
 * Sets up and drives a parallel download pipeline built from one broker, N download threads and N
 * zip threads. Initialize cancels any earlier set, removes duplicate files by key, sorts them
 * largest first, and builds fresh workers wired to the current ProgressHandler. Start then runs
 * them all, and IsDownloading reports whether any of them is still active. Initialize must run
 * before SetSetupInfoBlockHandler, Start or IsDownloading, because those use the broker field,
 * which is null until then.
 */
using L2Updater.Updater.Logging;
using L2Updater.Updater.UtillsClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Updater.DataContractModels;
using Updater.ViewModels;

namespace L2Updater.Updater.Threads
{
    public class DownloadManager
    {
        private List<ThreadDownload> _collectThreads = new List<ThreadDownload>();
        private List<ThreadZip> _collectZips = new List<ThreadZip>();
        private ThreadBroker _threadBroker;

        private LocalizationManager _localizationManager;

        public BaseTask.ProgressHandler ProgressHandler { get; set; }

        public void Initialize(List<FileModel> filesForUpdate_come, string updateUrl, string savePath, int threadCount, LocalizationManager loc)
        {
            _localizationManager = loc;

            // Only the first file with each key is kept, so later duplicates are dropped.
            var filesForUpdate = filesForUpdate_come.DistinctBy(x => x.Key()).ToList();
            // A count of zero still builds one download thread and one zip thread. A negative
            // count builds none.
            if (threadCount == 0) threadCount = 1;

            // Workers from an earlier Initialize are cancelled before their lists are cleared, so
            // that two sets never run at once.
            if (_collectZips.Count > 0)
            {
                foreach (var th in _collectZips)
                {
                    th.Cancel();
                }
            }

            if (_collectThreads.Count > 0)
            {
                foreach (var th in _collectThreads)
                {
                    th.Cancel();
                }
            }

            _threadBroker?.Cancel();

            _collectThreads.Clear();
            _collectZips.Clear();

            ThreadZip.ClearQueue();

            // Largest files come first in the list given to the broker.
            filesForUpdate = filesForUpdate
                .OrderByDescending(x => x.Size)
                .ToList();                

            Logger.Log("Download URL: " + updateUrl);
            for (int i = 0; i < threadCount; i++)
            {
                var threadDownload = new ThreadDownload(updateUrl, savePath, i);
                // The handler is combined at this moment. A handler assigned to ProgressHandler
                // after Initialize does not reach these workers.
                threadDownload.ProgressHandler += ProgressHandler;
                _collectThreads.Add(threadDownload);

                var threadZipFile = new ThreadZip(i);
                threadZipFile.ProgressHandler += ProgressHandler;
                _collectZips.Add(threadZipFile);
            }

            // Half the download threads, rounded down, get FromBegin set. For example, 5 threads
            // give 2, and 1 thread gives 0.
            int harder_count = _collectThreads.Count / 2;

            _collectThreads.Take(harder_count).ToList().ForEach(th =>
            {
                th.FromBegin = true;
            });

            _threadBroker = new ThreadBroker(filesForUpdate, _collectThreads, _collectZips.Count, _localizationManager);
            _threadBroker.ProgressHandler += ProgressHandler;
        }

        public void SetSetupInfoBlockHandler(BaseTask.SetupInfoBlockHandler setupInfoBlock)
        {
            _threadBroker.SetupInfoBlock = setupInfoBlock;
        }

        /// <summary>
        /// Deals files round-robin into each thread's queue. For example, 5 files over 2 threads go
        /// to threads 0,1,0,1,0. An empty thread list with any file throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SplitThreadAndRun(List<FileModel> files, List<ThreadDownload> threads)
        {
            var threadsCount = threads.Count();
            var counter = 0;
            foreach (var file in files)
            {
                threads[counter].TaskToExecute.Enqueue(new FileModelDownload() { FileModel = file });
                counter++;
                if (counter >= threadsCount)
                {
                    counter = 0;
                }
            }
        }

        /// <summary>
        /// Starts the broker first, then every download thread, then every zip thread, all with the
        /// same token.
        /// </summary>
        public void Start(CancellationToken token)
        {
            _threadBroker.Run(token);

            foreach (var th in _collectThreads)
            {
                th.Run(token);
            }

            foreach (var th in _collectZips)
            {
                th.Run(token);

            }
        }

        /// <summary>
        /// Returns true if the broker or any download or zip thread reports IsRunning. It checks
        /// them in that order and stops at the first true.
        /// </summary>
        public bool IsDownloading()
        {
            bool res = _threadBroker.IsRunning;
            if (!res)
            {
                res = _collectThreads.Any(x => x.IsRunning);
                if (!res)
                {
                    res = _collectZips.Any(x => x.IsRunning);
                }
            }                

            return res;
        }
    }
}
