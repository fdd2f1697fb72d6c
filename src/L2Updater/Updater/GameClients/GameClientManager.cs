/*
 * Turns the configured client list into selectable game clients and decides what each needs.
 * Initialize or UpdateClientsModel fetch each client's update info and derive its region, language
 * and server sets; BuildClients expands these into Clients and clears the selection. SelectClient
 * then sets CurrentClient, and DefineGameState compares remote versions with the local record that
 * GetLocalUpdateInfoModel loads or builds and caches per client key.
 */
using L2Updater.Updater.DataContractModels;
using L2Updater.Updater.Logging;
using L2Updater.Updater.UtillsClasses;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Updater.DataContractModels;
using Updater.Models;
using Updater.UtillsClasses;
using Updater.ViewModels;
namespace L2Updater.Updater.GameClients
{
    public class GameClientManager
    {
        /// <summary>
        /// One per configured client; key lookups take the first match and throw when none exists.
        /// </summary>
        public List<GameClientRemote> RemoteClients { get; set; } = new List<GameClientRemote>();
        /// <summary>
        /// Rebuilt wholesale by BuildClients; each entry is one region, language and server of a
        /// client.
        /// </summary>
        public List<GameClient> Clients { get; set; } = new List<GameClient>();
        public GameClient CurrentClient { get; set; }
        /// <summary>
        /// Keyed by ClientKey, so all variants of one client share a record; entries are dropped
        /// only in UpdateClientsModel.
        /// </summary>
        private Dictionary<string, LocalUpdateInfoModel> _local_cash = new Dictionary<string, LocalUpdateInfoModel>();
        /// <summary>
        /// _savePath is the game files root; _savePathApp holds the local update-info files.
        /// </summary>
        private String _savePath, _savePathApp;
        /// <summary>
        /// Added to every remote client's languages so SelectDefaultClient can find a match.
        /// </summary>
        private readonly String _def_lang = BaseLang.ToKey(Languages.En);

        public GameClientManager()
        {

        }

        public const String _udateConfigUrl = "https://files.game-launcher.example/dev";

        /// <summary>
        /// Must run first. Remote clients are all built before the default language is added where
        /// missing (listed languages are lowercased for the check).
        /// </summary>
        public void Initialize(UpdateConfig config, string savedPath, string savePathApp)
        {
            _savePath = savedPath;
            _savePathApp = savePathApp;
            foreach (var item in config.ClientList.ClientModels)
            {
                GameClientRemote rm = BuildRemoteClient(item);
                RemoteClients.Add(rm);
            }
            foreach (var item in RemoteClients)
            {
                String def_thr = item.RegionLangServer.Langs.Where(x => x.ToLower() == _def_lang).FirstOrDefault();
                if (def_thr == null)
                {
                    item.RegionLangServer.Langs.Add(_def_lang);
                }
            }
            BuildClients();
        }

        /// <summary>
        /// Fetches update info, flattens its folder as a Full update rooted at the folder name, and
        /// reads the regions, languages and servers from those files.
        /// </summary>
        private GameClientRemote BuildRemoteClient(DataContractModels.ClientModel client)
        {
            GameClientRemote rm = new GameClientRemote();
            rm.ClientModel = client;
            var updateInfo = DownloadUtills.GetUpdateInfoByUrl(client.UpdateInfoUrl);
            rm.UpdateInfoModel = updateInfo;
            var fileList = UpdateUtills.GetAllFileInfos(updateInfo.Folder, UpdateTypes.Full, updateInfo.Folder.Name);
            rm.RegionLangServer = UpdateUtills.GetRegionLangServer(fileList);
            return rm;
        }

