/*
 * XML root listing StatusLink elements; each supplies one URL through its Url attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "StatusLinkList")]
    public class StatusLinkListModel
    {
        [XmlElement(ElementName = "StatusLink")]
        public List<StatusLinkModel> StatusLinks { get; set; }
    }
}
