/*
 * Base for view models that raise PropertyChanged; SetProperty stores a new value and notifies
 * under the caller's property name, which CallerMemberName supplies.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Updater.ViewModels.Base
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns false and raises nothing when the value is unchanged.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            // The default comparer is used, so an equal string or value counts as unchanged.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            // The field is set before raising, so handlers that read the property see the new
            // value.
            field = value;
            RaisePropertyChanged(name);
            return true;
        }

        public void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
