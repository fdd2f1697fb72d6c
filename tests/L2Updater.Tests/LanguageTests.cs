/*
 * Tests switching the interface language through the settings model, and the fallbacks for unknown
 * keys and codes. The first test records the PropertyChanged names raised by the localization
 * manager to check which keys are announced on a switch.
 */
using L2Updater.Updater.Models;
using L2Updater.Updater.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;
using Updater.Models;
using Updater.ViewModels;
using Xunit;

namespace Updater.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void SwitchThroughSettingsChangesTextsAndRaisesUiNamesButNotIgnored()
        {
            var loc = new LocalizationManager("en");
            var settings = new BaseSettingsViewModel(new SettingsApp(), loc);
            settings.Initialize();
            var raised = new List<string>();
            loc.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            settings.CurrentLangUiItem = settings.LangsUi.First(x => x.Lang == Languages.Ru);

            Assert.Equal("НАСТРОЙКИ", loc.Settings_UI);
            Assert.Equal("/Updater/Resources/img/ru/play_normal.png", loc.PlayNormal);
            Assert.Equal("Английский", settings.LangsUi[0].Name);
            Assert.Equal("Корейский", settings.LangsGame[2].Name);
            Assert.Contains("Settings_UI", raised);
            Assert.Contains("InfoTextUnpack_Str_UI", raised);
            // Status names, button-image names and the image path stay silent on a switch, even
            // though the image path's value changes to the ru folder.
            Assert.DoesNotContain("Online_UI", raised);
            Assert.DoesNotContain("MenuAboutNormal_Btn_UI", raised);
            Assert.DoesNotContain("PlayNormal", raised);
        }

        [Fact]
        public void MissingKeyAndUnknownCodeFallBack()
        {
            Assert.Equal("No translate:Foo", new Kr().L("Foo"));
            // An uppercase code is not recognized and falls back to En, while lowercase kr
            // converts both ways unchanged.
            Assert.Equal(Languages.En, BaseLang.ToLanguages("RU"));
            Assert.Equal("kr", BaseLang.ToKey(BaseLang.ToLanguages("kr")));
        }
    }
}
