/*
 * Supplies the Korean resource table for the updater UI. Kr derives from BaseLang and, when
 * constructed, fills the `_texts` dictionary, which it does not declare itself. Image entries map
 * each button's normal, hover, click and disabled states, and each server status badge, to
 * resource paths. Text entries map language names, settings labels and download or progress
 * messages to Korean strings, some of which are format templates with numbered placeholders.
 */
using System.Collections.Generic;

namespace Updater.ViewModels
{
    /// <summary>
    /// Kr adds only the `Key` constant and a constructor. Everything else an instance can do comes
    /// from BaseLang, so Kr differs from other BaseLang subclasses only in its table contents.
    /// </summary>
    public class Kr : BaseLang
    {
        #region Field

        /// <summary>
        /// Identifier for this language. It is lowercase "kr", while the table's own display-name
        /// entry uses the key "Kr". As a const, its value is copied into any assembly that
        /// references it at compile time, so changing it means rebuilding those assemblies too.
        /// </summary>
        public const string Key = "kr";

        #endregion

        #region Constructor

        /// <summary>
        /// Every instance builds its own new dictionary, so instances never share a table. Changing
        /// an entry in one has no effect on another.
        /// </summary>
        public Kr()
        {
            // The base constructor runs before this body, so this assignment replaces any
            // dictionary BaseLang may have placed in `_texts`. The collection initializer calls
            // Add once per pair, so a repeated key throws ArgumentException when Kr is
            // constructed. Keys are matched exactly and case-sensitively by the default comparer,
            // so each one must keep its spelling as written here. In the format templates,
            // "InfoFullProgress_Str_UI" formatted with "10 MB" and "50 MB" yields "10 MB 에서 50
            // MB". The two time entries begin with ", " and end with a period, so they read as a
            // trailing clause after other text.
            _texts = new Dictionary<string, string>
            {
                // img
                { "UpdateNormal", "/Updater/Resources/img/en/update_normal.png" },
                { "UpdateHover", "/Updater/Resources/img/en/update_hover.png" },
                { "UpdateClick", "/Updater/Resources/img/en/update_click.png" },
                { "UpdateDisable", "/Updater/Resources/img/en/update_disabled.png" },

                { "InstallNormal", "/Updater/Resources/img/en/install_normal.png" },
                { "InstallHover", "/Updater/Resources/img/en/install_hover.png" },
                { "InstallClick", "/Updater/Resources/img/en/install_click.png" },
                { "InstallDisable", "/Updater/Resources/img/en/install_disabled.png" },

                { "PlayNormal", "/Updater/Resources/img/en/play_normal.png" },
                { "PlayHover", "/Updater/Resources/img/en/play_hover.png" },
                { "PlayClick", "/Updater/Resources/img/en/play_click.png" },
                { "PlayDisable", "/Updater/Resources/img/en/play_disabled.png" },

                { "CancelNormal", "/Updater/Resources/img/en/cancel_normal.png" },
                { "CancelHover", "/Updater/Resources/img/en/cancel_hover.png" },
                { "CancelClick", "/Updater/Resources/img/en/cancel_click.png" },
                { "CancelDisable", "/Updater/Resources/img/en/cancel_disabled.png" },


                { "ConfirmNormal_Btn_UI", "/Updater/Resources/img/en/confirm_normal.png"},
                { "ConfirmHover_Btn_UI", "/Updater/Resources/img/en/confirm_hover.png"},
                { "ConfirmClick_Btn_UI", "/Updater/Resources/img/en/confirm_click.png"},
                { "ConfirmDisable_Btn_UI", "/Updater/Resources/img/en/confirm_disabled.png"},
                { "RegSADeactive_Btn_UI", "/Updater/Resources/img/en/RegSADeActive.png"},
                { "RegSAActive_Btn_UI", "/Updater/Resources/img/en/RegSAActive.png"},
                { "RegEUDeactive_Btn_UI", "/Updater/Resources/img/en/RegEUDeActive.png"},
                { "RegEUActive_Btn_UI", "/Updater/Resources/img/en/RegEUActive.png"},
                { "RepairNormal_Btn_UI", "/Updater/Resources/img/en/repair_normal.png"},
                { "RepairHover_Btn_UI", "/Updater/Resources/img/en/repair_hover.png"},
                { "RepairClick_Btn_UI", "/Updater/Resources/img/en/repair_click.png"},
                { "RepairDisable_Btn_UI", "/Updater/Resources/img/en/repair_disabled.png"},
                { "SaveNormal_Btn_UI", "/Updater/Resources/img/en/save_normal.png"},
                { "SaveHover_Btn_UI", "/Updater/Resources/img/en/save_hover.png"},
                { "SaveClick_Btn_UI", "/Updater/Resources/img/en/save_click.png"},
                { "SaveDisable_Btn_UI", "/Updater/Resources/img/en/save_disabled.png"},
                { "CancleSettingsNormal_Btn_UI", "/Updater/Resources/img/en/BTN_cancel_settings_normal.png"},
                { "CancleSettingsHover_Btn_UI", "/Updater/Resources/img/en/BTN_cancel_settings_hover.png"},
                { "CancleSettingsClick_Btn_UI", "/Updater/Resources/img/en/BTN_cancel_settings_click.png"},
                { "MenuAboutNormal_Btn_UI", "/Updater/Resources/img/en/about_project_normal.png"},
                { "MenuAboutHover_Btn_UI", "/Updater/Resources/img/en/about_project_hover.png"},
                { "MenuAboutClick_Btn_UI", "/Updater/Resources/img/en/about_project_click.png"},
                { "MenuAboutDisable_Btn_UI", "/Updater/Resources/img/en/about_project_disabled.png"},
                { "MenuAccPanelNormal_Btn_UI", "/Updater/Resources/img/en/account_panel_normal.png"},
                { "MenuAccPanelHover_Btn_UI", "/Updater/Resources/img/en/account_panel_hover.png"},
                { "MenuAccPanelClick_Btn_UI", "/Updater/Resources/img/en/account_panel_click.png"},
                { "MenuAccPanelDisable_Btn_UI", "/Updater/Resources/img/en/account_panel_disabled.png"},
                { "MenuPatchNotesNormal_Btn_UI", "/Updater/Resources/img/en/path_notes_normal.png"},
                { "MenuPatchNotesHover_Btn_UI", "/Updater/Resources/img/en/path_notes_hover.png"},
                { "MenuPatchNotesClick_Btn_UI", "/Updater/Resources/img/en/path_notes_click.png"},
                { "MenuPatchNotesDisable_Btn_UI", "/Updater/Resources/img/en/path_notes_disabled.png"},
                { "Online_UI", "/Updater/Resources/img/en/Status_Online.png"},
                { "Offline_UI", "/Updater/Resources/img/en/Status_Offline.png"},
                { "Gmonly_UI", "/Updater/Resources/img/en/Status_GmOnly.png"},
                { "Soon_UI", "/Updater/Resources/img/en/Status_Soon.png"},

                //korean
                { "En", "영어"},
                { "Ru", "러시아어"},
                { "Es", "스페인어"},
                { "Kr", "한국어"},

                { "ChooseYourRegion_UI", "지역 선택"},
                { "Region_UI", "지역"},
                { "Language_UI", "언어"},
                { "Game_UI", "게임"},
                { "Launcher_UI", "런처"},
                { "GamePath_UI", "게임 폴더"},
                { "ChooseFolder_UI", "폴더 선택"},
                { "Troubleshooting_UI", "문제 해결"},
                { "Settings_UI", "설정"},
                { "RepairClient_UI", "클라이언트 수리"},
                { "Performance_UI", "성능"},
                { "WorkThreads_UI", "작업 스레드"},

                { "SelfUpdate_Str_UI", "새로운 버전의 런처 사용 사능"},

                { "UpdateNotFoud_Str_UI", "업데이트를 찾을 수 없습니다.자체 업데이트가 취소되었습니다"},
                { "InfoTextUnpack_Str_UI", "적출"},
                { "InfoTextCheckFilesForInstall_Str_UI", "설치 파일 확인하는 중..."},
                { "InfoTextCheckFilesForUpdate_Str_UI", "업데이트 파일 확인하는 중..."},
                { "InfoTextDownloadFiles_Str_UI", "파일 다운로드"},
                { "InfoFullSpeed_Str_UI", "{0}/s"},
                { "InfoFullProgress_Str_UI", "{0} 에서 {1}"},
                { "InfoFullTimeMin_Str_UI", ", {0} 분 남음."},
                { "InfoFullTimeSec_Str_UI", ", {0} 초 남음."},
            };
        }

        #endregion
    }
}
