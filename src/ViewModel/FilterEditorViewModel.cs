/*
 * Lists the filters of one definition within a filter set and lets the user add, edit or remove
 * them, then accept or cancel. The constructor reads a FilterEditorSetup from the container to get
 * the set and the definition. It fills a private observable collection of proxies, exposed
 * read-only for binding, and picks "new" or "edit" wording depending on whether any matching
 * filters exist yet. Add and Edit open FilterElementEditorDialog in a child container that holds a
 * FilterElementEditorSetup. After Add and Remove the proxy list is synchronized with the set
 * again. The selection lives in a PropertyBag whose change notifications are re-raised from this
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.Images;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterEditorViewModel
        : EventEmitter
    {
        private bool _hasSelectedItem;

        public FilterEditorViewModel(IUnityContainer container)
        {
            Log.Tracer.TraceInformation(@"FilterEditorViewModel.cs-27");
            Container = container;
            PropertyBag = new PropertyBag();
            // The selection properties keep no fields of their own, so forwarding the bag's
            // PropertyChanged is what lets bindings see changes to SelectedFilterNodeProxy and
            // SelectedFilterNode.
            PropertyBag.PropertyChanged +=
                delegate(
                    object s,
                    PropertyChangedEventArgs e)
                {
                    OnPropertyChanged(e.PropertyName);
                }
                ;
            // A FilterEditorSetup must be registered in the container before this view model is
            // resolved; the set and definition are read from it once, here.
            var filterEditorSetup = Container.Resolve<FilterEditorSetup>();
            FilterSet = filterEditorSetup.FilterSet;
            FilterAttribute = filterEditorSetup.FilterAttribute;
            FilterNodesInternal = new ObservableCollection<FilterEditorViewModelFilterNodeProxy>();
            FilterNodes = new ReadOnlyObservableCollection<FilterEditorViewModelFilterNodeProxy>(
                FilterNodesInternal);
            // This must run after FilterNodesInternal is created, because the count it leaves
            // behind decides the title and header below.
            UpdateFilterNodes();
            HasSelectedItem = false;
            // If the set has no filters for this definition, the count is 0 and the "new" title
            // and header are chosen; a single matching filter switches both to the "edit" wording.
            var filterNodesIsEmpty = FilterNodes.Count == 0;
            Title = filterNodesIsEmpty
                ? @Properties.Resources.FilterEditor_NewTitle
                : @Properties.Resources.FilterEditor_EditTitle;
            HeaderImageId = ImageId.Filter;
            HeaderText = filterNodesIsEmpty
                ? @Properties.Resources.FilterEditor_NewHeader(filterEditorSetup.FilterAttribute.LocalizedName)
                : @Properties.Resources.FilterEditor_EditHeader(filterEditorSetup.FilterAttribute.LocalizedName);
            // The commands are built last because their delegates capture Container, FilterSet and
            // FilterAttribute, which are assigned above.
            InitializeCommands();
        }

        private IUnityContainer Container { get; }
        private PropertyBag PropertyBag { get; }

        public FilterSet FilterSet { get; }

        public FilterDefinition FilterAttribute { get; }

        public ReadOnlyObservableCollection<FilterEditorViewModelFilterNodeProxy> FilterNodes { get; }

        public string Title { get; private set; }

        public ImageId HeaderImageId { get; private set; }

        public string HeaderText { get; private set; }

        public FilterEditorViewModelFilterNodeProxy SelectedFilterNodeProxy
        {
            get { return PropertyBag.Get<FilterEditorViewModelFilterNodeProxy>(@"SelectedFilterNodeProxy"); }

            set
            {
                // The underlying node is stored too, so SelectedFilterNode can be read without the
                // proxy; a null proxy stores null for both and clears HasSelectedItem.
                PropertyBag.Set(@"SelectedFilterNodeProxy", value);
                PropertyBag.Set(@"SelectedFilterNode", value?.FilterNode);
                HasSelectedItem = SelectedFilterNode != null;
            }
        }

        public bool HasSelectedItem
        {
            get { return _hasSelectedItem; }

            set
            {
                // Change notification is raised on every assignment, even when the value is the
                // same.
                _hasSelectedItem = value;
                OnPropertyChanged(@"HasSelectedItem");
            }
        }

        /// <summary>
        /// This property has no setter; it changes only through the SelectedFilterNodeProxy setter.
        /// </summary>
        public FilterNode SelectedFilterNode
        {
            get
            {
                return PropertyBag.Get<FilterNode>(@"SelectedFilterNode");
            }
        }

        public ICommand AddCommand { get; private set; }

        public ICommand EditCommand { get; private set; }

        public ICommand RemoveCommand { get; private set; }

        public ICommand AcceptCommand { get; private set; }

        public string AcceptText { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public string CancelText { get; private set; }

        private ObservableCollection<FilterEditorViewModelFilterNodeProxy> FilterNodesInternal { get; }

        /// <summary>
        /// Synchronizes by difference rather than rebuilding, so existing proxies stay in place.
        /// For example, if the set holds A and B and the proxies wrap A and C, B gets a new proxy
        /// and C's proxy is removed. Except uses FilterNode's default equality and drops
        /// duplicates. New proxies are appended at the end, so the list order follows when filters
        /// were added, not their order in the set.
        /// </summary>
        private void UpdateFilterNodes()
        {
            Log.Tracer.TraceInformation(@"FilterEditorViewModel.cs-116");
            var selectedFilterNodesInFilterSet =
                FilterSet.Filters.Where(x => x.Definition == FilterAttribute).ToList();
            var selectedFilterNodesInFilterNodes =
                FilterNodesInternal.Select(x => x.FilterNode).ToList();
            var itemsToAdd =
                selectedFilterNodesInFilterSet.Except(selectedFilterNodesInFilterNodes).ToList();
            var itemsToRemove =
                FilterNodesInternal.Select(x => x.FilterNode).Except(selectedFilterNodesInFilterSet).ToList();
            foreach (var nodeToAdd in itemsToAdd)
                FilterNodesInternal.Add(new FilterEditorViewModelFilterNodeProxy(nodeToAdd));
            // Single assumes exactly one proxy per node and throws if it finds none or several.
            foreach (var nodeToRemove in itemsToRemove)
                FilterNodesInternal.Remove(FilterNodesInternal.Single(x => x.FilterNode == nodeToRemove));
        }

        private void InitializeCommands()
        {
            AddCommand = new RelayCommand(
                delegate
                {
                    Log.Tracer.TraceInformation(@"FilterEditorViewModel.cs-139");
                    // The child container keeps the FilterElementEditorSetup registration local to
                    // this dialog; it is disposed after ShowDialog returns.
                    using (var childContainer = Container.CreateChildContainer())
                    {
                        childContainer.RegisterInstance(
                            new FilterElementEditorSetup(
                                FilterSet,
                                FilterAttribute));
                        childContainer.Resolve<IDialogHost>()
                            .ShowDialog(childContainer.Resolve<FilterElementEditorDialog>());
                    }

                    // The element editor may have appended a filter to FilterSet.Filters, so the
                    // list is synchronized again.
                    UpdateFilterNodes();
                }
            );
            EditCommand = new RelayCommand(
                delegate
                {
                    Log.Tracer.TraceInformation(@"FilterEditorViewModel.cs-151");
                    using (var childContainer = Container.CreateChildContainer())
                    {
                        // Passing the selected node makes the element editor work on that existing
                        // filter instead of creating one. No synchronization follows, because the
                        // set's membership does not change.
                        childContainer.RegisterInstance(
                            new FilterElementEditorSetup(
                                FilterSet,
                                FilterAttribute,
                                SelectedFilterNode));
                        childContainer.Resolve<IDialogHost>()
                            .ShowDialog(childContainer.Resolve<FilterElementEditorDialog>());
                    }
                },
                o => SelectedFilterNode != null
            );
            RemoveCommand = new RelayCommand(
                delegate
                {
                    Log.Tracer.TraceInformation(@"FilterEditorViewModel.cs-163");
                    // The model is changed first; the synchronization that follows then drops the
                    // matching proxy.
                    FilterSet.Filters.Remove(SelectedFilterNode);
                    UpdateFilterNodes();
                },
                o => SelectedFilterNode != null
            );
            AcceptCommand = new RelayCommand(
                delegate
                {
                    Log.Tracer.TraceInformation(@"FilterEditorViewModel.cs-172");
                    // With no subscriber, OK returns without doing anything.
                    if (Accept == null)
                    {
                        Log.Tracer.TraceExit(@"FilterEditorViewModel.cs-175");
                        return;
                    }

                    try
                    {
                        // An exception from an Accept handler is traced and shown in an error
                        // message box, so it does not propagate out of the command.
                        Accept(this, EventArgs.Empty);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e);
                        var messageBox = new Obrotro.GroupPolicy.ToStudioLib.CtxMessageBox
                        {
                            Caption = @Properties.Resources.Main_MessageBoxCaption,
                            Icon = Obrotro.GroupPolicy.ToStudioLib.CtxMessageBoxIcon.Error,
                            Text = e.Message,
                            Buttons = Obrotro.GroupPolicy.ToStudioLib.CtxMessageBoxButton.OK
                        };
                        Container.Resolve<IDialogHost>()
                            .ShowDialog(messageBox);
                    }
                }
            );
            AcceptText = @Properties.Resources.Main_OKButton;
            CancelCommand = new RelayCommand(
                delegate
                {
                    // Cancel is raised as is; the adds and removes already applied to FilterSet
                    // are not undone here.
                    Cancel?.Invoke(this, EventArgs.Empty);
                }
            );
            CancelText = @Properties.Resources.Main_CancelButton;
        }

        public event EventHandler Accept;
        public event EventHandler Cancel;
    }

    /// <summary>
    /// Wraps a FilterNode for display in the list; FilterSynopsis and FilterEnabled read through to
    /// the node's filter on every access.
    /// </summary>
    public class FilterEditorViewModelFilterNodeProxy
        : EventEmitter
    {
        public FilterEditorViewModelFilterNodeProxy(FilterNode node)
        {
            FilterNode = node;
        }

        public FilterNode FilterNode { get; }

        public string FilterSynopsis
        {
            get { return FilterNode.Filter.Synopsis; }
        }

        public bool FilterEnabled
        {
            get { return FilterNode.Filter.Enabled; }
        }
    }
}
