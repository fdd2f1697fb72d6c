/*
 * Checks that the StartupUri in App.xaml names a window that is compiled into the assembly. The
 * test lists the keys in the assembly's compiled WPF resources and reads StartupUri from the
 * source App.xaml, five folders above the test output. It resolves that URI against the location
 * of app.baml and expects a matching .baml key.
 */
using L2Updater.Updater.GameClients;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Xunit;

namespace Updater.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartupUriNamesTheCompiledMainWindow()
        {
            var assembly = typeof(GameClientManager).Assembly;
            string[] names;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("L2Updater.g.resources")))
                names = reader.Cast<DictionaryEntry>().Select(x => (string)x.Key).ToArray();

            var appXaml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "src", "Updater", "App.xaml");
            var startupUri = (string)XDocument.Load(appXaml).Root.Attribute("StartupUri");

            // WPF resolves a relative StartupUri against the URI of the application's own markup.
            var appBaml = names.Single(x => x.EndsWith("app.baml"));
            var window = new Uri(new Uri("http://component/" + appBaml), startupUri).AbsolutePath.TrimStart('/');
            // The comparison is done in lowercase, and the .xaml extension is swapped for .baml to
            // match the compiled resource keys.
            Assert.Contains(window.ToLowerInvariant().Replace(".xaml", ".baml"), names);
        }
    }
}
