namespace L2Updater.Updater.GameClients
{
    /// <summary>
    /// One region, language and server combination of a published client, installed in SavedPath.
    /// </summary>
    public class GameClient
    {
        public string ClientKey { get; set; }
        public string Region { get; set; }
        public string Lang { get; set; }
        public string Server { get; set; }
        public string SavedPath { get; set; }
        public string UpdateInfoUrl { get; set; }
        public string UpdateUrl { get; set; }
        public long Version { get; set; } = GameConsts.NotInstalled;

        public string Key => BuildKey(ClientKey, Region, Lang, Server);

        /// <summary>
        /// Name of the local update info file, one per client key, in the launcher's folder.
        /// </summary>
        public string UpdateInfoFile => "UpdateInfo_" + ClientKey + ".xml";

        public static string BuildKey(string clientKey, string region, string lang, string server)
        {
            return $"{clientKey}_{region}_{lang}_{server}";
        }
    }
}
