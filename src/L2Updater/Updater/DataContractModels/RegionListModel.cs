/*
 * XML root listing Region elements, each carrying a key and a nested server list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "RegionList")]
    public class RegionListModel
    {
        [XmlElement(ElementName = "Region")]
        public List<RegionModel> Region { get; set; }
    }
}
