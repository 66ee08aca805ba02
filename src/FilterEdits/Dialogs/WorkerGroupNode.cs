/*
 * Represents one node of the worker-group browser tree. A node is either the root, built from a
 * server name, runspace and owner handle, or a child built from a PowerShell result object that is
 * a folder or a worker-group leaf. Children copy the server, runspace and handle from their parent
 * and sit one Depth lower. ChildFolders and WorkerGroups run Get-XAFolder and Get-XAWorkerGroup
 * for this node's Path on first read and return the cached collection afterwards. Only IsSelected
 * raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.Dialogs
{
    public sealed class WorkerGroupNode : INotifyPropertyChanged
    {
        /// <summary>
        /// Runspace owned by the dialog; nodes only create pipelines on it and never open or close
        /// it.
        /// </summary>
        private readonly Runspace _runspace;
        private readonly string _computerName;
        private readonly IntPtr _windowHandle;
        /// <summary>
        /// Null until the first read, then cached even when the query returned nothing or failed.
        /// </summary>
        private Collection<WorkerGroupNode> _childFolders;
        private Collection<WorkerGroupNode> _workerGroups;

        #region Constructors

        /// <summary>
        /// Root node: Depth 0 and Path "WorkerGroups", the folder path sent to the cmdlets for the
        /// top level.
        /// </summary>
        public WorkerGroupNode(string computerName, Runspace runspace, IntPtr handle)
        {
            _computerName = computerName;
            _runspace = runspace;
            _windowHandle = handle;
            Depth = 0;
            Path = "WorkerGroups";
            Name = Resources.WorkerGroupBrowser_WorkerGroupRoot;
        }

        /// <summary>
        /// With isLeaf true the object must carry WorkerGroupName and Description; with false it
        /// must carry FolderPath.
        /// </summary>
        public WorkerGroupNode(WorkerGroupNode parent, PSObject data, bool isLeaf)
        {
            _runspace = parent._runspace;
            _computerName = parent._computerName;
            _windowHandle = parent._windowHandle;
            Depth = parent.Depth + 1;
            if (isLeaf)
            {
                Name = data.Properties["WorkerGroupName"].Value.ToString();
                // For example, parent Path "WorkerGroups/Sales" and name "Web" give
                // "WorkerGroups/Sales/Web".
                Path = parent.Path + "/" + Name;
                Description = data.Properties["Description"].Value?.ToString();
            }
            else
            {
                // The folder path is kept as returned, and Name is its last segment:
                // "WorkerGroups/Sales/East" gives "East", while a path with no '/' gives index -1
                // + 1 = 0 and so the whole path.
                Path = data.Properties["FolderPath"].Value.ToString();
                Name = Path.Substring(Path.LastIndexOf('/') + 1);
            }
        }

        #endregion

        #region Model

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Each read calls the getter, but only the first read per node queries the server.
        /// </summary>
        public IEnumerable<WorkerGroupNode> ChildFolders => GetChildFolders();
        public IEnumerable<WorkerGroupNode> WorkerGroups => GetWorkerGroups();

        public string Name { get; }
        public string Path { get; }
        public int Depth { get; }
        public string Description { get; private set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected))); }
        }

        #endregion

        #region Refresh Data

        /// <summary>
        /// On CmdletInvocationException the error is traced and shown, and the empty or partial
        /// collection stays cached, so this node does not query again.
        /// </summary>
        private IEnumerable<WorkerGroupNode> GetChildFolders()
        {
            if (_childFolders != null)
            {
                return _childFolders;
            }

            _childFolders = new Collection<WorkerGroupNode>();

            var folderPathParameter = new CommandParameter("FolderPath", Path);
            var computerNameParameter = new CommandParameter("ComputerName", _computerName);
            var getXaFolderCommand = new Command("Get-XAFolder");
            getXaFolderCommand.Parameters.Add(folderPathParameter);
            getXaFolderCommand.Parameters.Add(computerNameParameter);
            try
            {
                using (var pipeline = _runspace.CreatePipeline())
                {
                    pipeline.Commands.Add(getXaFolderCommand);
                    var results = pipeline.Invoke();
                    // No results leave the empty collection, which is still cached.
                    if (results != null && results.Count > 0)
                    {
                        foreach (var psObject in results)
                        {
                            _childFolders.Add(new WorkerGroupNode(this, psObject, false));
                        }
                    }
                }
            }
            catch (CmdletInvocationException exception)
            {
                System.Diagnostics.Trace.WriteLine(exception);
                new CtxMessageBox
                {
                    Caption = Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.None,
                    Text = exception.Message,
                    Buttons = CtxMessageBoxButton.None
                }.Show(_windowHandle);
            }

            return _childFolders;
        }

        /// <summary>
        /// Same lazy pattern, building leaf nodes. Exceptions from Invoke are not caught here and
        /// pass to the caller; because _workerGroups is assigned before the call, a later read
        /// returns the collection as it was left.
        /// </summary>
        private IEnumerable<WorkerGroupNode> GetWorkerGroups()
        {
            if (_workerGroups != null)
            {
                return _workerGroups;
            }

            _workerGroups = new Collection<WorkerGroupNode>();

            var folderPathParameter = new CommandParameter("FolderPath", Path);
            var getXaWorkerGroupsCommand = new Command("Get-XAWorkerGroup");
            var computerNameParameter = new CommandParameter("ComputerName", _computerName);
            getXaWorkerGroupsCommand.Parameters.Add(folderPathParameter);
            getXaWorkerGroupsCommand.Parameters.Add(computerNameParameter);
            using (var pipeline = _runspace.CreatePipeline())
            {
                pipeline.Commands.Add(getXaWorkerGroupsCommand);
                var results = pipeline.Invoke();
                if (results != null && results.Count > 0)
                {
                    foreach (var psObject in results)
                    {
                        _workerGroups.Add(new WorkerGroupNode(this, psObject, true));
                    }
                }
            }
            return _workerGroups;
        }

        #endregion
    }
}
