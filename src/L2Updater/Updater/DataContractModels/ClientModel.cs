/*
 * One configured client: its key, a version number, and the URL from which GameClientManager
 * fetches update info.
 */
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "ClientModel")]
    public class ClientModel
    {
        [XmlElement(ElementName = "Key")]
        public string Key { get; set; }
        [XmlElement(ElementName = "Version")]
        public long Version { get; set; }
        [XmlElement(ElementName = "UpdateInfoUrl")]
        public string UpdateInfoUrl { get; set; }
    }
}
