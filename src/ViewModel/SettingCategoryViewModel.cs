/*
 * Wraps a CategoryTree for binding, with the category fixed at construction through a private
 * setter that raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using Obrotro.GroupPolicy.DataModel;
using Log = Obrotro.GroupPolicy.Utilities.TraceSupport;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class SettingCategoryViewModel : INotifyPropertyChanged
    {
        private CategoryTree _category;

        public SettingCategoryViewModel(CategoryTree category)
        {
            // No listener exists during construction, so the notification raised here is not
            // observed.
            Category = category;
        }

        public CategoryTree Category
        {
            get { return _category; }
            private set
            {
                _category = value;
                OnPropertyChanged(nameof(Category));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is subscribed.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
