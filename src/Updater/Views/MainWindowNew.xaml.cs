/*
 * Hosts the launcher's main view model and forwards button and menu clicks to it. The constructor
 * builds the view model from the application folder and an update-config address, which comes from
 * app settings or else the built-in fallback. Loaded then shows the region dialog when needed and
 * starts the view model, and Closed shuts it down. News clicks skip the view model and open the
 * item's link directly.
 */
using L2Updater.Updater.GameClients;
using L2Updater.Updater.ViewModels.Items;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows;
using Updater.ViewModels;

namespace Updater.Views
{
    /// <summary>
    /// The launcher's main window: its Click handlers call the view model. On a first start the
    /// region is chosen before the view model starts.
    /// </summary>
    public partial class MainWindowNew : Window
    {
        private readonly MainViewModel _vm;

        public MainWindowNew()
        {
            InitializeComponent();
            var configUrl = ConfigurationManager.AppSettings["UpdateConfigUrl"] ?? GameClientManager._udateConfigUrl;
            _vm = new MainViewModel(AppDomain.CurrentDomain.BaseDirectory, configUrl);
            DataContext = _vm;
            Loaded += (s, e) =>
            {
                // ShowDialog blocks until the region window closes, so the region is confirmed
                // before Start runs.
                if (_vm.IsFirstStart) new ChooseRegionWindow(_vm) { Owner = this }.ShowDialog();
                _vm.Start();
            };
            Closed += (s, e) => _vm.Close();
        }

        private void MainButton_Click(object sender, RoutedEventArgs e)
        {
            _vm.MainButtonClick();
        }

        private void Game_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext must be a GameViewModel, or the cast throws
            // InvalidCastException.
            _vm.SelectGame((GameViewModel)((FrameworkElement)sender).DataContext);
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            _vm.OpenLink("About");
        }

        private void AccPanel_Click(object sender, RoutedEventArgs e)
        {
            _vm.OpenLink("AccPanel");
        }

        private void PatchNotes_Click(object sender, RoutedEventArgs e)
        {
            _vm.OpenLink("PatchNotes");
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            // The game folder and clients stay as they are while a download runs.
            if (_vm.State == GameState.CAN_CANCEL) return;
            new SettingsWindow(_vm) { Owner = this }.ShowDialog();
        }

        private void News_Click(object sender, RoutedEventArgs e)
        {
            var link = ((NewsViewModel)((FrameworkContentElement)sender).DataContext).Link;
            // An empty or missing link is skipped rather than passed to Process.Start.
            if (!string.IsNullOrEmpty(link)) Process.Start(link);
        }
    }
}
