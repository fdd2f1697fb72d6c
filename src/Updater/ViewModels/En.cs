/*
 * Supplies the English table. Its constructor fills the inherited dictionary with three kinds of
 * entry: image paths for each button and status graphic under /Updater/Resources/img/en/, the
 * display names of the languages, and the interface texts. LocalizationManager creates one
 * instance, registers it under Key and serves every lookup from this dictionary while English is
 * current. The format entries carry {0} and {1} placeholders for the caller to fill.
 */
using System.Collections.Generic;

namespace Updater.ViewModels
{
    /// <summary>
    /// Every key here should also appear in the other language tables. A key absent from the
    /// current table comes back from L as "No translate:" plus the key rather than a path or a
    /// text.
    /// </summary>
    public class En : BaseLang
    {
        /// <summary>
        /// Same value as BaseLang.en, so the key under which LocalizationManager stores this table
        /// matches what BaseLang.ToKey(Languages.En) returns. If the two differed, switching by the
        /// enum would produce a key that is not in the manager's dictionary.
        /// </summary>
        public const string Key = "en";
        /// <summary>
        /// Must assign _texts: the base class never creates the dictionary, so without this L would
        /// call ContainsKey on null and throw NullReferenceException.
        /// </summary>
        public En()
        {
            // When adding an entry, note that button images come in Normal, Hover, Click and
            // Disable states (CancleSettings has only three). Only keys ending in _UI are raised
            // by LocalizationManager.SetLocalization, so the Update, Install, Play and Cancel keys
            // get no change notification on a switch. The keys En, Ru, Es and Kr match the enum
            // member names that Lang looks up. The time strings start with ", " so they read as a
            // tail after another text, e.g. "{0} of {1}" with 3 and 10 gives "3 of 10". A repeated
            // key makes the initializer throw ArgumentException when the manager is built.
            _texts = new Dictionary<string, string>
            {
                {"UpdateNormal","/Updater/Resources/img/en/update_normal.png"},
                {"UpdateHover","/Updater/Resources/img/en/update_hover.png"},
                {"UpdateClick","/Updater/Resources/img/en/update_click.png"},
                {"UpdateDisable","/Updater/Resources/img/en/update_disabled.png"},

                {"InstallNormal","/Updater/Resources/img/en/install_normal.png"},
                {"InstallHover","/Updater/Resources/img/en/install_hover.png"},
                {"InstallClick","/Updater/Resources/img/en/install_click.png"},
                {"InstallDisable","/Updater/Resources/img/en/install_disabled.png"},

                {"PlayNormal","/Updater/Resources/img/en/play_normal.png"},
                {"PlayHover","/Updater/Resources/img/en/play_hover.png"},
                {"PlayClick","/Updater/Resources/img/en/play_click.png"},
                {"PlayDisable","/Updater/Resources/img/en/play_disabled.png"},

                {"CancelNormal","/Updater/Resources/img/en/cancel_normal.png"},
                {"CancelHover","/Updater/Resources/img/en/cancel_hover.png"},
                {"CancelClick","/Updater/Resources/img/en/cancel_click.png"},
                {"CancelDisable","/Updater/Resources/img/en/cancel_disabled.png"},

                {"ConfirmNormal_Btn_UI","/Updater/Resources/img/en/confirm_normal.png"},
                {"ConfirmHover_Btn_UI","/Updater/Resources/img/en/confirm_hover.png"},
                {"ConfirmClick_Btn_UI","/Updater/Resources/img/en/confirm_click.png"},
                {"ConfirmDisable_Btn_UI","/Updater/Resources/img/en/confirm_disabled.png"},

                {"RegSADeactive_Btn_UI","/Updater/Resources/img/en/RegSADeActive.png"},
                {"RegSAActive_Btn_UI","/Updater/Resources/img/en/RegSAActive.png"},
                {"RegEUDeactive_Btn_UI","/Updater/Resources/img/en/RegEUDeActive.png" },
                {"RegEUActive_Btn_UI","/Updater/Resources/img/en/RegEUActive.png" },

                {"RepairNormal_Btn_UI","/Updater/Resources/img/en/repair_normal.png"},
                {"RepairHover_Btn_UI","/Updater/Resources/img/en/repair_hover.png"},
                {"RepairClick_Btn_UI","/Updater/Resources/img/en/repair_click.png"},
                {"RepairDisable_Btn_UI","/Updater/Resources/img/en/repair_disabled.png"},

                {"SaveNormal_Btn_UI","/Updater/Resources/img/en/save_normal.png"},
                {"SaveHover_Btn_UI","/Updater/Resources/img/en/save_hover.png"},
                {"SaveClick_Btn_UI","/Updater/Resources/img/en/save_click.png"},
                {"SaveDisable_Btn_UI","/Updater/Resources/img/en/save_disabled.png"},

                {"CancleSettingsNormal_Btn_UI","/Updater/Resources/img/en/BTN_cancel_settings_normal.png"},
                {"CancleSettingsHover_Btn_UI","/Updater/Resources/img/en/BTN_cancel_settings_hover.png"},
                {"CancleSettingsClick_Btn_UI","/Updater/Resources/img/en/BTN_cancel_settings_click.png"},

                {"MenuAboutNormal_Btn_UI","/Updater/Resources/img/en/about_project_normal.png"},
                {"MenuAboutHover_Btn_UI","/Updater/Resources/img/en/about_project_hover.png"},
                {"MenuAboutClick_Btn_UI","/Updater/Resources/img/en/about_project_click.png"},
                {"MenuAboutDisable_Btn_UI","/Updater/Resources/img/en/about_project_disabled.png"},

                {"MenuAccPanelNormal_Btn_UI","/Updater/Resources/img/en/account_panel_normal.png"},
                {"MenuAccPanelHover_Btn_UI","/Updater/Resources/img/en/account_panel_hover.png"},
                {"MenuAccPanelClick_Btn_UI","/Updater/Resources/img/en/account_panel_click.png"},
                {"MenuAccPanelDisable_Btn_UI","/Updater/Resources/img/en/account_panel_disabled.png"},

                {"MenuPatchNotesNormal_Btn_UI","/Updater/Resources/img/en/path_notes_normal.png"},
                {"MenuPatchNotesHover_Btn_UI","/Updater/Resources/img/en/path_notes_hover.png"},
                {"MenuPatchNotesClick_Btn_UI","/Updater/Resources/img/en/path_notes_click.png"},
                {"MenuPatchNotesDisable_Btn_UI","/Updater/Resources/img/en/path_notes_disabled.png"},
                
                {"Online_UI","/Updater/Resources/img/en/Status_Online.png"},
                {"Offline_UI","/Updater/Resources/img/en/Status_Offline.png"},
                {"Gmonly_UI","/Updater/Resources/img/en/Status_GmOnly.png"},
                {"Soon_UI","/Updater/Resources/img/en/Status_Soon.png"},

                {"En","English"},
                {"Ru","Russian"},
                {"Es","Spanish"},
                {"Kr","Korean"},

                {"ChooseYourRegion_UI","Choose Your Region"},
                {"Region_UI","Region"},
                {"Language_UI","Language"},
                {"Game_UI","Game"},
                {"Launcher_UI","Launcher"},
                {"GamePath_UI","Game Folder"},
                {"ChooseFolder_UI","Choose Folder"},
                {"Troubleshooting_UI","Troubleshooting"},
                {"Settings_UI","Settings"},
                {"RepairClient_UI","Repair Client"},
                {"Performance_UI","Performance"},
                {"WorkThreads_UI","Work Threads"},
                
                {"SelfUpdate_Str_UI","New version of the Launcher is available"},
                {"UpdateNotFoud_Str_UI","Update not found, self update canceled"},
                {"InfoTextUnpack_Str_UI","Extracting" },
                {"InfoTextCheckFilesForInstall_Str_UI","Checking the install files..."},
                {"InfoTextCheckFilesForUpdate_Str_UI","Checking the update files..."},
                {"InfoTextDownloadFiles_Str_UI","Download Files"},
                {"InfoFullSpeed_Str_UI","{0}/s"},
                {"InfoFullProgress_Str_UI","{0} of {1}"},
                {"InfoFullTimeMin_Str_UI",", {0} min. left."},
                {"InfoFullTimeSec_Str_UI",", {0} sec. left."}
            };
        }
    }
}
