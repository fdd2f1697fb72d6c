using L2Updater.Updater.Models;
using L2Updater.Updater.ViewModels.Base;
using Updater.ViewModels;

namespace L2Updater.Updater.ViewModels
{
    /// <summary>
    /// The settings window's state: the base settings plus the work-thread count that
    /// DownloadManager takes. Nothing reaches SettingsApp until the main view model saves it.
    /// </summary>
    public class SettingsViewModel : BaseSettingsViewModel
    {
        private int _workThreads;

        public int WorkThreads
        {
            get => _workThreads;
            set => SetProperty(ref _workThreads, value);
        }

        public SettingsViewModel(SettingsApp sett, LocalizationManager localResolver) : base(sett, localResolver)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            WorkThreads = SettApp.WorkThreads;
        }

        public void SelectRegion(Regions region)
        {
            IsSa = region == Regions.Sa;
            IsEu = region == Regions.Eu;
        }
    }
}
