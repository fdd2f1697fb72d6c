using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Updater.DataContractModels;
using Updater.Models;
using Updater.ViewModels;

namespace L2Updater.Updater.RssNews
{
    /// <summary>
    /// Finds the news feed of a language in the latest update config and reads its RSS 2.0 items.
    /// </summary>
    public static class RssNewsManager
    {
        private const string RssKey = "Rss";

        /// <summary>
        /// The latest update config; set each time one is received.
        /// </summary>
        public static UpdateConfig Config { get; set; }

        /// <summary>
        /// The Value of the Rss header link's Url for the language's code, or null.
        /// </summary>
        public static string FindRssUrl(Languages lang)
        {
            var code = BaseLang.ToKey(lang);
            return Config?.HeaderLinkList?.HeaderLinks
                .Where(x => x.Key == RssKey)
                .SelectMany(x => x.UrlList.Urls)
                .Where(x => x.Lang == code)
                .Select(x => x.Value)
                .FirstOrDefault();
        }

        public static List<RssNewsModel> ReadRssNews(string url)
        {
            var doc = XDocument.Load(url);
            return doc.Descendants("item").Select(x => new RssNewsModel
            {
                Title = (string)x.Element("title"),
                Content = (string)x.Element("description"),
                Link = (string)x.Element("link")
            }).ToList();
        }
    }
}
