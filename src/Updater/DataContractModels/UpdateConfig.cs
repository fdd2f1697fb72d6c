using L2Updater.Updater.DataContractModels;
using System.Xml.Serialization;

namespace Updater.DataContractModels
{
    /// <summary>
    /// The update server's UpdateConfig.xml: published clients, status links, menu links and the
    /// servers of each region.
    /// </summary>
    [XmlRoot(ElementName = "UpdateConfig")]
    public class UpdateConfig
    {
        [XmlElement(ElementName = "ClientList")]
        public ClientList ClientList { get; set; }
        [XmlElement(ElementName = "StatusLinkList")]
        public StatusLinkListModel StatusLinkList { get; set; }
        [XmlElement(ElementName = "HeaderLinkList")]
        public HeaderLinkListModel HeaderLinkList { get; set; }
        [XmlElement(ElementName = "RegionList")]
        public RegionListModel RegionList { get; set; }
    }
}
