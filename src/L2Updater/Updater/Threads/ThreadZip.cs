/*
 * Unpacks downloaded archives on worker threads that share one static queue of ZipModel tasks, fed
 * by the download workers and closed by the broker's exit markers. Each task extracts its archive
 * into the file's folder, rejecting entries that would land outside it, then checks the result
 * with UpdateUtills.CheckFileAfterZip, and the archive is deleted only when that check passes. A
 * Second progress event of size 1 follows each unpacked archive, so progress here counts files,
 * not bytes.
 */
using L2Updater.Updater.Logging;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Updater.DataContractModels;
using Ionic.Zip;
using Updater.Models;
using Updater.UtillsClasses;

namespace L2Updater.Updater.Threads
{
    /// <summary>
    /// Carries one archive to unpack or, with NeedExit set, a stop signal.
    /// </summary>
    public class ZipModel : BaseTask
    {
        public string FolderPath { get; set; }
        /// <summary>
        /// Path of the extracted file without the .zip suffix; the archive itself is FilePath plus
        /// .zip.
        /// </summary>
        public string FilePath { get; set; }
        public string SavedPath { get; set; }
        public FileModel FileModel { get; set; }
    }
    public class ThreadZip : ThreadBase
    {
        public BaseTask.ProgressHandler ProgressHandler { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Static: any thread may take any task, so which zip thread unpacks a given archive is not
        /// fixed.
        /// </summary>
        public static ConcurrentQueue<ZipModel> TaskToExecute { get; set; } = new ConcurrentQueue<ZipModel>();

        public ThreadZip(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Removes only as many items as were queued when it started; items added meanwhile can
        /// remain.
        /// </summary>
        public static void ClearQueue()
        {
            int count = TaskToExecute.Count;
            for(int i = 0; i < count; i ++)
            {
                ZipModel model;
                TaskToExecute.TryDequeue(out model);
            }
        }

        public async override void Loop(CancellationToken token)
        {
            Logger.Log($"{Id} ThreadZip started");
            while (true)
            {
                try
                {
                    token.ThrowIfCancellationRequested();
                    ZipModel zipModel = null;
                    if (TaskToExecute.TryDequeue(out zipModel))
                    {
                        if (zipModel.NeedExit)
                        {
                            break;
                        }
                        var zip_file = zipModel.FilePath + ".zip";
                        try
                        {
                            Unpacking(zipModel.FolderPath, zipModel.FilePath, token);
                            var check_file = UpdateUtills.CheckFileAfterZip(zipModel.SavedPath, zipModel.FileModel, UpdateTypes.Full, true);
                            if (check_file.Item1)
                            {
                                File.Delete(zip_file);
                                Logger.Log($"{Id} Unpacking success {zip_file}");
                            }
                            else
                            {
                                // The archive is kept when the check fails, and the progress event
                                // below still fires.
                                Logger.Log(Logger.Level.Error, $"{Id} unzip: Check file is false. Reason {check_file.Item2} {zipModel.FileModel.PrintInfo()}");
                            }
                            if (ProgressHandler != null)
                            {
                                ProgressHandlerArgs args = new ProgressHandlerArgs
                                {
                                    ProgressHandlerType = ProgressHandlerType.Second,
                                    Size = 1
                                };
                                ProgressHandler(args);
                            }
                        }
                        catch (OperationCanceledException ex)
                        {
                            Logger.Log($"{Id} OperationCanceled {zip_file}");
                            DeleteFile(zip_file);
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            // An extraction error is logged with no progress event, and the
                            // archive stays on disk.
                            Logger.Log(Logger.Level.Error, $"{Id} Unpacking error {zipModel.FilePath + ".zip"} {ex.Message}");
                        }
                    }
                }
                catch (OperationCanceledException ex)
                {
                    Logger.Log($"{Id} {ex.Message}");
                    break;
                }
                catch(Exception ex)
                {
                    Logger.Log(Logger.Level.Error, $"{Id} {ex.Message}");
                }
                await Task.Delay(5);
            }
            Logger.Log($"{Id} ThreadZip exit");
            IsRunning = false;
        }

        private static void Unpacking(string fileFolderPath, string filePath, CancellationToken token)
        {
            using (ZipFile zip = ZipFile.Read(filePath + ".zip"))
            {
                foreach (ZipEntry en in zip)
                {
                    token.ThrowIfCancellationRequested();
                    // Each entry's target is resolved against the folder before extracting; an
                    // entry such as ../x aborts the archive, though entries read before it are
                    // already written.
                    if (!IsInsideFolder(fileFolderPath, Path.Combine(string.IsNullOrEmpty(fileFolderPath) ? "." : fileFolderPath, en.FileName)))
                    {
                        throw new InvalidDataException($"Entry {en.FileName} is outside of {fileFolderPath}");
                    }
                    en.Extract(fileFolderPath, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }

        /// <summary>
        /// Same containment rule as in ThreadDownload: the resolved path must start with the
        /// resolved base plus a separator, compared case-insensitively.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
