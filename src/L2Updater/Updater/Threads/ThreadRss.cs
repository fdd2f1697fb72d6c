/*
 * Loads RSS news for a requested language in the background and publishes at most seven items
 * through RssNewsEvent. Callers enqueue a Languages value on the static queue; every 5 seconds the
 * loop drains it and acts only on the newest request, discarding older ones. Run and Cancel manage
 * a token source of their own and ignore the token passed to Run.
 */
using L2Updater.Updater.Logging;
using L2Updater.Updater.RssNews;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Updater.Models;

namespace L2Updater.Updater.Threads
{
    public class ThreadRss : ThreadBase
    {
        protected CancellationTokenSource _cancelationSrc;

        public RssNewsHandler RssNewsEvent { get; set; }
        public delegate void RssNewsHandler(List<RssNewsModel> rss_news);

        /// <summary>
        /// Static: shared by all instances, so any caller can request news without a reference to
        /// the thread.
        /// </summary>
        public static ConcurrentQueue<Languages> TaskToExecute { get; set; } = new ConcurrentQueue<Languages>();

        private string Id { get; set; } = "RSS";
        public ThreadRss()
        {
        }

        public override void Run(CancellationToken token)
        {
            if (!IsRunning)
            {
                IsRunning = true;
                _cancelationSrc = new CancellationTokenSource();
                CancellationToken token_local = _cancelationSrc.Token;
                RunningTask = Task.Factory.StartNew(() => Loop(token_local), token_local, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            }
        }

        public override void Cancel()
        {
            if (IsRunning)
            {
                _cancelationSrc.Cancel();
                IsRunning = false;
            }
        }

        public async override void Loop(CancellationToken token)
        {
            Logger.Log($"{Id} ThreadRss started");
            while (true)
            {
                try
                {
                    token.ThrowIfCancellationRequested();

                    // Only the items present now are drained; anything enqueued during the drain
                    // waits for the next pass.
                    int count = TaskToExecute.Count;
                    if (count > 0)
                    {
                        List<Languages> langs = new List<Languages>();
                        for (int i = 0; i < count; i++)
                        {
                            Languages lang;
                            if (TaskToExecute.TryDequeue(out lang))
                            {
                                langs.Add(lang);
                            }
                        }
                        token.ThrowIfCancellationRequested();
                        if (langs.Count > 0)
                        {
                            // Earlier requests in the same batch are superseded: with two requests
                            // queued, only the second is loaded.
                            var lang = langs.Last();
                            try
                            {
                                string url = RssNewsManager.FindRssUrl(lang);
                                // A language with no known URL is skipped, with no retry and no
                                // event.
                                if (!string.IsNullOrEmpty(url))
                                {
                                    var items = RssNewsManager.ReadRssNews(url);
                                    // Keeps the first seven items in the order ReadRssNews
                                    // returned them.
                                    items = items.Take(7).ToList();
                                    if (RssNewsEvent != null) RssNewsEvent(items);
                                }
                            }catch(Exception ex)
                            {
                                // A failed load is queued again and retried on a later pass, unless
                                // a newer request is already waiting.
                                await Task.Delay(10);
                                if (TaskToExecute.IsEmpty) TaskToExecute.Enqueue(lang);
                                Logger.Log(Logger.Level.Error, $"{Id} ThreadRss error " + ex.ToString());
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.Level.Error, $"{Id} {ex.Message}");
                }
                // The wait follows every pass, so a new request is served up to 5 seconds later,
                // and a cancel during the wait is seen only after it ends.
                await Task.Delay(TimeSpan.FromSeconds(5));
            }
            Logger.Log($"{Id} ThreadRss exited");
            // A loop cancelled and replaced by a new Run leaves the new loop's flag alone.
            if (token == _cancelationSrc.Token) IsRunning = false;
        }
    }
}
