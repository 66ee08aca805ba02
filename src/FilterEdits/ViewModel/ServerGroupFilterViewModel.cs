/*
 * Lets the user pick a worker group for a server group filter. The browse command first checks
 * through ValidateServer that a suitable XenApp Commands client is installed on this machine, then
 * opens the worker group dialog and stores only the last path segment of the chosen item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.Dialogs;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Obrotro.Console.CommonControls.DialogHost;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class ServerGroupFilterViewModel : EventEmitter
    {
        private ServerGroupFilter _filter;
        private RelayCommand _browseClickCommand;

        /// <summary>
        /// Starts true; cleared only when the host context gives a non-empty farm discovery server,
        /// so the dialog then hides the server name.
        /// </summary>
        private readonly bool _showServerName;
        private readonly string _farmDiscoveryServer;
        private readonly IDialogHost _dialogHost;

        public ServerGroupFilterViewModel(IUnityContainer container)
        {
            _dialogHost = container.Resolve<IDialogHost>();
            IDictionary<string, object> hostContext = container.Resolve<IDictionary<string, object>>("hostContext");
            _showServerName = true;

            if (hostContext != null && hostContext.ContainsKey("farmDiscoveryServer"))
            {
                _farmDiscoveryServer = hostContext["farmDiscoveryServer"] as string;
                if (!string.IsNullOrEmpty(_farmDiscoveryServer))
                {
                    _showServerName = false;
                }
            }
        }

        public IFilter Filter
        {
            get
            {
                // A filter made on first access starts with an empty property bag and optional
                // string parameters.
                _filter = _filter ?? new ServerGroupFilter(new PlainPropertyBag(),
                    new OptionalStringParameters());
                return _filter;
            }
            set { _filter = (ServerGroupFilter) value; }
        }

        public string FilterValue
        {
            get { return _filter.FilterValue; }
            set
            {
                // The raw value is compared with the stored, already stripped name, so a full path
                // whose last segment matches still goes through the setter.
                if (value == _filter.FilterValue)
                {
                    return;
                }

                //We strip the abundant part
                _filter.FilterValue = Path.GetFileName(value);
                // Path.GetFileName keeps the text after the last separator: a selected path
                // "Farm\Workers\Group1" stores "Group1".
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
            try
            {
                // Null means an installed XenApp Commands client of version 6.5 or later was
                // found; any other result is the message to show.
                string errmsg = ValidateServer.IsMachineXenAppCommandClient();

                if (errmsg != null)
                {
                    var ctxMessageBox = new CtxMessageBox
                    {
                        Caption = Resources.Main_MessageBoxCaption,
                        Icon = CtxMessageBoxIcon.Error,
                        Text = errmsg,
                        Buttons = CtxMessageBoxButton.OK
                    };

                    _dialogHost.ShowDialog(ctxMessageBox);
                }
                else
                {
                    // Passes the discovery server from the host context and the visibility flag
                    // chosen in the constructor.
                    var workerGroupDialog = new DialogWindow(_farmDiscoveryServer, _showServerName);
                    bool? ret = workerGroupDialog.ShowDialog();
                    // ShowDialog returns a nullable bool; only an explicit true applies the
                    // selection.
                    if (ret.HasValue && ret.Value)
                    {
                        FilterValue = workerGroupDialog.SelectedItem.Path;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the check or the dialog are only written to trace output, and
                // the command ends without a message.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }
    }
}
