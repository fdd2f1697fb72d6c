using L2Updater.Updater.DataContractModels;
using L2Updater.Updater.GameClients;
using L2Updater.Updater.Logging;
using L2Updater.Updater.Models;
using L2Updater.Updater.RssNews;
using L2Updater.Updater.StateButtons;
using L2Updater.Updater.StatusLinks;
using L2Updater.Updater.Threads;
using L2Updater.Updater.UtillsClasses;
using L2Updater.Updater.ViewModels;
using L2Updater.Updater.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Updater.DataContractModels;
using Updater.Models;
using Updater.UtillsClasses;
using Updater.ViewModels.Base;

namespace Updater.ViewModels
{
    /// <summary>
    /// The main window's view model: creates the settings, localization, clients and threads and
    /// joins them. Background events reach the window through the SynchronizationContext captured
    /// here. The code that makes GameViewModels (which need WPF) stays in its own methods.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly string _appDir;
        private readonly string _configUrl;
        private readonly StateButtonManager _buttons;
        private readonly ThreadBackGround _background = new ThreadBackGround();
        private readonly ThreadRss _rss = new ThreadRss();
        private GameClientManager _clients;
        private CancellationTokenSource _cancel;
        private string _clientKey, _serverKey;

        private GameState _state;
        private string _mainBtnNormal, _mainBtnHover, _mainBtnClick;
        private string _infoText, _speedText, _doneText, _timeLeftText;
        private double _progressFirst, _progressSecond;
        private ObservableCollection<GameViewModel> _games;

        public SettingsApp SettApp { get; }
        public bool IsFirstStart { get; }
        public LocalizationManager Loc { get; }
        public UpdateConfig Config { get; private set; }
        public ProgressManager Progress { get; private set; } = new ProgressManager();
        public ObservableCollection<NewsViewModel> News { get; } = new ObservableCollection<NewsViewModel>();

        public ObservableCollection<GameViewModel> Games { get => _games; private set => SetProperty(ref _games, value); }
        public GameState State { get => _state; private set => SetProperty(ref _state, value); }
        public string MainBtnNormal { get => _mainBtnNormal; private set => SetProperty(ref _mainBtnNormal, value); }
        public string MainBtnHover { get => _mainBtnHover; private set => SetProperty(ref _mainBtnHover, value); }
        public string MainBtnClick { get => _mainBtnClick; private set => SetProperty(ref _mainBtnClick, value); }
        public string InfoText { get => _infoText; private set => SetProperty(ref _infoText, value); }
        public double ProgressFirst { get => _progressFirst; private set => SetProperty(ref _progressFirst, value); }
        public double ProgressSecond { get => _progressSecond; private set => SetProperty(ref _progressSecond, value); }
        public string SpeedText { get => _speedText; private set => SetProperty(ref _speedText, value); }
        public string DoneText { get => _doneText; private set => SetProperty(ref _doneText, value); }
        public string TimeLeftText { get => _timeLeftText; private set => SetProperty(ref _timeLeftText, value); }

        public GameClient CurrentClient => _clients?.CurrentClient;
        private string SettingsFile => Path.Combine(_appDir, SettingsApp.FileName);

        /// <summary>
        /// Reads the settings from the launcher's folder, or takes the defaults on a first start.
        /// </summary>
        public MainViewModel(string appDir, string configUrl)
        {
            _appDir = appDir;
            _configUrl = configUrl;
            IsFirstStart = !File.Exists(SettingsFile);
            SettApp = IsFirstStart ? new SettingsApp { SavedPath = appDir } : XmlUtils.LoadFromFile<SettingsApp>(SettingsFile);
            Loc = new LocalizationManager(BaseLang.ToKey(SettApp.LangUi));
            _buttons = new StateButtonManager(Loc);
            SetState(GameState.NOT_SELECTED);
        }

        /// <summary>
        /// Starts the background poll, which brings the update config at once and then every 30 s,
        /// and the news thread, which gets the interface language with the first config.
        /// </summary>
        public void Start()
        {
            _background.UpdateConfigUrl = _configUrl;
            _background.UpdateConfigEvent = OnUpdateConfig;
            _background.StatusLinkEvent = links => Post(() => { StatusLinksManager.ProcessLinks(links); if (Games != null) RefreshStatuses(); });
            _background.Run(CancellationToken.None);
            _rss.RssNewsEvent = items => Post(() => ShowNews(items));
            _rss.Run(CancellationToken.None);
        }

        public void Close()
        {
            _background.Cancel();
            _rss.Cancel();
            _cancel?.Cancel();
        }

