/*
 * Runs one download worker: it asks the broker for work, downloads each assigned archive into the
 * save folder and queues it for the zip threads. The send flag keeps at most one request
 * outstanding: it is set when a TaskModel goes to ThreadBroker and cleared after an assigned file
 * is handled. A NeedExit item, or cancellation, ends the loop and clears IsRunning, which the
 * broker waits on. Progress events from the WebClient feed NetworkSpeed with byte deltas.
 */
using Updater.DataContractModels;
using L2Updater.Updater.Logging;
using L2Updater.Updater.UtillsClasses;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace L2Updater.Updater.Threads
{
    public class ThreadDownload : ThreadBase
    {
        public string _updateUrl { get; set; }
        public string _savePath { get; set; }

        public BaseTask.ProgressHandler ProgressHandler { get; set; }

        public int Id { get; set; }

        public ConcurrentQueue<FileModelDownload> TaskToExecute { get; set; } = new ConcurrentQueue<FileModelDownload>();
        /// <summary>
        /// One client per worker, reused for every file; downloads run one at a time, since each is
        /// awaited before the next dequeue.
        /// </summary>
        WebClient _wc = new WebClient();
        /// <summary>
        /// Copied into each request so the broker takes this worker's next file from the start of
        /// its list instead of the end.
        /// </summary>
        public bool FromBegin { get; set; } = false;
        /// <summary>
        /// Bytes already reported for the current file; reset to zero at the start of each
        /// download.
        /// </summary>
        public long _lastRecorded = 0;
        public ThreadDownload(string updateUrl, string savePath, int id)
        {
            _updateUrl = updateUrl;
            _savePath = savePath;
            Id = id;
        }

        public async override void Loop(CancellationToken token)
        {
            Logger.Log($"{Id} ThreadDownload started");
            bool send = false;
            string last_upload_file = null;
            // BytesReceived is cumulative per file, so only the growth since the previous event is
            // added: events at 1000 and 2500 bytes add 1000, then 1500.
            _wc.DownloadProgressChanged += (sender, eventArgs) =>
            {
                NetworkSpeed.AddInfo(eventArgs.BytesReceived - _lastRecorded);
                _lastRecorded = eventArgs.BytesReceived;
            };
            while (true)
            {
                try
                {
                    token.ThrowIfCancellationRequested();
                    if (!send && TaskToExecute.Count == 0)
                    {
                        var modelTask = new TaskModel();
                        modelTask.FromBegin = FromBegin;
                        modelTask.ThreadId = Id;
                        ThreadBroker.TaskToExecute.Enqueue(modelTask);
                        send = true;
                    }

                    FileModelDownload fileModelDw = null;
                    if (TaskToExecute.TryDequeue(out fileModelDw))
                    {
                        if (fileModelDw.NeedExit)
                        {
                            break;
                        }
                        var fileModel = fileModelDw.FileModel;

                        try
                        {
                            Logger.Log($"{Id} Download {fileModel.Name}");
                            var dir_for_save = Path.Combine(_savePath, fileModel.SavePath);
                            var savePath = Path.Combine(dir_for_save, fileModel.Name + ".zip");
                            // Cleared before the check so that a rejected path, which may lie
                            // outside the save folder, is never deleted by the error handlers.
                            last_upload_file = null;
                            // Stops a FileModel name or SavePath that climbs out of the save root,
                            // such as one containing "..".
                            if (!IsInsideFolder(_savePath, savePath))
                            {
                                throw new InvalidDataException($"Path {savePath} is outside of {_savePath}");
                            }
                            last_upload_file = savePath;

                            if (!Directory.Exists(dir_for_save)) Directory.CreateDirectory(dir_for_save);

                            var remotePath = _updateUrl.AppendToURL(new List<string> { fileModel.Path, fileModel.Name + ".zip" }.ToArray());
                            // Any backslash in the joined path becomes a forward slash for the
                            // URL.
                            remotePath = remotePath.Replace('\\', '/');

                            // Any existing file at the target path is removed first.
                            if (File.Exists(savePath))
                            {
                                File.Delete(savePath);
                            }
                            token.ThrowIfCancellationRequested();
                            await DownloadFile(savePath, remotePath, fileModel, token, true);
                            token.ThrowIfCancellationRequested();
                            Logger.Log($"{Id} Done {fileModel.Name}");
                            // The zip task gets the archive path without .zip; ThreadZip appends
                            // it again, so both refer to savePath.
                            var file_path = Path.Combine(_savePath, fileModel.SavePath, fileModel.Name);
                            var fileFolderPath = Path.Combine(_savePath, fileModel.SavePath);

                            ZipModel zipModel = new ZipModel
                            {
                                FolderPath = fileFolderPath,
                                FilePath = file_path,
                                SavedPath = _savePath,
                                FileModel = fileModel,
                            };
                            ThreadZip.TaskToExecute.Enqueue(zipModel);
                        }
                        catch (OperationCanceledException ex)
                        {
                            Logger.Log($"{Id} OperationCanceledException");
                            DeleteFile(last_upload_file);
                            // Rethrown so the outer handler ends the loop; the progress report
                            // below is skipped for a cancelled file.
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Logger.Level.Error, $"{Id} Error {last_upload_file}");
                            Logger.Log(Logger.Level.Error, $"{Id} {ex.Message}");
                            DeleteFile(last_upload_file);
                        }

                        // Reached after a success and after a logged failure alike, so the First
                        // progress counts the file's size either way.
                        if (ProgressHandler != null)
                        {
                            ProgressHandlerArgs args = new ProgressHandlerArgs
                            {
                                ProgressHandlerType = ProgressHandlerType.First,
                                Size = fileModel.Size
                            };
                            ProgressHandler(args);
                        }
                        send = false;
                    }
                    await Task.Delay(20);
                }
                catch (OperationCanceledException)
                {
                    Logger.Log($"{Id} OperationCanceledException ");
                    DeleteFile(last_upload_file);
                    break;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.Level.Error, $"{Id} Error {last_upload_file}");
                    Logger.Log(Logger.Level.Error, $"{Id} {ex.Message}");
                    DeleteFile(last_upload_file);
                }
            }
            Logger.Log($"{Id} ThreadDownload exit");
            IsRunning = false;
        }

        /// <summary>
        /// Resolves both paths and requires the target to start with the root plus a separator,
        /// ignoring case. With root /game, /game/a/b.zip passes, while /game/../x.zip (resolving to
        /// /x.zip) and /game2/x.zip fail; the appended separator is what rejects /game2. An empty
        /// base means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Registering CancelAsync on the token aborts the WebClient transfer when cancellation is
        /// requested, so the awaited task ends as cancelled and an OperationCanceledException
        /// reaches Loop.
        /// </summary>
        private async Task DownloadFile(string savePath, string remotePath, FileModel file, CancellationToken token, bool retry = true)
        {
            _lastRecorded = 0;

            Task task = _wc.DownloadFileTaskAsync(remotePath ?? "", savePath);

            using (token.Register(_wc.CancelAsync))
            {
                await task;
            }
        }
    }
}
