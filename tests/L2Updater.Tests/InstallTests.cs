/*
 * Tests installing files through the multi-threaded download manager, and the check that runs on
 * each file after unpacking. The first test builds the file list the way an install does, filtered
 * to the client's region, and adds one entry whose save path climbs out of the install folder. It
 * then runs two workers and polls until they finish. The second test triggers each failure of the
 * single-file check in turn.
 */
using L2Updater.Updater.GameClients;
using L2Updater.Updater.Threads;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Updater.DataContractModels;
using Updater.Models;
using Updater.UtillsClasses;
using Updater.ViewModels;
using Xunit;

namespace Updater.Tests
{
    public class InstallTests
    {
        [Fact]
        public void DownloadManagerInstallsTheChosenFilesAndRefusesOneOutsideTheFolder()
        {
            using (var server = new UpdateServer())
            {
                var manager = new GameClientManager();
                manager.Initialize(DownloadUtills.GetUpdateConfig(server.BaseUrl), UpdateServer.TempDir(), UpdateServer.TempDir());
                manager.SelectClient("c1_eu_ru_main");
                var client = manager.CurrentClient;
                // Files with no region are shared and always kept; regional files are kept only
                // for the client's own region.
                var files = manager.GetLocalUpdateInfoModel(client).UpdateInfoModelLocal.GetAllFileInfos()
                    .Where(x => string.IsNullOrEmpty(x.Region) || x.Region == client.Region).ToList();
                // A SavePath of ".." points one level above the install folder, and the test
                // expects nothing to be written there.
                var outside = new FileModel { Name = "readme.txt", Path = "out", SavePath = Path.Combine("..", "out"), Size = 7 };
                files.Add(outside);
                var events = new ConcurrentQueue<ProgressHandlerType>();

                var download = new DownloadManager { ProgressHandler = a => events.Enqueue(a.ProgressHandlerType) };
                download.Initialize(files, client.UpdateUrl, client.SavedPath, 2, new LocalizationManager("en"));
                download.Start(CancellationToken.None);
                // A 30-second ceiling keeps a stuck download from hanging the test, so the
                // assertion below fails instead.
                var until = DateTime.Now.AddSeconds(30);
                while (download.IsDownloading() && DateTime.Now < until) Thread.Sleep(50);

                Assert.False(download.IsDownloading());
                // The first three entries are the real client files, and only these are checked on
                // disk and for a leftover .zip.
                Assert.Equal(new[] { "readme.txt", "L2.exe", "data.bin" }, files.Take(3).Select(x => x.Name));
                foreach (var file in files.Take(3))
                {
                    Assert.True(UpdateUtills.CheckFileAfterZip(client.SavedPath, file, UpdateTypes.Full, true).Item1, file.Name);
                    Assert.False(File.Exists(Path.Combine(client.SavedPath, file.SavePath, file.Name + ".zip")));
                }
                Assert.False(Directory.Exists(Path.Combine(client.SavedPath, "..", "out")));
                Assert.Equal(4, events.Count(x => x == ProgressHandlerType.First));
                Assert.Equal(1, events.Count(x => x == ProgressHandlerType.EndFirst));
                Assert.Equal(3, events.Count(x => x == ProgressHandlerType.Second));
            }
        }

        [Fact]
        public void CheckFileAfterZipTellsMissingSizeAndHash()
        {
            var dir = UpdateServer.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "abc");
            // Size 3 matches the three characters written.
            var file = new FileModel { Name = "a.txt", SavePath = "", Size = 3, Hash = "900150983cd24fb0d6963f7d28e17f72" };
            Assert.True(UpdateUtills.CheckFileAfterZip(dir, file, UpdateTypes.Full, true).Item1);
            // With hash checking off, a wrong hash still passes. With it on, the failure reason
            // names Hash.
            file.Hash = "00";
            Assert.True(UpdateUtills.CheckFileAfterZip(dir, file, UpdateTypes.Full, false).Item1);
            Assert.Contains("Hash", UpdateUtills.CheckFileAfterZip(dir, file, UpdateTypes.Full, true).Item2);
            // A wrong size gives a reason naming Size.
            file.Size = 4;
            Assert.Contains("Size", UpdateUtills.CheckFileAfterZip(dir, file, UpdateTypes.Full, true).Item2);
            // A file that is not on disk fails outright.
            file.Name = "b.txt";
            Assert.False(UpdateUtills.CheckFileAfterZip(dir, file, UpdateTypes.Full, true).Item1);
        }
    }
}