        public void SaveSettings()
        {
            XmlUtils.SaveObjectToXml(SettApp, SettingsFile);
        }

        /// <summary>
        /// The settings window's view model, seeded from the saved settings.
        /// </summary>
        public SettingsViewModel CreateSettings()
        {
            var settings = new SettingsViewModel(SettApp, Loc);
            settings.Initialize();
            return settings;
        }

        /// <summary>
        /// Stores the settings and applies them: every text in the new language, the news, the
        /// game folder, the region's servers, then the chosen server again with its state.
        /// </summary>
        public void SaveSettings(SettingsViewModel settings)
        {
            var regionChanged = SettApp.Region != settings.CurrentRegion();
            SettApp.LangUi = settings.CurrentLangUiItem.Lang;
            SettApp.LangGame = settings.CurrentLangGameItem.Lang;
            SettApp.Region = settings.CurrentRegion();
            SettApp.SavedPath = settings.SavedPath;
            SettApp.WorkThreads = settings.WorkThreads;
            SaveSettings();
            Loc.SetLocalization(BaseLang.ToKey(SettApp.LangUi), new List<string>());
            RefreshMainButton();
            ThreadRss.TaskToExecute.Enqueue(SettApp.LangUi);
            if (_clients == null) return;
            _clients.ChangeSavedPath(SettApp.SavedPath);
            if (regionChanged)
            {
                ShowServers();
                return;
            }
            if (Games != null) RefreshStatuses();
            SelectServer(_clientKey, _serverKey);
        }

        /// <summary>
        /// Puts the saved interface language back; the other values never left the settings view
        /// model.
        /// </summary>
        public void CancelSettings()
        {
            Loc.SetLocalization(BaseLang.ToKey(SettApp.LangUi), new List<string>());
        }

        /// <summary>
        /// First start: the region chosen in the region window is stored before anything uses it.
        /// </summary>
        public void ConfirmRegion(SettingsViewModel settings)
        {
            SettApp.Region = settings.CurrentRegion();
            SaveSettings();
        }

        private void Post(Action action)
        {
            if (_context != null) _context.Post(_ => action(), null);
            else action();
        }

        /// <summary>
        /// Runs on the background thread. The first config builds the clients and shows the
        /// region's servers; a later one with a changed client version refreshes that client and
        /// redoes the state, unless a download is running (the next poll brings it again).
        /// </summary>
        public void OnUpdateConfig(UpdateConfig config)
        {
            RssNewsManager.Config = config;
            if (_clients == null)
            {
                InitializeClients(config);
                ThreadRss.TaskToExecute.Enqueue(SettApp.LangUi);
                Post(ShowServers);
                return;
            }
            var changed = config.ClientList.ClientModels
                .Where(x => _clients.RemoteClients.Any(r => r.ClientModel.Key == x.Key && r.ClientModel.Version != x.Version)).ToList();
            Post(() =>
            {
                Config = config;
                if (changed.Count == 0 || State == GameState.CAN_CANCEL) return;
                _clients.UpdateClientsModel(changed);
                SelectServer(_clientKey, _serverKey);
            });
        }

        public void InitializeClients(UpdateConfig config)
        {
            var clients = new GameClientManager();
            clients.Initialize(config, SettApp.SavedPath, _appDir);
            Config = config;
            _clients = clients;
        }

        public List<ServerModel> RegionServers()
        {
            var key = RegionExt.ToKey(SettApp.Region);
            var region = Config?.RegionList.Region.FirstOrDefault(x => x.Key == key);
            return region?.ServerList.ServerModels ?? new List<ServerModel>();
        }

        /// <summary>
        /// The region's servers as GameViewModels; the IsDefault one is chosen.
        /// </summary>
        public void ShowServers()
        {
            Games = new ObservableCollection<GameViewModel>(RegionServers().Select(x => GameViewModel.CreateGameViewModel(x, SettApp.Region, Loc)));
            var game = Games.FirstOrDefault(x => x.IsDefault) ?? Games.FirstOrDefault();
            if (game != null) SelectGame(game);
            else SelectServer(null, null);
        }

        public void SelectGame(GameViewModel game)
        {
            foreach (var item in Games) item.IsChecked = item == game;
            SelectServer(game.ClientKey, game.ServerKey);
        }

        /// <summary>
        /// Callers check that the servers are shown, so no GameViewModel is touched before.
        /// </summary>
        private void RefreshStatuses()
        {
            foreach (var game in Games) game.SetupStatus(Loc);
        }

