/*
 * Holds a tag's name and GUID, which are fixed at construction, together with a checked flag that
 * bound views can toggle. A PropertyChanged notification is raised only for IsChecked.
 */
using System;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// Class that represents a Desktop Modeling search tag
    /// </summary>
    public class DesktopModelingTag : INotifyPropertyChanged
    {
        private bool _isChecked;

        public DesktopModelingTag(string name, Guid id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }

        public Guid Id { get; }
        
        public bool IsChecked
        {
            get { return _isChecked;}
            set
            {
                // Returning early on an equal value means a binding that writes back the same
                // value raises no second notification.
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
