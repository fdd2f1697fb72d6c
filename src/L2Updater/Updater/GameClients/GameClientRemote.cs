using L2Updater.Updater.DataContractModels;
using Updater.DataContractModels;

namespace L2Updater.Updater.GameClients
{
    /// <summary>
    /// A published client with its update info and the regions, languages and servers its files
    /// name.
    /// </summary>
    public class GameClientRemote
    {
        public ClientModel ClientModel { get; set; }
        public UpdateInfoModel UpdateInfoModel { get; set; }
        public RegionLangServer RegionLangServer { get; set; }
    }
}
