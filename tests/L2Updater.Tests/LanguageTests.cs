using Xunit;
using Updater.ViewModels;

namespace Updater.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void MissingKey()
        {
            var loc = new LocalizationManager("en");
            Assert.Equal("English", loc.Lang(Updater.Models.Languages.En));
        }
    }
}
