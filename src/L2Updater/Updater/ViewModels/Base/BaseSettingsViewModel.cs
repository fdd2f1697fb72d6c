/*
 * Base view model for the settings screen: UI language, game language, region and save folder.
 * Initialize fills the two language lists from fixed sets and selects the items stored in SettApp.
 * It also maps the stored region to the two flags, defaulting to Eu, and copies the save path.
 * Changing the UI language switches the LocalizationManager, then raises name changes on every
 * language item so bound lists show the new translations. CurrentRegion turns the two flags back
 * into a region.
 */
using L2Updater.Updater.Models;
using L2Updater.Updater.ViewModels.Items;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Updater.Models;
using Updater.ViewModels;
using Updater.ViewModels.Base;

namespace L2Updater.Updater.ViewModels.Base
{
    public class BaseSettingsViewModel: ViewModelBase
    {
        protected LocalizationManager _localResolver;
        protected bool _isSa;
        protected bool _isEu;
        protected LangViewModel _langUiItem;
        protected LangViewModel _langGameItem;
        protected string _savedPath;

        public SettingsApp SettApp { get; set; }

        public ObservableCollection<LangViewModel> LangsUi { get; set; }

        public ObservableCollection<LangViewModel> LangsGame { get; set; }

        public LocalizationManager LocalResolver
        {
            get => _localResolver;
            set => SetProperty(ref _localResolver, value);
        }

        /// <summary>
        /// On a real change, this switches localization and refreshes every item's Name in both
        /// lists, then calls RaiseChangeLang. It must not be set before Initialize, because it
        /// enumerates LangsUi and LangsGame.
        /// </summary>
        public LangViewModel CurrentLangUiItem
        {
            get => _langUiItem;
            set
            {
                if (SetProperty(ref _langUiItem, value))
                {
                    _localResolver.SetLocalization(BaseLang.ToKey(value.Lang), _localResolver.GetMainFormButtonsForIgnore());

                    foreach (var item in LangsUi)
                    {
                        item.ChangeLang();
                    }
                    foreach (var item in LangsGame)
                    {
                        item.ChangeLang();
                    }

                    // The two selected items are also notified directly, so their shown names
                    // update even though they are already in the lists.
                    _langUiItem?.ChangeLang();
                    _langGameItem?.ChangeLang();

                    RaiseChangeLang();
                }
            }
        }

        /// <summary>
        /// Hook that runs after a UI language change. Derived classes can add more refreshes.
        /// </summary>
        public virtual void RaiseChangeLang()
        {
            CurrentLangGameItem?.ChangeLang();
        }

        public LangViewModel CurrentLangGameItem
        {
            get => _langGameItem;
            set => SetProperty(ref _langGameItem, value);
        }

        public bool IsSa
        {
            get => _isSa;
            set => SetProperty(ref _isSa, value);
        }

        public bool IsEu
        {
            get => _isEu;
            set => SetProperty(ref _isEu, value);
        }

        public string SavedPath
        {
            get => _savedPath;
            set => SetProperty(ref _savedPath, value);
        }

        public BaseSettingsViewModel(SettingsApp sett, LocalizationManager localResolver)
        {
            _localResolver = localResolver;
            SettApp = sett;
        }

        public virtual void Initialize()
        {
            LangsUi = new ObservableCollection<LangViewModel>();
            LangsGame = new ObservableCollection<LangViewModel>();

            FillCollection(LangsUi, BuildListForUi());
            FillCollection(LangsGame, BuildListForGame());

            // First() throws InvalidOperationException if the stored language is not in the list.
            // For example, a stored LangGame of Es throws, because the game list has no Es.
            CurrentLangUiItem = LangsUi.Where(x => x.Lang == SettApp.LangUi).First();
            CurrentLangGameItem = LangsGame.Where(x => x.Lang == SettApp.LangGame).First();

            IsSa = SettApp.Region == Regions.Sa;
            IsEu = SettApp.Region == Regions.Eu;

            // If the stored region is neither Sa nor Eu, Eu is selected.
            if (!IsSa && !IsEu) IsEu = true;

            SavedPath = SettApp.SavedPath;
        }

        /// <summary>
        /// SavedPath changes only when the folder dialog returns OK.
        /// </summary>
        public void ChooseSavedPathClick()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            var dialogRes = dialog.ShowDialog();
            if (dialogRes == DialogResult.OK)
            {
                SavedPath = dialog.SelectedPath;
            }
        }

        public void FillCollection(ObservableCollection<LangViewModel> coll, List<LangViewModel> list)
        {
            foreach (var item in list)
            {
                coll.Add(item);
            }
        }

        /// <summary>
        /// Four UI languages are offered, in this order.
        /// </summary>
        public List<LangViewModel> BuildListForUi()
        {
            var res = new List<LangViewModel>();
            res.Add(BuildLangViewModel(Languages.En));
            res.Add(BuildLangViewModel(Languages.Ru));
            res.Add(BuildLangViewModel(Languages.Es));
            res.Add(BuildLangViewModel(Languages.Kr));
            return res;
        }

        /// <summary>
        /// The game list has only three languages and leaves out Es.
        /// </summary>
        public List<LangViewModel> BuildListForGame()
        {
            var res = new List<LangViewModel>();
            res.Add(BuildLangViewModel(Languages.En));
            res.Add(BuildLangViewModel(Languages.Ru));
            res.Add(BuildLangViewModel(Languages.Kr));
            return res;
        }

        private LangViewModel BuildLangViewModel(Languages lang)
        {
            var m = new LangViewModel(_localResolver);
            m.Lang = lang;
            m.Name = _localResolver.Lang(m.Lang);
            return m;
        }

        /// <summary>
        /// Eu wins if both flags are set, and Eu is also the result when neither is set.
        /// </summary>
        public Regions CurrentRegion()
        {
            if (IsEu) return Regions.Eu;
            else if (IsSa) return Regions.Sa;
            else return Regions.Eu;
        }
        
    }
}
