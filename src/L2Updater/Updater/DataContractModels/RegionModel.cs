/*
 * One region: a key attribute plus a ServerList element holding that region's Server entries.
 */
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "Region")]
    public class RegionModel
    {
        [XmlElement(ElementName = "ServerList")]
        public ServerListModel ServerList { get; set; }
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }
    }
}
