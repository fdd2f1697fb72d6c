/*
 * Drives the main view model end to end against a local update server: install, cancel, header
 * links, saving and cancelling settings, and repair. Each test installs a single-threaded
 * SynchronizationContext, so work the view model posts runs in order away from the test thread.
 * StartChosen loads the config and selects the region's default server, and Installed also waits
 * for the first install to finish. Every wait polls a condition for at most 30 seconds, because
 * downloads finish on other threads.
 */
using L2Updater.Updater.GameClients;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Updater.Models;
using Updater.UtillsClasses;
using Updater.ViewModels;
using Xunit;

namespace Updater.Tests
{
    public class MainViewModelTests
    {
        /// <summary>
        /// Runs what the view model posts in order on one thread, as the window's dispatcher does.
        /// </summary>
        private class UiContext : SynchronizationContext
        {
            /// <summary>
            /// Post only enqueues. One background thread drains the queue, so posted actions never
            /// overlap and keep their order.
            /// </summary>
            private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

            public UiContext()
            {
                // IsBackground lets the test process exit while this thread is still blocked on an
                // empty queue.
                new Thread(() => { foreach (var action in _queue.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _queue.Add(() => d(state));
            }
        }

        private static MainViewModel StartChosen(UpdateServer server, string appDir)
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            var vm = new MainViewModel(appDir, server.BaseUrl);
            // The game language is set before the clients load, so the default pick below lands on
            // the ru client that the tests expect.
            vm.SettApp.LangGame = Languages.Ru;
            vm.InitializeClients(DownloadUtills.GetUpdateConfig(server.BaseUrl));
            // The first server flagged as default in the region list supplies the client key and
            // server key.
            var srv = vm.RegionServers().First(x => x.IsDefault);
            vm.SelectServer(srv.ClientKey, srv.ServerKey);
            return vm;
        }

        private static MainViewModel Installed(UpdateServer server, string appDir)
        {
            var vm = StartChosen(server, appDir);
            vm.MainButtonClick();
            WaitFor(() => vm.State == GameState.READY);
            return vm;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < until) Thread.Sleep(50);
            // Checking once more after the loop makes a timeout fail the test instead of passing
            // silently.
            Assert.True(condition());
        }

        [Fact]
        public void InstallsTheChosenClientThenNeedsUpdateOnANewerConfig()
        {
            using (var server = new UpdateServer())
            {
                var appDir = UpdateServer.TempDir();
                var vm = StartChosen(server, appDir);
                // A fresh app folder holds no stored settings, so this run counts as a first
                // start.
                Assert.True(vm.IsFirstStart);
                Assert.Equal("c1_eu_ru_main", vm.CurrentClient.Key);
                Assert.Equal(GameState.NEED_INSTALL, vm.State);
                Assert.Equal(vm.Loc.InstallNormal, vm.MainBtnNormal);

                vm.MainButtonClick();
                WaitFor(() => vm.State == GameState.READY);
                Assert.Equal(vm.Loc.PlayNormal, vm.MainBtnNormal);
                // Only the chosen client's files are installed: the executable must hold the ru
                // contents and the sa file must be absent.
                Assert.Equal("game ru", File.ReadAllText(Path.Combine(appDir, "client", "system", "L2.exe")));
                Assert.False(File.Exists(Path.Combine(appDir, "client", "sa", "sa.txt")));
                Assert.True(File.Exists(Path.Combine(appDir, vm.CurrentClient.UpdateInfoFile)));
                Assert.Equal(vm.Loc.InfoTextUnpack_Str_UI, vm.InfoText);
                Assert.Equal(100, vm.ProgressFirst);
                Assert.Equal(100, vm.ProgressSecond);

                server.Publish(13);
                // Giving the view model a fresh config is enough to move an installed client to
                // NEED_UPDATE.
                vm.OnUpdateConfig(DownloadUtills.GetUpdateConfig(server.BaseUrl));
                WaitFor(() => vm.State == GameState.NEED_UPDATE);
                Assert.Equal(vm.Loc.UpdateNormal, vm.MainBtnNormal);
            }
        }

