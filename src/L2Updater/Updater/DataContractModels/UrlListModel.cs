/*
 * Wraps repeated Url elements into the Urls list that HeaderLinkModel holds.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "UrlList")]
    public class UrlListModel
    {
        [XmlElement(ElementName = "Url")]
        public List<UrlModel> Urls { get; set; }
    }
}
