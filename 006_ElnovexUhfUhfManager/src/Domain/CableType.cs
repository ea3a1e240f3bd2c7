/*
 * Bindable description of a cable type (name, length and loss), where each property raises
 * PropertyChanged only when the assigned value differs from the stored one. The second constructor
 * copies a Configuration.CableType through those setters and sets the public isCustom field
 * directly, without notification.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public class CableType : INotifyPropertyChanged
    {
        private string typeName;
        /// <summary>
        /// Held as text; the constructor formats the configured number with the current culture, so
        /// 1.5 becomes "1,5" under a culture whose decimal separator is a comma.
        /// </summary>
        private string length;
        private double loss;
        public Boolean isCustom;
        
        #region IMPLEMENTATION OF INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public CableType()
        {
        }

        public CableType(global::Elnovex.Uhf.UhfManager.Configuration.CableType cableType)
        {
            TypeName = cableType.Name;
            Length = cableType.Length.ToString(CultureInfo.CurrentCulture);
            Loss = cableType.Loss;
            isCustom = cableType.isCustom;
        }

        public string TypeName
        {
            get { return typeName; }
            set
            {
                // String equality compares content, so assigning an equal string from another
                // source raises nothing.
                if (value == typeName)
                    return;
                typeName = value;
                RaisePropertyChanged("TypeName");
            }
        }

        public string Length
        {
            get { return length; }
            set
            {
                if (value == length)
                    return;
                length = value;
                RaisePropertyChanged("Length");
            }
        }

        public double Loss
        {
            get { return loss; }
            set
            {
                if (value == loss)
                    return;
                loss = value;
                RaisePropertyChanged("Loss");
            }
        }
        
        #region Implementation of INotifyPropertyChanged

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
