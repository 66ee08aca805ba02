/*
 * Drives the dialog that creates or edits a policy filter set or a template: a wizard for new
 * objects, a property sheet for existing ones. The constructor reads the mode from
 * PolicyEditorSetup in a child Unity container, builds the working FilterSet, points a
 * PolicyDetailsViewModel at it, builds the pages and starts the editor. Each page shows a data
 * template bound to this object. Validate copies the edited name into the FilterSet; CreatePolicy
 * (wizard) or UpdatePolicy (sheet) then commits it, saves the scope through a TaskProcessor and
 * raises Accept on success. Bindable values live in a PropertyBag whose change events are
 * re-raised as this object's PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Images;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.PropertyEditors;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// Holds the editing state for one dialog session. It owns a child container and a property
    /// bag, which Dispose releases.
    /// </summary>
    public sealed class PolicyEditorViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Raised only by OnAccept, after a commit and scope save both succeed.
        /// </summary>
        public event EventHandler Accept;
        /// <summary>
        /// Raised only by CancelPolicy, from the cancel handlers of the wizard or the property
        /// sheet.
        /// </summary>
        public event EventHandler Cancel;
        public event PropertyChangedEventHandler PropertyChanged;

        public PolicyEditorViewModel(IUnityContainer container)
        {
            // The child container keeps the registrations made below out of the caller's
            // container, and Dispose disposes only this child.
            Container = container.CreateChildContainer();
            PropertyBag = new PropertyBag();
            // Subscribed before any bag-backed property is assigned, so change events the bag
            // raises for the initial values below are already forwarded.
            PropertyBag.PropertyChanged += PropertyChangedDelegate;

            Scope = Container.Resolve<IScope>();

            var setup = Container.Resolve<PolicyEditorSetup>();

            DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-39 {0}", setup.Mode);

            // There is no default branch. Each listed mode assigns FilterSet, which the code after
            // the switch dereferences.
            switch (setup.Mode)
            {
                case PolicyEditorMode.NewPolicy:
                    {
                        // Cast to the concrete Scope because GetNewPolicyName and CreateFilterSet
                        // need it; a resolved IScope of another type throws InvalidCastException
                        // here.
                        var scope = (Scope)Scope;

                        string policyName = GetNewPolicyName(scope);

                        FilterSet = scope.CreateFilterSet();
                        FilterSet.Name = policyName;

                        Title = Properties.Resources.PolicyEditor_NewTitle;
                        HeaderImageId = ImageId.Policy;
                        HeaderText = Properties.Resources.PolicyEditor_NewHeader;
                        IsNewObject = true;
                        IsNewPolicy = true;
                    }
                    break;
                case PolicyEditorMode.NewPolicyFromTemplate:
                    {
                        var scope = (Scope)Scope;

                        string policyName = GetNewPolicyName(scope);

                        // TemplateManager.Apply builds a policy with the chosen name from the
                        // template. When hosted in the studio, settings the fixed version token
                        // does not support are then reset to NotConfigured.
                        FilterSet = RemoveNotApplicableSettings(TemplateManager.Apply(policyName, (Template)setup.FilterSet, scope));
                        Title = Properties.Resources.PolicyEditor_NewTitle;
                        HeaderImageId = ImageId.Policy;
                        HeaderText = Properties.Resources.PolicyEditor_NewHeader;
                        IsNewObject = true;
                        IsNewPolicy = true;
                        IsUsingBaseTemplate = true;
                        BaseTemplateName = setup.FilterSet.LocalizedName;
                        // Chained assignment: the template's description becomes both the
                        // displayed base description and the new policy's initial description.
                        FilterSet.Description = BaseTemplateDescription = setup.FilterSet.Description;
                    }
                    break;
                case PolicyEditorMode.EditPolicy:
                    // Edits go to the object BeginEdit returns; they reach the store only when
                    // UpdatePolicy calls Commit and the scope is saved.
                    FilterSet = ((Obrotro.GroupPolicy.DataModel.FilterSet)setup.FilterSet).BeginEdit();
                    Title = Properties.Resources.PolicyEditor_EditTitle;
                    HeaderImageId = ImageId.Policy;
                    HeaderText = Properties.Resources.PolicyEditor_EditHeader;
                    IsExistingPolicy = true;
                    // An unfiltered policy keeps its name, so the name field is read-only for it.
                    IsNameFieldReadOnly = FilterSet.IsUnfiltered;
                    break;
                case PolicyEditorMode.NewTemplateFromTemplate:
                    {
                        var templates = TemplateManager.LoadTemplates();

                        // The default name is checked against every loaded template, not against
                        // the policy scope.
                        string templateName = GetNewTemplateName(templates);

                        FilterSet = RemoveNotApplicableSettings(TemplateManager.Create(templateName, setup.FilterSet));
                        Title = Properties.Resources.PolicyEditor_NewTemplateTitle;
                        HeaderImageId = ImageId.Policy;
                        HeaderText = Properties.Resources.PolicyEditor_NewTemplateHeader;
                        IsNewObject = true;
                        IsNewTemplate = true;
                        IsUsingBaseTemplate = true;
                        BaseTemplateName = setup.FilterSet.LocalizedName;
                        FilterSet.Description = BaseTemplateDescription = setup.FilterSet.Description;
                    }
                    break;
                // EditTemplate sets none of the Is* flags. It therefore gets the property sheet
                // without a Filters page, and UpdatePolicy shows the template progress and failure
                // texts.
                case PolicyEditorMode.EditTemplate:
                    FilterSet = ((Template)setup.FilterSet).BeginEdit();
                    Title = Properties.Resources.PolicyEditor_EditTemplateTitle;
                    HeaderImageId = ImageId.Policy;
                    HeaderText = Properties.Resources.PolicyEditor_EditTemplateHeader;
                    break;
            }

            // The name field binds to this bag copy. Validate writes it back into FilterSet.Name
            // and LocalizedName.
            FilterSetName = FilterSet.Name;
            // Starts disabled. If the bag reports the change, OnPropertyChanged also sets
            // IsTemplateCustomizationEnabled to false.
            IsTemplateCustomizationDisabled = true;

            // A nested container gets the instances resolved for NullPolicyDetailsRefresh and
            // NullScopeSave as its IPolicyDetailsRefresh and IScopeSave. PolicyDetailsViewModel is
            // resolved there and receives those instead of the outer registrations.
            IUnityContainer detailsContainer = Container.CreateChildContainer();
            detailsContainer.RegisterInstance<IPolicyDetailsRefresh>(Container.Resolve<NullPolicyDetailsRefresh>());
            detailsContainer.RegisterInstance<IScopeSave>(Container.Resolve<NullScopeSave>());
            PolicyDetailsViewModel = detailsContainer.Resolve<PolicyDetailsViewModel>();
            PolicyDetailsViewModel.FilterSet = FilterSet;
            // Needs FilterSet already assigned to the details model, because it reads
            // FilterSet.IsUnfiltered and the details model's categories.
            ResetPolicyDetailsSelections();

            // IsNewObject is true only for the three creating modes; EditPolicy and EditTemplate
            // get the property sheet.
            if (IsNewObject)
            {
                InitializeWizard();
            }
            else
            {
                InitializePropertySheet();
            }

            // Restart runs Start on the same editor again. It is enabled only while AllowRestart
            // is true, which CreatePolicy sets only after a non-COM commit failure.
            RestartCommand = new RelayCommand(x => PropertyEditor.Start(), x => AllowRestart);
            PropertyEditor.Start();
        }

        /// <summary>
        /// Clears the references and event subscribers, disposes the child container and detaches
        /// from the bag so the bag no longer calls back into this object.
        /// </summary>
        public void Dispose()
        {
            PolicyDetailsViewModel = null;
            PropertyEditor = null;
            Accept = null;
            Cancel = null;
            Container.Dispose();
            PropertyBag.PropertyChanged -= PropertyChangedDelegate;
            GC.SuppressFinalize(this);
        }

        private IUnityContainer Container { get; }
        private PropertyBag PropertyBag { get; }
        private IScope Scope { get; }

        /// <summary>
        /// The working copy every page edits. Depending on the mode it is a new set, a
        /// template-derived set, or the result of BeginEdit.
        /// </summary>
        public FilterSetBase FilterSet { get; }

        // FilterSetName
        public string FilterSetName
        {
            // Stored in the bag, so changes raise PropertyChanged through PropertyChangedDelegate;
            // the auto-properties below raise nothing.
            get => PropertyBag.Get<string>("FilterSetName");
            set => PropertyBag.Set("FilterSetName", value);
        }

        // PolicyDetailsViewModel
        public PolicyDetailsViewModel PolicyDetailsViewModel { get; private set; }

        // PropertyEditor
        public PropertyEditor PropertyEditor { get; private set; }

        // Title
        public string Title { get; private set; }

        // HeaderImageId
        public ImageId HeaderImageId { get; private set; }

        // HeaderText
        public string HeaderText { get; private set; }

        // IsNewObject
        public bool IsNewObject { get; }

        // IsNewPolicy
        public bool IsNewPolicy { get; }

        // IsNewTemplate
        public bool IsNewTemplate { get; }

        // IsExistingPolicy
        public bool IsExistingPolicy { get; }

        // IsUsingBaseTemplate
        public bool IsUsingBaseTemplate { get; }

        // IsNameFieldReadOnly
        public bool IsNameFieldReadOnly { get; private set; }

        // BaseTemplateName
        public string BaseTemplateName { get; private set; }

        // BaseTemplateDescription
        public string BaseTemplateDescription { get; private set; }

        // IsTemplateCustomizationDisabled
        public bool IsTemplateCustomizationDisabled
        {
            // Kept as the inverse of IsTemplateCustomizationEnabled by OnPropertyChanged, so a
            // view can bind either one.
            get => PropertyBag.Get<bool>("IsTemplateCustomizationDisabled");
            set => PropertyBag.Set("IsTemplateCustomizationDisabled", value);
        }

        // IsTemplateCustomizationEnabled
        public bool IsTemplateCustomizationEnabled
        {
            get => PropertyBag.Get<bool>("IsTemplateCustomizationEnabled");
            set => PropertyBag.Set("IsTemplateCustomizationEnabled", value);
        }

        // ConfiguredSettingsCount
        public int ConfiguredSettingsCount
        {
            // Recomputed only when the wizard Summary page is selected.
            get => PropertyBag.Get<int>("ConfiguredSettingsCount");
            private set => PropertyBag.Set("ConfiguredSettingsCount", value);
        }

        // FilterSummaryText
        public string FilterSummaryText
        {
            get => PropertyBag.Get<string>("FilterSummaryText");
            private set => PropertyBag.Set("FilterSummaryText", value);
        }

        // RestartCommand
        public ICommand RestartCommand { get; private set; }

        // AllowRestart
        public bool AllowRestart
        {
            // Set false at the start of each commit attempt and true only when CreatePolicy's
            // commit fails with a non-COM exception.
            get => PropertyBag.Get<bool>("AllowRestart");
            private set => PropertyBag.Set("AllowRestart", value);
        }

        // Exception
        public string Exception
        {
            // Holds message text, not an exception object. It is null or empty when the last
            // commit or save did not fail.
            get => PropertyBag.Get<string>("Exception");
            private set => PropertyBag.Set("Exception", value);
        }

        /// <summary>
        /// The property sheet used for editing has the Apply button hidden. OK returns whatever
        /// UpdatePolicy returns; Cancel raises Cancel and always returns true.
        /// </summary>
        private void InitializePropertySheet()
        {
            var sheet = new Obrotro.GroupPolicy.ToStudioLib.PropertyEditors.PropertySheet
            {
                ApplyButton = { IsVisible = false },
                AcceptFunc = x => UpdatePolicy(),
                CancelFunc = x =>
                {
                    CancelPolicy();
                    return true;
                }
            };

            var pages = new List<Obrotro.GroupPolicy.ToStudioLib.PropertyEditors.PropertyEditorPage>();

            // Leaving or accepting the Identity page runs Validate, so a name the FilterSet
            // rejects keeps the user on the sheet.
            pages.Add(new PropertySheetPage
            {
                Name = "Identity",
                Title = Properties.Resources.PolicyEditor_IdentityPropertySheetPageTitle,
                ContentFunc = x => CreateContent("PolicyEditorIdentityPageTemplate"),
                AcceptFunc = x => Validate()
            });

            pages.Add(new PropertySheetPage
            {
                Name = "Settings",
                Title = Properties.Resources.PolicyEditor_SettingsPropertySheetPageTitle,
                ContentFunc = x => CreateContent("PolicyEditorSettingsPropertySheetPageTemplate"),
                SelectedAction = x => ResetPolicyDetailsSelections()
            });

            // The Filters page is added only when editing an existing policy; templates get
            // Identity and Settings only.
            if (IsExistingPolicy)
            {
                pages.Add(new PropertySheetPage
                {
                    Name = "Filters",
                    Title = Properties.Resources.PolicyEditor_FiltersPropertySheetPageTitle,
                    ContentFunc = x => CreateContent("PolicyEditorFiltersPropertySheetPageTemplate"),
                    SelectedAction = x => ResetPolicyDetailsSelections()
                });
            }

            sheet.InitializePages(pages);
            PropertyEditor = sheet;
        }

        /// <summary>
        /// Wizard pages run in this order: Identity, Customization, Settings, Filters, Summary,
        /// Create, Failure. IsSelectable gates which pages take part, based on the mode flags fixed
        /// in the constructor.
        /// </summary>
        private void InitializeWizard()
        {
            var wizard = new Obrotro.GroupPolicy.ToStudioLib.PropertyEditors.Wizard
            {
                IsOrientationPaneVisible = true,
                FinishButton = { Text = Properties.Resources.PolicyEditor_CreateButton },
                CancelFunc = x =>
                {
                    CancelPolicy();
                    return true;
                }
            };

            var pages = new List<Obrotro.GroupPolicy.ToStudioLib.PropertyEditors.PropertyEditorPage>();

            pages.Add(new WizardPage
            {
                Name = "Identity",
                Title = Properties.Resources.PolicyEditor_PageTitleIdentity,
                InstructionText = IsNewPolicy ? Properties.Resources.PolicyEditor_IdentityPageInstructionText : Properties.Resources.PolicyEditor_TemplateIdentityPageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorIdentityPageTemplate"),
                NextFunc = x => Validate()
            });

            // Offered only for a new policy built from a template, where the user chooses whether
            // to customize its settings.
            pages.Add(new WizardPage
            {
                Name = "Customization",
                Title = Properties.Resources.PolicyEditor_PageTitleCustomization,
                InstructionText = Properties.Resources.PolicyEditor_TemplateCustomizationPageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorCustomizationPageTemplate"),
                IsSelectable = IsNewPolicy && IsUsingBaseTemplate
            });

            // UpdateAction re-evaluates reachability. For example, a new policy from a template
            // with customization disabled gives false || (true && true && false) || false = false,
            // so Settings is skipped. A plain new policy or a new template gives true.
            pages.Add(new WizardPage
            {
                Name = "Settings",
                Title = Properties.Resources.PolicyEditor_PageTitleSettings,
                InstructionText = Properties.Resources.PolicyEditor_SettingsPageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorSettingsWizardPageTemplate"),
                NextButton = { IsEnabled = IsNewPolicy },
                FinishButton = { IsEnabled = IsNewTemplate },
                FinishFunc = x => x.Owner.NextButton.Execute(),
                SelectedAction = x => ResetPolicyDetailsSelections(),
                UpdateAction = x => x.IsSelectable = IsNewPolicy && !IsUsingBaseTemplate || IsNewPolicy && IsUsingBaseTemplate && IsTemplateCustomizationEnabled || IsNewTemplate
            });

            // Filters and Summary take part only for new policies.
            pages.Add(new WizardPage
            {
                Name = "Filters",
                Title = Properties.Resources.PolicyEditor_PageTitleFilters,
                InstructionText = Properties.Resources.PolicyEditor_FiltersPageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorFiltersWizardPageTemplate"),
                SelectedAction = x => ResetPolicyDetailsSelections(),
                IsSelectable = IsNewPolicy
            });

            pages.Add(new WizardPage
            {
                Name = "Summary",
                Title = Properties.Resources.PolicyEditor_PageTitleSummary,
                InstructionText = IsNewPolicy ? Properties.Resources.PolicyEditor_EnablePageInstructionText : Properties.Resources.PolicyEditor_TemplateSummaryPageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorEnablePageTemplate"),
                NextButton = { IsEnabled = false },
                FinishButton = { IsEnabled = true },
                FinishFunc = x => x.Owner.NextButton.Execute(),
                IsSelectable = IsNewPolicy,
                SelectedAction = x => UpdateSummary()
            });

            // Every button is disabled while this page is shown. Selecting it starts CreatePolicy,
            // which leaves through Accept or by executing Next to reach Failure.
            pages.Add(new WizardPage
            {
                Name = "Create",
                Title = Properties.Resources.PolicyEditor_PageTitleCreate,
                InstructionText = IsNewPolicy ? Properties.Resources.PolicyEditor_CreatePageInstructionText : Properties.Resources.PolicyEditor_CreateTemplatePageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorCreatePageTemplate"),
                BackButton = { IsEnabled = false },
                NextButton = { IsEnabled = false },
                FinishButton = { IsEnabled = false },
                CancelButton = { IsEnabled = false },
                SelectedAction = x => CreatePolicy()
            });

            // Only Cancel stays enabled, so after a failure the user can only close or use
            // RestartCommand.
            pages.Add(new WizardPage
            {
                Name = "Failure",
                Title = Properties.Resources.PolicyEditor_PageTitleFailure,
                InstructionText = IsNewPolicy ? Properties.Resources.PolicyEditor_FailurePageInstructionText : Properties.Resources.PolicyEditor_TemplateFailurePageInstructionText,
                ContentFunc = x => CreateContent("PolicyEditorFailurePageTemplate"),
                BackButton = { IsEnabled = false },
                NextButton = { IsEnabled = false },
                FinishButton = { IsEnabled = false },
                CancelButton = { IsEnabled = true }
            });

            wizard.InitializePages(pages);
            PropertyEditor = wizard;
        }

        /// <summary>
        /// Wraps this view model in a ContentControl with a data template looked up by key.
        /// Templates bind to the view model's properties, and a resource of another type makes the
        /// cast throw.
        /// </summary>
        private object CreateContent(string contentTemplateName)
        {
            return new ContentControl
            {
                Content = this,
                ContentTemplate = (System.Windows.DataTemplate)Container.Resolve<IResourceProvider>().FindResource(contentTemplateName),
                Focusable = false
            };
        }

        /// <summary>
        /// Returns the same object it was given, changed in place. A null input, or a host other
        /// than the studio, passes through untouched.
        /// </summary>
        private FilterSetBase RemoveNotApplicableSettings(FilterSetBase template)
        {
            DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-459");

            if (template == null || !Container.Resolve<HostResources>().IsRunningInStudio)
            {
                DataModel.Logging.Log.Tracer.TraceExit("PolicyEditorViewModel.cs-463");
                return template;
            }

            // Only configured settings whose definition's supported versions fail to match the
            // version token parsed from the constant string are reset to NotConfigured.
            foreach (var value in from v in template.Settings.Values
                                  where v.SettingState != State.NotConfigured && !v.Definition.SupportedVersions.Match(VersionTokenDecoder.CreateFromString("P=XD;S=XD"))
                                  select v)
            {
                value.SettingState = State.NotConfigured;
            }

            return template;
        }

        private void UpdateSummary()
        {
            DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-478");

            // Counts settings whose value reports IsConfigured.
            ConfiguredSettingsCount = FilterSet.Settings.Count(x => x.Value.IsConfigured);

            // Groups the set's filter nodes under each available filter by localized name and
            // drops filters with no nodes. For example, available A, B and C with nodes A, A and C
            // give A:2 and C:1 in name order.
            var usedFilters = FilterSet.Filters.AvailableFilters
                .GroupJoin(FilterSet.Filters,
                           filterAttribute => filterAttribute.LocalizedName,
                           filterNode => filterNode.Definition.LocalizedName,
                           (filterAttribute, filterNodes) => new { Name = filterAttribute.LocalizedName, Count = filterNodes.Count() })
                .Where(x => x.Count != 0)
                .OrderBy(x => x.Name);

            // With the example above this joins the formatted items for A,2 and C,1 with ", ".
            // With no used filters it shows the none text instead.
            FilterSummaryText = usedFilters.Any()
                ? string.Join(", ", usedFilters.Select(x => Properties.Resources.PolicyEditor_FilterSummaryItemTextFormat(x.Name, x.Count)).ToArray())
                : Properties.Resources.PolicyEditor_FilterSummaryTextNone;
        }

        /// <summary>
        /// Tries indexes 0 through Count, which is Count+1 candidates against Count existing names,
        /// and returns the first candidate no existing name equals, ignoring case. If the existing
        /// names match indexes 0 and 1, index 2's name is returned.
        /// </summary>
        private static string GetNewPolicyName(Scope scope)
        {
            return Enumerable.Range(0, scope.FilterSets.Count + 1)
                .Select(i => new { Index = i, ProposedName = Properties.Resources.Policies_DefaultPolicyName(i) })
                .Where(a => scope.FilterSets.All(x => string.Compare(x.Name, a.ProposedName, StringComparison.OrdinalIgnoreCase) != 0))
                .Select(a => a.ProposedName)
                .First();
        }

        /// <summary>
        /// Same search as GetNewPolicyName, over the template list and the default template name
        /// format.
        /// </summary>
        private static string GetNewTemplateName(TemplateScope scope)
        {
            return Enumerable.Range(0, scope.Templates.Count + 1)
                .Select(i => new { Index = i, ProposedName = Properties.Resources.Policies_DefaultTemplateName(i) })
                .Where(a => scope.Templates.All(x => string.Compare(x.Name, a.ProposedName, StringComparison.OrdinalIgnoreCase) != 0))
                .Select(a => a.ProposedName)
                .First();
        }

        /// <summary>
        /// Clears searches and selects the All category in the details view. It runs on
        /// construction and whenever the Settings or Filters page is selected.
        /// </summary>
        private void ResetPolicyDetailsSelections()
        {
            PolicyDetailsViewModel.ClearAllSearches();
            // Single throws unless exactly one non-null category has CategoryType.All.
            PolicyDetailsViewModel.SelectedSettingCategory = PolicyDetailsViewModel.SettingCategories.Single(c => c != null && c.CategoryType == CategoryType.All);

            // The filter category is touched only for filtered sets.
            if (!FilterSet.IsUnfiltered)
            {
                PolicyDetailsViewModel.SelectedFilterCategory = PolicyDetailsViewModel.FilterCategories.Single(c => c != null && c.CategoryType == CategoryType.All);
            }
        }

        /// <summary>
        /// Returns true when the FilterSet accepts the name. Any exception from the setters is
        /// shown as a warning dialog and returns false, which keeps the page.
        /// </summary>
        private bool Validate()
        {
            try
            {
                DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-260");
                // The same text goes to both Name and LocalizedName; Name is set last in the
                // chained assignment.
                FilterSet.Name = FilterSet.LocalizedName = this.FilterSetName;
            }
            catch (Exception e)
            {
                DataModel.Logging.Log.Tracer.TraceWarning("PolicyEditorViewModel.cs-266 " + e.Message);
                CtxMessageBox ctxMessageBox = new CtxMessageBox
                {
                    Caption = Properties.Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.Warning,
                    Text = e.Message,
                    Buttons = CtxMessageBoxButton.OK
                };
                Container.Resolve<IDialogHost>().ShowDialog(ctxMessageBox);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs when the wizard's Create page is selected. It commits the set, then saves the whole
        /// scope in the background. Success raises Accept; a failure fills Exception and moves to
        /// the Failure page.
        /// </summary>
        private void CreatePolicy()
        {
            DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-503");

            // Resetting first means a restart after an earlier failure starts with no stale
            // message and Restart disabled.
            AllowRestart = false;
            Exception = null;

            try
            {
                FilterSet.Commit();
            }
            catch (COMException e)
            {
                // A COMException during commit is treated as fatal: ExitApp shows a dialog and
                // kills the process.
                DataModel.Logging.Log.Tracer.TraceError("PolicyEditorViewModel.cs-513 " + e.Message);
                ExitApp();
                return;
            }
            catch (Exception e)
            {
                DataModel.Logging.Log.Tracer.TraceWarning("PolicyEditorViewModel.cs-519 " + e.Message);
                // Other commit failures stay recoverable: the message goes to Exception, Restart
                // is enabled and Next moves to the Failure page.
                AllowRestart = true;
                Exception = e.Message;
                ((Wizard)PropertyEditor).NextButton.Execute();
                return;
            }

            TaskProcessor processor = Container.Resolve<TaskProcessor>();

            // The save handler does not catch exceptions; the error arrives in RunWorkerCompleted
            // as e.Error.
            processor.DoWork += (s, e) => Scope.Save();

            processor.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    DataModel.Logging.Log.Tracer.TraceExit("PolicyEditorViewModel.cs-532");
                    Exception = ErrorMessageForSaveException(e.Error);
                    ((Wizard)PropertyEditor).NextButton.Execute();

                    // A COMException from the save moves to the Failure page and then ends the
                    // process through ExitApp.
                    if (e.Error is COMException)
                    {
                        ExitApp();
                    }
                }
                else
                {
                    OnAccept();
                }
            };

            processor.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the fatal error dialog, then kills the current process after it returns, so
        /// nothing after the call runs.
        /// </summary>
        private void ExitApp()
        {
            DataModel.Logging.Log.Tracer.TraceError("PolicyEditorViewModel.cs-549");
            CtxMessageBox ctxMessageBox = new CtxMessageBox
            {
                Caption = Properties.Resources.Main_MessageBoxCaption,
                Icon = CtxMessageBoxIcon.Warning,
                Text = Properties.Resources.PolicyEditor_FatalError,
                Buttons = CtxMessageBoxButton.OK
            };
            Container.Resolve<IDialogHost>().ShowDialog(ctxMessageBox);
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Accept handler of the property sheet. It returns true only after commit and save
        /// succeed, so the sheet closes only then.
        /// </summary>
        private bool UpdatePolicy()
        {
            DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-563");

            AllowRestart = false;
            Exception = null;

            // Captured by the completion handler so the COM check below can see the save error's
            // type.
            System.Exception saveError = null;

            try
            {
                FilterSet.Commit();
            }
            catch (COMException e)
            {
                DataModel.Logging.Log.Tracer.TraceError("PolicyEditorViewModel.cs-574 " + e.Message);
                ExitApp();
                return false;
            }
            catch (Exception e)
            {
                // Non-COM commit errors are shown and return false, leaving the sheet open for
                // another try.
                DataModel.Logging.Log.Tracer.TraceWarning("PolicyEditorViewModel.cs-580 " + e.Message);
                CtxMessageBox ctxMessageBox = new CtxMessageBox
                {
                    Caption = Properties.Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.Warning,
                    Text = e.Message,
                    Buttons = CtxMessageBoxButton.OK
                };
                Container.Resolve<IDialogHost>().ShowDialog(ctxMessageBox);
                return false;
            }

            TaskProcessor processor = Container.Resolve<TaskProcessor>();

            // Only IsExistingPolicy selects the policy wording; template editing falls to the else
            // branch.
            if (IsExistingPolicy)
            {
                processor.Title = Properties.Resources.PolicyEditor_UpdateProgressTitle;
                processor.Message = Properties.Resources.PolicyEditor_UpdateProgressMessage;
            }
            else
            {
                processor.Title = Properties.Resources.PolicyEditor_UpdateTemplateProgressTitle;
                processor.Message = Properties.Resources.PolicyEditor_UpdateTemplateProgressMessage;
            }

            processor.UseProgressDialog = true;

            processor.DoWork += (s, e) => Scope.Save();

            // On error the handler stores the message in Exception and the exception in saveError.
            // Nothing is stored on success.
            processor.RunWorkerCompleted += (s, e) =>
                                            {
                                                DataModel.Logging.Log.Tracer.TraceExit("PolicyEditorViewModel.cs-609");
                                                if (e.Error != null)
                                                {
                                                    Exception = ErrorMessageForSaveException(e.Error);
                                                    saveError = e.Error;
                                                }
                                            };
            processor.RunWorkerAsync();

            // The result depends on Exception, which was reset above and is set only by the
            // completion handler when the save reports an error.
            if (!string.IsNullOrEmpty(Exception))
            {
                DataModel.Logging.Log.Tracer.TraceError("PolicyEditorViewModel.cs-621");
                CtxMessageBox ctxMessageBox = new CtxMessageBox
                {
                    Caption = Properties.Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.Warning,
                    Text = Exception,
                    Buttons = CtxMessageBoxButton.OK
                };
                Container.Resolve<IDialogHost>().ShowDialog(ctxMessageBox);

                // After the message, a COM save error also ends the process.
                if (saveError is COMException)
                {
                    ExitApp();
                }

                return false;
            }

            OnAccept();
            DataModel.Logging.Log.Tracer.TraceExit("PolicyEditorViewModel.cs-639");
            return true;
        }

        private string ErrorMessageForSaveException(Exception e)
        {
            var dbEx = e as DBConcurrencyException;
            // A DBConcurrencyException shows its own message. Other errors use the resource format
            // with the full exception text, and literal backslash-n sequences become line breaks.
            return dbEx != null
                ? dbEx.Message
                : (IsExistingPolicy ? Properties.Resources.PolicyEditor_UpdateFailureDescription(e.ToString()) : Properties.Resources.PolicyEditor_UpdateTemplateFailureDescription(e.ToString())).Replace("\\n", "\n");
        }

        private void CancelPolicy()
        {
            OnCancel();
        }

        private void OnAccept()
        {
            Accept?.Invoke(this, EventArgs.Empty);
        }

        private void OnCancel()
        {
            Cancel?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Re-raises every bag change as a change of this object, so bindings see bag-backed
        /// properties.
        /// </summary>
        private void PropertyChangedDelegate(object s, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Notifies listeners first, then keeps the two customization flags opposite. Setting one
        /// assigns the negation to the other.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            DataModel.Logging.Log.Tracer.TraceInformation("PolicyEditorViewModel.cs-679 " + propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            // If the bag raises a change for the mirrored assignment, this method runs again for
            // the other flag.
            switch (propertyName)
            {
                case "IsTemplateCustomizationEnabled":
                    this.IsTemplateCustomizationDisabled = !this.IsTemplateCustomizationEnabled;
                    break;
                case "IsTemplateCustomizationDisabled":
                    this.IsTemplateCustomizationEnabled = !this.IsTemplateCustomizationDisabled;
                    break;
            }
        }
    }
}
