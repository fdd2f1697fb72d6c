/*
 * A single status link whose URL comes from the Url attribute.
 */
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "StatusLink")]
    public class StatusLinkModel 
    {
        [XmlAttribute(AttributeName = "Url")]
        public string Url { get; set; }
    }
}
