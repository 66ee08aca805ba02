/*
 * Edits a user filter by letting the user pick one directory identity and storing its name as the
 * filter value. The picker is built once per view model and reused by each browse.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.ObjectPicker;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class UserFilterViewModel : EventEmitter
    {
        private UserFilter _filter;
        private RelayCommand _browseClickCommand;
        private readonly DsIdentityPicker _userPicker;
        private readonly IAdProxies _activeDirectoryService;

        public UserFilterViewModel(IAdProxies activeDirectoryService)
        {
            _activeDirectoryService = activeDirectoryService;
            // Single selection only, opening in the scope of the domain this machine is joined to.
            _userPicker = new DsIdentityPicker {MultiSelect = false};
            _userPicker.StartingScope = _userPicker.JoinedDomainScope;
        }

        public IFilter Filter
        {
            get
            {
                // A filter made on first access gets the directory service passed to the
                // constructor.
                _filter = _filter ?? new UserFilter(new PlainPropertyBag(), new OptionalStringParameters(),
                    _activeDirectoryService);
                return _filter;
            }
            set { _filter = (UserFilter) value; }
        }

        public string FilterValue
        {
            get { return _filter.FilterValue; }
            set
            {
                if (value == _filter.FilterValue)
                {
                    return;
                }

                _filter.FilterValue = value;
                OnPropertyChanged("FilterValue");
            }
        }

        public ICommand BrowseClickCommand
        {
            get
            {
                _browseClickCommand = _browseClickCommand ?? new RelayCommand(ExecuteBrowseClickCommand);
                return _browseClickCommand;
            }
        }

        private void ExecuteBrowseClickCommand(object parameter)
        {
            // The command parameter must be a UserControl; it supplies the owner window for the
            // picker.
            Window owner = Window.GetWindow((UserControl) parameter);
            if (_userPicker.ShowDialog(owner))
            {
                try
                {
                    // Takes the first of the selected identities, which with MultiSelect off is
                    // the only one.
                    FilterValue = _userPicker.Identities[0].Name;
                }
                catch (ArgumentException)
                {
                }
            }
        }
    }
}