        [Fact]
        public void CancelLeavesTheClientAbleToInstallAgain()
        {
            using (var server = new UpdateServer())
            {
                var vm = StartChosen(server, UpdateServer.TempDir());
                vm.MainButtonClick();
                // Right after the click the download runs on other threads, so the state is
                // already CAN_CANCEL. A second click cancels the download.
                Assert.Equal(GameState.CAN_CANCEL, vm.State);
                vm.MainButtonClick();
                WaitFor(() => vm.State == GameState.NEED_INSTALL);
                vm.MainButtonClick();
                WaitFor(() => vm.State == GameState.READY);
            }
        }

        [Fact]
        public void MenuLinksFollowRegionAndInterfaceLanguage()
        {
            using (var server = new UpdateServer())
            {
                var vm = StartChosen(server, UpdateServer.TempDir());
                // Header links combine the client's region with the interface language, and the
                // test expects no AccPanel link for Ru.
                Assert.Equal("http://about/eu/en", vm.HeaderLinkUrl("About"));
                Assert.Equal("http://notes/eu/en", vm.HeaderLinkUrl("PatchNotes"));
                vm.SettApp.LangUi = Languages.Ru;
                Assert.Null(vm.HeaderLinkUrl("AccPanel"));
            }
        }

        [Fact]
        public void SaveStoresAndAppliesTheSettingsAndCancelRestoresTheLanguage()
        {
            using (var server = new UpdateServer())
            {
                var appDir = UpdateServer.TempDir();
                var vm = Installed(server, appDir);

                var settings = vm.CreateSettings();
                // Picking a language applies it at once, before any save. CancelSettings then
                // restores the stored language.
                settings.CurrentLangUiItem = settings.LangsUi.First(x => x.Lang == Languages.Es);
                Assert.Equal("Configuración", vm.Loc.Settings_UI);
                vm.CancelSettings();
                Assert.Equal("Settings", vm.Loc.Settings_UI);

                settings = vm.CreateSettings();
                settings.CurrentLangUiItem = settings.LangsUi.First(x => x.Lang == Languages.Ru);
                var newDir = UpdateServer.TempDir();
                // A new saved path moves the client folder under it and sends the state back to
                // NEED_INSTALL.
                settings.SavedPath = newDir;
                settings.WorkThreads = 3;
                vm.SaveSettings(settings);

                Assert.Equal("НАСТРОЙКИ", vm.Loc.Settings_UI);
                Assert.Equal(Path.Combine(newDir, "client"), vm.CurrentClient.SavedPath);
                Assert.Equal(GameState.NEED_INSTALL, vm.State);
                Assert.Equal("/Updater/Resources/img/ru/install_normal.png", vm.MainBtnNormal);
                // A second view model on the same app folder reads what Save stored, which shows
                // the settings reached disk.
                var stored = new MainViewModel(appDir, server.BaseUrl);
                Assert.False(stored.IsFirstStart);
                Assert.Equal(Languages.Ru, stored.SettApp.LangUi);
                Assert.Equal(Languages.Ru, stored.SettApp.LangGame);
                Assert.Equal(newDir, stored.SettApp.SavedPath);
                Assert.Equal(3, stored.SettApp.WorkThreads);
            }
        }

        [Fact]
        public void RepairDownloadsOnlyTheDamagedFile()
        {
            using (var server = new UpdateServer())
            {
                var appDir = UpdateServer.TempDir();
                var vm = Installed(server, appDir);
                var data = Path.Combine(appDir, "client", "system", "data.bin");
                var exe = Path.Combine(appDir, "client", "system", "L2.exe");
                File.WriteAllText(data, "broken");
                // An old timestamp on the untouched executable lets the test show that repair did
                // not rewrite it.
                var old = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                File.SetLastWriteTimeUtc(exe, old);

                vm.Repair();
                Assert.Equal(GameState.CAN_CANCEL, vm.State);
                WaitFor(() => vm.State == GameState.READY);
                Assert.Equal(5000, new FileInfo(data).Length);
                Assert.Equal(old, File.GetLastWriteTimeUtc(exe));
            }
        }
    }
}
