using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.FilterSelect;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// Provide choice of folders to compare
    /// </summary>
    public sealed class CompareChooseViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Construct an instance of this type.
        /// </summary>
        /// <param name="container">Unity container for the viewmodel</param>
        public CompareChooseViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("CompareChooseViewModel.cs-30");

            Container = container.CreateChildContainer();

            PropertyBag = new PropertyBag();
            // Changes stored in the bag are re-raised as this object's PropertyChanged. Dispose
            // unsubscribes.
            PropertyBag.PropertyChanged += PropertyChangedDelegate;

            TemplateScope = TemplateManager.LoadTemplates();

            var scopeContext = Container.Resolve<IScopeContext>();

            List<CheckedFilterSet> templateList;
            List<CheckedFilterSet> policiesList;
            // Items are grouped by the Category string. Because that string includes the item
            // count, every item of one kind must get the same count to land in a single group.
            ItemsCollectionViewSource = new CollectionViewSource { GroupDescriptions = { new PropertyGroupDescription { PropertyName = "Category" } } };

            if (!scopeContext.IsRunningInGpedit)
            {
                // Default view so process both templates and policy filters and include both in the list.
                templateList = TemplateScope.Templates.Select(tem => new CheckedFilterSet(tem, TemplateScope.Templates.Count)).OrderBy(cfs => cfs.Name).ToList();

                var userScope = Container.Resolve<Scope>("userScope");
                var compScope = Container.Resolve<Scope>("computerScope");
                // Every policy gets the combined user and computer count, so both scopes fall into
                // one policies group. For example, 3 user plus 2 computer sets gives 5 for each
                // item.
                policiesList = userScope.FilterSets.Concat(compScope.FilterSets).Select(pol => new CheckedFilterSet(pol, userScope.FilterSets.Concat(compScope.FilterSets).Count())).OrderBy(cfs => cfs.Name).ToList();
            }
            else
            {
                // GPEDIT view. Only process the filters inside the specified phase. 
                var policyScope = Container.Resolve<Scope>();
                // Only templates matching the phase are counted, so the group label agrees with
                // the filtered list rather than with all loaded templates.
                var templatesInPhase = TemplateScope.Templates.Count(t => (t.Phase & policyScope.Phase) != 0);
                templateList = TemplateScope.Templates.Where(tem => (tem.Phase & policyScope.Phase) != 0).Select(tem => new CheckedFilterSet(tem, templatesInPhase)).OrderBy(cfs => cfs.Name).ToList();
                policiesList = policyScope.FilterSets.Select(pol => new CheckedFilterSet(pol, policyScope.FilterSets.Count)).OrderBy(cfs => cfs.Name).ToList();
            }

            TemplatesInternal = templateList;
            TemplatesList = templateList.AsReadOnly();

            PoliciesInternal = policiesList;
            PoliciesList = policiesList.AsReadOnly();

            Title = Resources.TemplatesCompare_CompareTemplatesDialogTitle;
            HeaderText = Resources.TemplatesCompare_CompareTemplatesDialogHeader;

            AcceptCommand = new RelayCommand(o => OnAccept());
            AcceptText = Resources.TemplatesCompare_CompareTemplatesDialogButton;

            CancelCommand = new RelayCommand(o => OnCancel());
            CancelText = Resources.Main_CancelButton;

            var setup = Container.Resolve<CompareChooseSetup>();

            ShowDefaults = setup.ShowDefaults;

            // Check any supplied filter sets.
            if (setup.FilterSets != null)
            {
                foreach (var fs in setup.FilterSets)
                {
                    // Intentionally not duck typing here as this should only ever be called with a template or policy filter.
                    var fsCheck = TemplatesList.Concat(PoliciesList).FirstOrDefault(x => x.FilterSet.Name == fs.Name && x.FilterSet.GetType() == fs.GetType());
                    
                    if (fsCheck != null)
                    {
                        // IsChecked raises no change notification. Ticking happens before the view
                        // is built at the end of the constructor, so the initial state shows
                        // anyway.
                        fsCheck.IsChecked = true;
                    }
                }
            }

            //Update the CollectionView to include the initial list of templates and policies
            UpdateCollectionView();
        }

        /// <summary>
        /// Take the Templates and Policies lists and update the CollectionView using them.
        /// </summary>
        private void UpdateCollectionView()
        {
            //Populate the CollectionView with the Templates & Policies in the appropriate Category.
            ItemsCollectionViewSource.Source = TemplatesList.Concat(PoliciesList);
            // Assigning through the property bag raises PropertyChanged, so bound controls pick up
            // the new view.
            ItemsCollectionView = ItemsCollectionViewSource.View;
        }

        /// <summary>Clean up the viewmodel handling disposal of resources etc.</summary>
        public void Dispose()
        {
            Log.Tracer.TraceInformation("CompareChooseViewModel.cs-125");

            // TemplatesList and PoliciesList are read-only wrappers over these lists, so clearing
            // them also empties what the view exposes.
            TemplatesInternal.Clear();
            PoliciesInternal.Clear();

            // Only the child container created in the constructor is disposed. Registrations in
            // the parent container are unaffected.
            Container.Dispose();

            PropertyBag.PropertyChanged -= PropertyChangedDelegate;

            GC.SuppressFinalize(this);
        }

        private IUnityContainer Container { get; }

        private CollectionViewSource ItemsCollectionViewSource { get; }

        private PropertyBag PropertyBag { get; }
        
        private TemplateScope TemplateScope { get; }

        /// <summary>Collection view for access to the Templates.</summary>
        public ICollectionView ItemsCollectionView
        {
            get { return PropertyBag.Get<ICollectionView>(nameof(ItemsCollectionView)); }
            private set { PropertyBag.Set(nameof(ItemsCollectionView), value); }
        }

        /// <summary>List of available templates.</summary>
        public IList<CheckedFilterSet> TemplatesList { get; }

        /// <summary>List of available templates.</summary>
        private IList<CheckedFilterSet> TemplatesInternal { get; }

        /// <summary>List of available policies.</summary>
        public IList<CheckedFilterSet> PoliciesList { get; }

        /// <summary>List of available policies.</summary>
        private IList<CheckedFilterSet> PoliciesInternal { get; }

        /// <summary>
        /// If the Default checkbox is included.
        /// </summary>
        public bool ShowDefaults
        {
            get { return PropertyBag.Get<bool>(nameof(ShowDefaults)); }
            set { PropertyBag.Set(nameof(ShowDefaults), value); }
        }

        /// <summary>Title for the view container.</summary>
        public string Title { get; private set; }

        /// <summary>Text used for header of a containing view.</summary>
        public string HeaderText { get; private set; }

        /// <summary>Command to accept the check boxes chosen.</summary>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>Command to abort the check boxes.</summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>Text for accept button.</summary>
        public string AcceptText { get; private set; }

        /// <summary>Text for cancel button.</summary>
        public string CancelText { get; private set; }

        /// <summary>Raised when the user has chosen to accept the templates.</summary>
        public event EventHandler Accept;
        private void OnAccept()
        {
            // The chosen values are written into the resolved setup object, which is also the
            // source of the initial ticks in the constructor.
            var setup = Container.Resolve<CompareChooseSetup>();

            setup.ShowDefaults = ShowDefaults;

            if (setup.FilterSets != null)
            {
                // The existing list is emptied in place, so any other holder of that same list
                // object also sees it empty.
                setup.FilterSets.Clear();
                setup.FilterSets = null;
            }

            // When there are no templates or policies at all, FilterSets stays null. The
            // minimum-count check below is then skipped and Accept is raised.
            if (TemplatesList.Concat(PoliciesList).Any())
            {
                setup.FilterSets = TemplatesList.Concat(PoliciesList).Where(cfs => cfs.IsChecked).Select(cfs => cfs.FilterSet).ToList();
            }

            // Check something selected and not just the default option.
            if (setup.FilterSets != null)
            {
                // Currently we need something to compare (new settings or compare with another Filter) so return with error if not enough items selected.
                if (setup.FilterSets.Count + (setup.ShowDefaults ? 1 : 0) < 2)
                {
                    var error = new CtxMessageBox
                    {
                        Caption = Resources.TemplatesCompare_CompareTemplatesDialogTitle,
                        Icon = CtxMessageBoxIcon.Information,
                        Text = Resources.TemplatesCompare_CompareTemplatesDialogError,
                        Buttons = CtxMessageBoxButton.OK
                    };

                    // Show a Message Box node
                    Container.Resolve<IDialogHost>().ShowDialog(error);
                    // The dialog stays open and Accept is not raised, but setup already holds the
                    // new ShowDefaults and FilterSets values.
                    return;
                }
            }

            Accept?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when the user has chosen to cancel out from the view.</summary>
        public event EventHandler Cancel;
        private void OnCancel()
        {
            Cancel?.Invoke(this, EventArgs.Empty);
        }

        private void PropertyChangedDelegate(object s, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>Raised when a property has been changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public class CheckedFilterSet
        {
            public CheckedFilterSet(FilterSetBase fs, int count)
            {
                Log.Tracer.TraceInformation("CompareChooseViewModel.cs-138");

                FilterSet = fs;
                var template = fs as Template;
                // The localized name is used for display and sorting, while pre-ticking matches on
                // FilterSet.Name.
                Name = fs.LocalizedName;
                // Anything that is not a Template is placed in the policies group.
                Category = template != null ? Resources.TemplatesCompare_CompareTemplatesDialogTemplatesGroup(count) : Resources.TemplatesCompare_CompareTemplatesDialogPoliciesGroup(count);
                IsChecked = false;
            }

            public FilterSetBase FilterSet { get; set; }
            
            public bool IsChecked { get; set; }
            
            public string Name { get; set; }
            
            public string Category { get; set; }
        }
    }
}
