using System;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.Model;
using Elnovex.BISCockpit.View.MainWindow.Resources;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// One tag map entry in the App tab's lists: edits are kept here until Accept writes them into
    /// the element; IsSelected counts the entry into the total length.
    /// </summary>
    public class BisTagElementViewModel : ViewModelBase
    {
        public readonly BisTagElement Element;

        public BisTagElementViewModel(BisTagElement element, BisTagElementRepository repository)
        {
            Element = element;
            ElementName = element.BistagElementName;
            ElementAddress = element.BistagElementAddress;
            ElementLength = element.BistagElementLength;
            ElementFormat = element.BistagElementFormat;
            IsAvailable = element.IsAvailable;
        }

        public string ElementName { get; set; }
        public int ElementAddress { get; set; }
        public int ElementLength { get; set; }
        public string ElementFormat { get; set; }
        public bool IsAvailable { get; set; }
        public string ElementData { get { return Element.BistagElementData; } }
        public bool ElementErrFlag { get { return Element.BistagErrFlag; } }

        public string[] FormatOptions
        {
            get { return new[] { BisTagStrings.BisTagElementViewModel_ETypeOption_HEX, BisTagStrings.BisTagElementViewModel_ETypeOption_BCD, BisTagStrings.BisTagElementViewModel_ETypeOption_ASCII }; }
        }

        bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Writes the edits into the element; an entry without a format is refused.
        /// </summary>
        public void Accept()
        {
            if (string.IsNullOrEmpty(ElementFormat))
                throw new InvalidOperationException(BisTagStrings.BisTagElementViewModel_Error_MissingElementType);
            Element.BistagElementName = ElementName;
            Element.BistagElementAddress = ElementAddress;
            Element.BistagElementLength = ElementLength;
            Element.BistagElementFormat = ElementFormat;
            Element.IsAvailable = IsAvailable;
        }
    }
}
