/*
 * Hosts the policies list for a scope. Whenever the ScopeViewContext dependency property changes,
 * a fresh PoliciesViewModel is resolved from that context's Unity container. It is wrapped in a
 * ContentControl that gets the container's host resources and becomes this control's content.
 * Clearing the context clears the content.
 */
using Unity;
using System.Windows;
using System.Windows.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for PoliciesView.xaml
    /// </summary>
    public partial class PoliciesView : UserControl
    {
        public PoliciesView()
        {
            InitializeComponent();
        }

        public ScopeViewContext ScopeViewContext
        {
            get { return (ScopeViewContext)GetValue(ScopeViewContextProperty); }
            set { SetValue(ScopeViewContextProperty, value); }
        }

        public static readonly DependencyProperty ScopeViewContextProperty =
            DependencyProperty.Register("ScopeViewContext", typeof(ScopeViewContext), typeof(PoliciesView),
                new FrameworkPropertyMetadata(null, OnScopeViewContextChanged));

        /// <summary>
        /// Each new context builds a new view model and wrapper rather than reusing the old one. A
        /// null or non-context value falls to the else branch.
        /// </summary>
        private static void OnScopeViewContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var policiesView = (PoliciesView)d;
            if (e.NewValue is ScopeViewContext context)
            {
                var policiesViewModel = context.Container.Resolve<PoliciesViewModel>();

                // NaN width and height leave the wrapper auto-sized, and it takes no keyboard
                // focus itself.
                var contentControl = new ContentControl
                {
                    Content = policiesViewModel,
                    Height = double.NaN,
                    Width = double.NaN,
                    Focusable = false
                };

                HostResources.ApplyResourceDictionary(context.Container, contentControl);

                policiesView.Content = contentControl;
            }
            else
            {
                policiesView.Content = null;
            }
        }
    }
}
