namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using Unity;
    using Obrotro.Console.Common;
    using Obrotro.Console.CommonControls.Commands;
    using Obrotro.GroupPolicy.DataModel;
    using Obrotro.GroupPolicy.DataModel.FilterSelect;
    using Obrotro.GroupPolicy.DataModel.Templates;

    /// <summary>
    /// Backs the templates compare view: one row per setting configured in a compared filter set, one value
    /// cell per compared filter set (after a defaults cell when ShowDefaults). The columns are chosen in the
    /// compare chooser (<see cref="Activate"/>); <see cref="Compare"/> builds the rows from a filled setup.
    /// </summary>
    public sealed class TemplatesCompareViewModel : INotifyPropertyChanged
    {
        public TemplatesCompareViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("TemplatesCompareViewModel.cs-ctor");
            Container = container;
            PropertyBag = new PropertyBag();
            PropertyBag.PropertyChanged += (s, e) => PropertyChanged?.Invoke(this, e);

            Columns = new List<FilterSetBase>();
            AllItems = new List<TemplatesCompareItemViewModel>();
            Items = AllItems;

            Predicate<object> templateSelected = _ => SelectedTemplate != null;
            NewPolicyCommand = new RelayCommand(o => { if (Tasks.CreatePolicy(SelectedTemplate)) Container.Resolve<ActionBridge>().ExecuteRefresh(); }, templateSelected);
            ImportTemplateCommand = new RelayCommand(o => { if (Tasks.ImportTemplate()) Reload(); });
            DeleteTemplateCommand = new RelayCommand(o => { if (Tasks.DeleteTemplate(SelectedTemplate)) Reload(); },
                _ => SelectedTemplate != null && !SelectedTemplate.IsReadOnly);
            ExportTemplateCommand = new RelayCommand(o => Tasks.ExportTemplate(SelectedTemplate), templateSelected);
            AddRemoveColumnsCommand = new RelayCommand(o => Activate());
            ShowAllSettingsCommand = new RelayCommand(o => { IsShowingCommonSettings = false; UpdateItems(); });
            ShowCommonSettingsCommand = new RelayCommand(o => { IsShowingCommonSettings = true; UpdateItems(); });

            Container.Resolve<ActionBridge>().Refresh += (s, e) => Reload();
            Container.Resolve<TemplateScope>().TemplatesChanged += (s, e) => DropGoneTemplates();
        }

        private IUnityContainer Container { get; }

        private PropertyBag PropertyBag { get; }

        private TemplateTasks Tasks => Container.Resolve<TemplateTasks>();

        private Template SelectedTemplate => SelectedFilterSet as Template;

        /// <summary>Every row of the comparison, whatever is shown.</summary>
        private IList<TemplatesCompareItemViewModel> AllItems { get; set; }

        /// <summary>The compared filter sets, in column order (for the headers; the defaults column is not in it).</summary>
        public IList<FilterSetBase> Columns
        {
            get { return PropertyBag.Get<IList<FilterSetBase>>(nameof(Columns)); }
            private set { PropertyBag.Set(nameof(Columns), value); }
        }

        /// <summary>True when a defaults column comes before the compared filter sets.</summary>
        public bool ShowDefaults
        {
            get { return PropertyBag.Get<bool>(nameof(ShowDefaults)); }
            private set { PropertyBag.Set(nameof(ShowDefaults), value); }
        }

        /// <summary>True when only settings configured in every compared filter set are shown.</summary>
        public bool IsShowingCommonSettings
        {
            get { return PropertyBag.Get<bool>(nameof(IsShowingCommonSettings)); }
            private set { PropertyBag.Set(nameof(IsShowingCommonSettings), value); }
        }

        /// <summary>The rows shown.</summary>
        public IList<TemplatesCompareItemViewModel> Items
        {
            get { return PropertyBag.Get<IList<TemplatesCompareItemViewModel>>(nameof(Items)); }
            private set { PropertyBag.Set(nameof(Items), value); }
        }

        /// <summary>The column the user selected; null when none.</summary>
        public FilterSetBase SelectedFilterSet
        {
            get { return PropertyBag.Get<FilterSetBase>(nameof(SelectedFilterSet)); }
            set { PropertyBag.Set(nameof(SelectedFilterSet), value); }
        }

        public ICommand NewPolicyCommand { get; }

        public ICommand ImportTemplateCommand { get; }

        public ICommand DeleteTemplateCommand { get; }

        public ICommand ExportTemplateCommand { get; }

        public ICommand AddRemoveColumnsCommand { get; }

        public ICommand ShowAllSettingsCommand { get; }

        public ICommand ShowCommonSettingsCommand { get; }

        /// <summary>
        /// Asks for the filter sets to compare (pre-ticked with the current columns) and compares them.
        /// False when the chooser was cancelled or nothing was chosen; the comparison is then unchanged.
        /// </summary>
        public bool Activate()
        {
            Log.Tracer.TraceInformation("TemplatesCompareViewModel.cs-Activate");
            // One instance for both reads of CompareChooseViewModel; a copy, as it clears the list in place.
            var setup = new CompareChooseSetup { ShowDefaults = ShowDefaults, FilterSets = Columns.ToList() };
            bool accepted;
            using (var child = Container.CreateChildContainer())
            {
                child.RegisterInstance(setup);
                accepted = child.Resolve<TemplateTasks>().AskToCompareTemplates();
            }

            if (!accepted || setup.FilterSets == null || setup.FilterSets.Count == 0)
            {
                return false;
            }

            Compare(setup);
            return true;
        }

        /// <summary>Shows the comparison of the filter sets in <paramref name="setup"/> (no dialog).</summary>
        public void Compare(CompareChooseSetup setup)
        {
            ShowDefaults = setup.ShowDefaults;
            Columns = (setup.FilterSets ?? Enumerable.Empty<FilterSetBase>()).Where(fs => fs != null).Distinct().ToList();
            if (!Columns.Contains(SelectedFilterSet))
            {
                SelectedFilterSet = null;
            }

            // Settings are matched by their shared definition, whatever the dictionaries are keyed by.
            var columnSettings = Columns.Select(fs => fs.Settings.Values.ToDictionary(s => s.Definition)).ToList();
            var definitions = columnSettings.SelectMany(c => c.Values).Where(s => s.IsConfigured).Select(s => s.Definition).Distinct()
                .OrderBy(d => d.Category, StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(d => d.DisplayName, StringComparer.CurrentCultureIgnoreCase);

            var rows = new List<TemplatesCompareItemViewModel>();
            foreach (var definition in definitions)
            {
                var cells = columnSettings.Select(c => new TemplatesCompareItemValueCellViewModel
                {
                    SettingDefinition = definition,
                    SettingInstance = c.TryGetValue(definition, out var instance) ? instance : null
                }).ToList();

                // Not configured (or absent) is a value of its own; configured values compare by their text.
                var isDifferent = cells.Select(c => c.IsConfigured ? c.SettingInstance.Summary : null).Distinct().Count() > 1;
                cells.ForEach(c => c.IsDifferent = isDifferent);

                if (ShowDefaults)
                {
                    cells.Insert(0, new TemplatesCompareItemValueCellViewModel { SettingDefinition = definition, IsDefaultColumn = true });
                }

                rows.Add(new TemplatesCompareItemViewModel
                {
                    Name = definition.DisplayName,
                    Category = definition.Category,
                    IsDifferent = isDifferent,
                    ValueCells = cells
                });
            }

            AllItems = rows;
            UpdateItems();
        }

        /// <summary>Reloads the templates, drops compared templates that are gone, and compares again.</summary>
        public void Reload()
        {
            if (Columns.Count == 0)
            {
                return;
            }

            Container.Resolve<TemplateScope>().Refresh(true);
            DropGoneTemplates();
        }

        /// <summary>Compares again without the compared templates that are no longer in the template scope.</summary>
        private void DropGoneTemplates()
        {
            if (Columns.Count == 0)
            {
                return;
            }

            var scope = Container.Resolve<TemplateScope>();
            Compare(new CompareChooseSetup
            {
                ShowDefaults = ShowDefaults,
                FilterSets = Columns.Where(fs => !(fs is Template) || scope.Templates.Contains((Template)fs)).ToList()
            });
        }

        private void UpdateItems()
        {
            // Common: configured in every compared filter set (the defaults cell does not count).
            Items = IsShowingCommonSettings
                ? AllItems.Where(row => row.ValueCells.All(c => c.IsDefaultColumn || c.IsConfigured)).ToList()
                : AllItems;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
