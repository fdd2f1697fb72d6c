/*
 * One RSS item's title, description and link, as ReadRssNews fills them.
 */
namespace L2Updater.Updater.RssNews
{
    public class RssNewsModel
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Link { get; set; }
    }
}
