/*
 * List item for a language whose shown name follows the current UI language.
 */
using Updater.Models;
using Updater.ViewModels;
using Updater.ViewModels.Base;

namespace L2Updater.Updater.ViewModels.Items
{
    public class LangViewModel: ViewModelBase
    {
        private string _name;

        private LocalizationManager _localResolver;

        public Languages Lang { get; set; }

        public string Name 
        { 
            // The getter asks the resolver on every read, so the name always matches the current
            // UI language.
            get => _localResolver.Lang(Lang);
            set => SetProperty(ref _name, value);
        }

        public LangViewModel(LocalizationManager localResolver)
        {
            _localResolver = localResolver;
        }

        /// <summary>
        /// Tells bindings to read Name again after the UI language changes.
        /// </summary>
        public void ChangeLang()
        {
            RaisePropertyChanged(nameof(Name));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