        /// <summary>
        /// New remote clients are all built before any removal, so a failed fetch leaves
        /// RemoteClients and the cache unchanged.
        /// </summary>
        public void UpdateClientsModel(List<DataContractModels.ClientModel> clients)
        {

            List<GameClientRemote> new_clients = new List<GameClientRemote>();
            foreach (var item in clients)
            {
                GameClientRemote rm = BuildRemoteClient(item);
                // As in Initialize, so SelectDefaultClient still finds a refreshed client.
                if (!rm.RegionLangServer.Langs.Any(x => x.ToLower() == _def_lang)) rm.RegionLangServer.Langs.Add(_def_lang);
                new_clients.Add(rm);
            }
            // Removing the cached record makes the next GetLocalUpdateInfoModel rebuild or reload
            // it for the new version.
            foreach (var item in new_clients)
            {
                var old = GetRemoteClient(item.ClientModel.Key);
                RemoteClients.Remove(old);
                if (_local_cash.ContainsKey(item.ClientModel.Key))
                {
                    _local_cash.Remove(item.ClientModel.Key);
                }
            }
            RemoteClients.AddRange(new_clients);
            BuildClients();
        }
        public void ResetCurrentClient()
        {
            CurrentClient = null;
        }
        /// <summary>
        /// Returns false for an unchanged path (ordinal comparison); otherwise rebuilds Clients so
        /// SavedPath uses the new root, clearing the selection.
        /// </summary>
        public bool ChangeSavedPath(String new_path)
        {
            if (_savePath == new_path) return false;
            else
            {
                Logger.Log($"ChangeSavedPath:{Environment.NewLine}From:{_savePath}{Environment.NewLine}To:{new_path}");
                _savePath = new_path;
                BuildClients();
                return true;
            }

        }

        private void BuildClients()
        {
            Clients.Clear();
            ResetCurrentClient();
            foreach (var item in RemoteClients)
            {
                Clients.AddRange(BuilClient(item));
            }
        }

        /// <summary>
        /// Cartesian product of regions, languages and servers: 2 regions, 3 languages and 1 server
        /// give 6 clients; any empty set gives none.
        /// </summary>
        private List<GameClient> BuilClient(GameClientRemote rm)
        {
            List<GameClient> tClients = new List<GameClient>();
            foreach (var region in rm.RegionLangServer.Regions)
            {
                foreach (var lang in rm.RegionLangServer.Langs)
                {
                    foreach (var server in rm.RegionLangServer.Servers)
                    {
                        GameClient client = new GameClient();
                        client.ClientKey = rm.ClientModel.Key;
                        client.Region = region;
                        client.Lang = lang;
                        client.Server = server;
                        client.SavedPath = Path.Combine(_savePath, rm.UpdateInfoModel.Folder.Name);
                        client.UpdateInfoUrl = rm.ClientModel.UpdateInfoUrl;
                        // Update base URL: the info URL with RemoveLastSegment applied.
                        client.UpdateUrl = client.UpdateInfoUrl.RemoveLastSegment();
                        tClients.Add(client);
                    }
                }
            }
            return tClients;
        }

        public long GetRemoteLastVersion(string clientKey)
        {
            var rmClient = RemoteClients.Where(x => x.ClientModel.Key == clientKey).First();
            return rmClient.UpdateInfoModel.Version;
        }
        public GameClientRemote GetRemoteClient(String clientKey)
        {
            return RemoteClients.Where(x => x.ClientModel.Key == clientKey).First();
        }

        /// <summary>
        /// A missing update-info file yields a record built from remote info with IsNew set;
        /// otherwise the file is loaded. The result is cached under ClientKey.
        /// </summary>
        public LocalUpdateInfoModel GetLocalUpdateInfoModel(GameClient client)
        {
            if (_local_cash.ContainsKey(client.ClientKey)) return _local_cash[client.ClientKey];
            else
            {
                LocalUpdateInfoModel local = null;
                if (!IsClientInstalled(client))
                {
                    local = BuildLocalUpdateInfoModel(client.ClientKey);
                    local.IsNew = true;
                }
                else
                {
                    local = LoadLocalUpdateInfoModel(client.UpdateInfoFile);
                }
                _local_cash.Add(client.ClientKey, local);
                return local;
            }
        }

