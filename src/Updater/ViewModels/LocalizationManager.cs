/*
 * Exposes the current language's texts and image paths as bindable string properties. Each getter
 * passes its own name to L, which forwards it to the selected BaseLang table. The constructor
 * builds all four tables once and picks the starting one. SetLocalization later swaps the selected
 * table and then raises change notifications, through the inherited RaisePropertyChanged, for
 * properties ending in _UI, skipping any names the caller lists, such as those from
 * GetMainFormButtonsForIgnore. The swap must come before the notifications so that listeners
 * reading the properties see the new language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Updater.ViewModels.Base;
using Updater.Models;

namespace Updater.ViewModels
{
    /// <summary>
    /// The properties hold no state of their own: every read goes back to _currentLoc, so a value
    /// changes only when SetLocalization swaps the table.
    /// </summary>
    public class LocalizationManager : ViewModelBase
    {
        #region Свойства Локализации
        /// <summary>
        /// Set by the constructor and replaced by SetLocalization; always one of the instances held
        /// in _localization.
        /// </summary>
        private BaseLang _currentLoc;
        /// <summary>
        /// Property names double as dictionary keys through nameof, so renaming a property changes
        /// the key it looks up, e.g. a rename to InstallIdle would return "No
        /// translate:InstallIdle". The Install, Update, Play and Cancel properties lack the _UI
        /// suffix, so SetLocalization never raises change for them.
        /// </summary>
        public string InstallNormal { get { return L(nameof(InstallNormal)); } }
        public string InstallHover { get { return L(nameof(InstallHover)); } }
        public string InstallClick { get { return L(nameof(InstallClick)); } }
        public string InstallDisable { get { return L(nameof(InstallDisable)); } }


        public string UpdateNormal { get { return L(nameof(UpdateNormal)); } }
        public string UpdateHover { get { return L(nameof(UpdateHover)); } }
        public string UpdateClick { get { return L(nameof(UpdateClick)); } }
        public string UpdateDisable { get { return L(nameof(UpdateDisable)); } }

        public string PlayNormal { get { return L(nameof(PlayNormal)); } }
        public string PlayHover { get { return L(nameof(PlayHover)); } }
        public string PlayClick { get { return L(nameof(PlayClick)); } }
        public string PlayDisable { get { return L(nameof(PlayDisable)); } }

        public string CancelNormal { get { return L(nameof(CancelNormal)); } }
        public string CancelHover { get { return L(nameof(CancelHover)); } }
        public string CancelClick { get { return L(nameof(CancelClick)); } }
        public string CancelDisable { get { return L(nameof(CancelDisable)); } }

        /// <summary>
        /// In every table shown these status images come from the shared img/en folder, and they
        /// are in the ignore list returned by GetMainFormButtonsForIgnore.
        /// </summary>
        public string Online_UI { get { return L(nameof(Online_UI)); } }
        public string Offline_UI { get { return L(nameof(Offline_UI)); } }
        public string Gmonly_UI { get { return L(nameof(Gmonly_UI)); } }
        public string Soon_UI { get { return L(nameof(Soon_UI)); } }

        public string ConfirmNormal_Btn_UI { get { return L(nameof(ConfirmNormal_Btn_UI)); } }
        public string ConfirmHover_Btn_UI { get { return L(nameof(ConfirmHover_Btn_UI)); } }
        public string ConfirmClick_Btn_UI { get { return L(nameof(ConfirmClick_Btn_UI)); } }
        public string ConfirmDisable_Btn_UI { get { return L(nameof(ConfirmDisable_Btn_UI)); } }

        public string RegSADeactive_Btn_UI { get { return L(nameof(RegSADeactive_Btn_UI)); } }
        public string RegSAActive_Btn_UI { get { return L(nameof(RegSAActive_Btn_UI)); } }
        public string RegEUDeactive_Btn_UI { get { return L(nameof(RegEUDeactive_Btn_UI)); } }
        public string RegEUActive_Btn_UI { get { return L(nameof(RegEUActive_Btn_UI)); } }

        public string RepairNormal_Btn_UI { get { return L(nameof(RepairNormal_Btn_UI)); } }
        public string RepairHover_Btn_UI { get { return L(nameof(RepairHover_Btn_UI)); } }
        public string RepairClick_Btn_UI { get { return L(nameof(RepairClick_Btn_UI)); } }
        public string RepairDisable_Btn_UI { get { return L(nameof(RepairDisable_Btn_UI)); } }

        public string SaveNormal_Btn_UI { get { return L(nameof(SaveNormal_Btn_UI)); } }
        public string SaveHover_Btn_UI { get { return L(nameof(SaveHover_Btn_UI)); } }
        public string SaveClick_Btn_UI { get { return L(nameof(SaveClick_Btn_UI)); } }
        public string SaveDisable_Btn_UI { get { return L(nameof(SaveDisable_Btn_UI)); } }

        public string CancleSettingsNormal_Btn_UI { get { return L(nameof(CancleSettingsNormal_Btn_UI)); } }
        public string CancleSettingsHover_Btn_UI { get { return L(nameof(CancleSettingsHover_Btn_UI)); } }
        public string CancleSettingsClick_Btn_UI { get { return L(nameof(CancleSettingsClick_Btn_UI)); } }

        public string MenuAboutNormal_Btn_UI { get { return L(nameof(MenuAboutNormal_Btn_UI)); } }
        public string MenuAboutHover_Btn_UI { get { return L(nameof(MenuAboutHover_Btn_UI)); } }
        public string MenuAboutClick_Btn_UI { get { return L(nameof(MenuAboutClick_Btn_UI)); } }
        public string MenuAboutDisable_Btn_UI { get { return L(nameof(MenuAboutDisable_Btn_UI)); } }

        public string MenuAccPanelNormal_Btn_UI { get { return L(nameof(MenuAccPanelNormal_Btn_UI)); } }
        public string MenuAccPanelHover_Btn_UI { get { return L(nameof(MenuAccPanelHover_Btn_UI)); } }
        public string MenuAccPanelClick_Btn_UI { get { return L(nameof(MenuAccPanelClick_Btn_UI)); } }
        public string MenuAccPanelDisable_Btn_UI { get { return L(nameof(MenuAccPanelDisable_Btn_UI)); } }

        public string MenuPatchNotesNormal_Btn_UI { get { return L(nameof(MenuPatchNotesNormal_Btn_UI)); } }
        public string MenuPatchNotesHover_Btn_UI { get { return L(nameof(MenuPatchNotesHover_Btn_UI)); } }
        public string MenuPatchNotesClick_Btn_UI { get { return L(nameof(MenuPatchNotesClick_Btn_UI)); } }
        public string MenuPatchNotesDisable_Btn_UI { get { return L(nameof(MenuPatchNotesDisable_Btn_UI)); } }

        public string ChooseYourRegion_UI { get { return L(nameof(ChooseYourRegion_UI)); } }
        public string Region_UI { get { return L(nameof(Region_UI)); } }
        public string Language_UI { get { return L(nameof(Language_UI)); } }
        public string Game_UI { get { return L(nameof(Game_UI)); } }
        public string Launcher_UI { get { return L(nameof(Launcher_UI)); } }
        public string GamePath_UI { get { return L(nameof(GamePath_UI)); } }
        public string ChooseFolder_UI { get { return L(nameof(ChooseFolder_UI)); } }
        public string Troubleshooting_UI { get { return L(nameof(Troubleshooting_UI)); } }
        public string Settings_UI { get { return L(nameof(Settings_UI)); } }
        public string RepairClient_UI { get { return L(nameof(RepairClient_UI)); } }
        public string Performance_UI { get { return L(nameof(Performance_UI)); } }
        public string WorkThreads_UI { get { return L(nameof(WorkThreads_UI)); } }

        public string SelfUpdate_Str_UI { get { return L(nameof(SelfUpdate_Str_UI)); } }
        public string UpdateNotFoud_Str_UI { get { return L(nameof(UpdateNotFoud_Str_UI)); } }

        public string InfoTextUnpack_Str_UI { get { return L(nameof(InfoTextUnpack_Str_UI)); } }
        public string InfoTextCheckFilesForInstall_Str_UI { get { return L(nameof(InfoTextCheckFilesForInstall_Str_UI)); } }
        public string InfoTextCheckFilesForUpdate_Str_UI { get { return L(nameof(InfoTextCheckFilesForUpdate_Str_UI)); } }
        public string InfoTextDownloadFiles_Str_UI { get { return L(nameof(InfoTextDownloadFiles_Str_UI)); } }
        /// <summary>
        /// The Info* getters return the raw pattern with its {0}/{1} placeholders; filling it in is
        /// left to the caller.
        /// </summary>
        public string InfoFullSpeed_Str_UI { get { return L(nameof(InfoFullSpeed_Str_UI)); } }
        public string InfoFullProgress_Str_UI { get { return L(nameof(InfoFullProgress_Str_UI)); } }
        public string InfoFullTimeMin_Str_UI { get { return L(nameof(InfoFullTimeMin_Str_UI)); } }
        public string InfoFullTimeSec_Str_UI { get { return L(nameof(InfoFullTimeSec_Str_UI)); } }

        #endregion

        /// <summary>
        /// Looks up the enum member's name, e.g. Languages.Es becomes "Es". The result is that
        /// language's name in the current language, such as "Spanish" under English or "Español"
        /// under Spanish.
        /// </summary>
        public string Lang(Languages lang)
        {
            return L(lang.ToString());
        }


        /// <summary>
        /// Keyed by the two-letter constants; the tables are built once here and reused on each
        /// switch rather than recreated.
        /// </summary>
        private Dictionary<string, BaseLang> _localization;
        public LocalizationManager(string loc)
        {
            _localization = new Dictionary<string, BaseLang>();
            // A new language needs a BaseLang subclass, an entry here and matching
            // ToLanguages/ToKey cases, or SetLocalization cannot reach it.
            _localization.Add(Ru.Key, new Ru());
            _localization.Add(En.Key, new En());
            _localization.Add(Es.Key, new Es());
            _localization.Add(Kr.Key, new Kr());
            // The indexer throws KeyNotFoundException for an unregistered loc, unlike
            // BaseLang.ToLanguages, which falls back to English.
            _currentLoc = _localization[loc];
        }

        public void SetLocalization(string loc, List<string> ignore_props)
        {
            // Swapped first so that handlers of the notifications below read the new table; an
            // unknown loc throws here, before any notification is raised.
            _currentLoc = _localization[loc];

            // Turns the list into a lookup for constant-time checks. A null list throws
            // ArgumentNullException and a repeated name throws ArgumentException from
            // ToDictionary.
            var ignore = ignore_props.ToDictionary(x => x, x => x);

            // Reflection lists every public property, including any inherited from ViewModelBase,
            // so the _UI suffix filter is what limits notifications to localized values.
            foreach (var PropInfo in typeof(LocalizationManager).GetProperties())
            {
                if (ignore.ContainsKey(PropInfo.Name))
                { continue; }
                // E.g. Region_UI is raised, UpdateNormal is skipped for lacking the suffix, and
                // MenuAboutNormal_Btn_UI is skipped when it is in the ignore list.
                if (PropInfo.Name.EndsWith("_UI"))
                {
                    RaisePropertyChanged(PropInfo.Name);
                }
            }
        }

        /// <summary>
        /// Returns the 16 names of the menu-button and status-image properties. Passed as
        /// ignore_props, it leaves those properties without change notifications during a switch.
        /// </summary>
        public List<string> GetMainFormButtonsForIgnore()
        {
            var list = new List<string>();
            list.Add(nameof(MenuAboutNormal_Btn_UI));
            list.Add(nameof(MenuAboutHover_Btn_UI));
            list.Add(nameof(MenuAboutClick_Btn_UI));
            list.Add(nameof(MenuAboutDisable_Btn_UI));
            list.Add(nameof(MenuAccPanelNormal_Btn_UI));
            list.Add(nameof(MenuAccPanelHover_Btn_UI));
            list.Add(nameof(MenuAccPanelClick_Btn_UI));
            list.Add(nameof(MenuAccPanelDisable_Btn_UI));
            list.Add(nameof(MenuPatchNotesNormal_Btn_UI));
            list.Add(nameof(MenuPatchNotesHover_Btn_UI));
            list.Add(nameof(MenuPatchNotesClick_Btn_UI));
            list.Add(nameof(MenuPatchNotesDisable_Btn_UI));
            list.Add(nameof(Online_UI));
            list.Add(nameof(Offline_UI));
            list.Add(nameof(Gmonly_UI));
            list.Add(nameof(Soon_UI));

            return list;
        }

        /// <summary>
        /// Private funnel for every getter. It relies on _currentLoc being non-null, which holds
        /// whenever the constructor returned without throwing.
        /// </summary>
        private string L(string key)
        {
            return _currentLoc.L(key);
        }
    }
}
