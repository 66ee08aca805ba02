using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Images;
using Obrotro.GroupPolicy.SettingUIs;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// The view model interaction logic for the setting editor dialog UI components.
    /// </summary>
    /// <remarks>This view model affects the UI in the View\SettingEditorView.xaml</remarks>
    public sealed class SettingEditorViewModel : INotifyPropertyChanged
    {
        private readonly IDialogHost _dialogHost;
        private UserControl _editorUi;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingEditorViewModel"/> class for the specified DI container.
        /// </summary>
        public SettingEditorViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation($"{GetType().Name}.cs-26");
            Container = container;
            _dialogHost = container.Resolve<IDialogHost>();
            PropertyBag = new PropertyBag();

            PropertyBag.PropertyChanged += (s, e) =>
            {
                OnPropertyChanged(e.PropertyName);
            };

            SettingEditorSetup setup = container.Resolve<SettingEditorSetup>();
            FilterSet = setup.FilterSet;
            // BeginEdit returns the instance this dialog works on. It is committed only by
            // AcceptCommand.
            Setting = setup.Setting.BeginEdit();
            // Captured before the state is overwritten below. The title depends on whether the
            // setting was new on entry, not on the state assigned here.
            bool newSetting = Setting.SettingState == State.New;

            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(Setting.DataObject);
            // A default is only offered when the data object exposes a property named Value or
            // Values.
            CanUseDefaultValue = propertyDescriptors["Value"] != null ||
                                 propertyDescriptors["Values"] != null;
            if (newSetting)
            {
                // Only a new setting without Value/Values, whose metadata "default" parses as
                // false, starts Disabled. A missing, unparsable or true value leaves it Enabled.
                if (!CanUseDefaultValue && bool.TryParse(Setting.Definition.Metadata["default"], out var value) && !value)
                {
                    Setting.SettingState = State.Disabled;
                }
                else
                {
                    Setting.SettingState = State.Enabled;
                }

            }
            Title = newSetting ? Resources.SettingEditor_NewTitle : Resources.SettingEditor_EditTitle;
            HeaderImageId = ImageId.Setting;
            HeaderText = Setting.Definition.DisplayName;
            // Always false for a new setting, because a new setting with Value/Values was just
            // made Enabled. It is true only for an existing Disabled setting that supports a
            // default.
            UseDefaultValue = CanUseDefaultValue && Setting.SettingState == State.Disabled;
            // Built after the state is settled, so the editor sees the final state of the data
            // object.
            EditorUi = GetEditorView();
            HostResources.ApplyResourceDictionary(container, EditorUi);
            // The validator needs the loaded visual tree. Until Loaded fires, BindingValidator
            // stays null and Validate counts that as no binding errors.
            EditorUi.Loaded += (s, e) =>
            {
                BindingValidator = new BindingValidation(EditorUi);
            };
            
            InitializeCommands();
            // Run directly so IsSettingControlEnabled and the state match UseDefaultValue whether
            // or not the assignment above raised a change.
            Update();
        }

        private UserControl GetEditorView()
        {
            // A standalone container, not a child of Container. The editor can resolve only what
            // is registered here, so host services are copied across one by one.
            var childContainer = new UnityContainer();
            // Any requested type equal to a setting's SettingType in the filter set resolves to
            // that setting's data object.
            childContainer.AddExtension(new DataObjectResolutionExtension(FilterSet.Settings.Values));
            // Registered under its runtime type so constructors asking for the concrete type get
            // this instance. The registration below covers the property's declared type.
            childContainer.RegisterInstance(Setting.DataObject.GetType(), Setting.DataObject);
            childContainer.RegisterInstance(Container.Resolve<IDialogHost>());
            // Read under the name "hostContext" and exposed to the editor under "HostContext".
            childContainer.RegisterInstance("HostContext", Container.Resolve<IDictionary<string, object>>("hostContext"));
            childContainer.RegisterInstance<string>("VisibleVersions", Container.Resolve<IScopeContext>().VisibleVersions);
            childContainer.RegisterInstance(Setting.DataObject);
            childContainer.RegisterInstance(Setting.Definition.StringTables);
            childContainer.RegisterInstance(Setting.Definition.Metadata);

            // The editor type is looked up by name once and stored on the definition, so later
            // dialogs for the same definition reuse it.
            if (Setting.Definition.EditorControl == null)
            {
                Setting.Definition.EditorControl = SettingUIs.Utilities.FindEditor(Setting.Definition.EditorName);
            }


            Log.Tracer.TraceInformation($"{GetType().Name}.cs-95 " + Setting.Definition.EditorControl.Name);
            // Lets the editor force the accept command off. The delegate returns the value it
            // assigned.
            childContainer.RegisterInstance(new Func<bool, bool>(t => IsOkDisabled = t));
            // The resolved type must derive from UserControl. The constructor subscribes to Loaded
            // on the result right away.
            return childContainer.Resolve(Setting.Definition.EditorControl) as UserControl;
        }

        private IUnityContainer Container { get; }

        private PropertyBag PropertyBag { get; }

        /// <summary>
        /// Gets or sets the UI to display in the dialog for the associated setting.
        /// </summary>
        /// <value>The UI to display in the dialog for the associated setting.</value>
        public UserControl EditorUi
        {
            get { return _editorUi; }
            set
            {
                _editorUi = value;
                OnPropertyChanged(nameof(EditorUi));
            }
        }

        private BindingValidation BindingValidator { get; set; }

        /// <summary>
        /// Gets a value indicating the filter set in which the specified setting was found.
        /// </summary>
        /// <value>The filter set in which the specified setting was found.</value>
        public FilterSetBase FilterSet { get; }

        /// <summary>
        /// Gets a value indicating the setting intended to be edited.
        /// </summary>
        /// <value>The setting intended to be edited.</value>
        public SettingInstance Setting { get; }

        /// <summary>
        /// Gets a value indicating the title for the setting editor dialog.
        /// </summary>
        /// <value>The title for the setting editor dialog.</value>
        public string Title { get; }

        /// <summary>
        /// Gets a value indicating the identifier of the image for the dialog header.
        /// </summary>
        /// <value>The identifier of the image for the dialog header.</value>
        public ImageId HeaderImageId { get; }

        /// <summary>
        /// Gets a value indicating the localized header text for the dialog header.
        /// </summary>
        /// <value>The localized header text for the dialog header.</value>
        public string HeaderText { get; }

        /// <summary>
        /// Gets a value indicating whether or not the setting has a default value.
        /// </summary>
        /// <value>true if the setting has a default value, false otherwise.</value>
        public bool CanUseDefaultValue { get; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the setting uses its default value.
        /// </summary>
        /// <value>true if the setting uses its default value, false otherwise.</value>
        public bool UseDefaultValue
        {
            get { return PropertyBag.Get<bool>(nameof(UseDefaultValue)); }
            set { PropertyBag.Set(nameof(UseDefaultValue), value); }
        }

        /// <summary>
        /// Gets a value indicating whether or not the setting control should be displayed at all.  This would be false if
        /// UseDefaultValue is true.
        /// </summary>
        /// <value>A value indicating whether or not the setting control should be displayed at all.</value>
        public bool IsSettingControlEnabled
        {
            get { return PropertyBag.Get<bool>(nameof(IsSettingControlEnabled)); }
            private set { PropertyBag.Set(nameof(IsSettingControlEnabled), value); }
        }

        #region Accept command

        /// <summary>
        /// Gets an `ICommand` representing an operation to accept the dialog.
        /// </summary>
        /// <value>An `ICommand` representing an operation to accept the dialog.</value>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets the text to associated with the accept button in the dialog.
        /// </summary>
        /// <value>The text associated with the accept button in the dialog.</value>
        public string AcceptText { get; private set; }

        #endregion Accept command

        #region Cancel command

        /// <summary>
        /// Gets an `ICommand` representing the action to cancel the dialog.
        /// </summary>
        /// <value>An `ICommand` representing the action to cancel the dialog.</value>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets the text to associated with the cancel button in the dialog.
        /// </summary>
        /// <value>The text associated with the cancel button in the dialog.</value>
        public string CancelText { get; private set; }

        public bool IsOkDisabled { get; set; }

        #endregion Cancel command

        private void InitializeCommands()
        {
            AcceptCommand = new RelayCommand(o =>
                                                 {
                                                     try
                                                     {
                                                         (EditorUi.DataContext as ICommitChange)?.SaveChange();
                                                         Setting.Commit();
                                                         // Accept is raised only after SaveChange and Commit
                                                         // both succeed.
                                                         Accept?.Invoke(this, EventArgs.Empty);
                                                     }
                                                     catch (System.Exception e)
                                                     {
                                                         // Any exception from saving, committing or an Accept
                                                         // handler is shown as a warning. The dialog stays
                                                         // open.
                                                         Trace.WriteLine(e);

                                                         CtxMessageBox msg = new CtxMessageBox()
                                                         {
                                                             Caption = Resources.Main_MessageBoxCaption,
                                                             Icon = CtxMessageBoxIcon.Warning,
                                                             Text = e.Message,
                                                             Buttons = CtxMessageBoxButton.OK,
                                                         };
                                                         _dialogHost.ShowDialog(msg);
                                                     }
                                                 },
                                             o => Validate());
            AcceptText = Resources.Main_OKButton;

            // Only raises Cancel; Commit is not called on this path.
            CancelCommand = new RelayCommand(o => Cancel?.Invoke(this, EventArgs.Empty));
            CancelText = Resources.Main_CancelButton;
        }

        private bool Validate()
        {
            // No validator yet (before Loaded) counts as valid.
            var bindingResult = BindingValidator == null || BindingValidator.ValidationErrorCount == 0;

            // IsOkDisabled overrides everything. Otherwise, using the default value bypasses
            // binding errors, since the editor is then turned off.
            if (!IsOkDisabled)
                return (CanUseDefaultValue && UseDefaultValue) || bindingResult;
            else
                return false;
        }

        public event EventHandler Accept;

        public event EventHandler Cancel;

        private void Update()
        {

            // Without Value/Values the state stays as the constructor or the editor set it.
            // UseDefaultValue true maps to Disabled.
            if (CanUseDefaultValue)
            {
                Setting.SettingState = UseDefaultValue ? State.Disabled : State.Enabled;
            }
            IsSettingControlEnabled = !UseDefaultValue;
        }

        #region Notification events

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            // Update runs before UseDefaultValue is announced. Its IsSettingControlEnabled change
            // is raised first.
            if (name == nameof(UseDefaultValue)) Update();

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion Notification events

        /// <summary>
        /// A Unity strategy that supplies data objects of other settings in the same filter set, so
        /// an editor can depend on sibling settings by type.
        /// </summary>
        private class DataObjectResolutionExtension : Unity.Extension.UnityContainerExtension
        {
            private readonly IEnumerable<SettingInstance> _settings;

            public DataObjectResolutionExtension(IEnumerable<SettingInstance> settings)
            {
                _settings = settings;
            }

            protected override void Initialize()
            {
                // Added at PreCreation so it can supply an existing object before Unity constructs
                // one.
                Context.Strategies.Add(new DataObjectResolutionStrategy(_settings), Unity.Builder.UnityBuildStage.PreCreation);
            }

            private class DataObjectResolutionStrategy : Unity.Strategies.BuilderStrategy
            {
                private readonly IEnumerable<SettingInstance> _settings;

                public DataObjectResolutionStrategy(IEnumerable<SettingInstance> settings)
                {
                    _settings = settings;
                }

                public override void PreBuildUp(ref Unity.Builder.BuilderContext context)
                {
                    var type = context.Type;
                    if (type == null)
                        return;

                    // Exact type equality, not assignability. If several settings share a SettingType,
                    // the first in enumeration order wins.
                    var matchingSetting = _settings.FirstOrDefault(s => s.Definition.SettingType == type);
                    if (matchingSetting != null)
                    {
                        context.Existing = matchingSetting.DataObject;
                        // Marks the build done so no later strategy creates a new instance.
                        context.BuildComplete = true;
                    }
                }
            }
        }
    }


    /// <summary>
    /// The view model interaction logic for the setting administrative template dialog UI components.
    /// </summary>
    /// <remarks>This view model affects the UI in the SettingEditorViews\Templates\SettingView.xaml</remarks>
    public class SettingViewModel : IDisposable, INotifyPropertyChanged
    {
        private bool _isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingViewModel"/> class.
        /// </summary>
        public SettingViewModel(SettingInstance setting)
        {
            Setting = setting;
            Definition = setting.Definition;
        }

        /// <summary>
        /// Gets the setting that this view represents.
        /// </summary>
        public SettingInstance Setting { get; private set; }

        /// <summary>
        /// Gets the definition of the setting that this view represents.
        /// </summary>
        public SettingDefinition Definition { get; private set; }

        public void UpdateViewControl()
        {
            // Raises a change for Setting without replacing it, so bindings re-read the same
            // instance.
            OnPropertyChanged(nameof(Setting));
        }

        /// <summary>
        /// Gets a value indicating whether or not the setting is applicable.
        /// </summary>
        /// <value>A value indicating whether or not the setting is applicable.</value>
        public bool NotApplicable { get; set; }

        #region Notification events

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Notification events

        #region IDisposable implementation

        /// <summary>
        /// @InheritDoc
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            // Only a flag is set. Repeated calls are no-ops.
            _isDisposed = true;
        }

        /// <summary>
        /// @InheritDoc
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable implementation
    }
}
