/*
 * Holds the display state of one block-size entry: its name, the enabled and selected flags, and
 * the chosen BlockSize. Each setter stores a new value and passes the property's name to
 * OnPropertyChanged, skipping both when the value is unchanged.
 */
using System;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel
{
    public class BlockSizeElementViewModel : ViewModelBase
    {
        #region - Fields -

        private string _blockName;
        private Boolean _isEnabled;
        private BlockSize _curr_blocksize;
        private Boolean _isSelected;

        #endregion - Fields -

        #region - Properties -

        public string BlockName
        {
            get { return _blockName; }
            set
            {
                // Returning early on an equal value means assigning "A" twice notifies only once.
                if (value == _blockName) return;
                _blockName = value;
                // The string passed must match the property name exactly, so renaming a property
                // means updating this literal as well.
                OnPropertyChanged("BlockName");
            }
        }

        public Boolean IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (value == _isEnabled) return;
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public BlockSize Current_BlockSize
        {
            get { return _curr_blocksize; }
            set
            {
                if (value == _curr_blocksize) return;
                _curr_blocksize = value;
                OnPropertyChanged("Current_BlockSize");
            }
        }

        public Boolean IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value == _isSelected) return;
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        #endregion - Properties -

        #region - Ctor -

        /// <summary>
        /// Fields start at their defaults: a null name, both flags false, and the default
        /// BlockSize.
        /// </summary>
        public BlockSizeElementViewModel()
        {
        }

        #endregion - Ctor -
    }
}
