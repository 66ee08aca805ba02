/*
 * View model for editing an organizational-unit filter: it wraps an OrgUnitFilter, exposes its DN
 * and filter value for binding, and opens a directory container browser to pick the DN. The
 * constructor sets the browser to list and accept only OU entries and roots it at the current
 * domain; if the domain cannot be read, an error dialog is shown instead. The browse command is
 * enabled only while that root is non-null. DistinguishedName and OrgUnit read _filter directly,
 * so Filter must be read or set before them.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.ObjectPicker;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class OrgUnitFilterViewModel: EventEmitter, IDisposable
    {
        #region Member variables
        private OrgUnitFilter _filter;
        private RelayCommand _browseClickCommand;

        private DsSingleContainerBrowser _ouPicker;
        private readonly IAdProxies _activeDirectoryService;
        #endregion

        #region Construction
        public OrgUnitFilterViewModel(IUnityContainer container)
        {
            _activeDirectoryService = container.Resolve<IAdProxies>();

            // OU picker
            _ouPicker = new DsSingleContainerBrowser();

            if (_ouPicker != null)
            {
                // The OK button is enabled only when the selected path contains "OU=",
                // compared case-insensitively.
                _ouPicker.EnableOkFunc = adsPath => ((adsPath.IndexOf("OU=", StringComparison.OrdinalIgnoreCase) > -1));

                // Only entries whose object class contains "organizationalUnit", in any case, are
                // listed in the browser.
                _ouPicker.FilterFunc = (adsPath, displayName, objectClass) => objectClass.IndexOf("organizationalUnit", StringComparison.OrdinalIgnoreCase) > -1;
            }
            
            try
            {
                using (var currentDomain = Domain.GetCurrentDomain())
                using (DirectoryEntry domain = currentDomain.GetDirectoryEntry())
                {
                    // The browse root is the current domain's directory path; HaveCurrentDomain
                    // checks this value to enable browsing.
                    _ouPicker.RootPath = domain.Path;
                }
            }
            catch (Exception)
            {
                var ctxMsgBox = new CtxMessageBox
                {
                    Caption = Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.Error,
                    Text = Resources.ErrorCouldNotGetDomain,
                    Buttons = CtxMessageBoxButton.OK
                };

                container.Resolve<IDialogHost>().ShowDialog(ctxMsgBox);
            }
        }
        #endregion

        public IFilter Filter
        {
            get
            {
                // On first read with no filter assigned, an empty filter is created from a new
                // property bag, default parameters and the directory service, and kept for later
                // reads.
                _filter = _filter ?? new OrgUnitFilter(new PlainPropertyBag(), new OrgUnitParameters(), _activeDirectoryService);
                return _filter;
            }
            set
            {
                // Any IFilter that is not an OrgUnitFilter makes this cast throw an
                // InvalidCastException.
                _filter = (OrgUnitFilter)value;
            }
        }

        public string DistinguishedName
        {
            get
            {
                return _filter.DN;
            }
            set
            {
                // Equal values raise no notifications.
                if (value != _filter.DN)
                {
                    _filter.DN = value;
                    OnPropertyChanged("DistinguishedName");
                    // OrgUnit is notified as well, so bound views re-read the filter value after
                    // the DN changes.
                    OnPropertyChanged("OrgUnit");
                }
            }
        }

        public string OrgUnit
        {
            get
            {
                return _filter.FilterValue;
            }
        }

        #region ICommand

        public ICommand BrowseClickCommand
        {
            get
            {
                _browseClickCommand = _browseClickCommand ?? new RelayCommand(ExecuteBrowseClickCommand, HaveCurrentDomain);
                return _browseClickCommand;
            }
        }

        private void ExecuteBrowseClickCommand(object parameter)
        {
            // The command parameter must be a UserControl; its window owns the browser dialog.
            Window parentWindow = Window.GetWindow((UserControl)parameter);
            
            try
            {
                // Seeding the browser with the current DN lets it open at the existing selection.
                _ouPicker.Path = DistinguishedName;
                
                // The DN changes only when the dialog returns true; cancelling leaves it as it
                // was.
                if (_ouPicker.ShowDialog(parentWindow))
                {
                    DistinguishedName = _ouPicker.Path;
                }
            }
            catch(Exception ex)
            {
                // Browse failures are logged as warnings and not rethrown, so the view keeps
                // running.
                Log.Tracer.TraceWarning("GpmcSnapin.FilterEdits.ViewModel.OrgUnit.cs-108 " + ex.Message);
            }
        }

        private bool HaveCurrentDomain(object parameter)
        {
            return _ouPicker.RootPath != null;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of this object's resources.
        /// </summary>
        /// <param name="disposing">Indicate whether disposing is occurring</param>
        protected virtual void Dispose(bool disposing)
        {
            // The browser is released only on an explicit Dispose; the finalizer passes false and
            // touches no managed objects. Setting the field to null makes a second Dispose a
            // no-op.
            if (disposing && _ouPicker != null)
            {
                _ouPicker.Dispose();
                _ouPicker = null;
            }
        }

        ~OrgUnitFilterViewModel()
        {
            Dispose(false);
        }
        #endregion
    }
}
