/*
 * View model for one game server tile: key, images, name, description, status badge and flags.
 * CreateGameViewModel copies a ServerModel and tags it with a region. SetupStatus then asks
 * StatusLinksManager for a status image and shows the badge only when one is returned.
 */
using L2Updater.Updater.DataContractModels;
using L2Updater.Updater.Models;
using L2Updater.Updater.StatusLinks;
using System.Windows;
using Updater.ViewModels;
using Updater.ViewModels.Base;

namespace L2Updater.Updater.ViewModels.Items
{
    public class GameViewModel: ViewModelBase
    {
        private string _gameKey;
        private string _gameStatus;
        private string _gameImage;
        private string _gameImageHov;
        private string _serverName;
        private string _serverAbout;
        private bool _isChecked;
        private Visibility _statusVisibility;

        public string GameKey
        { 
            get => _gameKey; 
            set => SetProperty(ref _gameKey, value); 
        }

        public string GameStatus
        { 
            get => _gameStatus; 
            set => SetProperty(ref _gameStatus, value); 
        }

        public string GameImage
        { 
            get => _gameImage; 
            set => SetProperty(ref _gameImage, value); 
        }

        public string GameImageHov
        { 
            get => _gameImageHov; 
            set => SetProperty(ref _gameImageHov, value); 
        }

        public string ServerName
        { 
            get => _serverName; 
            set => SetProperty(ref _serverName, value); 
        }

        public string ServerAbout
        { 
            get => _serverAbout; 
            set => SetProperty(ref _serverAbout, value); 
        }

        public bool IsChecked
        { 
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public Visibility GameStatusVisible
        { 
            get => _statusVisibility; 
            set => SetProperty(ref _statusVisibility, value); 
        }

        public string ClientKey { get; set; }

        public Regions Region { get; set; }

        public string ServerKey { get; set; }

        public string GameServerId { get; set; }

        /// <summary>
        /// GameKey is the region name, an underscore and the server name. For example, Eu with
        /// "Alpha" gives "Eu_Alpha". The status starts as an offline image that stays hidden until
        /// SetupStatus finds a link.
        /// </summary>
        public static GameViewModel CreateGameViewModel(ServerModel srv, Regions region, LocalizationManager loc)
        {
            var vm = new GameViewModel()
            {
                GameKey = region + "_" + srv.Name,
                GameStatus = "/Updater/Resources/img/en/Status_Offline.png",
                GameImage = srv.Image,
                GameImageHov = srv.ImageHov,

                ServerKey = srv.ServerKey,
                ServerName = srv.Name,
                ServerAbout = srv.About,

                ClientKey = srv.ClientKey,

                Region = region,
                IsDefault = srv.IsDefault,
                IsDev = srv.IsDev,

                GameStatusVisible = Visibility.Hidden,

                GameServerId = srv.GameServerId
            };

            vm.SetupStatus(loc);

            return vm;
        }

        public void SetupStatus(LocalizationManager loc)
        {
            // An empty or null image hides the badge and leaves the previous GameStatus value in
            // place.
            var statusImage = StatusLinksManager.GetImage(GameServerId, loc);

            if (string.IsNullOrEmpty(statusImage))
            {
                GameStatusVisible = Visibility.Hidden;
            }
            else
            {
                GameStatusVisible = Visibility.Visible;
                GameStatus = statusImage;
            }
        }

        /// <summary>
        /// Both flags are false unless the server model sets them.
        /// </summary>
        public bool IsDefault { get; set; } = false;

        public bool IsDev { get; set; } = false;
    }
}
