/*
 * Supplies the Russian table. The constructor fills the inherited dictionary with button images
 * from /Updater/Resources/img/ru/, region and status images from the shared img/en folder, Russian
 * names for the languages, and Russian interface texts and format strings. LocalizationManager
 * creates the table once, stores it under Key and reads from it through L whenever Russian is the
 * current table.
 */
using System.Collections.Generic;

namespace Updater.ViewModels
{
    /// <summary>
    /// The key set has to match the other tables entry for entry. LocalizationManager resolves each
    /// property by its own name, and a missing key returns "No translate:" plus that name instead
    /// of a path or a text.
    /// </summary>
    public class Ru : BaseLang
    {
        /// <summary>
        /// Matches BaseLang.ru, so ToKey(Languages.Ru) yields the string this table was registered
        /// with; changing one without the other makes switching to Russian throw
        /// KeyNotFoundException.
        /// </summary>
        public const string Key = "ru";

        /// <summary>
        /// Must assign _texts, since BaseLang.L calls ContainsKey on it without a null check; a
        /// repeated key in the initializer throws ArgumentException while LocalizationManager is
        /// being constructed.
        /// </summary>
        public Ru()
        {
            // Word order differs by language, which is why the placeholder position lives in the
            // string. "{0} из {1}" with 3 and 10 gives "3 из 10", and the time strings put {0}
            // after the word for "left", e.g. ", Осталось 5 мин.". Callers therefore need to
            // format these values rather than append numbers. Some headings, such as
            // ChooseYourRegion_UI and Settings_UI, are stored in capitals here. With this table
            // current, Lang(Languages.Es) returns the entry under the key "Es".
            _texts = new Dictionary<string, string>
            {
                {"UpdateNormal","/Updater/Resources/img/ru/update_normal.png"},
                {"UpdateHover","/Updater/Resources/img/ru/update_hover.png"},
                {"UpdateClick","/Updater/Resources/img/ru/update_click.png"},
                {"UpdateDisable","/Updater/Resources/img/ru/update_disabled.png"},

                {"InstallNormal","/Updater/Resources/img/ru/install_normal.png"},
                {"InstallHover","/Updater/Resources/img/ru/install_hover.png"},
                {"InstallClick","/Updater/Resources/img/ru/install_click.png"},
                {"InstallDisable","/Updater/Resources/img/ru/install_disabled.png"},

                {"PlayNormal","/Updater/Resources/img/ru/play_normal.png"},
                {"PlayHover","/Updater/Resources/img/ru/play_hover.png"},
                {"PlayClick","/Updater/Resources/img/ru/play_click.png"},
                {"PlayDisable","/Updater/Resources/img/ru/play_disabled.png"},

                {"CancelNormal","/Updater/Resources/img/ru/cancel_normal.png"},
                {"CancelHover","/Updater/Resources/img/ru/cancel_hover.png"},
                {"CancelClick","/Updater/Resources/img/ru/cancel_click.png"},
                {"CancelDisable","/Updater/Resources/img/ru/cancel_disabled.png"},

                {"ConfirmNormal_Btn_UI","/Updater/Resources/img/ru/confirm_normal.png"},
                {"ConfirmHover_Btn_UI","/Updater/Resources/img/ru/confirm_hover.png"},
                {"ConfirmClick_Btn_UI","/Updater/Resources/img/ru/confirm_click.png"},
                {"ConfirmDisable_Btn_UI","/Updater/Resources/img/ru/confirm_disabled.png"},

                {"RegSADeactive_Btn_UI","/Updater/Resources/img/en/RegSADeActive.png"},
                {"RegSAActive_Btn_UI","/Updater/Resources/img/en/RegSAActive.png"},
                {"RegEUDeactive_Btn_UI","/Updater/Resources/img/en/RegEUDeActive.png" },
                {"RegEUActive_Btn_UI","/Updater/Resources/img/en/RegEUActive.png" },

                {"RepairNormal_Btn_UI","/Updater/Resources/img/ru/repair_normal.png"},
                {"RepairHover_Btn_UI","/Updater/Resources/img/ru/repair_hover.png"},
                {"RepairClick_Btn_UI","/Updater/Resources/img/ru/repair_click.png"},
                {"RepairDisable_Btn_UI","/Updater/Resources/img/ru/repair_disabled.png"},

                {"SaveNormal_Btn_UI","/Updater/Resources/img/ru/save_normal.png"},
                {"SaveHover_Btn_UI","/Updater/Resources/img/ru/save_hover.png"},
                {"SaveClick_Btn_UI","/Updater/Resources/img/ru/save_click.png"},
                {"SaveDisable_Btn_UI","/Updater/Resources/img/ru/save_disabled.png"},

                {"CancleSettingsNormal_Btn_UI","/Updater/Resources/img/ru/BTN_cancel_settings_normal.png"},
                {"CancleSettingsHover_Btn_UI","/Updater/Resources/img/ru/BTN_cancel_settings_hover.png"},
                {"CancleSettingsClick_Btn_UI","/Updater/Resources/img/ru/BTN_cancel_settings_click.png"},

                {"MenuAboutNormal_Btn_UI","/Updater/Resources/img/ru/about_project_normal.png"},
                {"MenuAboutHover_Btn_UI","/Updater/Resources/img/ru/about_project_hover.png"},
                {"MenuAboutClick_Btn_UI","/Updater/Resources/img/ru/about_project_click.png"},
                {"MenuAboutDisable_Btn_UI","/Updater/Resources/img/ru/about_project_disabled.png"},

                {"MenuAccPanelNormal_Btn_UI","/Updater/Resources/img/ru/account_panel_normal.png"},
                {"MenuAccPanelHover_Btn_UI","/Updater/Resources/img/ru/account_panel_hover.png"},
                {"MenuAccPanelClick_Btn_UI","/Updater/Resources/img/ru/account_panel_click.png"},
                {"MenuAccPanelDisable_Btn_UI","/Updater/Resources/img/ru/account_panel_disabled.png"},

                {"MenuPatchNotesNormal_Btn_UI","/Updater/Resources/img/ru/path_notes_normal.png"},
                {"MenuPatchNotesHover_Btn_UI","/Updater/Resources/img/ru/path_notes_hover.png"},
                {"MenuPatchNotesClick_Btn_UI","/Updater/Resources/img/ru/path_notes_click.png"},
                {"MenuPatchNotesDisable_Btn_UI","/Updater/Resources/img/ru/path_notes_disabled.png"},


                {"Online_UI","/Updater/Resources/img/en/Status_Online.png"},
                {"Offline_UI","/Updater/Resources/img/en/Status_Offline.png"},
                {"Gmonly_UI","/Updater/Resources/img/en/Status_GmOnly.png"},
                {"Soon_UI","/Updater/Resources/img/en/Status_Soon.png"},

                {"En","Английский"},
                {"Ru","Русский"},
                {"Es","Испанский"},
                {"Kr","Корейский"},

                {"ChooseYourRegion_UI","ВЫБЕРИТЕ РЕГИОН"},
                {"Region_UI","Регион"},
                {"Language_UI","Язык"},
                {"Game_UI","Игры"},
                {"Launcher_UI","Лаунчера"},
                {"GamePath_UI","Папка установки"},
                {"ChooseFolder_UI","Указать путь"},
                {"Troubleshooting_UI","Устранение неисправностей"},
                {"Settings_UI","НАСТРОЙКИ"},
                {"RepairClient_UI","Восстановление клиента"},
                {"Performance_UI","Производительность"},
                {"WorkThreads_UI","Активные потоки"},
                
                {"SelfUpdate_Str_UI","Доступна новая версия лаунчера"},
                {"UpdateNotFoud_Str_UI","Обновление не найдено, самообновление прекращено"},
                {"InfoTextUnpack_Str_UI","Распаковка" },
                {"InfoTextCheckFilesForInstall_Str_UI","Проверка файлов установки..."},
                {"InfoTextCheckFilesForUpdate_Str_UI","Проверка файлов обновления..."},
                {"InfoTextDownloadFiles_Str_UI","Загрузка файлов"},
                {"InfoFullSpeed_Str_UI","{0}/с"},
                {"InfoFullProgress_Str_UI","{0} из {1}"},
                {"InfoFullTimeMin_Str_UI",", Осталось {0} мин."},
                {"InfoFullTimeSec_Str_UI",", Осталось {0} сек."}
            };

        }
    }
}
