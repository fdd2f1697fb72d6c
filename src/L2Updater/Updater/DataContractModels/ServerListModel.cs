/*
 * Wraps the Server elements of a region; each becomes one ServerModel in ServerModels.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "ServerList")]
    public class ServerListModel
    {
        [XmlElement(ElementName = "Server")]
        public List<ServerModel> ServerModels { get; set; }
    }
}
