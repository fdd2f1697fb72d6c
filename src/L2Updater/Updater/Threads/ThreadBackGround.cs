/*
 * Polls on a 30-second cycle: each pass downloads the update config, hands it to
 * UpdateConfigEvent, then fetches every status URL the config lists and hands each non-empty
 * result to StatusLinkEvent. Run starts the loop under a token source of its own and Cancel
 * signals it; the token passed to Run is not used. Errors in a pass are logged and the loop waits
 * for the next one.
 */
using L2Updater.Updater.DataContractModels;
using L2Updater.Updater.Logging;
using L2Updater.Updater.StatusLinks;
using Updater.DataContractModels;
using Updater.UtillsClasses;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace L2Updater.Updater.Threads
{
    public class ThreadBackGround :ThreadBase
    {
        /// <summary>
        /// Replaced on every Run; Cancel signals the current one, and Loop compares its own token
        /// with it on exit.
        /// </summary>
        protected CancellationTokenSource _cancelationSrc;

        public UpdateConfigHandler UpdateConfigEvent { get; set; }
        public StatusLinkHandler StatusLinkEvent { get; set; }
        public delegate void UpdateConfigHandler(UpdateConfig config);
        public delegate void StatusLinkHandler(List<StatusLink> links);

        private string Id { get; set; } = "BG";

        private int _delayInSec { get; set; } = 30;

        /// <summary>
        /// The update-config address, the same one the main view model reads.
        /// </summary>
        public string UpdateConfigUrl { get; set; }
        public ThreadBackGround()
        {
        }

        public override void Run(CancellationToken token)
        {
            if (!IsRunning)
            {
                IsRunning = true;
                _cancelationSrc = new CancellationTokenSource();
                CancellationToken token_local = _cancelationSrc.Token;
                // The local token, not the argument, drives the loop; if it is cancelled before
                // the task starts, Loop never runs, and IsRunning is already false because Cancel
                // cleared it.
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
            Logger.Log($"{Id} ThreadBackGround started");
            // Cancellation is checked between steps, not during Task.Delay, so a Cancel issued
            // while waiting takes effect up to 30 seconds later.
            while (true)
            {
                try
                {
                    token.ThrowIfCancellationRequested();

                    var config = ProcessUpdateConfig();
                    token.ThrowIfCancellationRequested();
                    ProcessStatusLinks(config);
                    token.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    Logger.Log($"{Id} OperationCanceledException ");
                    break;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.Level.Error, $"{Id} {ex.Message}");
                }
                await Task.Delay(TimeSpan.FromSeconds(_delayInSec));
            }
            Logger.Log($"{Id} ThreadBackGround exited");
            // A loop cancelled and replaced by a new Run leaves the new loop's flag alone.
            if (token == _cancelationSrc.Token) IsRunning = false;
        }

        /// <summary>
        /// A null config, as returned after a failed download, skips the pass. The event fires once
        /// per URL rather than once per config, and a URL that failed or returned no lines raises
        /// nothing.
        /// </summary>
        public void ProcessStatusLinks(UpdateConfig updateConfig)
        {
            try
            {
                if (updateConfig != null)
                {
                    if (StatusLinkEvent != null)
                    {
                        foreach (var link in updateConfig.StatusLinkList.StatusLinks)
                        {
                            var load_links = StatusLinksManager.LoadOneLink(link.Url);
                            if (load_links.Count > 0) StatusLinkEvent(load_links);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Level.Error, $"{Id} ProcessStatusLinks {ex.Message}");
            }
        }

        /// <summary>
        /// Returns null on any failure after logging it; the event is not raised when the download
        /// throws.
        /// </summary>
        public UpdateConfig ProcessUpdateConfig()
        {
            try
            {
                var config = DownloadUtills.GetUpdateConfig(UpdateConfigUrl);
                if (UpdateConfigEvent != null) UpdateConfigEvent(config);
                return config;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Level.Error, $"{Id} ProcessUpdateConfig {ex.Message}");
            }
            return null;
        }
    }
}
