/*
 * Region buttons for a settings view. Each click passes its region to the SettingsViewModel in
 * DataContext, so DataContext must be set before any click or the handler throws.
 */
using L2Updater.Updater.Models;
using L2Updater.Updater.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Updater.Views
{
    public partial class RegionChoice : UserControl
    {
        public RegionChoice()
        {
            InitializeComponent();
        }

        private void Sa_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsViewModel)DataContext).SelectRegion(Regions.Sa);
        }

        private void Eu_Click(object sender, RoutedEventArgs e)
        {
            ((SettingsViewModel)DataContext).SelectRegion(Regions.Eu);
        }
    }
}
