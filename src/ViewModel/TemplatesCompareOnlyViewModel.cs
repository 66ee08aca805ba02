/*
 * Builds the view model for a compare-only policy templates view, pulling the template scope,
 * optional computer and user scopes, host resources and a nested TemplatesCompareViewModel from
 * the Unity container. Bag-backed properties raise PropertyChanged through a forwarding handler on
 * PropertyBag, so any Set reaches bindings under the same property name. The constructor fixes the
 * view in compare mode, then builds the commands and finally hooks the host refresh event to
 * RefreshCommand. When hosted in studio, the nested view model's commands and a filter-set name
 * delegate are published into the host's shared command dictionary.
 */
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Images;
using Obrotro.GroupPolicy.SettingUIs;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.Windows;
using System.Windows.Input;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Application = System.Windows.Application;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// The view model interaction logic for the policy templates in GPMC.
    /// </summary>
    /// <remarks>This view model affects the UI in the Views\Templates\TemplatesView.xaml</remarks>
    public sealed class TemplatesCompareOnlyViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the `TemplatesCompareOnlyViewModel` class.
        /// </summary>
        public TemplatesCompareOnlyViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplatesCompareOnlyViewModel"/> class for the specified DI container.
        /// </summary>
        public TemplatesCompareOnlyViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("TemplateCompareOnlyViewModel.cs-23");
            Container = container;
            PropertyBag = new PropertyBag();


            // Every PropertyBag.Set is re-raised as this view model's PropertyChanged with the
            // same name, which is how HeaderText, IsListView, IsCompareView and
            // TemplatesCompareViewModel notify the view.
            PropertyBag.PropertyChanged += (s, e) =>
            {
                OnPropertyChanged(e.PropertyName);
            };

            IScopeContext context = container.Resolve<IScopeContext>();

            Scope = container.Resolve<TemplateScope>();
            // Under gpedit ComputerScope and UserScope are never assigned and stay null, which is
            // why RefreshCommand calls them with the null-conditional operator.
            if (!context.IsRunningInGpedit)
            {
                ComputerScope = container.Resolve<Scope>("computerScope");
                UserScope = container.Resolve<Scope>("userScope");
            }

            PolicyDetailsRefresh = container.Resolve<IPolicyDetailsRefresh>();

            HostResources hostResources = container.Resolve<HostResources>();
            // The command bar and header are shown only outside studio.
            ShowCommandBarAndHeader = !hostResources.IsRunningInStudio;
            HeaderText = hostResources.PolicyTemplateHeader;

            IsListView = false;
            IsCompareView = true;
            // This must be assigned before InitializeCommands runs, because that method reads the
            // nested view model's command properties into the studio command dictionary.
            TemplatesCompareViewModel = container.Resolve<TemplatesCompareViewModel>();

            InitializeCommands();
            // Subscribed after InitializeCommands so RefreshCommand already exists when the host
            // raises Refresh.
            container.Resolve<ActionBridge>().Refresh += (s, e) =>
            {
                RefreshCommand.Execute(null);
            };

            container.Resolve<IPolicyDetailsRefresh>().Refresh += (s, e) =>
            {
            };

        }

        private IUnityContainer Container { get; }

        private PropertyBag PropertyBag { get; }

        /// <summary>
        /// Gets a reference to the Scope for the active instance of GPMC.
        /// </summary>
        public TemplateScope Scope { get; }

        /// <summary>
        /// Gets a reference to the active computer policy Scope.
        /// </summary>
        public Scope ComputerScope { get; }

        /// <summary>
        /// Gets a reference to the active user policy Scope.
        /// </summary>
        public Scope UserScope { get; }

        public IPolicyDetailsRefresh PolicyDetailsRefresh { get; private set; }

        /// <summary>
        /// Gets a value indicating wheather the command bar should be shown in studio.
        /// </summary>
        public bool ShowCommandBarAndHeader { get; private set; }

        #region Refresh command

        private void InitializeCommands()
        {
            // Refreshes the template scope and then each account scope that exists; outside gpedit
            // that is three calls, under gpedit only Scope is refreshed.
            RefreshCommand = new RelayCommand(o =>
                                              {
                                                  Scope.Refresh(true);
                                                  ComputerScope?.Refresh(true);
                                                  UserScope?.Refresh(true);
                                              });

            HostResources hostResources = Container.Resolve<HostResources>();

            // Outside studio the method stops here, leaving only RefreshCommand and not touching
            // the shared dictionary.
            if (!hostResources.IsRunningInStudio)
                return;

            // The dictionary is created only when missing, so entries other code has already
            // stored are kept.
            if (hostResources.CommandDictionary == null)
            {
                hostResources.CommandDictionary = new Dictionary<string, object>();
            }

            // Entries are written with the indexer, so constructing this view model again replaces
            // the same keys instead of throwing on a duplicate key.
            hostResources.CommandDictionary["NewPolicy_Compare"] = TemplatesCompareViewModel.NewPolicyCommand;
            hostResources.CommandDictionary["ImportTemplate_Compare"] = TemplatesCompareViewModel.ImportTemplateCommand;
            hostResources.CommandDictionary["DeleteTemplate_Compare"] = TemplatesCompareViewModel.DeleteTemplateCommand;
            hostResources.CommandDictionary["ExportTemplate_Compare"] = TemplatesCompareViewModel.ExportTemplateCommand;
            hostResources.CommandDictionary["AddRemoveColumns"] = TemplatesCompareViewModel.AddRemoveColumnsCommand;
            hostResources.CommandDictionary["ShowAllSettings"] = TemplatesCompareViewModel.ShowAllSettingsCommand;
            hostResources.CommandDictionary["ShowCommonSettings"] = TemplatesCompareViewModel.ShowCommonSettingsCommand;


            // Stored as a delegate so the host reads the name of whatever filter set is selected
            // at the moment it calls it; with no selection it yields an empty string.
            Func<string> selectedFilterSetName = () => TemplatesCompareViewModel.SelectedFilterSet == null ? string.Empty : TemplatesCompareViewModel.SelectedFilterSet.LocalizedName;

            hostResources.CommandDictionary["SelectedFilterSetName"] = selectedFilterSetName;
        }

        /// <summary>
        /// Gets the command for performing a refresh of the template list.
        /// </summary>
        public ICommand RefreshCommand { get; private set; }

        #endregion Refresh command

        /// <summary>
        /// The opened template content view, can be in compare mode, or list mode.
        /// </summary>
        public TemplatesCompareViewModel TemplatesCompareViewModel
        {
            get { return PropertyBag.Get<TemplatesCompareViewModel>(nameof(TemplatesCompareViewModel)); }
            set { PropertyBag.Set(nameof(TemplatesCompareViewModel), value); }
        }

        /// <summary>
        /// Set to false in the constructor while IsCompareView is set to true; nothing else in this
        /// class changes either flag.
        /// </summary>
        public bool IsListView
        {
            get { return PropertyBag.Get<bool>(nameof(IsListView)); }
            set { PropertyBag.Set(nameof(IsListView), value); }
        }

        public bool IsCompareView
        {
            get { return PropertyBag.Get<bool>(nameof(IsCompareView)); }
            set { PropertyBag.Set(nameof(IsCompareView), value); }
        }

        public string HeaderText
        {
            get { return PropertyBag.Get<string>(nameof(HeaderText)); }
            private set { PropertyBag.Set(nameof(HeaderText), value); }
        }


        #region Notification Events

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion Notification Events
    }
}
