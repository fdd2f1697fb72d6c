/*
 * Tests the client manager against a local update server. It covers the client keys a config
 * expands into, selecting clients, deriving the install state from the local info file and the
 * remote version, finding the game executable, and quoting launch arguments. Start is the shared
 * setup: it loads the config from the server's base address and initializes a manager with a game
 * folder and an app folder.
 */
using L2Updater.Updater.GameClients;
using L2Updater.Updater.Models;
using L2Updater.Updater.StateButtons;
using L2Updater.Updater.UtillsClasses;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Updater.DataContractModels;
using Updater.UtillsClasses;
using Updater.ViewModels;
using Xunit;

namespace Updater.Tests
{
    public class ClientTests
    {
        private static GameClientManager Start(UpdateServer server, string gameDir, string appDir)
        {
            var manager = new GameClientManager();
            manager.Initialize(DownloadUtills.GetUpdateConfig(server.BaseUrl), gameDir, appDir);
            return manager;
        }

        [Fact]
        public void InitializeBuildsEveryCombinationWithTheDefaultLanguage()
        {
            using (var server = new UpdateServer())
            {
                var manager = Start(server, "game", "app");

                // Region is the outer loop and language the inner one, so the expected order is
                // every region and language pair for client c1 on server main.
                Assert.Equal(new[] { "c1_eu_ru_main", "c1_eu_en_main", "c1_sa_ru_main", "c1_sa_en_main" }, manager.Clients.Select(x => x.Key));
                // With no language given, the default client is expected to use en, and its update
                // address and install folder are built from the base URL and the game folder.
                Assert.True(manager.SelectDefaultClient("c1", Regions.Sa, "main"));
                Assert.Equal("c1_sa_en_main", manager.CurrentClient.Key);
                Assert.Equal(server.BaseUrl + "/c1", manager.CurrentClient.UpdateUrl);
                Assert.Equal(Path.Combine("game", "client"), manager.CurrentClient.SavedPath);
                // A key with an unknown language is refused, and the refusal also clears the
                // current client.
                Assert.False(manager.SelectClient("c1_eu_kr_main"));
                Assert.Null(manager.CurrentClient);
            }
        }

        [Fact]
        public void StateFollowsLocalInfoAndRemoteVersion()
        {
            using (var server = new UpdateServer())
            {
                var appDir = UpdateServer.TempDir();
                var manager = Start(server, UpdateServer.TempDir(), appDir);
                var buttons = new StateButtonManager(new LocalizationManager("en"));
                // With no client selected the state is NOT_SELECTED, and a selected client with no
                // local info is NEED_INSTALL.
                Assert.Equal(GameState.NOT_SELECTED, manager.DefineGameState(manager.CurrentClient));
                manager.SelectClient("c1_eu_ru_main");
                var client = manager.CurrentClient;
                Assert.Equal(GameState.NEED_INSTALL, manager.DefineGameState(client));
                Assert.Equal("/Updater/Resources/img/en/install_normal.png", buttons.GetMainBtn(GameState.NEED_INSTALL).Normal());

                var local = manager.GetLocalUpdateInfoModel(client);
                // Writing the remote last version into the local info marks the client as up to
                // date, so the state becomes READY.
                local.GetOrAddGameClient(client).Version = manager.GetRemoteLastVersion("c1");
                manager.SaveLocalUpdateInfoFile(client.UpdateInfoFile, local);
                Assert.Equal(GameState.READY, manager.DefineGameState(client));
                Assert.Equal("/Updater/Resources/img/en/play_hover.png", buttons.GetMainBtn(GameState.READY).Hover());
                Assert.Equal(Path.Combine("system", "L2.exe"), manager.FindGameExe(client));
                // A root folder name with parentheses is stripped as it is written.
                var system = new FolderModel { Name = "system", Files = { new FileModel { Name = "L2.exe", Lang = "ru", Region = "eu", Server = "main" } } };
                var info = LocalUpdateInfoModel.FromUpdateInfoModel(new UpdateInfoModel { Folder = new FolderModel { Name = "client (1)", Folders = { system } } });
                // FindGameExe is expected to return a path relative to the client folder, starting
                // below the root folder.
                Assert.Equal(Path.Combine("system", "L2.exe"), new LocalUpdateInfoModel { UpdateInfoModelLocal = info }.FindGameExe(client));

                // Another language of the same client is not installed yet and has no executable.
                manager.SelectClient("c1_eu_en_main");
                Assert.Equal(GameState.NEED_INSTALL, manager.DefineGameState(manager.CurrentClient));
                Assert.Null(manager.FindGameExe(manager.CurrentClient));

                // After a new version is published and the client models are reloaded, the stored
                // version no longer matches, so the state turns to NEED_UPDATE. The default client
                // is selected first.
                server.Publish(13);
                manager.UpdateClientsModel(DownloadUtills.GetUpdateConfig(server.BaseUrl).ClientList.ClientModels);
                Assert.True(manager.SelectDefaultClient("c1", Regions.Eu, "main"));
                manager.SelectClient("c1_eu_ru_main");
                Assert.Equal(GameState.NEED_UPDATE, manager.DefineGameState(manager.CurrentClient));
                Assert.Equal("/Updater/Resources/img/en/update_click.png", buttons.GetMainBtn(GameState.NEED_UPDATE).Click());
                Assert.Equal("/Updater/Resources/img/en/cancel_disabled.png", buttons.GetMainBtn(GameState.CAN_CANCEL).Disable());
            }
        }

        [Fact]
        public void ArgumentsAreQuotedForTheCommandLine()
        {
            var args = new Collection<string> { "-plain", "a b", "say \"hi\"", "c:\\my dir\\", "" };
            // Plain words pass unchanged, and a space forces quotes. Inner quotes get a backslash,
            // a trailing backslash before the closing quote is doubled, and an empty argument
            // becomes a pair of quotes. An empty list gives an empty string.
            Assert.Equal("-plain \"a b\" \"say \\\"hi\\\"\" \"c:\\my dir\\\\\" \"\"", BuildArgsUtil.BuildArguments(args));
            Assert.Equal("", BuildArgsUtil.BuildArguments(new Collection<string>()));
        }
    }
}
