using System;
using System.ComponentModel;
using System.Windows;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// Base of the view models: property change notification, the window a view model belongs to,
    /// and Dispose, which hands over to OnDispose.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        protected Window ViewObj;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Throws when this object has no public property of that name.
        /// </summary>
        public void VerifyPropertyName(string propertyName)
        {
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
                throw new ArgumentException("Invalid property name: " + propertyName);
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }

    /// <summary>
    /// Base of the view models of a tab or window.
    /// </summary>
    public abstract class WorkspaceViewModel : ViewModelBase
    {
    }
}
