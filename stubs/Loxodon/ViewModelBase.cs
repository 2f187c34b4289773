// Stand-in for Loxodon.Framework.ViewModels: the notifying base class of the game's view models.
using System.Collections.Generic;
using System.ComponentModel;

namespace Loxodon.Framework.ViewModels
{
    /// <summary>A view model that tells bindings when one of its properties changed.</summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises PropertyChanged for the name, whether or not the value changed.</summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Stores the value and raises PropertyChanged, unless it equals the stored one; tells whether it stored.</summary>
        protected bool Set<T>(ref T field, T newValue, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue)) return false;
            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
