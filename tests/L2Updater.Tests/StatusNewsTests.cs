/*
 * Tests the status-line and RSS news pipelines against a local server. Status lines are fetched
 * through the background thread's ProcessStatusLinks, which hands them to StatusLinksManager, and
 * each id is then mapped to a localized status image. The RSS test reads a feed directly, then
 * queues a language for ThreadRss and awaits the list it returns through its event.
 */
using L2Updater.Updater.RssNews;
using L2Updater.Updater.StatusLinks;
using L2Updater.Updater.Threads;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Updater.Models;
using Updater.UtillsClasses;
using Updater.ViewModels;
using Xunit;

namespace Updater.Tests
{
    public class StatusNewsTests
    {
        [Fact]
        public void StatusLinesGiveTheStatusImages()
        {
            using (var server = new UpdateServer())
            {
                var loc = new LocalizationManager("en");
                // StatusLinkEvent is wired to ProcessLinks, so fetched answers reach the static
                // status table that the asserts read.
                var background = new ThreadBackGround { StatusLinkEvent = StatusLinksManager.ProcessLinks };
                background.ProcessStatusLinks(DownloadUtills.GetUpdateConfig(server.BaseUrl));

                Assert.Equal(loc.Online_UI, StatusLinksManager.GetImage("1", loc));
                Assert.Equal(loc.Offline_UI, StatusLinksManager.GetImage("2", loc));
                Assert.Equal(loc.Gmonly_UI, StatusLinksManager.GetImage("3", loc));
                Assert.Equal(loc.Soon_UI, StatusLinksManager.GetImage(StatusLinksManager.SoonId, loc));
                // An unknown id gives an empty string, not an image.
                Assert.Equal("", StatusLinksManager.GetImage("bad", loc));

                // A new answer from the same link replaces the old one: missing ids vanish.
                server.Write("status.txt", "1 DOWN");
                background.ProcessStatusLinks(DownloadUtills.GetUpdateConfig(server.BaseUrl));
                Assert.Equal(loc.Offline_UI, StatusLinksManager.GetImage("1", loc));
                Assert.Equal("", StatusLinksManager.GetImage("2", loc));
            }
        }

        [Fact]
        public async Task ThreadRssHandsOnAtMostSevenItemsOfTheLanguage()
        {
            using (var server = new UpdateServer())
            {
                // Config is static, so it must be set before FindRssUrl uses it. A language with
                // no feed gives null.
                RssNewsManager.Config = DownloadUtills.GetUpdateConfig(server.BaseUrl);
                var url = RssNewsManager.FindRssUrl(Languages.En);
                Assert.Equal(server.BaseUrl + "/rss_en.xml", url);
                Assert.Null(RssNewsManager.FindRssUrl(Languages.Kr));
                var items = RssNewsManager.ReadRssNews(url);
                Assert.Equal(9, items.Count);
                Assert.Equal("D1", items[1].Content);
                Assert.Equal("http://news/1", items[1].Link);

                var got = new TaskCompletionSource<List<RssNewsModel>>();
                var rss = new ThreadRss { RssNewsEvent = list => got.TrySetResult(list) };
                ThreadRss.TaskToExecute.Enqueue(Languages.En);
                rss.Run(CancellationToken.None);
                // The ten-second delay bounds the wait: if the event never fires, the delay wins
                // and Assert.Same fails.
                Assert.Same(got.Task, await Task.WhenAny(got.Task, Task.Delay(10000)));
                rss.Cancel();
                var news = await got.Task;
                // The feed holds nine items, but ThreadRss is expected to pass on only the first
                // seven, in order.
                Assert.Equal(7, news.Count);
                Assert.Equal("T0", news[0].Title);
            }
        }
    }
}
