/*
 * Queue item that wraps one FileModel for a download thread.
 */
using Updater.DataContractModels;

namespace L2Updater.Updater.Threads
{
    public class FileModelDownload: BaseTask
    {
        public FileModel FileModel { get; set; }
    }
}