        /// <summary>
        /// Selects the client of the game language, else the default-language one, and sets the
        /// state for it.
        /// </summary>
        public void SelectServer(string clientKey, string serverKey)
        {
            _clientKey = clientKey;
            _serverKey = serverKey;
            if (_clients == null || clientKey == null) return;
            var key = GameClient.BuildKey(clientKey, RegionExt.ToKey(SettApp.Region), BaseLang.ToKey(SettApp.LangGame), serverKey);
            if (!_clients.SelectClient(key)) _clients.SelectDefaultClient(clientKey, SettApp.Region, serverKey);
            SetState(_clients.DefineGameState(_clients.CurrentClient));
        }

        private void SetState(GameState state)
        {
            State = state;
            RefreshMainButton();
        }

        /// <summary>
        /// With nothing selected the button shows the disabled play image.
        /// </summary>
        private void RefreshMainButton()
        {
            var enabled = State != GameState.NOT_SELECTED;
            var btn = _buttons.GetMainBtn(enabled ? State : GameState.READY);
            MainBtnNormal = enabled ? btn.Normal() : btn.Disable();
            MainBtnHover = enabled ? btn.Hover() : btn.Disable();
            MainBtnClick = enabled ? btn.Click() : btn.Disable();
        }

        public void MainButtonClick()
        {
            switch (State)
            {
                case GameState.NEED_INSTALL: Install(Loc.InfoTextCheckFilesForInstall_Str_UI); break;
                case GameState.NEED_UPDATE: Install(Loc.InfoTextCheckFilesForUpdate_Str_UI); break;
                case GameState.READY: Play(); break;
                case GameState.CAN_CANCEL: _cancel?.Cancel(); break;
            }
        }

        /// <summary>
        /// Checks and downloads again every file of the chosen client that fails the check.
        /// </summary>
        public void Repair()
        {
            if (CurrentClient != null && State != GameState.CAN_CANCEL) Install(Loc.InfoTextCheckFilesForUpdate_Str_UI);
        }

        /// <summary>
        /// A client's files are those whose Region, Lang and Server are each empty or equal to the
        /// client's.
        /// </summary>
        private static List<FileModel> ClientFiles(GameClient client, UpdateInfoModel info)
        {
            return UpdateUtills.GetAllFileInfos(info.Folder, UpdateTypes.Full, info.Folder.Name)
                .Where(x => Belongs(x.Region, client.Region) && Belongs(x.Lang, client.Lang) && Belongs(x.Server, client.Server)).ToList();
        }

        private static bool Belongs(string value, string clientValue)
        {
            return string.IsNullOrEmpty(value) || value == clientValue;
        }

        private static List<FileModel> FailingFiles(GameClient client, List<FileModel> files)
        {
            return files.Where(x => !UpdateUtills.CheckFileAfterZip(client.SavedPath, x, UpdateTypes.Full, true).Item1).ToList();
        }

