/*
 * Presents the scope's filter sets as a searchable, selectable list and exposes commands that
 * create, edit, delete, reorder, enable and disable them. Its state sits in a PropertyBag whose
 * change events are forwarded through OnPropertyChanged, where a SelectedPolicy change also
 * recomputes the selection flags. UpdatePolicies rebuilds Policies from Scope.FilterSets, applies
 * the current search, restores the previous selection when it can, and then signals
 * PolicyDetailsRefresh. Commands that change priority, enabled state or membership save through
 * the resolved IScopeSave at once, and in the studio host the commands are also published in a
 * shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class PoliciesViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Search text is split on spaces only, so each space-separated word becomes one term that
        /// must appear in a policy name.
        /// </summary>
        private static readonly char[] SearchSplitChars = { ' ' };

        public PoliciesViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("PoliciesViewModel.cs-21");
            Container = container;

            PropertyBag = new PropertyBag();
            // Subscribing before any property is set means that bag changes, including those made
            // by UpdatePolicies at the end of the constructor, reach OnPropertyChanged and so this
            // class's own PropertyChanged.
            PropertyBag.PropertyChanged += (s,e) => OnPropertyChanged(e.PropertyName);

            var scopeContext = Container.Resolve<IScopeContext>();
            // Summary view also turns off template functions below; writability is read once here
            // and not updated later.
            IsFullView = !scopeContext.IsSummaryView;
            IsWritable = scopeContext.IsWritable;

            Scope = Container.Resolve<Scope>();
            PolicyDetailsRefresh = Container.Resolve<IPolicyDetailsRefresh>();

            // The search box calls back into ExecuteSearch and CancelSearch, which copy or clear
            // SearchText and rebuild the list.
            SearchViewModel = new SearchViewModel()
            {
                Execute = ExecuteSearch,
                Cancel = CancelSearch
            };

            var hostResources = Container.Resolve<HostResources>();

            // In the studio host the command bar and header are hidden, and the commands are
            // published through CommandDictionary in InitializeCommands.
            ShowCommandBarAndHeader = !hostResources.IsRunningInStudio;

            // Computer and User phases take their header and hint text from the host; any other
            // phase falls back to this assembly's resources.
            switch (Scope.Phase)
            {
                case Phase.Computer:
                    HeaderText = hostResources.ComputerPoliciesHeader;
                    SearchViewModel.SearchHintText = hostResources.ComputerPoliciesSearchHint;
                    break;
                case Phase.User:
                    HeaderText = hostResources.UserPoliciesHeader;
                    SearchViewModel.SearchHintText = hostResources.UserPoliciesSearchHint;
                    break;
                default:
                    HeaderText = Resources.Policies_PoliciesHeader;
                    SearchViewModel.SearchHintText = Resources.Policies_PoliciesSearchHint;
                    break;
            }

            IsShowingTemplateFuncs = IsFullView && hostResources.ShowTemplateFunctionality;

            // Commands must exist before the Refresh handler below is attached, because that
            // handler executes RefreshCommand.
            InitializeCommands();

            // Listen for when the Actions view (far right in MMC tool) has its Refresh button pushed
            // This event will fire regardless of which snap-in is active
            var actionBridge = Container.Resolve<ActionBridge>();
            actionBridge.Refresh += (s, e) => RefreshCommand.Execute(null);

            // Runs last, since it needs Scope and PolicyDetailsRefresh already set; SearchText is
            // still null here, so the unfiltered list loads.
            UpdatePolicies();
        }

        public bool IsFullView { get; }

        public bool IsWritable { get; private set; }

        public bool IsShowingTemplateFuncs { get; private set; }

        private IUnityContainer Container { get; }

        private PropertyBag PropertyBag { get; }

        public Scope Scope { get; }

        public IPolicyDetailsRefresh PolicyDetailsRefresh { get; }

        public string HeaderText { get; private set; }

        public SearchViewModel SearchViewModel { get; }

        public bool ShowCommandBarAndHeader { get; private set; }

        #region Policies

        /// <summary>
        /// Holds the snapshot built by UpdatePolicies; ToList makes a new list each time, so
        /// changes to Scope.FilterSets show only after the next rebuild.
        /// </summary>
        public IList<FilterSet> Policies
        {
            get { return PropertyBag.Get<IList<FilterSet>>(nameof(Policies)); }
            private set { PropertyBag.Set(nameof(Policies), value); }
        }

        #endregion Policies

        #region Commands

        private void InitializeCommands()
        {
            // The list is rebuilt only when the task reports success, while the forced collection
            // runs in either case.
            NewPolicyCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-110");
                var policyTasks = Container.Resolve<PolicyTasks>();

                if (policyTasks.CreatePolicy())
                {
                    UpdatePolicies();
                }
                RunGarbageCollector();
            });

            EditPolicyCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-120");
                var policyTasks = Container.Resolve<PolicyTasks>();

                if (policyTasks.EditPolicy(SelectedPolicy))
                {
                    UpdatePolicies();
                }
                RunGarbageCollector();
            },
            _ => SelectedPolicy != null);

            // CanExecute rejects the unfiltered entry, so DeletePolicy is never handed it from
            // this command.
            DeletePolicyCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-131");
                var policyTasks = Container.Resolve<PolicyTasks>();

                if (policyTasks.DeletePolicy(SelectedPolicy))
                {
                    UpdatePolicies();
                    // Save after deleting a policy to make sure it's really deleted in the case that it has no filter to be deleted in the GPO save
                    Save();
                }
            },
            _ => SelectedPolicy != null && !SelectedPolicy.IsUnfiltered);

            MovePolicyPriorityUpCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-142");
                // Priorities run from 1, and 1 is the top. The CanExecute guards keep up above 1
                // and down below the scope's count. The list is rebuilt from Scope and saved at once.
                SelectedPolicy.Priority -= 1;
                UpdatePolicies();
                Save();
            },
            _ => SelectedPolicy != null &&
                 SelectedPolicy.Priority > 1);

            // Example: with four filter sets, a policy at priority 3 moves to 4, after which
            // CanExecute turns false because 4 is not below the count of 4. The bound uses the
            // whole scope's count, not the filtered list's.
            MovePolicyPriorityDownCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-151");
                SelectedPolicy.Priority += 1;
                UpdatePolicies();
                Save();
            },
            _ => SelectedPolicy != null &&
                 SelectedPolicy.Priority < Scope.FilterSets.Count);

            // Enable and Disable save at once but do not rebuild the list; their CanExecute pair
            // lets only one of them run for a given state.
            EnablePolicyCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-160");
                SelectedPolicy.Enabled = true;
                Save();
            },
            _ => SelectedPolicy != null &&
                 !SelectedPolicy.Enabled);

            DisablePolicyCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-168");
                SelectedPolicy.Enabled = false;
                Save();
            },
            _ => SelectedPolicy != null &&
                 SelectedPolicy.Enabled);

            SaveCommand = new RelayCommand(o => Save());

            // Scope.Refresh(true) reloads first so UpdatePolicies filters the fresh FilterSets;
            // the Actions pane's Refresh runs this same command.
            RefreshCommand = new RelayCommand(o =>
            {
                Log.Tracer.TraceInformation("PoliciesViewModel.cs-178");
                Scope.Refresh(true);
                UpdatePolicies();
            });

            // Saving as a template neither rebuilds the list nor saves the scope.
            SaveAsTemplateCommand = new RelayCommand(o =>
            {
                var policyTasks = Container.Resolve<PolicyTasks>();
                policyTasks.SavePolicyAsTemplate(SelectedPolicy);
            },
            _ => SelectedPolicy != null);

            var hostResources = Container.Resolve<HostResources>();

            // Outside the studio host nothing is published and the method ends here.
            if (!hostResources.IsRunningInStudio)
            {
                Log.Tracer.TraceExit("PoliciesViewModel.cs-191 Running Studio");
                return;
            }

            // The dictionary lives on the shared HostResources, so it is created only when absent
            // and entries are assigned by key, replacing any left by an earlier instance.
            if (hostResources.CommandDictionary == null)
            {
                hostResources.CommandDictionary = new Dictionary<string, object>();
            }

            hostResources.CommandDictionary["DisablePolicy"] = DisablePolicyCommand;
            hostResources.CommandDictionary["EnablePolicy"] = EnablePolicyCommand;
            hostResources.CommandDictionary["NewPolicy"] = NewPolicyCommand;
            hostResources.CommandDictionary["EditPolicy"] = EditPolicyCommand;
            hostResources.CommandDictionary["DeletePolicy"] = DeletePolicyCommand;
            hostResources.CommandDictionary["HigherPriority"] = MovePolicyPriorityUpCommand;
            hostResources.CommandDictionary["LowerPriority"] = MovePolicyPriorityDownCommand;
            hostResources.CommandDictionary["SaveAsTemplate"] = SaveAsTemplateCommand;

            // A delegate rather than a value, so the host reads the name when it asks; with
            // nothing selected it yields an empty string instead of reading Name from a null
            // SelectedPolicy.
            Func<string> getSelectedPolicyName = () => ZeroPoliciesSelected ? string.Empty : SelectedPolicy.Name;

            hostResources.CommandDictionary["SelectedPolicyName"] = getSelectedPolicyName;

            // The same commands are also stored under phase-suffixed keys, so computer and user
            // instances can coexist while the plain keys hold whichever instance registered last;
            // other phases get only the plain keys.
            switch (Scope.Phase)
            {
                case Phase.Computer:
                    hostResources.CommandDictionary["DisablePolicy_Computer"] = DisablePolicyCommand;
                    hostResources.CommandDictionary["EnablePolicy_Computer"] = EnablePolicyCommand;
                    hostResources.CommandDictionary["NewPolicy_Computer"] = NewPolicyCommand;
                    hostResources.CommandDictionary["EditPolicy_Computer"] = EditPolicyCommand;
                    hostResources.CommandDictionary["DeletePolicy_Computer"] = DeletePolicyCommand;
                    hostResources.CommandDictionary["HigherPriority_Computer"] = MovePolicyPriorityUpCommand;
                    hostResources.CommandDictionary["LowerPriority_Computer"] = MovePolicyPriorityDownCommand;
                    hostResources.CommandDictionary["SaveAsTemplate_Computer"] = SaveAsTemplateCommand;
                    hostResources.CommandDictionary["SelectedPolicyName_Computer"] = getSelectedPolicyName;
                    break;
                case Phase.User:
                    hostResources.CommandDictionary["DisablePolicy_User"] = DisablePolicyCommand;
                    hostResources.CommandDictionary["EnablePolicy_User"] = EnablePolicyCommand;
                    hostResources.CommandDictionary["NewPolicy_User"] = NewPolicyCommand;
                    hostResources.CommandDictionary["EditPolicy_User"] = EditPolicyCommand;
                    hostResources.CommandDictionary["DeletePolicy_User"] = DeletePolicyCommand;
                    hostResources.CommandDictionary["HigherPriority_User"] = MovePolicyPriorityUpCommand;
                    hostResources.CommandDictionary["LowerPriority_User"] = MovePolicyPriorityDownCommand;
                    hostResources.CommandDictionary["SaveAsTemplate_User"] = SaveAsTemplateCommand;
                    hostResources.CommandDictionary["SelectedPolicyName_User"] = getSelectedPolicyName;
                    break;
            }
        }

        /// <summary>
        /// Called after the create and edit tasks return, whether or not they changed anything.
        /// </summary>
        private static void RunGarbageCollector()
        {
            GC.Collect(50, GCCollectionMode.Forced);
            GC.Collect(50, GCCollectionMode.Forced);
        }


        /// <summary>
        /// Rebuilds the visible list from the scope through the current search, then settles the
        /// selection.
        /// </summary>
        private void UpdatePolicies()
        {
            Log.Tracer.TraceInformation("PoliciesViewModel.cs-248");
            var lastSelected = SelectedPolicy;

            IEnumerable<FilterSet> filteredList;
            // A null or empty SearchText skips the filter and takes Scope.FilterSets as is, before
            // ToList copies it.
            if (!string.IsNullOrEmpty(SearchText))
            {
                filteredList = from filterSet in Scope.FilterSets
                    where IsSearchMatch(filterSet.Name)
                    select filterSet;
            }
            else
            {
                filteredList = Scope.FilterSets;
            }

            Policies = filteredList.ToList();
            // If the previous policy still passes the search it stays selected; otherwise the
            // first item is chosen, or null when the list is empty, which sets
            // ZeroPoliciesSelected.
            SelectedPolicy = Policies.Contains(lastSelected) ? lastSelected : Policies.FirstOrDefault();
            // Signalled after the selection is settled so the details view reads the current
            // SelectedPolicy.
            PolicyDetailsRefresh.OnRefresh();
        }

        public FilterSet SelectedPolicy
        {
            get { return PropertyBag.Get<FilterSet>(nameof(SelectedPolicy)); }
            // Every set goes through the bag, so a change from any caller recomputes the selection
            // flags in OnPropertyChanged.
            set { PropertyBag.Set(nameof(SelectedPolicy), value); }
        }

        private string SearchText { get; set; }

        private void ExecuteSearch()
        {
            Log.Tracer.TraceInformation("PoliciesViewModel.cs-276");
            // The text is copied only when the search executes, so typing alone does not refilter
            // the list.
            SearchText = SearchViewModel.SearchText;
            UpdatePolicies();
        }

        private void CancelSearch()
        {
            Log.Tracer.TraceInformation("PoliciesViewModel.cs-283");
            // Clearing to null removes the filter, so the full list is shown again.
            SearchText = null;
            UpdatePolicies();
        }

        /// <summary>
        /// Returns whether every search term occurs somewhere in the name, ignoring case. Example:
        /// "web prod" matches "Prod Web Servers" but not "Web Test".
        /// </summary>
        private bool IsSearchMatch(string inputString)
        {
            Log.Tracer.TraceInformation("PoliciesViewModel.cs-292 " + inputString + " " + SearchText);
            // A filter set with a null name never matches an active search.
            if (inputString == null)
            {
                return false;
            }

            // If someone enters a string that is only spaces, we want to return everything
            if (string.IsNullOrEmpty(SearchText))
            {
                return true;
            }

            // Text made only of spaces passes the IsNullOrEmpty check but yields no terms here,
            // and All over an empty sequence returns true, so every named policy matches.
            var search = SearchText.Split(SearchSplitChars, StringSplitOptions.RemoveEmptyEntries);
            return search.All(s => inputString.IndexOf(s, StringComparison.OrdinalIgnoreCase) != -1);
        }

        public ICommand NewPolicyCommand { get; private set; }

        public ICommand EditPolicyCommand { get; private set; }

        public ICommand DeletePolicyCommand { get; private set; }

        public ICommand MovePolicyPriorityUpCommand { get; private set; }

        public ICommand MovePolicyPriorityDownCommand { get; private set; }

        public ICommand EnablePolicyCommand { get; private set; }

        public ICommand DisablePolicyCommand { get; private set; }

        public ICommand SaveCommand { get; private set; }

        public ICommand RefreshCommand { get; private set; }

        public ICommand SaveAsTemplateCommand { get; private set; }

        public bool AnyPoliciesSelected
        {
            get { return PropertyBag.Get<bool>(nameof(AnyPoliciesSelected)); }
            private set { PropertyBag.Set(nameof(AnyPoliciesSelected), value); }
        }

        public bool MultiplePoliciesSelected
        {
            get { return PropertyBag.Get<bool>(nameof(MultiplePoliciesSelected)); }
            private set { PropertyBag.Set(nameof(MultiplePoliciesSelected), value); }
        }

        public bool SinglePolicySelected
        {
            get { return PropertyBag.Get<bool>(nameof(SinglePolicySelected)); }
            private set { PropertyBag.Set(nameof(SinglePolicySelected), value); }
        }

        public bool ZeroPoliciesSelected
        {
            get { return PropertyBag.Get<bool>(nameof(ZeroPoliciesSelected)); }
            private set { PropertyBag.Set(nameof(ZeroPoliciesSelected), value); }
        }

        public bool ZeroOrMultiplePoliciesSelected
        {
            get { return PropertyBag.Get<bool>(nameof(ZeroOrMultiplePoliciesSelected)); }
            private set { PropertyBag.Set(nameof(ZeroOrMultiplePoliciesSelected), value); }
        }

        /// <summary>
        /// With single selection the flags follow SelectedPolicy alone: when a policy is selected,
        /// Any and Single are true and Zero and ZeroOrMultiple false, and when none is selected the
        /// reverse holds. Each setter raises its own notification through the bag.
        /// </summary>
        private void OnSelectedPolicyChanged()
        {
            AnyPoliciesSelected = SelectedPolicy != null;
            // NOTE  Only one policy may be selected at any given time in Policies View.
            MultiplePoliciesSelected = false;
            SinglePolicySelected = SelectedPolicy != null;
            ZeroPoliciesSelected = SelectedPolicy == null;
            // Computed after ZeroPoliciesSelected and MultiplePoliciesSelected are set, because it
            // reads them back from the bag.
            ZeroOrMultiplePoliciesSelected = ZeroPoliciesSelected || MultiplePoliciesSelected;
        }

        #endregion

        /// <summary>
        /// Resolves IScopeSave at each call; the priority, enable, disable and delete commands rely
        /// on it to persist their change at once.
        /// </summary>
        public void Save()
        {
            Container.Resolve<IScopeSave>().Save();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            Log.Tracer.TraceInformation("PoliciesViewModel.cs-423 " + propertyName);
            // The flags are updated, and raise their own events, before the SelectedPolicy event
            // goes out, so listeners to SelectedPolicy already see matching flag values.
            if (propertyName == nameof(SelectedPolicy))
            {
                OnSelectedPolicyChanged();
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
