using System.Xml.Serialization;

namespace Updater.DataContractModels
{
    /// <summary>
    /// A client's published update info: its version and the tree of its files.
    /// </summary>
    [XmlRoot(ElementName = "UpdateInfo")]
    public class UpdateInfoModel
    {
        [XmlElement(ElementName = "Version")]
        public long Version { get; set; }
        [XmlElement(ElementName = "Folder")]
        public FolderModel Folder { get; set; }
    }
}
