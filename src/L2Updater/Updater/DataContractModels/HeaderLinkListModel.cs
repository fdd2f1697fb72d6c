/*
 * XML root holding a list of HeaderLink elements, each a keyed set of URLs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "HeaderLinkList")]
    public class HeaderLinkListModel
    {
        [XmlElement(ElementName = "HeaderLink")]
        public List<HeaderLinkModel> HeaderLinks { get; set; }
    }
}
