/*
 * Hands out the pending files to download workers on request, then shuts the pipeline down. Each
 * ThreadDownload with an empty queue posts a TaskModel to the static TaskToExecute, and the loop
 * answers it by moving one file from _fileModels to that worker's queue. When no files remain, or
 * cancellation is requested, it sends an exit to every worker, waits for all of them to stop,
 * raises an EndFirst progress event and queues exit markers for the zip threads.
 */
using Updater.DataContractModels;
using Updater.ViewModels;
using L2Updater.Updater.Logging;
using L2Updater.Updater.UtillsClasses;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace L2Updater.Updater.Threads
{
    public class ThreadBroker : ThreadBase
    {
        public BaseTask.SetupInfoBlockHandler SetupInfoBlock { get; set; }

        public BaseTask.ProgressHandler ProgressHandler { get; set; }

        private Dictionary<int, ThreadDownload> _collectThreads;
        private List<FileModel> _fileModels;

        private LocalizationManager _LocalizationManager;

        /// <summary>
        /// Static, so requests from every download worker land in one queue whatever broker
        /// instance reads it.
        /// </summary>
        public static ConcurrentQueue<TaskModel> TaskToExecute { get; set; } = new ConcurrentQueue<TaskModel>();

        public int CountZipThread;
        public ThreadBroker(List<FileModel> files, List<ThreadDownload> threads, int countZipThread, LocalizationManager loc)
        {
            _LocalizationManager = loc;
            _fileModels = files;
            _collectThreads = threads.ToDictionary(x => x.Id);
            CountZipThread = countZipThread;
        }

        public async override void Loop(CancellationToken token)
        {

            var total_files = _fileModels.Count;
            while (_fileModels.Count > 0)
            {
                if (token.IsCancellationRequested)
                {
                    break;
                }
                try
                {
                    TaskModel taskModel = null;
                    if (TaskToExecute.TryDequeue(out taskModel))
                    {
                        try
                        {
                            // A request from an id that is not in this broker's worker set is
                            // dropped.
                            if (_collectThreads.ContainsKey(taskModel.ThreadId))
                            {
                                var th = _collectThreads[taskModel.ThreadId];
                                if (_fileModels.Count > 0)
                                {
                                    // Takes from the end unless the requester asked FromBegin:
                                    // with files [a, b, c], a normal request gets c and a
                                    // FromBegin request gets a.
                                    int index = _fileModels.Count - 1;
                                    if (taskModel.FromBegin) index = 0;
                                    var item = _fileModels[index];
                                    _fileModels.RemoveAt(index);
                                    var dw = new FileModelDownload
                                    {
                                        FileModel = item
                                    };
                                    th.TaskToExecute.Enqueue(dw);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Logger.Level.Error, "ThreadBroker.Loop2 " + Environment.NewLine + ex.ToString());
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.Level.Error, "ThreadBroker.Loop1 " + Environment.NewLine + e.ToString());
                }
                await Task.Delay(5);
            }

            // Exit markers go behind any file already queued for a worker, so each worker finishes
            // its queued download before stopping.
            foreach (KeyValuePair<int, ThreadDownload> cth in _collectThreads)
            {
                var th = cth.Value;
                var dw = new FileModelDownload
                {
                    NeedExit = true
                };
                th.TaskToExecute.Enqueue(dw);
            }

            // Polls every 5 ms until no worker reports IsRunning, so the reports below come after
            // the last download has finished.
            while (_collectThreads.Values.Any(x => x.IsRunning == true))
            {
                await Task.Delay(5);
            }

            NetworkSpeed.Stop();
            if (SetupInfoBlock != null)
                SetupInfoBlock(_LocalizationManager.InfoTextUnpack_Str_UI, total_files, 0, total_files, 0, null);
            if (ProgressHandler != null)
            {
                ProgressHandlerArgs args = new ProgressHandlerArgs
                {
                    ProgressHandlerType = ProgressHandlerType.EndFirst,
                    Size = 0
                };
                ProgressHandler(args);
            }
            int i = 0;
            // The markers are queued behind the zip tasks the download workers already added, so
            // pending archives are unpacked before a zip thread takes a marker; each zip thread
            // stops at the first marker it dequeues.
            while (i < CountZipThread * 2)
            {
                ZipModel zip = new ZipModel
                {
                    NeedExit = true
                };
                ThreadZip.TaskToExecute.Enqueue(zip);
                i += 1;
            }
            IsRunning = false;
        }
    }
}
