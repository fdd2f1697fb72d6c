/*
 * Downloads plain-text server status lists, keeps the latest entries in a static map keyed by
 * server id, and maps an entry to a localized status string. LoadLinks and LoadOneLink fetch and
 * parse, and a failed URL is logged and yields an empty list. ProcessLinks then merges a batch
 * into the map and GetImage reads from it, so GetImage returns an empty string for any id not yet
 * merged.
 */
using Updater.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Updater.UtillsClasses;
using L2Updater.Updater.Logging;
using L2Updater.Updater.DataContractModels;

namespace L2Updater.Updater.StatusLinks
{
    public static class StatusLinksManager
    {
        /// <summary>
        /// Reserved id that is answered with the 'soon' string without looking in the map.
        /// </summary>
        public const string SoonId = "-1";

        /// <summary>
        /// Shared by all callers and keyed by Id alone, so the same id coming from two URLs holds
        /// whichever entry was merged last.
        /// </summary>
        static Dictionary<string, StatusLink> _map_links = new Dictionary<string, StatusLink>();

        public static string GetImage(string gameServerId, LocalizationManager loc)
        {
            if( gameServerId == SoonId)
            {
                return loc.Soon_UI;
            }

            if (_map_links.ContainsKey(gameServerId))
            {
                // Only DOWN and GM_ONLY are special; any other value, including an empty one,
                // counts as online.
                switch (_map_links[gameServerId].Value)
                {
                    case "DOWN":
                        return loc.Offline_UI;
                    case "GM_ONLY":
                        return loc.Gmonly_UI;
                    default:
                        return loc.Online_UI;
                }
            }

            return string.Empty;
        }

        public static void ProcessLinks(List<StatusLink> link_list)
        {
            // Stored entries whose URL appears in the batch are dropped first, so an id that a
            // source no longer lists disappears. Example: the map holds ids 1 and 2 from URL A and
            // a batch from A holds only id 1, so entry 2 is removed and entry 1 is replaced.
            // Entries from URLs absent from the batch stay, and an empty batch changes nothing.
            var distinct_urls = link_list.Select(x => x.Url).Distinct().ToList();
            List<string> keys_to_remove = new List<string>();
            foreach (var url in distinct_urls)
            {
                foreach (KeyValuePair<string, StatusLink> p in _map_links)
                {
                    if(p.Value.Url == url)
                    {
                        keys_to_remove.Add(p.Key);
                    }
                }
            }
            foreach(var key in keys_to_remove)
            {
                _map_links.Remove(key);
            }

            foreach (var link in link_list)
            {
                if (!_map_links.ContainsKey(link.Id))
                    _map_links.Add(link.Id, link);
                else
                    _map_links[link.Id] = link;
            }
        }

        public static List<StatusLink> LoadLinks(StatusLinkListModel links)
        {
            List<StatusLink> result = new List<StatusLink>();
            foreach (StatusLinkModel st in links.StatusLinks)
            {
                var list = LoadOneLink(st.Url);
                result.AddRange(list);
            }
            return result;
        }

        public static List<StatusLink> LoadOneLink(string url)
        {
            List<StatusLink> result = new List<StatusLink>();
            try
            {
                var list = GetStatusLink(url);
                result.AddRange(list);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Level.Error, "LoadLinks " + url + Environment.NewLine + ex.ToString());
            }
            return result;
        }

        private static List<StatusLink> GetStatusLink(string url)
        {
            List<StatusLink> result = new List<StatusLink>();

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers.Add("Accept-Encoding", "gzip");
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var responseStream = response.GetResponseStream();
                using (var contentStream = DownloadUtills.ProcessStream(responseStream, response))
                using (StreamReader reader = new StreamReader(contentStream))
                {
                    var result_text = reader.ReadToEnd();
                    // The body holds one entry per line as "id value" separated by a space; \r is
                    // trimmed so CRLF endings work, e.g. "12 DOWN\r" gives Id 12 and Value DOWN.
                    // Lines with fewer than two parts, such as an empty last line, are skipped,
                    // and parts after the second are ignored.
                    string[] arr = result_text.Split('\n');
                    foreach (var str in arr)
                    {
                        var parts = str.Split(' ');
                        if (parts.Length < 2) continue;
                        StatusLink st = new StatusLink();
                        st.Id = parts[0].Trim('\r');
                        st.Value = parts[1].Trim('\r');
                        st.Url = url;
                        result.Add(st);
                    }
                    reader.Close();
                }
                response.Close();
            }

            return result;
        }
    }
}
