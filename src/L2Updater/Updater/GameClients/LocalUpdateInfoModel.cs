/*
 * Holds the per-client-key install record that GameClientManager caches and saves as XML: the
 * GameClient entries with their versions, the client model, and the file list with version in
 * UpdateInfoModelLocal. A record holding only UpdateInfoModel is converted into that local form on
 * load. RegionLangServer carries the sets that get multiplied into clients, and
 * UpdateInfoModelLocal also derives each file's path relative to its root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Updater.DataContractModels;
using Updater.Models;
using L2Updater.Updater.DataContractModels;
using Updater.UtillsClasses;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using L2Updater.Updater.Logging;


namespace L2Updater.Updater.GameClients
{
    public class LocalUpdateInfoModel
    {
        public List<GameClient> Clients { get; set; } = new List<GameClient>();

        /// <summary>
        /// Not serialized, so a record loaded from file always reads false.
        /// </summary>
        [XmlIgnore]
        public bool IsNew { get; set; } = false;

        public ClientModel ClientModel { get; set; }
        public UpdateInfoModel UpdateInfoModel { get; set; }
        public UpdateInfoModelLocal UpdateInfoModelLocal { get; set; }

        /// <summary>
        /// Matches on both Key and SavedPath, so a different save root gets its own entry; the
        /// passed instance itself is added.
        /// </summary>
        public GameClient GetOrAddGameClient(GameClient client)
        {
            var c = Clients.Where(x => x.Key == client.Key && x.SavedPath == client.SavedPath).FirstOrDefault();
            if (c == null)
            {
                Clients.Add(client);
                c = client;
            }
            return c;
        }

        /// <summary>
        /// Case-insensitive name match against GameConsts.GameExe, then exact Lang, Region and
        /// Server match; returns SavePath joined with Name, or null.
        /// </summary>
        public string FindGameExe(GameClient client)
        {
            var key = GameConsts.GameExe;
            List < FileModel >files= UpdateInfoModelLocal.GetAllFileInfos().Where(x => x.Name.ToLower() == key.ToLower()).ToList();
            foreach (var f in files)
            {
                Logger.Log("   "+f);
            }
            var find = files.Where(x => client.Lang == x.Lang && client.Region == x.Region && client.Server == x.Server).FirstOrDefault();
            Logger.Log("   find=" + find);
            if (find != null) {
                return Path.Combine(find.SavePath, find.Name);
            }
            return null;
        }

        /// <summary>
        /// Mutates and returns the same instance; clearing UpdateInfoModel leaves only the local
        /// form in it.
        /// </summary>
        public static LocalUpdateInfoModel PathLocalUpdateInfoModel(LocalUpdateInfoModel local)
        {
            if (local.UpdateInfoModelLocal == null)
            {
                local.UpdateInfoModelLocal = FromUpdateInfoModel(local.UpdateInfoModel);
                local.UpdateInfoModel = null;
            }

            return local;
        }

        /// <summary>
        /// Requires model.Folder; the root string is the folder name, matching what GetAllFileInfos
        /// strips.
        /// </summary>
        public static UpdateInfoModelLocal FromUpdateInfoModel(UpdateInfoModel model)
        {

            UpdateInfoModelLocal localModel = new UpdateInfoModelLocal();
            localModel.Version = model.Version;
            localModel.RootString = model.Folder.Name;
            localModel.SetFiles(UpdateUtills.GetAllFileInfos(model.Folder, UpdateTypes.Full, model.Folder.Name));
            return localModel;
        }
    }

    public class RegionLangServer
    {
        public List<string> Regions = new List<string>();
        public List<string> Langs = new List<string>();
        public List<string> Servers = new List<string>();
    }

    public class UpdateInfoModelLocal
    {
        public long Version { get; set; }
        public String RootString { get; set; }
        public List<FileModel> Files { get; set; }

        /// <summary>
        /// Files is null until set here or by deserialization; AddFile needs it set.
        /// </summary>
        public void SetFiles(List<FileModel> files)
        {
            Files = files;
        }
        public void AddFile(FileModel file)
        {
            Files.Add(file);
        }

        public List<FileModel> GetAllFileInfos()
        {
            return GetAllFileInfos(RootString);
        }

        /// <summary>
        /// Keeps the first file per Key() and removes and logs later ones: keys A, A, B lose the
        /// second A.
        /// </summary>
        public void FixDuplicateFiles()
        {
            List<FileModel> removes = new List<FileModel>();
            Dictionary<string, FileModel> dik = new Dictionary<string, FileModel>();
            foreach (var item in Files)
            {
                if (!dik.ContainsKey(item.Key()))
                {
                    dik.Add(item.Key(), item);
                }
                else
                {
                    removes.Add(item);
                }
            }
            foreach (var item in removes)
            {
                Files.Remove(item);
                Logger.Log(Logger.Level.Error,"Found duplicate file "+item.Key()+" remove it");
            }
        }
        /// <summary>
        /// Sets SavePath on the stored FileModels and returns those same instances. rootString is
        /// matched as plain text. For example, path "client\system\L2.exe" with root "client"
        /// gives "system\L2.exe".
        /// </summary>
        public List<FileModel> GetAllFileInfos(string rootString)
        {
            List<FileModel> files = new List<FileModel>();
            // Each stored FileModel gets SavePath set in place, which FindGameExe relies on.
            foreach (var item in Files)
            {
                var updatedPath = Regex.Replace(item.Path, $"^{Regex.Escape(rootString)}", "");
                // Only one leading backslash is stripped; a path not starting with the root keeps
                // its full text.
                item.SavePath = Regex.Replace(updatedPath, @"^\\", "");
                files.Add(item);
            }
            return files;
        }
    }

}
