namespace L2Updater.Updater.Models
{
    public enum Regions
    {
        Sa,
        Eu
    }

    public static class RegionExt
    {
        /// <summary>
        /// The region code used in file tags, URLs and RegionModel.Key, e.g. Regions.Eu gives "eu".
        /// </summary>
        public static string ToKey(Regions region)
        {
            return region.ToString().ToLower();
        }
    }
}
