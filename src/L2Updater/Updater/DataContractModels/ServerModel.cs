/*
 * One server entry, read entirely from XML attributes: a client key, name, description text,
 * server key, default and dev flags, two image values and a game server id. IsDefault and IsDev
 * are XML booleans, so their values must be true/false or 1/0.
 */
using System.Xml.Serialization;

namespace L2Updater.Updater.DataContractModels
{
    [XmlRoot(ElementName = "Server")]
    public class ServerModel
    {
        [XmlAttribute(AttributeName = "ClientKey")]
        public string ClientKey { get; set; }
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "About")]
        public string About { get; set; }
        [XmlAttribute(AttributeName = "ServerKey")]
        public string ServerKey { get; set; }
        [XmlAttribute(AttributeName = "IsDefault")]
        public bool IsDefault { get; set; }
        [XmlAttribute(AttributeName = "Image")]
        public string Image { get; set; }
        [XmlAttribute(AttributeName = "ImageHov")]
        public string ImageHov { get; set; }
        [XmlAttribute(AttributeName = "GameServerId")]
        public string GameServerId { get; set; }
        [XmlAttribute(AttributeName = "IsDev")]
        public bool IsDev { get; set; }
    }
}
