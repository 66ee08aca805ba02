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
    using Obrotro.GroupPolicy.DataModel.Templates;
    using Obrotro.GroupPolicy.GpmcSnapin.Properties;
    using Obrotro.GroupPolicy.Utilities;

    /// <summary>
    /// Backs the templates list: the templates of the shared TemplateScope (inside gpedit only those with
    /// settings for the editor's phase), filtered by the executed search, with the selection kept across
    /// rebuilds where possible.
    /// </summary>
    public sealed class TemplatesListViewModel : INotifyPropertyChanged
    {
        private static readonly char[] SearchSplitChars = { ' ' };

        public TemplatesListViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("TemplatesListViewModel.cs-ctor");
            Container = container;
            PropertyBag = new PropertyBag();
            // Bag changes go through OnPropertyChanged, so a new SelectedTemplate also updates the flag.
            PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

            Scope = Container.Resolve<TemplateScope>();
            // Inside gpedit only the editor's phase is shown (TemplateTasks.ImportTemplate warns about that).
            if (Container.Resolve<IScopeContext>().IsRunningInGpedit)
            {
                PhaseShown = Container.Resolve<Scope>().Phase;
            }

            SearchViewModel = new SearchViewModel
            {
                Execute = () => { SearchText = SearchViewModel.SearchText; UpdateTemplates(); },
                Cancel = () => { SearchText = null; UpdateTemplates(); },
                SearchHintText = Resources.Policies_PolicyTemplateSearchHint
            };

            InitializeCommands();

            // The Actions pane's Refresh: this handler runs before TemplatesViewModel's (subscribed
            // later), so it reloads the scope itself.
            Container.Resolve<ActionBridge>().Refresh += (s, e) => Reload();
            // A template added or deleted elsewhere (saved from a policy, deleted in the compare view).
            Scope.TemplatesChanged += (s, e) => UpdateTemplates();

            UpdateTemplates();
        }

        private IUnityContainer Container { get; }

        private PropertyBag PropertyBag { get; }

        public TemplateScope Scope { get; }

        /// <summary>The phase templates must have settings for; null shows every template.</summary>
        private Phase? PhaseShown { get; }

        private string SearchText { get; set; }

        public SearchViewModel SearchViewModel { get; }

        public IList<Template> Templates
        {
            get { return PropertyBag.Get<IList<Template>>(nameof(Templates)); }
            private set { PropertyBag.Set(nameof(Templates), value); }
        }

        public Template SelectedTemplate
        {
            get { return PropertyBag.Get<Template>(nameof(SelectedTemplate)); }
            set { PropertyBag.Set(nameof(SelectedTemplate), value); }
        }

        /// <summary>True when no template is selected (the same flag family as PoliciesViewModel).</summary>
        public bool ZeroPoliciesSelected
        {
            get { return PropertyBag.Get<bool>(nameof(ZeroPoliciesSelected)); }
            private set { PropertyBag.Set(nameof(ZeroPoliciesSelected), value); }
        }

        public ICommand NewPolicyCommand { get; private set; }

        public ICommand NewTemplateCommand { get; private set; }

        public ICommand EditTemplateCommand { get; private set; }

        public ICommand DeleteTemplateCommand { get; private set; }

        public ICommand ImportTemplateCommand { get; private set; }

        public ICommand ExportTemplateCommand { get; private set; }

        private void InitializeCommands()
        {
            Predicate<object> anySelected = _ => SelectedTemplate != null;
            Predicate<object> writableSelected = _ => SelectedTemplate != null && !SelectedTemplate.IsReadOnly;

            // A new policy is shown by the Policies tab after the node's refresh.
            NewPolicyCommand = new RelayCommand(o => { if (Tasks.CreatePolicy(SelectedTemplate)) Container.Resolve<ActionBridge>().ExecuteRefresh(); }, anySelected);
            NewTemplateCommand = new RelayCommand(o => RunTask(t => t.CreateTemplate(SelectedTemplate)), anySelected);
            EditTemplateCommand = new RelayCommand(o => RunTask(t => t.EditTemplate(SelectedTemplate)), writableSelected);
            DeleteTemplateCommand = new RelayCommand(o => RunTask(t => t.DeleteTemplate(SelectedTemplate)), writableSelected);
            ImportTemplateCommand = new RelayCommand(o => RunTask(t => t.ImportTemplate()));
            ExportTemplateCommand = new RelayCommand(o => Tasks.ExportTemplate(SelectedTemplate), anySelected);
        }

        private TemplateTasks Tasks => Container.Resolve<TemplateTasks>();

        /// <summary>Runs a task and reloads the list when it reports a change.</summary>
        private void RunTask(Func<TemplateTasks, bool> task)
        {
            if (task(Tasks))
            {
                Reload();
            }
        }

        /// <summary>Reloads the template scope from storage and rebuilds the list.</summary>
        public void Reload()
        {
            Log.Tracer.TraceInformation("TemplatesListViewModel.cs-Reload");
            Scope.Refresh(true);
            UpdateTemplates();
        }

        private void UpdateTemplates()
        {
            var lastSelected = SelectedTemplate;
            IEnumerable<Template> templates = Scope.Templates;
            if (PhaseShown.HasValue)
            {
                templates = templates.Where(t => t.HasConfiguredSettings(PhaseShown.Value));
            }

            if (!string.IsNullOrEmpty(SearchText))
            {
                var terms = SearchText.Split(SearchSplitChars, StringSplitOptions.RemoveEmptyEntries);
                templates = templates.Where(t => t.LocalizedName != null
                    && terms.All(s => t.LocalizedName.IndexOf(s, StringComparison.OrdinalIgnoreCase) != -1));
            }

            Templates = templates.ToList();
            // Refresh keeps the objects of unchanged templates, so the selection survives by reference.
            SelectedTemplate = Templates.Contains(lastSelected) ? lastSelected : Templates.FirstOrDefault();
            ZeroPoliciesSelected = SelectedTemplate == null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(SelectedTemplate))
            {
                ZeroPoliciesSelected = SelectedTemplate == null;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