        /// <summary>
        /// Record for an uninstalled client: the remote model, its update info in local form, and
        /// every Clients entry sharing the key.
        /// </summary>
        private LocalUpdateInfoModel BuildLocalUpdateInfoModel(string clientKey)
        {
            var rmClient = RemoteClients.Where(x => x.ClientModel.Key == clientKey).First();
            LocalUpdateInfoModel local = new LocalUpdateInfoModel();
            local.ClientModel = rmClient.ClientModel;
            local.UpdateInfoModelLocal = LocalUpdateInfoModel.FromUpdateInfoModel(rmClient.UpdateInfoModel);
            var clients = Clients.Where(x => x.ClientKey == clientKey);
            local.Clients.AddRange(clients);
            return local;
        }

        /// <summary>
        /// Reads the XML record from _savePathApp, converting it when it holds only
        /// UpdateInfoModel.
        /// </summary>
        private LocalUpdateInfoModel LoadLocalUpdateInfoModel(string updateFile)
        {
            String filePath = Path.Combine(_savePathApp, updateFile);
            LocalUpdateInfoModel local = XmlUtils.LoadFromFile<LocalUpdateInfoModel>(filePath);
            local = LocalUpdateInfoModel.PathLocalUpdateInfoModel(local);
            return local;
        }
        /// <summary>
        /// Only the update-info file's presence is checked, not the game files.
        /// </summary>
        public bool IsClientInstalled(GameClient client)
        {
            string path = Path.Combine(_savePathApp, client.UpdateInfoFile);
            return File.Exists(path);
        }
        /// <summary>
        /// Case-insensitive, first match. A miss sets CurrentClient to null, dropping any earlier
        /// selection.
        /// </summary>
        public bool SelectClient(String key)
        {
            CurrentClient = Clients.Where(x => x.Key.ToLower() == key.ToLower()).FirstOrDefault();
            if (CurrentClient != null) return true;
            return false;
        }

        public bool SelectDefaultClient(String clientKey, Models.Regions region, String server)
        {
            String key = GameClient.BuildKey(clientKey, Models.RegionExt.ToKey(region), _def_lang, server);
            return SelectClient(key);
        }
        public void SaveLocalUpdateInfoFile(String fileName, LocalUpdateInfoModel local)
        {
            String filePath = Path.Combine(_savePathApp, fileName);
            XmlUtils.SaveObjectToXml(local, filePath);
        }

        /// <summary>
        /// Checks run in order. With remote version 12: record at 11 gives NEED_UPDATE; record at
        /// 12 and entry -1, 10 or 12 give NEED_INSTALL, NEED_UPDATE or READY.
        /// </summary>
        public GameState DefineGameState(GameClient client)
        {

            if (client == null) return GameState.NOT_SELECTED;//выбор сервера
            if (!IsClientInstalled(client)) return GameState.NEED_INSTALL;// первая установка
            var rmClient = GetRemoteClient(client.ClientKey);
            long version = rmClient.UpdateInfoModel.Version;
            var model = GetLocalUpdateInfoModel(client);
            if (model.UpdateInfoModelLocal.Version < version)
            {
                return GameState.NEED_UPDATE;
            }
            //нового патча нет(скачали недокачали клиент сервера, новый автор итем или мод кеад клинта для всех серверов)
            var nc = model.GetOrAddGameClient(client);
            // Checked first because NotInstalled (-1) would otherwise read as an older version.
            if (nc.Version == GameConsts.NotInstalled) return GameState.NEED_INSTALL;//выбранный сервер не инсталирован
            if (nc.Version < version) return GameState.NEED_UPDATE;//нужно обновить выбранный сервер
            return GameState.READY;//выбранный сервер уже установлен
        }

        public string FindGameExe(GameClient client)
        {
            var local = GetLocalUpdateInfoModel(client);
            return local.FindGameExe(client);
        }
    }
}
