/*
 * Backs the editor for a desktop group filter. The controller address comes from the host context
 * when it has a ControllerAddress entry, otherwise from the shared
 * XenDesktopFilterBase.LastKnownController, and each change is pushed into the filter and back
 * into that shared value. Groups are read from the controller lazily, on the first drop-down open
 * after each address change, and a failed read is reported through the dialog host.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Obrotro.Console.CommonControls.DialogHost;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class DesktopGroupFilterViewModel : EventEmitter
    {
        private readonly IDialogHost _dialogHost;
        /// <summary>
        /// True only when the host context supplied a ControllerAddress; the Filter setter then
        /// keeps this address instead of adopting the one stored in the filter.
        /// </summary>
        private readonly bool _usingHostContextControllerAddress;

        private string _controllerAddress;
        private bool _desktopGroupsDropDownOpen;
        private IDictionary<Guid, string> _desktopGroups;
        private DesktopGroupFilter _filter;
        /// <summary>
        /// Starts true so the first drop-down open reads the groups; set again by every address
        /// change and cleared after each read attempt, whether it succeeded or not.
        /// </summary>
        private bool _updateDesktopGroups = true;

        public DesktopGroupFilterViewModel(IUnityContainer container)
        {
            _dialogHost = container.Resolve<IDialogHost>();

            var hostContext = container.Resolve<IDictionary<string, object>>("hostContext");

            if (hostContext.ContainsKey("ControllerAddress"))
            {
                _usingHostContextControllerAddress = true;
                // Goes through the property setter, so LastKnownController is overwritten too; a
                // value that is not a string becomes null, and a null or empty address hides the
                // controller field.
                ControllerAddress = hostContext["ControllerAddress"] as string;
                ShowController = string.IsNullOrEmpty(ControllerAddress) ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                // Assigning through the setter still marks the groups for reload, even though
                // LastKnownController gets its own value back.
                ControllerAddress = XenDesktopFilterBase.LastKnownController;
                ShowController = Visibility.Visible;
            }
        }

        public string ControllerAddress
        {
            get { return _controllerAddress; }
            set
            {
                _controllerAddress = value;
                _updateDesktopGroups = true;
                if (_filter != null)
                {
                    _filter.AdminAddress = value;
                }
                // Static, so the next tag or group view model built without a host-context address
                // starts from this controller.
                XenDesktopFilterBase.LastKnownController = value;
                // Drops any list read from the previous controller; a change is raised only if a
                // list was held.
                DesktopGroups = null;

                OnPropertyChanged("ControllerAddress");
            }
        }

        public Visibility ShowController { get; private set; }

        public bool DesktopGroupsFilterDropDownOpen
        {
            get { return _desktopGroupsDropDownOpen; }
            set
            {
                _desktopGroupsDropDownOpen = value;
                OnPropertyChanged("DesktopGroupsFilterDropDownOpen");

                // Only opening loads; closing, including the forced close after an error, does
                // nothing more.
                if (value)
                {
                    InitializeDesktopGroups();
                }
            }
        }

        public IDictionary<Guid, string> DesktopGroups
        {
            get { return _desktopGroups; }
            private set
            {
                if (_desktopGroups == value)
                {
                    return;
                }

                _desktopGroups = value;
                OnPropertyChanged("DesktopGroups");
            }
        }

        public IFilter Filter
        {
            get
            {
                _filter = _filter ?? new DesktopGroupFilter(new PlainPropertyBag()) {AdminAddress = ControllerAddress};
                return _filter;
            }
            set
            {
                if (_filter == value)
                {
                    return;
                }
                _filter = (DesktopGroupFilter) value;

                // only overwrite the AdminAddress from the XD filter if the host context does NOT contain a ControllerAddress
                // if the host context does contain a ControllerAddress then we do not allow administrators to set a group from a different controller address 
                // in the policy
                // we need the if inside the else clause to handle situations when you revert changes (which sets a new instance of the filter)
                if (!_usingHostContextControllerAddress && !string.IsNullOrEmpty(_filter.AdminAddress))
                {
                    // Uses the property setter, so the stored address also replaces
                    // LastKnownController, clears the group list and marks it to be read on the
                    // next open.
                    ControllerAddress = _filter.AdminAddress;
                }
                else
                {
                    _filter.AdminAddress = ControllerAddress;
                }

                // Seeds a one-entry list from the filter's own Uuid and FilterValue so the current
                // group can be shown before the full list is read.
                if (DesktopGroups == null)
                {
                    DesktopGroups = new Dictionary<Guid, string> {{_filter.Uuid, _filter.FilterValue}};
                }
            }
        }

        public Guid FilterValue
        {
            // Reads the held filter directly, so Filter must be read or set first.
            get { return _filter.Uuid; }
            set
            {
                _filter.Uuid = value;
                OnPropertyChanged("FilterValue");
            }
        }

        private void InitializeDesktopGroups()
        {
            if (!_updateDesktopGroups)
            {
                return;
            }

            try
            {
                DesktopGroups = DesktopGroupFilter.ReadAllGroups(ControllerAddress);
            }
            catch (Exception e)
            {
                // Queued on the current dispatcher at Send priority rather than run inline, so the
                // drop-down is closed and the message shown after the setter that started the read
                // has returned.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    DesktopGroupsFilterDropDownOpen = false;

                    var ctxMessageBox = new CtxMessageBox
                    {
                        Caption = Resources.Main_MessageBoxCaption,
                        Icon = CtxMessageBoxIcon.Error,
                        Text = e.Message,
                        Buttons = CtxMessageBoxButton.OK
                    };

                    _dialogHost.ShowDialog(ctxMessageBox);
                }), DispatcherPriority.Send, null);
            }
            finally
            {
                // Cleared even on failure, so reopening does not query again until
                // ControllerAddress changes.
                _updateDesktopGroups = false;
            }
        }
    }
}
