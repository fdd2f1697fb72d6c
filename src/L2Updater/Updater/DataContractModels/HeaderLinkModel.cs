/*
 * A header link identified by its key attribute, with a nested UrlList of region- and
 * language-specific URLs.
 */
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "HeaderLink")]
    public class HeaderLinkModel
    {
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }
        [XmlElement(ElementName = "UrlList")]
        public UrlListModel UrlList { get; set; }
    }
}
