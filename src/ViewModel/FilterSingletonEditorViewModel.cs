/*
 * Backs a dialog that adds or edits a single filter in a filter set. The constructor resolves an
 * editor setup from the Unity container and looks for an existing node whose definition is that
 * setup's definition. It resolves the matching edit control and then sets the title, header and
 * commands. Accept is enabled only after the control has loaded and its bindings report no
 * validation errors. Accepting a new filter gives it a mode and a unique name, adds it to the set,
 * then raises Accept. Failures from adding or from Accept handlers are traced and shown in a
 * message box.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.FilterEdits;
using Obrotro.GroupPolicy.GpmcSnapin.Images;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterSingletonEditorViewModel : EventEmitter
    {
        public FilterSingletonEditorViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation("FilterSingletonEditorViewModel.cs-23");
            Container = container;
            var filterElementEditorSetup = Container.Resolve<FilterElementEditorSetup>();
            FilterSet = filterElementEditorSetup.FilterSet;
            FilterAttribute = filterElementEditorSetup.FilterAttribute;
            // Matching is by object identity, so an equal but distinct definition instance is not
            // found and the editor opens in add mode.
            FilterNode = FilterSet.Filters.FirstOrDefault(f => ReferenceEquals(f.Definition, FilterAttribute));
            var add = FilterNode == null;
            if (add)
            {
                // In add mode the control supplies a fresh filter. In edit mode the existing
                // filter is pushed into the control, so edits land directly on the stored filter.
                UserControl = (UserControl)Container.Resolve(FilterAttribute.EditControl);
                Filter = ((IFilterEdit)UserControl).FilterData;
            }
            else
            {
                Filter = FilterNode.Filter;
                UserControl = (UserControl)Container.Resolve(FilterNode.Definition.EditControl);
                ((IFilterEdit)UserControl).FilterData = Filter;
            }
            // This runs at construction, before accept or cancel. In edit mode the existing filter
            // is therefore marked enabled whatever the dialog's outcome.
            Filter.Enabled = true;
            HostResources.ApplyResourceDictionary(container, UserControl);
            // The validator is created only once the control has loaded. Until then Validate
            // returns false and the accept command stays disabled.
            UserControl.Loaded += (s, e) =>
                UserControlBindingValidator = new BindingValidation(UserControl);

            Title = add ? Resources.FilterEditor_NewTitle : Resources.FilterEditor_EditTitle;
            HeaderImageId = ImageId.FilterElement;
            HeaderText = add
                ? Resources.FilterEditor_NewHeader(FilterAttribute.LocalizedName)
                : Resources.FilterEditor_EditHeader(FilterAttribute.LocalizedName);
            InitializeCommands();
        }

        public event EventHandler Accept;
        public event EventHandler Cancel;
        private IUnityContainer Container { get; }
        private BindingValidation UserControlBindingValidator { get; set; }

        private int _modeIndex;

        /// <summary>
        /// Raises change notification for the mode selector. Only AcceptChange reads it, and only
        /// for a new filter.
        /// </summary>
        public int ModeIndex
        {
            get { return _modeIndex; }
            set { _modeIndex = value; OnPropertyChanged("ModeIndex"); }
        }
        public FilterSet FilterSet { get; }
        public FilterDefinition FilterAttribute { get; }
        public FilterNode FilterNode { get; }
        public IFilter Filter { get; }
        public UserControl UserControl { get; }
        public string Title { get; private set; }
        public ImageId HeaderImageId { get; private set; }
        public string HeaderText { get; private set; }
        public ICommand AcceptCommand { get; private set; }
        public string AcceptText { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public string CancelText { get; private set; }

        private void AcceptChange()
        {
            if (FilterNode == null)
            {
                Log.Tracer.TraceInformation("FilterSingletonEditorViewModel.cs-97");
                // Index 0 maps to Read; any other index maps to ApplyAndRead.
                Filter.Mode = ModeIndex == 0 ? Mode.Read : Mode.ApplyAndRead;
                // Tries the filter type name with suffixes 0 to Count, compared
                // case-insensitively. N filters can hold at most N names, so at least one
                // candidate is always free. Example: with two filters named IpFilter0 and
                // IpFilter1, the name becomes IpFilter2.
                Filter.Name = Enumerable.Range(0, FilterSet.Filters.Count + 1).Select(i => new { i, proposedName = Filter.GetType().Name + i })
                    .Where(a => FilterSet.Filters.All(x => string.Compare(x.Filter.Name, a.proposedName, StringComparison.OrdinalIgnoreCase) != 0)).Select(a => a.proposedName).First();
                try
                {
                    // If adding fails, the method returns before Accept is raised, so no close is
                    // signalled.
                    FilterSet.Filters.Add(Filter);
                }
                catch (Exception ex)
                {
                    //log error
                    Trace.WriteLine(ex);
                    var messageBox = new CtxMessageBox {Caption = Resources.Main_MessageBoxCaption, Icon = CtxMessageBoxIcon.Error, Text = ex.Message, Buttons = CtxMessageBoxButton.OK};
                    Container.Resolve<IDialogHost>().ShowDialog(messageBox);
                    return;
                }
            }
            // Raised in both modes; in edit mode the filter was already changed through the
            // control.
            if (Accept != null)
            {
                try
                {
                    Log.Tracer.TraceInformation("FilterSingletonEditorViewModel.cs-132");
                    Accept(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    //log error
                    Trace.WriteLine(ex);
                    // Exceptions from Accept handlers are shown to the user but not rethrown.
                    var messageBox = new CtxMessageBox { Caption = Resources.Main_MessageBoxCaption, Icon = CtxMessageBoxIcon.Error, Text = ex.Message, Buttons = CtxMessageBoxButton.OK };
                    Container.Resolve<IDialogHost>().ShowDialog(messageBox);
                }
            }
            else
            {
                Log.Tracer.TraceInformation("FilterSingletonEditorViewModel.cs-126 Accept is null");
            }
        }

        private void InitializeCommands()
        {
            // Validate serves as the command's can-execute check.
            AcceptCommand = new RelayCommand(o => AcceptChange(), o => Validate());
            AcceptText = Resources.Main_OKButton;
            // Cancel only raises the event; it undoes nothing already written to the filter.
            CancelCommand = new RelayCommand(o => { Cancel?.Invoke(this, EventArgs.Empty); });
            CancelText = Resources.Main_CancelButton;
        }

        private bool Validate()
        {
            return UserControlBindingValidator != null && UserControlBindingValidator.ValidationErrorCount == 0;
        }
    }
}
