/*
 * Hosts the policy details for a scope and keeps its view model's filter in step with this
 * control's FilterSet property. Setting ScopeViewContext resolves a new PolicyDetailsViewModel
 * from the context's container and seeds it with the current FilterSet. The model is then wrapped
 * in an auto-sized, non-focusable ContentControl and shown, while a null context clears the
 * content. Later FilterSet changes are pushed into whichever view model is currently shown, so the
 * two properties can be set in either order.
 */
using System.Windows;
using System.Windows.Controls;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for PolicyDetailsView.xaml
    /// </summary>
    public partial class PolicyDetailsView : UserControl
    {
        public PolicyDetailsView()
        {
            InitializeComponent();
        }

        public ScopeViewContext ScopeViewContext
        {
            get { return (ScopeViewContext)GetValue(ScopeViewContextProperty); }
            set { SetValue(ScopeViewContextProperty, value); }
        }

        public static readonly DependencyProperty ScopeViewContextProperty =
            DependencyProperty.Register("ScopeViewContext", typeof(ScopeViewContext), typeof(PolicyDetailsView),
                                        new FrameworkPropertyMetadata(null, OnScopeViewContextChanged));

        private static void OnScopeViewContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var policyDetailsView = (PolicyDetailsView)d;
            if (e.NewValue is ScopeViewContext context)
            {
                var policyDetailsViewModel = context.Container.Resolve<PolicyDetailsViewModel>();
                // The filter is copied here because a FilterSet set before the context arrived
                // found no view model to update.
                policyDetailsViewModel.FilterSet = policyDetailsView.FilterSet;

                var contentControl = new ContentControl
                {
                    Content = policyDetailsViewModel,
                    Height = double.NaN,
                    Width = double.NaN,
                    Focusable = false
                };

                HostResources.ApplyResourceDictionary(context.Container, contentControl);

                policyDetailsView.Content = contentControl;
            }
            else
            {
                policyDetailsView.Content = null;
            }
        }

        public FilterSet FilterSet
        {
            get { return (FilterSet)GetValue(FilterSetProperty); }
            set { SetValue(FilterSetProperty, value); }
        }

        public static readonly DependencyProperty FilterSetProperty =
            DependencyProperty.Register("FilterSet", typeof(FilterSet), typeof(PolicyDetailsView),
                new FrameworkPropertyMetadata(null, OnFilterSetChanged));

        /// <summary>
        /// The view model is reached through Content and then the wrapper's Content. Before any
        /// context is set there is none, so the value is only stored and is picked up later by
        /// OnScopeViewContextChanged. A null FilterSet is passed on as null.
        /// </summary>
        private static void OnFilterSetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (PolicyDetailsView)d;
            var filterSet = e.NewValue as FilterSet;
            if ((view.Content as ContentControl)?.Content is PolicyDetailsViewModel model)
            {
                model.FilterSet = filterSet;
            }
        }
    }
}