        /// <summary>
        /// Checks the client's files, downloads and unpacks the failing ones, and saves the local
        /// update info once they all pass. The state is CAN_CANCEL meanwhile.
        /// </summary>
        private void Install(string checkText)
        {
            var client = CurrentClient;
            var remote = _clients.GetRemoteClient(client.ClientKey);
            var cancel = _cancel = new CancellationTokenSource();
            SetState(GameState.CAN_CANCEL);
            Progress = new ProgressManager();
            SetupInfoBlock(checkText, 0, 0, 0, 0);
            Task.Run(async () =>
            {
                try
                {
                    await Download(client, remote, cancel);
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.Level.Error, "Install " + ex);
                    Post(() => FinishInstall(client, remote, false));
                }
            });
        }

        private async Task Download(GameClient client, GameClientRemote remote, CancellationTokenSource cancel)
        {
            var failing = FailingFiles(client, ClientFiles(client, remote.UpdateInfoModel));
            Logger.Log($"Install {client.Key}: {failing.Count} files to download");
            var download = new DownloadManager { ProgressHandler = args => Post(() => OnProgress(args)) };
            download.Initialize(failing, client.UpdateUrl, client.SavedPath, SettApp.WorkThreads, Loc);
            // The broker sets up the unpack stage once the downloads end; archives unpacked by
            // then stay counted.
            download.SetSetupInfoBlockHandler((text, maxFull, full, maxCount, count, pm) => Post(() =>
            {
                Progress.CurrentType = ProgressHandlerType.Second;
                SetupInfoBlock(text, maxFull, Progress.Second.ProgressFull, maxCount, Progress.Second.ProgressCount, pm);
            }));
            Post(() => SetupInfoBlock(Loc.InfoTextDownloadFiles_Str_UI, failing.Sum(x => x.Size), 0, failing.Count, 0));
            NetworkSpeed.Start();
            download.Start(cancel.Token);
            while (download.IsDownloading())
            {
                await Task.Delay(200);
                Post(RefreshInfo);
            }
            var done = !cancel.IsCancellationRequested && FailingFiles(client, failing).Count == 0;
            Post(() => FinishInstall(client, remote, done));
        }

        private void FinishInstall(GameClient client, GameClientRemote remote, bool done)
        {
            if (done)
            {
                var local = _clients.GetLocalUpdateInfoModel(client);
                local.ClientModel = remote.ClientModel;
                local.UpdateInfoModelLocal = LocalUpdateInfoModel.FromUpdateInfoModel(remote.UpdateInfoModel);
                local.GetOrAddGameClient(client).Version = remote.UpdateInfoModel.Version;
                _clients.SaveLocalUpdateInfoFile(client.UpdateInfoFile, local);
            }
            Logger.Log($"Install {client.Key} finished: {done}");
            SetState(_clients.DefineGameState(_clients.CurrentClient));
        }

        private void SetupInfoBlock(string info_text, double maxProgressFull, double progressFull, double maxProgressCount, double progressCount, ProgressManager progressManager = null)
        {
            if (progressManager != null) Progress = progressManager;
            InfoText = info_text;
            Progress.SetupHolder(Progress.CurrentType, maxProgressFull, progressFull, maxProgressCount, progressCount);
            RefreshInfo();
        }

        private void OnProgress(ProgressHandlerArgs args)
        {
            if (args.ProgressHandlerType == ProgressHandlerType.EndFirst) Progress.CurrentType = ProgressHandlerType.Second;
            Progress.ProcessArgs(args);
            RefreshInfo();
        }

        /// <summary>
        /// The two progress values, the speed, the done-of-total and the time-left texts.
        /// </summary>
        private void RefreshInfo()
        {
            ProgressFirst = Percent(Progress.First.ProgressFull, Progress.First.MaxProgressFull);
            ProgressSecond = Percent(Progress.Second.ProgressFull, Progress.Second.MaxProgressFull);
            var holder = Progress.GetProgressHolder(Progress.CurrentType);
            DoneText = string.Format(Loc.InfoFullProgress_Str_UI, holder.ProgressCount, holder.MaxProgressCount);
            var speed = NetworkSpeed.GetSpeed();
            SpeedText = string.Format(Loc.InfoFullSpeed_Str_UI, $"{speed / 1048576:0.00} MB");
            var left = speed > 0 && Progress.CurrentType == ProgressHandlerType.First ? (Progress.First.MaxProgressFull - Progress.First.ProgressFull) / speed : 0;
            TimeLeftText = left >= 60 ? string.Format(Loc.InfoFullTimeMin_Str_UI, (int)(left / 60)) : string.Format(Loc.InfoFullTimeSec_Str_UI, (int)left);
        }

        private static double Percent(double value, double max)
        {
            return max > 0 ? Math.Min(100, value * 100 / max) : 0;
        }

        /// <summary>
        /// Starts the chosen client's game executable in its folder, handing on the launcher's own
        /// command-line arguments.
        /// </summary>
        private void Play()
        {
            var exe = _clients.FindGameExe(CurrentClient);
            if (exe == null)
            {
                Logger.Log(Logger.Level.Error, "Game exe not found for " + CurrentClient.Key);
                return;
            }
            var path = Path.Combine(CurrentClient.SavedPath, exe);
            var args = BuildArgsUtil.BuildArguments(new Collection<string>(Environment.GetCommandLineArgs().Skip(1).ToList()));
            Logger.Log($"Play {path} {args}");
            Process.Start(new ProcessStartInfo(path, args) { WorkingDirectory = Path.GetDirectoryName(path), UseShellExecute = false });
        }

        /// <summary>
        /// The HeaderLink URL of the key for the region and interface language, or null.
        /// </summary>
        public string HeaderLinkUrl(string key)
        {
            var region = RegionExt.ToKey(SettApp.Region);
            var lang = BaseLang.ToKey(SettApp.LangUi);
            return Config?.HeaderLinkList.HeaderLinks.Where(x => x.Key == key).SelectMany(x => x.UrlList.Urls)
                .FirstOrDefault(x => x.Region == region && x.Lang == lang)?.Value;
        }

        public void OpenLink(string key)
        {
            var url = HeaderLinkUrl(key);
            if (url != null) Process.Start(url);
        }

        private void ShowNews(List<RssNewsModel> items)
        {
            News.Clear();
            foreach (var item in items) News.Add(NewsViewModel.CreateViewModel(item));
        }
    }
}
