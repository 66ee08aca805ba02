namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Unity;
    using Obrotro.Console.CommonControls.Commands;
    using Obrotro.Console.Common;
    using Obrotro.GroupPolicy.DataModel;
    using Obrotro.GroupPolicy.DataModel.Templates;


    /// <summary>  
    /// Implements TemplatesViewModel to host Templates List and Templates Compare views in the DataTemplate for 
    /// TemplatesViewModel in the Control Library. 
    /// </summary> 
    public sealed class TemplatesViewModel : INotifyPropertyChanged
    {        
        #region Constructor
        /// <summary>
        /// Default TemplatesViewModel constructor.
        /// </summary>
        public TemplatesViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplatesViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public TemplatesViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("TemplatesViewModel.cs-25");

            Container = container;
            PropertyBag = new PropertyBag();
            // Every bag change is routed through OnPropertyChanged, so the header and view
            // switching logic runs before PropertyChanged is raised. The bag must exist before any
            // data-bound property is assigned below.
            PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

            IScopeContext scopeContext = Container.Resolve<IScopeContext>();
            Scope = Container.Resolve<TemplateScope>();

            // Inside gpedit, ComputerScope and UserScope stay null. Refresh therefore uses
            // null-conditional calls on them.
            if (!scopeContext.IsRunningInGpedit)
            {
                ComputerScope = Container.Resolve<Scope>("computerScope");
                UserScope = Container.Resolve<Scope>("userScope");
            }

            PolicyDetailsRefresh = Container.Resolve<IPolicyDetailsRefresh>();

            var resources = Container.Resolve<HostResources>();
            // In the studio the command bar and header are not shown here. Commands are published
            // to the host instead (see InitializeCommands).
            ShowCommandBarAndHeader = !resources.IsRunningInStudio;
            HeaderText = resources.PolicyTemplateHeader;

            // Setting IsListView already goes through OnPropertyChanged and sets HeaderText again.
            // IsCompareView is set to false, so Activate is not called during construction.
            IsListView = true;
            IsCompareView = false;

            // Both child view models must be resolved before InitializeCommands, which reads their
            // commands when running in the studio.
            TemplatesListViewModel = Container.Resolve<TemplatesListViewModel>();
            TemplatesCompareViewModel = Container.Resolve<TemplatesCompareViewModel>();

            InitializeCommands();

            // Must follow InitializeCommands, since the handler runs RefreshCommand.
            Container.Resolve<ActionBridge>().Refresh += (s, e) =>
            {
                RefreshCommand.Execute(null);
            };
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the container.
        /// </summary>
        /// <value>
        /// The container.
        /// </value>
        private IUnityContainer Container { get; }

        /// <summary>
        /// Gets the property bag.
        /// </summary>
        /// <value>
        /// The property bag.
        /// </value>
        private PropertyBag PropertyBag { get; }

        /// <summary>
        /// Gets the scope.
        /// </summary>
        /// <value>
        /// The scope.
        /// </value>
        public TemplateScope Scope { get; }

        /// <summary>
        /// Gets the computer scope.
        /// </summary>
        /// <value>
        /// The computer scope.
        /// </value>
        public Scope ComputerScope { get; }

        /// <summary>
        /// Gets the user scope.
        /// </summary>
        /// <value>
        /// The user scope.
        /// </value>
        public Scope UserScope { get; }

        /// <summary>
        /// Gets or sets the policy details refresh.
        /// </summary>
        /// <value>
        /// The policy details refresh.
        /// </value>
        public IPolicyDetailsRefresh PolicyDetailsRefresh { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [show command bar and header].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show command bar and header]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowCommandBarAndHeader { get; private set; }  
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void InitializeCommands()
        {
            RefreshCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("TemplatesViewModel.cs-76");

                Scope.Refresh(true);
                // Only refreshed when they were resolved outside gpedit. The template scope is
                // always refreshed.
                ComputerScope?.Refresh(true);
                UserScope?.Refresh(true);
            });

            CompareCommand = new RelayCommand(o =>
            {  
                IsCompareView   = true;
                IsListView      = false;
            });

            ListCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("TemplatesViewModel.cs-86");
                IsListView      = true;
                IsCompareView   = false;
                // Asks WPF to re-query CanExecute now that the active view has changed.
                CommandManager.InvalidateRequerySuggested();
            });

            // Everything below applies only inside the studio.
            var resources = Container.Resolve<HostResources>();
            if (!resources.IsRunningInStudio)
            {
                return;
            }

            // The host dictionary is created on first use. Keys are assigned by indexer, so a
            // later instance replaces earlier entries with the same key.
            if (resources.CommandDictionary == null)
            {
                resources.CommandDictionary = new Dictionary<string, object>();
            }

            // Each action is published once per view, with a _List or _Compare suffix, so the host
            // can pick the one for the visible view.
            resources.CommandDictionary["NewPolicy_List"] = TemplatesListViewModel.NewPolicyCommand;
            resources.CommandDictionary["NewPolicy_Compare"] = TemplatesCompareViewModel.NewPolicyCommand;

            resources.CommandDictionary["ImportTemplate_List"] = TemplatesListViewModel.ImportTemplateCommand;
            resources.CommandDictionary["ImportTemplate_Compare"] = TemplatesCompareViewModel.ImportTemplateCommand;

            resources.CommandDictionary["DeleteTemplate_List"] = TemplatesListViewModel.DeleteTemplateCommand;
            resources.CommandDictionary["DeleteTemplate_Compare"] = TemplatesCompareViewModel.DeleteTemplateCommand;

            resources.CommandDictionary["ExportTemplate_List"] = TemplatesListViewModel.ExportTemplateCommand;
            resources.CommandDictionary["ExportTemplate_Compare"] = TemplatesCompareViewModel.ExportTemplateCommand;

            resources.CommandDictionary["CompareTemplates"] = CompareCommand;
            resources.CommandDictionary["ShowListView"] = ListCommand;

            resources.CommandDictionary["NewTemplate"] = TemplatesListViewModel.NewTemplateCommand;
            resources.CommandDictionary["EditTemplate"] = TemplatesListViewModel.EditTemplateCommand;
            resources.CommandDictionary["AddRemoveColumns"] = TemplatesCompareViewModel.AddRemoveColumnsCommand;

            resources.CommandDictionary["ShowAllSettings"] = TemplatesCompareViewModel.ShowAllSettingsCommand;
            resources.CommandDictionary["ShowCommonSettings"] = TemplatesCompareViewModel.ShowCommonSettingsCommand;

            // These lookups are evaluated when the host calls them, so they reflect the selection
            // at that moment. They return an empty string when nothing is selected.
            Func<string> selectedTemplateName = () => 
                TemplatesListViewModel.ZeroPoliciesSelected ? 
                    string.Empty : 
                    TemplatesListViewModel.SelectedTemplate.LocalizedName;

            Func<string> selectedFilterSetName = () => 
                TemplatesCompareViewModel.SelectedFilterSet == null ?  
                    string.Empty : 
                    TemplatesCompareViewModel.SelectedFilterSet.LocalizedName;

            // Lets the host tell which view is active without holding a reference to this
            // instance.
            Func<bool> showingListView = () => IsListView;

            resources.CommandDictionary["SelectedTemplateName"] = selectedTemplateName;
            resources.CommandDictionary["SelectedFilterSetName"] = selectedFilterSetName;
            resources.CommandDictionary["ShowingListView"] = showingListView;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Gets the compare command.
        /// </summary>
        /// <value>
        /// The compare command.
        /// </value>
        public ICommand CompareCommand { get; private set; }

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>
        /// The refresh command.
        /// </value>
        public ICommand RefreshCommand { get; private set; }

        /// <summary>
        /// Gets the list command.
        /// </summary>
        /// <value>
        /// The list command.
        /// </value>
        public ICommand ListCommand { get; private set; }

        #endregion

        #region Data bound properties

        /// <summary>
        /// Gets or sets the templates list view model.
        /// </summary>
        /// <value>
        /// The templates list view model.
        /// </value>
        public TemplatesListViewModel TemplatesListViewModel
        {
            get { return PropertyBag.Get<TemplatesListViewModel>(); }
            set { PropertyBag.Set(value); }
        }

        /// <summary>
        /// Gets or sets the templates compare view model.
        /// </summary>
        /// <value>
        /// The templates compare view model.
        /// </value>
        public TemplatesCompareViewModel TemplatesCompareViewModel
        {
            get { return PropertyBag.Get<TemplatesCompareViewModel>(); }
            set { PropertyBag.Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is list view.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is list view; otherwise, <c>false</c>.
        /// </value>
        public bool IsListView
        {
            get { return PropertyBag.Get<bool>(); }
            set { PropertyBag.Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is compare view.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is compare view; otherwise, <c>false</c>.
        /// </value>
        public bool IsCompareView
        {
            get { return PropertyBag.Get<bool>(); }
            set { PropertyBag.Set(value); }
        }

        /// <summary>
        /// Gets the header text.
        /// </summary>
        /// <value>
        /// The header text.
        /// </value>
        public string HeaderText
        {
            get { return PropertyBag.Get<string>(); }
            private set { PropertyBag.Set(value); }
        }
        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="name">The name.</param>
        private void OnPropertyChanged(string name)
        {
            // Side effects run only when a view flag turns true. A flag turning false changes
            // nothing here.
            switch (name)
            {
                case "IsListView":
                    if (IsListView)
                    {
                        var resources = Container.Resolve<HostResources>();
                        // Setting HeaderText re-enters this method with "HeaderText", which only
                        // raises the event.
                        HeaderText = resources.PolicyTemplateHeader;
                    }
                    break;
                case "IsCompareView":
                    if (IsCompareView)
                    {
                        // When Activate returns false, the compare view is abandoned and the
                        // console falls back to the list view.
                        if (TemplatesCompareViewModel.Activate())
                        {
                            HeaderText = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.TemplatesCompare_Header;
                        }
                        else
                        {
                            // Deferred because CompareCommand sets IsListView to false right after
                            // IsCompareView returns. An immediate IsListView = true here would be
                            // overwritten by that assignment. Queued on the current dispatcher, it
                            // runs afterwards and restores the list view.
                            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => IsListView = true));
                            // This nested set runs this method again with IsCompareView false, so
                            // Activate is not retried. Listeners then get two IsCompareView
                            // notifications, both reading false.
                            IsCompareView = false;
                        }
                    }
                    break;
            }

            // Raised after the side effects, so listeners already see the updated HeaderText when
            // the view flag change arrives.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion

    }
}
