/*
 * Pairs a label string with a ProductSelectorViewModel so that one object can be bound in a view.
 * Both values are assigned once in the constructor and then exposed read-only, with each private
 * setter raising PropertyChanged.
 */
using System;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class ProductSelectorWrapperViewModel : INotifyPropertyChanged
    {
        private string _labelText;

        private ProductSelectorViewModel _productSelector;

        public ProductSelectorWrapperViewModel(string labelText, ProductSelectorViewModel productSelector)
        {
            // The setters raise PropertyChanged here, but no handler can be attached yet, so these
            // notifications reach no one.
            LabelText = labelText;
            ProductSelector = productSelector;
        }

        public string LabelText
        {
            get { return _labelText; }
            private set
            {
                _labelText = value;
                OnPropertyChanged(nameof(LabelText));
            }
        }

        public ProductSelectorViewModel ProductSelector
        {
            get { return _productSelector; }
            private set
            {
                _productSelector = value;
                OnPropertyChanged(nameof(ProductSelector));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional invoke skips raising when nothing is subscribed.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
