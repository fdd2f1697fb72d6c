using System.Xml.Serialization;

namespace Updater.DataContractModels
{
    /// <summary>
    /// One file of a client. Empty Lang, Region or Server means the file belongs to every value of
    /// it. Path is the folder path from the root, starting with the root folder's name, and
    /// SavePath is Path less the root; both are set when the tree is flattened.
    /// </summary>
    public class FileModel
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "Size")]
        public long Size { get; set; }
        /// <summary>
        /// MD5 of the unpacked file, in lowercase hex.
        /// </summary>
        [XmlAttribute(AttributeName = "Hash")]
        public string Hash { get; set; }
        [XmlAttribute(AttributeName = "Lang")]
        public string Lang { get; set; }
        [XmlAttribute(AttributeName = "Region")]
        public string Region { get; set; }
        [XmlAttribute(AttributeName = "Server")]
        public string Server { get; set; }
        [XmlAttribute(AttributeName = "Path")]
        public string Path { get; set; }
        [XmlAttribute(AttributeName = "SavePath")]
        public string SavePath { get; set; }

        /// <summary>
        /// One key per location: the folder path and the name.
        /// </summary>
        public string Key()
        {
            return Path + "\\" + Name;
        }

        public string PrintInfo()
        {
            return $"{Key()} Size={Size} Hash={Hash} Lang={Lang} Region={Region} Server={Server}";
        }
    }
}
