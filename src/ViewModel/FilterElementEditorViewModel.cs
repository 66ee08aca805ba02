/*
 * Drives the dialog that creates or edits a single filter. The constructor reads a
 * FilterElementEditorSetup from the container. With no FilterNode it resolves the definition's
 * edit control and takes a fresh filter from it; otherwise it hands the existing node's filter to
 * the edit control of that node's own definition. The OK command stays disabled until the control
 * has loaded and its bindings report no validation errors. For a new filter, OK then names it,
 * sets its mode and adds it to the set before raising Accept; an existing filter is not added
 * again.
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
using Obrotro.GroupPolicy.ToStudioLib;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterElementEditorViewModel
        : EventEmitter
    {
        private int _modeIndex;

        public FilterElementEditorViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation(@"FilterElementEditorViewModel.cs-23");
            Container = container;
            var filterElementEditorSetup = Container.Resolve<FilterElementEditorSetup>();
            FilterSet = filterElementEditorSetup.FilterSet;
            FilterAttribute = filterElementEditorSetup.FilterAttribute;
            var isNewFilter = filterElementEditorSetup.FilterNode == null;
            if (isNewFilter)
            {
                // EditControl is a type resolved through Unity; it must be a UserControl that
                // implements IFilterEdit, or these casts throw.
                UserControl = (UserControl) Container.Resolve(FilterAttribute.EditControl);
                Filter = ((IFilterEdit) UserControl).FilterData;
                // New filters start enabled.
                Filter.Enabled = true;
            }
            else
            {
                FilterNode = filterElementEditorSetup.FilterNode;
                Filter = FilterNode.Filter;
                // This uses the node's own Definition rather than FilterAttribute to pick the
                // control.
                UserControl = (UserControl)Container.Resolve(FilterNode.Definition.EditControl);
                ((IFilterEdit)UserControl).FilterData = Filter;
            }

            HostResources.ApplyResourceDictionary(container, UserControl);
            // The validator exists only after Loaded, so until then Validate returns false and OK
            // stays disabled.
            UserControl.Loaded += delegate { UserControlBindingValidator = new BindingValidation(UserControl); };
            Title = isNewFilter
                ? @Properties.Resources.FilterElementEditor_NewTitle
                : @Properties.Resources.FilterElementEditor_EditTitle;
            HeaderImageId = ImageId.FilterElement;
            HeaderText = isNewFilter
                ? @Properties.Resources.FilterElementEditor_NewHeader(FilterAttribute.LocalizedName)
                : @Properties.Resources.FilterElementEditor_EditHeader(
                    FilterAttribute.LocalizedName);
            InitializeCommands();
        }

        private IUnityContainer Container { get; }
        private BindingValidation UserControlBindingValidator { get; set; }

        public FilterSet FilterSet { get; }

        public FilterDefinition FilterAttribute { get; }

        public FilterNode FilterNode { get; }

        public IFilter Filter { get; }

        /// <summary>
        /// In AddNewFilter, 0 maps to Permit and any other value to Deny; the value is applied only
        /// to new filters.
        /// </summary>
        public int ModeIndex
        {
            get { return _modeIndex; }
            set
            {
                _modeIndex = value;
                OnPropertyChanged(@"ModeIndex");
            }
        }

        public UserControl UserControl { get; }

        public string Title { get; private set; }

        public ImageId HeaderImageId { get; private set; }

        public string HeaderText { get; private set; }

        public ICommand AcceptCommand { get; private set; }

        public string AcceptText { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public string CancelText { get; private set; }

        private bool AddNewFilter()
        {
            Log.Tracer.TraceInformation(@"FilterElementEditorViewModel.cs-95");
            // Picks the first name made of the filter's type name and an index that no filter in
            // the set already uses, ignoring case. There are Count+1 candidates, and n filters can
            // block at most n of them, so First always finds one. For example, with existing names
            // "RangeFilter0" and "rangefilter1", the candidates run from RangeFilter0 to
            // RangeFilter2 and the result is RangeFilter2.
            Filter.Name =
                Enumerable.Range(0, FilterSet.Filters.Count + 1)
                    .Select(i => new {i, proposedName = $@"{Filter.GetType().Name}{i}"})
                    .Where(a => FilterSet.Filters.All(x => string.Compare(x.Filter.Name, a.proposedName, StringComparison.OrdinalIgnoreCase) != 0))
                    .Select(a => a.proposedName)
                    .First();
            Filter.Mode = ModeIndex == 0 ? Mode.Permit : Mode.Deny;
            // A failed add is reported in a message box, and Accept is not raised.
            try
            {
                // If adding fails, the error is traced and shown, and false tells the Accept
                // command not to raise Accept.
                FilterSet.Filters.Add(Filter);
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
                var messageBox = new CtxMessageBox
                {
                    Caption = @Properties.Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.Error,
                    Text = e.Message,
                    Buttons = CtxMessageBoxButton.OK
                };
                Container.Resolve<IDialogHost>()
                    .ShowDialog(messageBox);
                return false;
            }
        }

        private void InitializeCommands()
        {
            AcceptCommand = new RelayCommand(
                delegate
                {
                    // Only a new filter (FilterNode null) is added to the set; an edited one is
                    // already in it.
                    if (FilterNode == null && !AddNewFilter())
                        return;

                    Accept?.Invoke(this, EventArgs.Empty);
                },
                o => Validate()
            );
            AcceptText = @Properties.Resources.Main_OKButton;
            CancelCommand = new RelayCommand(
                delegate
                {
                    Cancel?.Invoke(this, EventArgs.Empty);
                }
            );
            CancelText = @Properties.Resources.Main_CancelButton;
        }

        private bool Validate()
        {
            // This returns false before the control's Loaded handler has created the validator.
            return UserControlBindingValidator != null && UserControlBindingValidator.ValidationErrorCount == 0;
        }

        public event EventHandler Accept;
        public event EventHandler Cancel;
    }
}
