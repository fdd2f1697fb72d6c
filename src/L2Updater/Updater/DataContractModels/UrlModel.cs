/*
 * One URL variant: its Value attribute plus the Region and Lang attributes it applies to, all kept
 * as plain strings.
 */
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "Url")]
    public class UrlModel
    {
        [XmlAttribute(AttributeName = "Region")]
        public string Region { get; set; }
        [XmlAttribute(AttributeName = "Lang")]
        public string Lang { get; set; }
        [XmlAttribute(AttributeName = "Value")]
        public string Value { get; set; }
    }
}
