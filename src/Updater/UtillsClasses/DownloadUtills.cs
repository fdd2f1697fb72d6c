/*
 * Fetches the update server's XML files with HTTP GET and parses each into an XmlDocument, which
 * XmlUtils maps onto UpdateConfig or UpdateInfoModel. The request asks for gzip or deflate, so the
 * body passes through ProcessStream before parsing. GetUpdateConfig appends UpdateConfig.xml to a
 * base URL, while GetUpdateInfoByUrl takes a full URL.
 */
using L2Updater.Updater.UtillsClasses;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Xml;
using Updater.DataContractModels;

namespace Updater.UtillsClasses
{
    /// <summary>
    /// Reads the update server's XML files over HTTP.
    /// </summary>
    public static class DownloadUtills
    {
        public static UpdateConfig GetUpdateConfig(string baseUrl)
        {
            return XmlUtils.ToObject<UpdateConfig>(LoadXml(baseUrl.AppendToURL("UpdateConfig.xml")));
        }

        public static UpdateInfoModel GetUpdateInfoByUrl(string url)
        {
            return XmlUtils.ToObject<UpdateInfoModel>(LoadXml(url));
        }

        /// <summary>
        /// Unwraps a gzip or deflate body by the response's Content-Encoding; any other body is
        /// returned as it is.
        /// </summary>
        public static Stream ProcessStream(Stream stream, HttpWebResponse response)
        {
            // A missing header becomes empty, so neither check matches and the raw stream comes
            // back; lowercasing lets "GZIP" match as well.
            var encoding = (response.ContentEncoding ?? "").ToLower();
            if (encoding.Contains("gzip")) return new GZipStream(stream, CompressionMode.Decompress);
            if (encoding.Contains("deflate")) return new DeflateStream(stream, CompressionMode.Decompress);
            return stream;
        }

        private static XmlDocument LoadXml(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Headers.Add("Accept-Encoding", "gzip, deflate");
            // Disposing the decompressing stream and the response after Load releases the
            // connection.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var contentStream = ProcessStream(response.GetResponseStream(), response))
            {
                // A null XmlResolver stops the parser from fetching external DTDs or entities that
                // the document names.
                var doc = new XmlDocument { XmlResolver = null };
                doc.Load(contentStream);
                return doc;
            }
        }
    }
}
