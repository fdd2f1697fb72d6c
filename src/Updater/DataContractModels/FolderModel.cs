using System.Collections.Generic;
using System.Xml.Serialization;

namespace Updater.DataContractModels
{
    /// <summary>
    /// File and Folder elements repeat directly under the folder, with no wrapper element.
    /// </summary>
    public class FolderModel
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "File")]
        public List<FileModel> Files { get; set; } = new List<FileModel>();
        [XmlElement(ElementName = "Folder")]
        public List<FolderModel> Folders { get; set; } = new List<FolderModel>();
    }
}
