/*
 * XML root listing the configured game clients; each ClientModel element becomes one entry in
 * ClientModels.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "ClientList")]
    public class ClientList
    {
        [XmlElement(ElementName = "ClientModel")]
        public List<ClientModel> ClientModels { get; set; }
    }
}
