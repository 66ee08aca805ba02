/*
 * Drives the modeling wizard's seven pages from one property bag that backs every bindable value
 * and forwards its change events. The constructor builds the pages and wires their actions: the
 * controller page reads the domain's controllers, the evidence page reads a delivery controller's
 * groups and tags and checks the client address, Summary lists the choices, and selecting Results
 * runs the modeling. RunModeling turns the entries into session facts, takes the policy documents
 * from the container's ModelingScopeContext or, when it holds none, from the GPOs
 * ModelingDirectory finds, and models the computer, then the user, into three reports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.PropertyEditors;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// The modeling wizard: its pages collect the domain controller, the user and the computer and the
    /// filter evidence; its Results page models the computer and user policies and keeps the reports.
    /// The policy documents are the registered ModelingScopeContext's; without any, the directory says
    /// which GPOs apply and their saved policies are read.
    /// </summary>
    public sealed class ModelingWizardViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Kept so OnPropertyChanged can enable this page's Next button whenever a user or computer
        /// is entered or cleared.
        /// </summary>
        private readonly WizardPage _userAndComputerPage;
        /// <summary>
        /// Kept so RunModeling can enable or disable Finish by the outcome of each run.
        /// </summary>
        private readonly WizardPage _resultsPage;

        /// <summary>
        /// Raised by Finish on the Results page, which only a successful run enables.
        /// </summary>
        public event EventHandler Accept;
        public event EventHandler Cancel;
        public event PropertyChangedEventHandler PropertyChanged;

        public ModelingWizardViewModel(IUnityContainer container)
        {
            Container = container;
            PropertyBag = new PropertyBag();
            // Every Set on the bag comes back through here, so the bindings and the page buttons
            // follow one event path. The page fields are assigned further down, so neither
            // SelectedUser nor SelectedComputer may be set before them: the handler would reach a
            // null page.
            PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);
            // The last controller any delivery-group or tag editor used; its lists are read when the
            // evidence page opens.
            PropertyBag.Set(nameof(ControllerAddress), XenDesktopFilterBase.LastKnownController);
            // The null entry comes first so a desktop kind can be left unspecified; CreateSummary
            // looks the selected kind up here by key, so every kind that can be picked has to be
            // listed.
            DesktopKinds = new[]
            {
                new KeyValuePair<DesktopKind?, string>(null, Resources.ModelingWizard_Summary_NotSpecified),
                new KeyValuePair<DesktopKind?, string>(DesktopKind.SharedApp, Resources.DesktopKindSharedApp),
                new KeyValuePair<DesktopKind?, string>(DesktopKind.PrivateApp, Resources.DesktopKindPrivateApp),
                new KeyValuePair<DesktopKind?, string>(DesktopKind.Private, Resources.DesktopKindPrivate),
                new KeyValuePair<DesktopKind?, string>(DesktopKind.Shared, Resources.DesktopKindShared)
            };
            // Enabled only once a controller's tags have been read.
            ChooseDesktopTagsCommand = new RelayCommand(x => ChooseDesktopTags(), x => DesktopTags.Count != 0);

            // The shared finish button starts out reading Run; the Results page turns it to Close
            // and Summary turns it back to Run as each is selected.
            Wizard = new Wizard
            {
                IsOrientationPaneVisible = true,
                FinishButton = { Text = Resources.ModelingWizard_RunButton },
                CancelFunc = x =>
                {
                    Cancel?.Invoke(this, EventArgs.Empty);
                    return true;
                }
            };
            _userAndComputerPage = Page("UserAndComputer", Resources.ModelingWizard_UserAndComputerSelectionPageTitle, Resources.ModelingWizard_UserAndComputerSelectionPageInstructionText, "ModelingWizardUserAndComputerPageTemplate");
            // Next is refused, and starts disabled, until a user or a computer is entered;
            // OnPropertyChanged updates IsEnabled on every change of either.
            _userAndComputerPage.NextFunc = x => HasUserOrComputer;
            _userAndComputerPage.NextButton.IsEnabled = false;
            _resultsPage = Page("Results", Resources.ModelingWizard_ResultsPageTitle, Resources.ModelingWizard_ResultsPageInstructionText, "ModelingWizardResultsPageTemplate");
            // Results is the last page, so it never moves on.
            _resultsPage.NextButton.IsEnabled = false;
            _resultsPage.FinishFunc = x =>
            {
                Accept?.Invoke(this, EventArgs.Empty);
                return true;
            };
            // Runs on every selection of the page, so going back, changing an entry and returning
            // reruns the modeling with the current choices.
            _resultsPage.SelectedAction = x =>
            {
                Wizard.FinishButton.Text = Resources.ModelingWizard_CloseButton;
                RunModeling();
            };

            // Reads the delivery controller's lists on the first visit; ControllerAddress may
            // already hold the remembered controller, stored at construction without a read.
            var evidencePage = Page("FilterEvidence", Resources.ModelingWizard_FilterEvidenceSelectionsPageTitle, Resources.ModelingWizard_FilterEvidenceSelectionsPageInstructionText, "ModelingWizardFilterEvidencePageTemplate", x => ReadControllerOnce());
            // Next stays on this page while the client address does not parse.
            evidencePage.NextFunc = x => ValidateEvidence();
            var summaryPage = Page("Summary", Resources.ModelingWizard_SummaryPageTitle, Resources.ModelingWizard_SummaryPageInstructionText, "ModelingWizardSummaryPageTemplate");
            summaryPage.NextButton.IsEnabled = false;
            // Summary's Finish acts as Run: it executes the owner's Next button, which moves to
            // Results, whose selection runs the modeling.
            summaryPage.FinishButton.IsEnabled = true;
            summaryPage.FinishFunc = x => x.Owner.NextButton.Execute();
            summaryPage.SelectedAction = x =>
            {
                Wizard.FinishButton.Text = Resources.ModelingWizard_RunButton;
                // Rebuilt on each visit so edits made on earlier pages show.
                SummaryItems = CreateSummary();
            };

            // Pages in visiting order. Welcome has no template and so no content; the
            // security-groups page's UpdateAction makes it selectable only while a user is named,
            // the groups being facts of the user.
            Wizard.InitializePages(new[]
            {
                Page("Welcome", Resources.ModelingWizard_WelcomePageTitle, Resources.ModelingWizard_WelcomePageInstructionText, null),
                Page("DomainController", Resources.ModelingWizard_DomainControllerSelectionPageTitle, Resources.ModelingWizard_DomainControllerSelectionPageInstructionText, "ModelingWizardDomainControllerPageTemplate", x => ReadDomainControllers()),
                _userAndComputerPage,
                Page("UserSecurityGroups", Resources.ModelingWizard_Summary_UserSecurityGroups, Resources.ModelingWizard_UserSecurityGroupsPageInstructionText, "ModelingWizardUserSecurityGroupsPageTemplate", null,
                    x => x.IsSelectable = !string.IsNullOrWhiteSpace(SelectedUser)),
                evidencePage,
                summaryPage,
                _resultsPage
            });
            Wizard.Start();
        }

        private IUnityContainer Container { get; }

        private PropertyBag PropertyBag { get; }

        public Wizard Wizard { get; }

        /// <summary>
        /// Filled by ReadDomainControllers when the controller page is shown.
        /// </summary>
        public ObservableCollection<DomainCtrlInfo> DomainControllers { get; } = new ObservableCollection<DomainCtrlInfo>();

        /// <summary>The controller the directory is asked; null for any.</summary>
        public DomainCtrlInfo SelectedDomainController
        {
            get => PropertyBag.Get<DomainCtrlInfo>();
            set => PropertyBag.Set(nameof(SelectedDomainController), value);
        }

        /// <summary>The user account ("DOMAIN\name"); empty for a computer alone.</summary>
        public string SelectedUser
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(SelectedUser), value);
        }

        /// <summary>The distinguished name of the user's container, when it is not to be looked up.</summary>
        public string UserContainer
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(UserContainer), value);
        }

        /// <summary>The computer (the session host); empty for a user alone.</summary>
        public string SelectedComputer
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(SelectedComputer), value);
        }

        /// <summary>The distinguished name of the computer's organisational unit.</summary>
        public string ComputerContainer
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(ComputerContainer), value);
        }

        /// <summary>The user's groups, one a line.</summary>
        public string UserSecurityGroups
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(UserSecurityGroups), value);
        }

        public string ClientName
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(ClientName), value);
        }

        public string ClientIPAddress
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(ClientIPAddress), value);
        }

        public bool UseAccessGateway
        {
            get => PropertyBag.Get<bool>();
            set => PropertyBag.Set(nameof(UseAccessGateway), value);
        }

        public string AccessGatewayFarm
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(AccessGatewayFarm), value);
        }

        /// <summary>The access conditions (Access Gateway tags), one a line.</summary>
        public string AccessGatewayTags
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(AccessGatewayTags), value);
        }

        public bool UseBranchRepeater
        {
            get => PropertyBag.Get<bool>();
            set => PropertyBag.Set(nameof(UseBranchRepeater), value);
        }

        /// <summary>The delivery controller whose delivery groups and tags are offered; setting it reads them.</summary>
        public string ControllerAddress
        {
            get => PropertyBag.Get<string>();
            set
            {
                // The address is stored before the read because ReadController reads it back; a
                // failed read shows a message box from within this setter.
                PropertyBag.Set(nameof(ControllerAddress), value);
                ReadController();
            }
        }

        public ObservableCollection<KeyValuePair<Guid, string>> DesktopGroups { get; } = new ObservableCollection<KeyValuePair<Guid, string>>();

        /// <summary>
        /// Reset to null whenever the lists are reread, since the old group came from an earlier
        /// read.
        /// </summary>
        public KeyValuePair<Guid, string>? SelectedDesktopGroup
        {
            get => PropertyBag.Get<KeyValuePair<Guid, string>?>();
            set => PropertyBag.Set(nameof(SelectedDesktopGroup), value);
        }

        /// <summary>The desktop kinds with their texts; the first, null, for none.</summary>
        public IList<KeyValuePair<DesktopKind?, string>> DesktopKinds { get; }

        /// <summary>
        /// Null means not specified and matches the first DesktopKinds entry.
        /// </summary>
        public DesktopKind? SelectedDesktopKind
        {
            get => PropertyBag.Get<DesktopKind?>();
            set => PropertyBag.Set(nameof(SelectedDesktopKind), value);
        }

        /// <summary>The controller's tags; the checked ones are the desktop's.</summary>
        public ObservableCollection<DesktopModelingTag> DesktopTags { get; } = new ObservableCollection<DesktopModelingTag>();

        public ICommand ChooseDesktopTagsCommand { get; }

        /// <summary>The worker groups of the computer, one a line.</summary>
        public string WorkerGroups
        {
            get => PropertyBag.Get<string>();
            set => PropertyBag.Set(nameof(WorkerGroups), value);
        }

        /// <summary>What the Summary page lists: each choice's text and value.</summary>
        public IList<KeyValuePair<string, string>> SummaryItems
        {
            get => PropertyBag.Get<IList<KeyValuePair<string, string>>>();
            private set => PropertyBag.Set(nameof(SummaryItems), value);
        }

        public ModelingResult ComputerResult
        {
            get => PropertyBag.Get<ModelingResult>();
            private set => PropertyBag.Set(nameof(ComputerResult), value);
        }

        public ModelingResult UserResult
        {
            get => PropertyBag.Get<ModelingResult>();
            private set => PropertyBag.Set(nameof(UserResult), value);
        }

        /// <summary>The computer report; null when no computer was modeled.</summary>
        public string ModelingHtmlComputerResults
        {
            get => PropertyBag.Get<string>();
            private set => PropertyBag.Set(nameof(ModelingHtmlComputerResults), value);
        }

        /// <summary>The user report; null when no user was modeled.</summary>
        public string ModelingHtmlUserResults
        {
            get => PropertyBag.Get<string>();
            private set => PropertyBag.Set(nameof(ModelingHtmlUserResults), value);
        }

        /// <summary>Both reports on a single page.</summary>
        public string ModelingHtmlResults
        {
            get => PropertyBag.Get<string>();
            private set => PropertyBag.Set(nameof(ModelingHtmlResults), value);
        }

        /// <summary>
        /// Local time of the run; all three reports of one run share it.
        /// </summary>
        public DateTime GeneratedTime
        {
            get => PropertyBag.Get<DateTime>();
            private set => PropertyBag.Set(nameof(GeneratedTime), value);
        }

        /// <summary>The name a kept result starts with.</summary>
        public string ResultNodeName
        {
            get => PropertyBag.Get<string>();
            private set => PropertyBag.Set(nameof(ResultNodeName), value);
        }

        /// <summary>Why the last run failed; null after a run that succeeded.</summary>
        public string Exception
        {
            get => PropertyBag.Get<string>();
            private set => PropertyBag.Set(nameof(Exception), value);
        }

        /// <summary>
        /// True when either account has non-blank text; whitespace alone does not count.
        /// </summary>
        private bool HasUserOrComputer => !string.IsNullOrWhiteSpace(SelectedUser) || !string.IsNullOrWhiteSpace(SelectedComputer);

        private WizardPage Page(string name, string title, string instructionText, string template, Action<WizardPage> selectedAction = null, Action<WizardPage> updateAction = null)
        {
            // A null template leaves ContentFunc null. Finish starts disabled on every page;
            // Summary and a successful Results run enable theirs.
            return new WizardPage
            {
                Name = name,
                Title = title,
                InstructionText = instructionText,
                ContentFunc = template == null ? (Func<WizardPage, object>)null : x => CreateContent(template),
                FinishButton = { IsEnabled = false },
                SelectedAction = selectedAction,
                UpdateAction = updateAction
            };
        }

        private object CreateContent(string contentTemplateName)
        {
            // The template is bound to this view model as its content, so every page works on the
            // same properties. The resource is cast to DataTemplate, so a resource of another type
            // throws; Focusable false keeps the wrapper itself out of the tab order.
            return new ContentControl
            {
                Content = this,
                ContentTemplate = (System.Windows.DataTemplate)Container.Resolve<IResourceProvider>().FindResource(contentTemplateName),
                Focusable = false
            };
        }

        private void ReadDomainControllers()
        {
            // A filled list is not reread on later visits; an empty one, as after a failed read,
            // is tried again.
            if (DomainControllers.Count != 0)
            {
                return;
            }

            try
            {
                foreach (var controller in Container.Resolve<ModelingDirectory>().DomainControllers())
                {
                    DomainControllers.Add(controller);
                }
            }
            catch (Exception e)
            {
                // Without the list the directory's own choice of controller is used.
                Log.Tracer.TraceWarning("ModelingWizardViewModel: no domain controllers: " + e.Message);
            }
        }

        private void ReadControllerOnce()
        {
            // Once either list holds entries a visit does nothing, so returning to the page keeps
            // the chosen group and the checked tags.
            if (DesktopGroups.Count == 0 && DesktopTags.Count == 0 && !string.IsNullOrWhiteSpace(ControllerAddress))
            {
                ReadController();
            }
        }

        private void ReadController()
        {
            // Clearing first means a blank address, or one that fails, leaves nothing from the
            // previous controller; checked tags are dropped too.
            DesktopGroups.Clear();
            DesktopTags.Clear();
            SelectedDesktopGroup = null;
            if (string.IsNullOrWhiteSpace(ControllerAddress))
            {
                return;
            }

            try
            {
                var address = ControllerAddress.Trim();
                // Both lists are sorted by display text, ignoring case in the current culture.
                foreach (var group in DesktopGroupFilter.ReadAllGroups(address).OrderBy(g => g.Value, StringComparer.CurrentCultureIgnoreCase))
                {
                    DesktopGroups.Add(group);
                }

                foreach (var tag in DesktopTagFilter.ReadAllTags(address).OrderBy(t => t.Value, StringComparer.CurrentCultureIgnoreCase))
                {
                    DesktopTags.Add(new DesktopModelingTag(tag.Value, tag.Key));
                }

                // Remembered for later use only after both lists were read.
                XenDesktopFilterBase.LastKnownController = address;
            }
            catch (Exception e)
            {
                // A failure after the groups were read leaves the groups listed without any tags.
                Log.Tracer.TraceWarning("ModelingWizardViewModel: controller not read: " + e.Message);
                ShowError(e.Message);
            }
        }

        private void ChooseDesktopTags()
        {
            // The selector shows this view model's tags; it resolves the view model from the container.
            var selectorContainer = Container.CreateChildContainer();
            // Registering in a fresh child container keeps this instance out of the parent
            // container.
            selectorContainer.RegisterInstance(this);
            Container.Resolve<IDialogHost>().ShowDialog(selectorContainer.Resolve<DesktopModelingTagsSelector>());
        }

        private bool ValidateEvidence()
        {
            // Blank is accepted as not specified; otherwise the trimmed text must parse, so a host
            // name such as host1 is refused. CreateFacts parses the same trimmed text with
            // IPAddress.Parse and relies on this check.
            if (string.IsNullOrWhiteSpace(ClientIPAddress) || IPAddress.TryParse(ClientIPAddress.Trim(), out _))
            {
                return true;
            }

            ShowError(Resources.ModelingWizard_InvalidClientIPAddress(ClientIPAddress));
            return false;
        }

        private void ShowError(string text)
        {
            // Shown modally through the dialog host with a single OK button.
            Container.Resolve<IDialogHost>().ShowDialog(new CtxMessageBox
            {
                Caption = Resources.ModelingWizard_MessageBoxError_Caption,
                Icon = CtxMessageBoxIcon.Warning,
                Text = text,
                Buttons = CtxMessageBoxButton.OK
            });
        }

        private IList<KeyValuePair<string, string>> CreateSummary()
        {
            var checkedTags = DesktopTags.Where(t => t.IsChecked).Select(t => t.Name).ToList();
            // Fifteen rows in a fixed order. Gateway farm and tags read Not specified while the
            // gateway is off, and multi-line entries are joined with "; ", so groups typed as A on
            // one line and B;C on the next show as A; B; C.
            return new[]
            {
                Item(Resources.ModelingWizard_Summary_UserName, SelectedUser),
                Item(Resources.ModelingWizard_Summary_UserContainer, UserContainer),
                Item(Resources.ModelingWizard_Summary_UserSecurityGroups, string.Join("; ", Lines(UserSecurityGroups))),
                Item(Resources.ModelingWizard_Summary_ComputerName, SelectedComputer),
                Item(Resources.ModelingWizard_Summary_ComputerContainer, ComputerContainer),
                Item(Resources.ModelingWizard_Summary_ClientName, ClientName),
                Item(Resources.ModelingWizard_Summary_ClientIPAddress, ClientIPAddress),
                Item(Resources.ModelingWizard_Summary_AccessGatewayInUse, UseAccessGateway ? Resources.ModelingWizard_Summary_Yes : Resources.ModelingWizard_Summary_No),
                Item(Resources.ModelingWizard_Summary_AccessGatewayFarmName, UseAccessGateway ? AccessGatewayFarm : null),
                Item(Resources.ModelingWizard_Summary_AccessGatewayTags, UseAccessGateway ? string.Join("; ", Lines(AccessGatewayTags)) : null),
                Item(Resources.ModelingWizard_Summary_UseBranchRepeater, UseBranchRepeater ? Resources.ModelingWizard_Summary_Yes : Resources.ModelingWizard_Summary_No),
                Item(Resources.ModelingWizard_Summary_DesktopGroup, SelectedDesktopGroup?.Value),
                Item(Resources.ModelingWizard_Summary_DesktopKind, SelectedDesktopKind == null ? null : DesktopKinds.First(k => k.Key == SelectedDesktopKind).Value),
                Item(Resources.ModelingWizard_Summary_DesktopTags, string.Join("; ", checkedTags)),
                Item(Resources.ModelingWizard_Summary_WorkerGroups, string.Join("; ", Lines(WorkerGroups)))
            };
        }

        private static KeyValuePair<string, string> Item(string selection, string value)
        {
            // Null or blank values show the Not specified text; others are trimmed.
            return new KeyValuePair<string, string>(selection, string.IsNullOrWhiteSpace(value) ? Resources.ModelingWizard_Summary_NotSpecified : value.Trim());
        }

        private void RunModeling()
        {
            // Earlier results are cleared first so a failed rerun shows no report from a previous
            // run and leaves Finish off.
            Exception = null;
            ComputerResult = UserResult = null;
            ModelingHtmlComputerResults = ModelingHtmlUserResults = ModelingHtmlResults = null;
            try
            {
                // The facts are built first because ReadAppliedGpos may complete ComputerOrgUnit
                // in them.
                var facts = CreateFacts();
                var context = Container.Resolve<ModelingScopeContext>();
                // Only a context holding neither document sends the run to the directory; one
                // document alone is enough for the context to be used as it is.
                if (context.MachinePolicyDocument == null && context.UserPolicyDocument == null)
                {
                    context = ReadAppliedGpos(facts);
                }

                GeneratedTime = DateTime.Now;
                var user = Trimmed(SelectedUser);
                var computer = Trimmed(SelectedComputer);
                // The computer is modeled before the user, and each is skipped when its name is
                // blank.
                if (computer != null)
                {
                    ComputerResult = PolicyModeling.Run(context, Phase.Computer, computer, facts);
                    ModelingHtmlComputerResults = PolicyModeling.Report(GeneratedTime, ComputerResult);
                }

                if (user != null)
                {
                    UserResult = PolicyModeling.Run(context, Phase.User, user, facts);
                    ModelingHtmlUserResults = PolicyModeling.Report(GeneratedTime, UserResult);
                }

                // The combined report takes only the results that exist, computer first.
                ModelingHtmlResults = PolicyModeling.Report(GeneratedTime, new[] { ComputerResult, UserResult }.Where(r => r != null).ToArray());
                // A side left blank is named with the Not specified text, so a user alone gives
                // the user's name and Not specified for the computer.
                ResultNodeName = Resources.ModelingWizard_ResultNodeName(user ?? Resources.ModelingWizard_Summary_NotSpecified, computer ?? Resources.ModelingWizard_Summary_NotSpecified);
                // Finish, and with it Accept, is reachable only after a run that succeeded.
                _resultsPage.FinishButton.IsEnabled = true;
            }
            catch (Exception e)
            {
                // Any failure, including an account the directory cannot find, lands here, and its
                // message reaches the page through Exception.
                Log.Tracer.TraceError("ModelingWizardViewModel: modeling failed: " + e);
                Exception = e.Message;
                _resultsPage.FinishButton.IsEnabled = false;
            }
        }

        private SessionFacts CreateFacts()
        {
            // Blank texts become null and no delivery group becomes Guid.Empty. Gateway farm and
            // conditions are filled only while the gateway is used, else null and an empty list,
            // so entries typed before turning it off stay out of the facts.
            return new SessionFacts
            {
                UserName = Trimmed(SelectedUser),
                UserGroups = Lines(UserSecurityGroups),
                ClientName = Trimmed(ClientName),
                ClientAddress = Trimmed(ClientIPAddress) == null ? null : IPAddress.Parse(ClientIPAddress.Trim()),
                DeliveryGroupId = SelectedDesktopGroup?.Key ?? Guid.Empty,
                DesktopKind = SelectedDesktopKind,
                DesktopTagIds = DesktopTags.Where(t => t.IsChecked).Select(t => t.Id).ToList(),
                ComputerOrgUnit = Trimmed(ComputerContainer),
                ThroughAccessGateway = UseAccessGateway,
                AccessGatewayFarm = UseAccessGateway ? Trimmed(AccessGatewayFarm) : null,
                AccessConditions = UseAccessGateway ? Lines(AccessGatewayTags) : new List<string>(),
                ThroughBranchRepeater = UseBranchRepeater,
                WorkerGroups = Lines(WorkerGroups)
            };
        }

        /// <summary>
        /// The management console hands in no documents: the directory says where the user and the
        /// computer sit and which GPOs apply to them, and their saved policies are read. A computer found
        /// there also gives the organisational-unit fact when none was entered.
        /// </summary>
        private ModelingScopeContext ReadAppliedGpos(SessionFacts facts)
        {
            // A null controller name lets ModelingDirectory bind to any controller.
            var directory = Container.Resolve<ModelingDirectory>();
            var controller = SelectedDomainController?.Name;
            IList<string> computerGpos = null, userGpos = null;
            if (Trimmed(SelectedComputer) != null)
            {
                // An entered container wins over a directory lookup. The name goes to FindAccount
                // untrimmed because it trims it and adds the trailing $ of computer accounts; an
                // account it cannot find throws, which RunModeling reports.
                var computer = Trimmed(ComputerContainer) ?? directory.FindAccount(controller, SelectedComputer, true)
                    ?? throw new InvalidOperationException(Resources.ModelingWizard_AccountNotFound(SelectedComputer));
                // CreateFacts has already put an entered container here, so only a blank one is
                // filled, with the account's own distinguished name.
                facts.ComputerOrgUnit = facts.ComputerOrgUnit ?? computer;
                computerGpos = directory.AppliedGpos(controller, computer, Phase.Computer);
            }

            if (Trimmed(SelectedUser) != null)
            {
                var user = Trimmed(UserContainer) ?? directory.FindAccount(controller, SelectedUser, false)
                    ?? throw new InvalidOperationException(Resources.ModelingWizard_AccountNotFound(SelectedUser));
                // The user's GPOs come from the chain of units above the account, or down to the
                // entered container.
                userGpos = directory.AppliedGpos(controller, user, Phase.User);
            }

            // A side that was not modeled passes null.
            return ModelingScopeContext.FromGpos(computerGpos, userGpos);
        }

        private static string Trimmed(string text)
        {
            // Null for blank text lets callers chain with ??.
            return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        }

        private static List<string> Lines(string text)
        {
            // Splits on CR, LF and semicolons and drops entries that are blank after trimming, so
            // "A\r\n B ;; C" gives A, B and C.
            return (text ?? string.Empty).Split(new[] { '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Trim()).Where(l => l.Length != 0).ToList();
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Only these two names affect the wizard's buttons; every other change only goes to
            // the bindings.
            if (propertyName == nameof(SelectedUser) || propertyName == nameof(SelectedComputer))
            {
                _userAndComputerPage.NextButton.IsEnabled = HasUserOrComputer;
            }
        }
    }
}
