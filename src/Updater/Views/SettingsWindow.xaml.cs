using L2Updater.Updater.ViewModels;
using System.Windows;
using Updater.ViewModels;

namespace Updater.Views
{
    /// <summary>
    /// The settings window: Save stores and applies the settings; Cancel, or closing the window,
    /// puts the saved language back.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        private readonly MainViewModel _vm;
        private readonly SettingsViewModel _settings;
        private bool _saved;

        public SettingsWindow(MainViewModel vm)
        {
            InitializeComponent();
            _vm = vm;
            _settings = vm.CreateSettings();
            DataContext = _settings;
            Closed += (s, e) =>
            {
                if (!_saved) _vm.CancelSettings();
            };
        }

        private void ChooseFolder_Click(object sender, RoutedEventArgs e)
        {
            _settings.ChooseSavedPathClick();
        }

        /// <summary>
        /// Closes the window unsaved before the repair, so no setting changes while it runs.
        /// </summary>
        private void Repair_Click(object sender, RoutedEventArgs e)
        {
            Close();
            _vm.Repair();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            _vm.SaveSettings(_settings);
            _saved = true;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
