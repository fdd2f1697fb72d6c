/*
 * Wraps XmlSerializer for reading objects from an XmlDocument or a file, and for writing them to a
 * file. Both read paths use the same reader settings.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace L2Updater.Updater.UtillsClasses
{
    public static class XmlUtils
    {
        public static T ToObject<T>(XmlDocument xmldoc)
        {
            var serializer = new XmlSerializer(typeof(T));

            // The document is turned back into text and parsed again, so the reader settings below
            // apply to it.
            using (TextReader reader = new StringReader(xmldoc.InnerXml))
            using (var xmlReader = XmlReader.Create(reader, CreateSafeReaderSettings()))
            {
                return (T)serializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Writes indented UTF-8 XML to the path, creating or overwriting the file, and returns the
        /// same path.
        /// </summary>
        public static string SaveObjectToXml<T>(T obj, string outPath)
        {
            XmlSerializer xsSubmit = new XmlSerializer(typeof(T));
            var xws = new XmlWriterSettings() { Indent = true, Encoding = Encoding.UTF8 };
            using (XmlWriter writer = XmlWriter.Create(outPath, xws))
            {
                xsSubmit.Serialize(writer, obj);
                return outPath;
            }
        }

        public static T LoadFromFile<T>(string filePath)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (var reader = new StreamReader(File.OpenRead(filePath)))
            using (var xmlReader = XmlReader.Create(reader, CreateSafeReaderSettings()))
            {
                return (T)ser.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Ignores the DTD and sets no resolver, so no external resources are fetched while the XML
        /// is read.
        /// </summary>
        private static XmlReaderSettings CreateSafeReaderSettings()
        {
            return new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        }
    }
}
