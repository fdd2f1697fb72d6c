/*
 * Supplies the Spanish table, which LocalizationManager registers under Key and serves while
 * Spanish is current. Most button images come from /Updater/Resources/img/sp/. The
 * region-selection and server-status images point into the img/en folder, which all three tables
 * shown here share. The language names and the interface texts are in Spanish.
 */
using System.Collections.Generic;

namespace Updater.ViewModels
{
    /// <summary>
    /// Holds the same key set as the English and Russian tables. A key left out here would surface
    /// as "No translate:" plus the key only while Spanish is selected, so every addition must go
    /// into every table.
    /// </summary>
    public class Es: BaseLang
    {
        /// <summary>
        /// Equal to BaseLang.es, the value ToKey returns for Languages.Es, which is how the
        /// manager's dictionary and SetLocalization find this table. SetLocalization with any
        /// string that is not registered throws KeyNotFoundException.
        /// </summary>
        public const string Key = "es";

        /// <summary>
        /// Runs once per manager, inside the LocalizationManager constructor, and must assign
        /// _texts because L dereferences it without a null check. A duplicate key would make the
        /// collection initializer throw ArgumentException, which aborts the manager's constructor.
        /// </summary>
        public Es()
        {
            // Each key pairs with a file path or text, so a Spanish asset is changed by editing
            // the path while keeping the key. Of the shared img/en entries, the four status keys
            // appear in GetMainFormButtonsForIgnore and the four RegSA/RegEU keys do not, so of
            // these two groups only the region images are raised when SetLocalization gets that
            // list. The format strings keep their placeholders, e.g. "{0} de {1}" with 3 and 10
            // gives "3 de 10".
            _texts = new Dictionary<string, string>
            {
                {"UpdateNormal","/Updater/Resources/img/sp/update_normal.png"},
                {"UpdateHover","/Updater/Resources/img/sp/update_hover.png"},
                {"UpdateClick","/Updater/Resources/img/sp/update_click.png"},
                {"UpdateDisable","/Updater/Resources/img/sp/update_disabled.png"},

                {"InstallNormal","/Updater/Resources/img/sp/install_normal.png"},
                {"InstallHover","/Updater/Resources/img/sp/install_hover.png"},
                {"InstallClick","/Updater/Resources/img/sp/install_click.png"},
                {"InstallDisable","/Updater/Resources/img/sp/install_disabled.png"},

                {"PlayNormal","/Updater/Resources/img/sp/play_normal.png"},
                {"PlayHover","/Updater/Resources/img/sp/play_hover.png"},
                {"PlayClick","/Updater/Resources/img/sp/play_click.png"},
                {"PlayDisable","/Updater/Resources/img/sp/play_disabled.png"},

                {"CancelNormal","/Updater/Resources/img/sp/cancel_normal.png"},
                {"CancelHover","/Updater/Resources/img/sp/cancel_hover.png"},
                {"CancelClick","/Updater/Resources/img/sp/cancel_click.png"},
                {"CancelDisable","/Updater/Resources/img/sp/cancel_disabled.png"},

                {"ConfirmNormal_Btn_UI","/Updater/Resources/img/sp/confirm_normal.png"},
                {"ConfirmHover_Btn_UI","/Updater/Resources/img/sp/confirm_hover.png"},
                {"ConfirmClick_Btn_UI","/Updater/Resources/img/sp/confirm_click.png"},
                {"ConfirmDisable_Btn_UI","/Updater/Resources/img/sp/confirm_disabled.png"},

              
                {"RegSADeactive_Btn_UI","/Updater/Resources/img/en/RegSADeActive.png"},
                {"RegSAActive_Btn_UI","/Updater/Resources/img/en/RegSAActive.png"},
                {"RegEUDeactive_Btn_UI","/Updater/Resources/img/en/RegEUDeActive.png" },
                {"RegEUActive_Btn_UI","/Updater/Resources/img/en/RegEUActive.png" },

                {"RepairNormal_Btn_UI","/Updater/Resources/img/sp/repair_normal.png"},
                {"RepairHover_Btn_UI","/Updater/Resources/img/sp/repair_hover.png"},
                {"RepairClick_Btn_UI","/Updater/Resources/img/sp/repair_click.png"},
                {"RepairDisable_Btn_UI","/Updater/Resources/img/sp/repair_disabled.png"},

                {"SaveNormal_Btn_UI","/Updater/Resources/img/sp/save_normal.png"},
                {"SaveHover_Btn_UI","/Updater/Resources/img/sp/save_hover.png"},
                {"SaveClick_Btn_UI","/Updater/Resources/img/sp/save_click.png"},
                {"SaveDisable_Btn_UI","/Updater/Resources/img/sp/save_disabled.png"},

                {"CancleSettingsNormal_Btn_UI","/Updater/Resources/img/sp/BTN_cancel_settings_normal.png"},
                {"CancleSettingsHover_Btn_UI","/Updater/Resources/img/sp/BTN_cancel_settings_hover.png"},
                {"CancleSettingsClick_Btn_UI","/Updater/Resources/img/sp/BTN_cancel_settings_click.png"},

                {"MenuAboutNormal_Btn_UI","/Updater/Resources/img/sp/about_project_normal.png"},
                {"MenuAboutHover_Btn_UI","/Updater/Resources/img/sp/about_project_hover.png"},
                {"MenuAboutClick_Btn_UI","/Updater/Resources/img/sp/about_project_click.png"},
                {"MenuAboutDisable_Btn_UI","/Updater/Resources/img/sp/about_project_disabled.png"},

                {"MenuAccPanelNormal_Btn_UI","/Updater/Resources/img/sp/account_panel_normal.png"},
                {"MenuAccPanelHover_Btn_UI","/Updater/Resources/img/sp/account_panel_hover.png"},
                {"MenuAccPanelClick_Btn_UI","/Updater/Resources/img/sp/account_panel_click.png"},
                {"MenuAccPanelDisable_Btn_UI","/Updater/Resources/img/sp/account_panel_disabled.png"},

                {"MenuPatchNotesNormal_Btn_UI","/Updater/Resources/img/sp/path_notes_normal.png"},
                {"MenuPatchNotesHover_Btn_UI","/Updater/Resources/img/sp/path_notes_hover.png"},
                {"MenuPatchNotesClick_Btn_UI","/Updater/Resources/img/sp/path_notes_click.png"},
                {"MenuPatchNotesDisable_Btn_UI","/Updater/Resources/img/sp/path_notes_disabled.png"},

                {"Online_UI","/Updater/Resources/img/en/Status_Online.png"},
                {"Offline_UI","/Updater/Resources/img/en/Status_Offline.png"},
                {"Gmonly_UI","/Updater/Resources/img/en/Status_GmOnly.png"},
                {"Soon_UI","/Updater/Resources/img/en/Status_Soon.png"},


                {"En","Inglés"},
                {"Ru","Ruso"},
                {"Es","Español"},
                {"Kr","Coreano"},

                {"ChooseYourRegion_UI","Elige tu región"},
                {"Region_UI","Región"},
                {"Language_UI","Idioma"},
                {"Game_UI","Juego"},
                {"Launcher_UI","Launcher"},
                {"GamePath_UI","Carpeta de Juego"},
                {"ChooseFolder_UI","Elegir carpeta"},
                {"Troubleshooting_UI","Solución de problemas"},
                {"Settings_UI","Configuración"},
                {"RepairClient_UI","Reparar Cliente"},
                {"Performance_UI","Rendimiento"},
                {"WorkThreads_UI","Hilos de trabajo"},

                {"SelfUpdate_Str_UI","Hay una nueva versión del Launcher disponible"},
                {"UpdateNotFoud_Str_UI","Actualización no encontrada, actualización automática cancelada"},
                {"InfoTextUnpack_Str_UI","Extrayendo" },
                {"InfoTextCheckFilesForInstall_Str_UI","Comprobando los archivos de instalación..."},
                {"InfoTextCheckFilesForUpdate_Str_UI","Comprobando los archivos de actualización..."},
                {"InfoTextDownloadFiles_Str_UI","Descargar archivos"},
                {"InfoFullSpeed_Str_UI","{0}/s"},
                {"InfoFullProgress_Str_UI","{0} de {1}"},
                {"InfoFullTimeMin_Str_UI",", {0} min. restantes"},
                {"InfoFullTimeSec_Str_UI",", {0} sec. restantes"}
                
            };

        }
    }
}
