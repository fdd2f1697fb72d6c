using Updater.Models;

namespace L2Updater.Updater.Models
{
    /// <summary>
    /// The player's settings, stored with XmlUtils as FileName in the launcher's folder.
    /// </summary>
    public class SettingsApp
    {
        public const string FileName = "Settings.xml";

        public Languages LangUi { get; set; } = Languages.En;
        public Languages LangGame { get; set; } = Languages.En;
        public Regions Region { get; set; } = Regions.Eu;
        public string SavedPath { get; set; }
        public int WorkThreads { get; set; } = 4;
    }
}
