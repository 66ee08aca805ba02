/*
 * Backs the editor for a desktop tag filter, mirroring the group editor: the controller address is
 * taken from the host context or the shared last known controller, tags are fetched on the first
 * drop-down open after each address change, and read errors become a message box. Setting Filter
 * reconciles the filter's AdminAddress with the view model's address in one direction or the
 * other, depending on where the address came from.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Obrotro.Console.CommonControls.DialogHost;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class DesktopTagFilterViewModel : EventEmitter
    {
        private readonly IDialogHost _dialogHost;
        /// <summary>
        /// Set once in the constructor; when true, the address from the host context wins over any
        /// AdminAddress a filter carries.
        /// </summary>
        private readonly bool _usingHostContextControllerAddress;

        private string _controllerAddress;
        private bool _desktopTagsDropDownOpen;
        private IDictionary<Guid, string> _desktopTags;
        private DesktopTagFilter _filter;
        /// <summary>
        /// True means the next drop-down open must call the controller; the first open always does.
        /// </summary>
        private bool _updateDesktopTags = true;

        public DesktopTagFilterViewModel(IUnityContainer container)
        {
            _dialogHost = container.Resolve<IDialogHost>();
            var hostContext = container.Resolve<IDictionary<string, object>>("hostContext");

            if (hostContext.ContainsKey("ControllerAddress"))
            {
                _usingHostContextControllerAddress = true;
                // A non-string entry yields null; the setter then stores that null as
                // LastKnownController as well, and ShowController collapses the field for a null
                // or empty address.
                ControllerAddress = hostContext["ControllerAddress"] as string;
                ShowController = string.IsNullOrEmpty(ControllerAddress) ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                // Assigned through the setter so the filter, the shared value and the reload flag
                // stay in step from the start.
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
                // A new address means the cached tag list belongs to another controller, so it is
                // cleared and reloaded on the next drop-down open.
                _updateDesktopTags = true;
                // update the filter so that the machines/catalogs drop downs are using the new controller
                if (_filter != null)
                {
                    _filter.AdminAddress = value;
                }
                // Static, so other filter view models created later without a host-context address
                // pick up this controller.
                XenDesktopFilterBase.LastKnownController = value;
                DesktopTags = null;

                OnPropertyChanged("ControllerAddress");
            }
        }

        public Visibility ShowController { get; private set; }

        public bool DesktopTagsDropDownOpen
        {
            get { return _desktopTagsDropDownOpen; }
            set
            {
                _desktopTagsDropDownOpen = value;
                OnPropertyChanged("DesktopTagsDropDownOpen");

                // Only a true value reads tags; setting false, as the error path does, never
                // triggers a reload.
                if (value)
                {
                    InitializeDesktopTags();
                }
            }
        }

        public IDictionary<Guid, string> DesktopTags
        {
            get { return _desktopTags; }
            private set
            {
                // Compared by reference: setting the same dictionary instance raises no
                // notification, while an equal but new dictionary does.
                if (_desktopTags == value)
                {
                    return;
                }

                _desktopTags = value;
                OnPropertyChanged("DesktopTags");
            }
        }

        public IFilter Filter
        {
            get
            {
                // A filter made on first access starts with the current controller address and an
                // empty property bag.
                _filter = _filter ?? new DesktopTagFilter(new PlainPropertyBag()) {AdminAddress = ControllerAddress};
                return _filter;
            }
            set
            {
                if (_filter == value)
                {
                    return;
                }
                // Any filter that is not a DesktopTagFilter makes the cast throw.
                _filter = (DesktopTagFilter) value;

                // only overwrite the AdminAddress from the XD filter if the host context does NOT contain a ControllerAddress
                // if the host context does contain a ControllerAddress then we do not allow administrators to set a tag from a different controller 
                // in the policy
                // we need the if inside the else clause to handle situations when you revert changes (which sets a new instance of the filter)
                if (!_usingHostContextControllerAddress && !string.IsNullOrEmpty(_filter.AdminAddress))
                {
                    // Goes through the setter: for example a filter stored with a different
                    // controller replaces LastKnownController, empties DesktopTags and flags them
                    // for reload.
                    ControllerAddress = _filter.AdminAddress;
                }
                else
                {
                    _filter.AdminAddress = ControllerAddress;
                }

                if (DesktopTags == null)
                {
                    // Only when no list is held, the filter's own tag is shown as the single entry
                    // until the full list is read.
                    DesktopTags = new Dictionary<Guid, string> {{_filter.Uuid, _filter.FilterValue}};
                }
            }
        }

        public Guid FilterValue
        {
            // Reads the held filter directly, so Filter must be read or set before this is bound.
            get { return _filter.Uuid; }
            set
            {
                _filter.Uuid = value;
                OnPropertyChanged("FilterValue");
            }
        }

        private void InitializeDesktopTags()
        {
            if (!_updateDesktopTags)
            {
                return;
            }

            try
            {
                DesktopTags = DesktopTagFilter.ReadAllTags(ControllerAddress);
            }
            catch (Exception e)
            {
                // The error is deferred through the dispatcher at Send priority; the queued action
                // closes the drop-down and then shows the exception text.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    DesktopTagsDropDownOpen = false;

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
                // Runs on success and failure alike, so a failed read is not retried on the next
                // open unless the address changes.
                _updateDesktopTags = false;
            }
        }
    }
}
