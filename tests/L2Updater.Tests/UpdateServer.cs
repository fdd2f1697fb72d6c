/*
 * A test fixture that runs a small HTTP file server on the loopback address and fills a temporary
 * folder with the data an updater client reads. The constructor picks a free port, starts the
 * listener and a background loop, then writes the sample files and publishes them at version 12.
 * AddFile zips each file and records its size and MD5 hash in a shared list. Publish turns that
 * list into c1/UpdateInfo.xml and writes UpdateConfig.xml, so changes made through AddFile reach
 * the server only after Publish runs again. Serve maps each request path to a file under Root and
 * answers 200 with its bytes or 404.
 */
using Ionic.Zip;
using L2Updater.Updater.DataContractModels;
using L2Updater.Updater.UtillsClasses;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Updater.DataContractModels;

namespace Updater.Tests
{
    /// <summary>
    /// An update server on 127.0.0.1 that serves the files written to its temporary folder: one
    /// client "c1" whose files lie zipped beside c1/UpdateInfo.xml, a status text and an RSS file.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        public string Root { get; } = TempDir();
        public string BaseUrl { get; }
        private readonly List<Tuple<string, FileModel>> _files = new List<Tuple<string, FileModel>>();
        private readonly HttpListener _listener = new HttpListener();

        public UpdateServer()
        {
            // Binding to port 0 lets the operating system pick a free port, and the TcpListener is
            // stopped right away so that HttpListener can take that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            BaseUrl = $"http://127.0.0.1:{port}";
            // HttpListener requires each prefix to end with a slash.
            _listener.Prefixes.Add(BaseUrl + "/");
            _listener.Start();
            // The loop runs on a thread-pool thread until Dispose closes the listener.
            Task.Run(() => Serve());

            AddFile("", "readme.txt", "read me", null, null, null);
            AddFile("system", "L2.exe", "game ru", "ru", "eu", "main");
            AddFile("system", "data.bin", new string('x', 5000), null, null, null);
            AddFile("sa", "sa.txt", "sa only", null, "sa", null);
            // The status lines mix \n and \r\n endings, and the last line has no status word.
            Write("status.txt", "1 UP\n2 DOWN\r\n3 GM_ONLY\nbad\n");
            var rss = new StringBuilder("<rss version=\"2.0\"><channel><title>News</title>");
            // Nine items are written, titled T0 through T8.
            for (int i = 0; i < 9; i++) rss.Append($"<item><title>T{i}</title><description>D{i}</description><link>http://news/{i}</link></item>");
            Write("rss_en.xml", rss.Append("</channel></rss>").ToString());
            // The same version goes into UpdateInfo.xml and into the c1 client entry of
            // UpdateConfig.xml.
            Publish(12);
        }

        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "l2u_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public string InfoUrl => BaseUrl + "/c1/UpdateInfo.xml";

        public void Write(string relPath, string text)
        {
            var path = Path.Combine(Root, relPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Zips the content alone as c1/client/{folder}/{name}.zip and lists the file.
        /// </summary>
        public FileModel AddFile(string folder, string name, string content, string lang, string region, string server)
        {
            var bytes = Encoding.UTF8.GetBytes(content);
            var dir = Path.Combine(Root, "c1", "client", folder);
            Directory.CreateDirectory(dir);
            using (var zip = new ZipFile())
            {
                zip.AddEntry(name, bytes);
                zip.Save(Path.Combine(dir, name + ".zip"));
            }
            string hash;
            // The hash is lowercase hex MD5 of the raw content bytes, not of the zip file, so it
            // is 32 characters long.
            using (var md5 = MD5.Create()) hash = BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLower();
            var file = new FileModel { Name = name, Size = bytes.Length, Hash = hash, Lang = lang, Region = region, Server = server };
            // Files are matched by name alone across all folders, so re-adding a name replaces the
            // earlier entry even when the folder differs.
            _files.RemoveAll(x => x.Item2.Name == name);
            _files.Add(Tuple.Create(folder, file));
            return file;
        }

        /// <summary>
        /// Writes c1/UpdateInfo.xml with the listed files at the version, and UpdateConfig.xml.
        /// </summary>
        public void Publish(long version)
        {
            var root = new FolderModel { Name = "client" };
            foreach (var entry in _files)
            {
                var folder = root;
                // An empty folder puts the file directly under client. Any other name creates a
                // single nested folder, which later entries with the same folder name reuse
                // through Find.
                if (entry.Item1 != "")
                {
                    folder = root.Folders.Find(x => x.Name == entry.Item1);
                    if (folder == null) root.Folders.Add(folder = new FolderModel { Name = entry.Item1 });
                }
                var f = entry.Item2;
                // Each Publish builds new FileModel instances instead of reusing the objects that
                // AddFile returned.
                folder.Files.Add(new FileModel { Name = f.Name, Size = f.Size, Hash = f.Hash, Lang = f.Lang, Region = f.Region, Server = f.Server });
            }
            XmlUtils.SaveObjectToXml(new UpdateInfoModel { Version = version, Folder = root }, Path.Combine(Root, "c1", "UpdateInfo.xml"));
            var config = new UpdateConfig
            {
                ClientList = new ClientList { ClientModels = new List<ClientModel> { new ClientModel { Key = "c1", Version = version, UpdateInfoUrl = InfoUrl } } },
                StatusLinkList = new StatusLinkListModel { StatusLinks = new List<StatusLinkModel> { new StatusLinkModel { Url = BaseUrl + "/status.txt" } } },
                HeaderLinkList = new HeaderLinkListModel
                {
                    HeaderLinks = new List<HeaderLinkModel>
                    {
                        Link("Rss", BaseUrl + "/rss_en.xml"),
                        Link("About", "http://about/eu/en"),
                        Link("AccPanel", "http://acc/eu/en"),
                        Link("PatchNotes", "http://notes/eu/en")
                    }
                },
                RegionList = new RegionListModel
                {
                    Region = new List<RegionModel>
                    {
                        new RegionModel { Key = "eu", ServerList = new ServerListModel { ServerModels = new List<ServerModel> { new ServerModel { ClientKey = "c1", Name = "Main", ServerKey = "main", IsDefault = true, GameServerId = "1" } } } }
                    }
                }
            };
            XmlUtils.SaveObjectToXml(config, Path.Combine(Root, "UpdateConfig.xml"));
        }

        private static HeaderLinkModel Link(string key, string url)
        {
            // Every header link carries exactly one URL, for region eu and language en.
            return new HeaderLinkModel { Key = key, UrlList = new UrlListModel { Urls = new List<UrlModel> { new UrlModel { Region = "eu", Lang = "en", Value = url } } } };
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once the listener is closed, and returning here ends the loop.
                try { ctx = _listener.GetContext(); } catch { return; }
                // The path is unescaped and its leading slash trimmed so that Path.Combine treats
                // it as relative to Root. For example, /c1/UpdateInfo.xml maps to
                // Root/c1/UpdateInfo.xml.
                var path = Path.Combine(Root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/'));
                if (File.Exists(path))
                {
                    var bytes = File.ReadAllBytes(path);
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else ctx.Response.StatusCode = 404;
                // Closing the response sends it to the client in both the found and the 404 case.
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            // Closing the listener also ends the Serve loop through the exception that GetContext
            // throws.
            _listener.Close();
        }
    }
}
