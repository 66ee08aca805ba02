/*
 * Presents a modal picker in which the user names a server, browses a folder tree of worker groups
 * fetched through PowerShell, and picks one. The constructor opens one runspace with the snap-in
 * loaded and creates the window handle. It then runs the same load path as the Go button, which
 * validates the server and puts a fresh root WorkerGroupNode into TreeRoot. Selecting a tree node
 * fills SelectableItemsCollection with that node's worker groups. Choosing one in the list sets
 * SelectedItem and HasSelectedItem, and accepting closes with DialogResult true. Every node shares
 * the runspace, which is closed when the window closes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Obrotro.Console.Common;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.Dialogs
{
    public partial class DialogWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Opened in InitializePowerShell and handed to every WorkerGroupNode, so all cmdlet calls
        /// for this dialog run in one runspace where the snap-in was loaded once.
        /// </summary>
        private Runspace _runspace;
        /// <summary>
        /// Owner handle for the message boxes shown by this window and by every node in its tree.
        /// </summary>
        private readonly IntPtr _windowHandle;

        #region Constructors

        /// <summary>
        /// When farmDiscoveryServer is null or empty, the local machine name is used and the server
        /// name field is forced visible.
        /// </summary>
        public DialogWindow(string farmDiscoveryServer, bool showServerName)
        {
            Log.Tracer.TraceInformation($"WorkerGroupBrowser.xaml.cs-{27} {farmDiscoveryServer} {showServerName}");
            InitializeComponent();
            // XAML bindings resolve against this window's own properties, each of which raises
            // PropertyChanged when set.
            DataContext = this;
            // Must exist before GoButton_Click and BrowseTree_SelectedItemChanged run, since both
            // call Clear on it.
            SelectableItemsCollection = new ObservableCollection<WorkerGroupNode>();
            RemoteServer = farmDiscoveryServer;
            ShowServerName = showServerName;

            if (string.IsNullOrEmpty(RemoteServer))
            {
                ShowServerName = true;
                RemoteServer = Environment.MachineName;
            }

            // Must come before GoButton_Click, because the root node built there runs its queries
            // through _runspace.
            InitializePowerShell();

            // EnsureHandle creates the handle before the window is shown, so a validation message
            // raised from the constructor already has an owner.
            _windowHandle = new WindowInteropHelper(this).EnsureHandle();

            // Move initial focus if the default server is good.  If not then ask for a server.
            if (ValidateServer.IsServerXenAppCommandHost(RemoteServer) == null)
            {
                BrowseTree.Focus();
            }
            else
            {
                // A non-null result is an error text, so the server field is shown and focused for
                // the user to enter another name.
                ShowServerName = true;
                ServerTextBox.Focus();
            }

            // Loads the tree at once by the same steps as the Go button, so a failing default
            // server also shows its message as the dialog opens.
            GoButton_Click(null, null);
        }

        /// <summary>
        /// An exception from opening the runspace or adding the snap-in passes out of the
        /// constructor.
        /// </summary>
        private void InitializePowerShell()
        {
            _runspace = RunspaceFactory.CreateRunspace();
            _runspace.Open();
            var command = new Command("Add-PSSnapIn");
            command.Parameters.Add(new CommandParameter("Name", "Obrotro.XenApp.Commands"));

            using (var pipeline = _runspace.CreatePipeline())
            {
                pipeline.Commands.Add(command);
                pipeline.Invoke();
            }
        }

        #endregion

        #region Model

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        private bool _showServerName;
        public bool ShowServerName
        {
            get => _showServerName;
            set { _showServerName = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowServerName))); }
        }

        private string _remoteServer;
        public string RemoteServer
        {
            get => _remoteServer;
            set { _remoteServer = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(RemoteServer))); }
        }

        /// <summary>
        /// Replaced with a new collection on each load rather than cleared, so the setter's change
        /// notice hands the tree a whole new root.
        /// </summary>
        private ObservableCollection<WorkerGroupNode> _treeRoot;
        public ObservableCollection<WorkerGroupNode> TreeRoot
        {
            get => _treeRoot;
            set { _treeRoot = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(TreeRoot))); }
        }

        private ObservableCollection<WorkerGroupNode> _selectableItemsCollection;
        public ObservableCollection<WorkerGroupNode> SelectableItemsCollection
        {
            get => _selectableItemsCollection;
            set { _selectableItemsCollection = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectableItemsCollection))); }
        }

        /// <summary>
        /// Worker group picked in the list; HasSelectedItem is kept true exactly while a list
        /// selection is held.
        /// </summary>
        private WorkerGroupNode _selectedItem;
        public WorkerGroupNode SelectedItem
        {
            get => _selectedItem;
            set { _selectedItem = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedItem))); }
        }

        private bool _hasSelectedItem;
        public bool HasSelectedItem
        {
            get => _hasSelectedItem;
            set { _hasSelectedItem = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(HasSelectedItem))); }
        }

        #endregion

        #region View Events

        /// <summary>
        /// Also called from the constructor with null arguments. A blank or whitespace-only server
        /// field falls back to RemoteServer. On a validation error the tree and list stay empty and
        /// the message is shown; otherwise exactly one root node is added.
        /// </summary>
        private void GoButton_Click(object sender, RoutedEventArgs e)
        {
            TreeRoot = new ObservableCollection<WorkerGroupNode>();
            SelectableItemsCollection.Clear();

            var serverName = ServerTextBox.Text.Trim();
            if (string.IsNullOrEmpty(serverName))
            {
                serverName = RemoteServer;
            }
            var serverValidation = ValidateServer.IsServerXenAppCommandHost(serverName);
            if (serverValidation != null)
            {
                new CtxMessageBox
                {
                    Caption = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.None,
                    Text = serverValidation,
                    Buttons = CtxMessageBoxButton.None
                }.Show(_windowHandle);

                return;
            }

            // The root carries the server name, runspace and handle, which every descendant copies
            // from its parent.
            var folderRoot = new WorkerGroupNode(serverName, _runspace, _windowHandle) { IsSelected = true };
            TreeRoot.Add(folderRoot);
            SelectedItemTextBox.Clear();
        }

        /// <summary>
        /// Ignores new values that are not nodes. Reading node.WorkerGroups runs the cmdlet the
        /// first time a node is selected; later selections of the same node use its cached result.
        /// </summary>
        private void BrowseTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!(e.NewValue is WorkerGroupNode node))
            {
                return;
            }

            SelectableItemsCollection.Clear();
            ListUtilities.ForEach(node.WorkerGroups, w => SelectableItemsCollection.Add(w));
        }

        /// <summary>
        /// A cleared selection resets both properties together.
        /// </summary>
        private void SelectableItemsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is ListView view))
            {
                return;
            }

            if (view.SelectedItem is WorkerGroupNode node)
            {
                SelectedItem = node;
                HasSelectedItem = true;
            }
            else
            {
                SelectedItem = null;
                HasSelectedItem = false;
            }
        }

        /// <summary>
        /// Double-clicking a worker group accepts it at once; with no item selected nothing
        /// happens.
        /// </summary>
        private void SelectableItemsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is ListView view))
            {
                return;
            }

            if (view.SelectedItem is WorkerGroupNode node)
            {
                SelectedItem = node;
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Accepts with whatever SelectedItem currently holds, which may be null.
        /// </summary>
        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        #endregion

        /// <summary>
        /// Closes the shared runspace, after which no node of this tree can run its queries.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            _runspace?.Close();
            base.OnClosed(e);
        }
    }
}
