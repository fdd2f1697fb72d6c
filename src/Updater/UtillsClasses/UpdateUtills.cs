using L2Updater.Updater.GameClients;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Updater.DataContractModels;
using Updater.Models;

namespace Updater.UtillsClasses
{
    public static class UpdateUtills
    {
        /// <summary>
        /// Flattens the folder tree into its files, setting each one's Path (rootPath, then the
        /// folder names, joined by '\') and SavePath (Path less rootPath).
        /// </summary>
        public static List<FileModel> GetAllFileInfos(FolderModel folder, UpdateTypes type, string rootPath)
        {
            var files = new List<FileModel>();
            AddFolderFiles(folder, rootPath, rootPath, files);
            return files;
        }

        private static void AddFolderFiles(FolderModel folder, string path, string rootPath, List<FileModel> files)
        {
            foreach (var file in folder.Files)
            {
                file.Path = path;
                file.SavePath = path.Substring(rootPath.Length).TrimStart('\\');
                files.Add(file);
            }
            foreach (var sub in folder.Folders)
            {
                AddFolderFiles(sub, path + "\\" + sub.Name, rootPath, files);
            }
        }

        /// <summary>
        /// The distinct non-empty Region, Lang and Server values of the files.
        /// </summary>
        public static RegionLangServer GetRegionLangServer(List<FileModel> files)
        {
            var res = new RegionLangServer();
            res.Regions.AddRange(files.Select(x => x.Region).Where(x => !string.IsNullOrEmpty(x)).Distinct());
            res.Langs.AddRange(files.Select(x => x.Lang).Where(x => !string.IsNullOrEmpty(x)).Distinct());
            res.Servers.AddRange(files.Select(x => x.Server).Where(x => !string.IsNullOrEmpty(x)).Distinct());
            return res;
        }

        /// <summary>
        /// Item1 is true when savedPath\SavePath\Name exists, has the file's Size and, when
        /// checkHash is set, its Hash; otherwise Item2 says why not.
        /// </summary>
        public static Tuple<bool, string> CheckFileAfterZip(string savedPath, FileModel file, UpdateTypes type, bool checkHash)
        {
            var path = Path.Combine(savedPath, file.SavePath, file.Name);
            var info = new FileInfo(path);
            if (!info.Exists) return Tuple.Create(false, "File not found " + path);
            if (info.Length != file.Size) return Tuple.Create(false, $"Size {info.Length} is not {file.Size}");
            if (checkHash)
            {
                string hash;
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(path))
                {
                    hash = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
                }
                if (!string.Equals(hash, file.Hash, StringComparison.OrdinalIgnoreCase)) return Tuple.Create(false, $"Hash {hash} is not {file.Hash}");
            }
            return Tuple.Create(true, string.Empty);
        }
    }
}
