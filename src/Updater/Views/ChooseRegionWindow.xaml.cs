using L2Updater.Updater.ViewModels;
using System.Windows;
using Updater.ViewModels;

namespace Updater.Views
{
    /// <summary>
    /// First start: the player chooses the region before the main window uses it.
    /// </summary>
    public partial class ChooseRegionWindow : Window
    {
        private readonly MainViewModel _vm;
        private readonly SettingsViewModel _settings;

        public ChooseRegionWindow(MainViewModel vm)
        {
            InitializeComponent();
            _vm = vm;
            _settings = vm.CreateSettings();
            DataContext = _settings;
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            _vm.ConfirmRegion(_settings);
            Close();
        }
    }
}
