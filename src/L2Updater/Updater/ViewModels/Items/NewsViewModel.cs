/*
 * View model for one RSS news item, with a title, a body, a link and a checked state for the view.
 */
using L2Updater.Updater.RssNews;
using Updater.ViewModels.Base;

namespace L2Updater.Updater.ViewModels.Items
{
    public class NewsViewModel: ViewModelBase
    {
        private string _title;
        private string _body;
        private bool _isChecked;

        public string Title
        { 
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Body
        { 
            get => _body;
            set => SetProperty(ref _body, value);
        }

        public bool IsChecked
        { 
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public string Link { get; set; }

        /// <summary>
        /// Copies Title and Link directly, and maps Content to Body.
        /// </summary>
        public static NewsViewModel CreateViewModel(RssNewsModel model)
        {
            var vm = new NewsViewModel()
            {
                Title = model.Title,
                Body = model.Content,
                Link = model.Link
            };

            return vm;
        }
    }
}
