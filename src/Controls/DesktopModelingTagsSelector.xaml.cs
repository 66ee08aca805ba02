using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;
using System;
using System.Windows;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// DesktopModelingTagsSelector.xaml implementation.
    /// </summary>
    public partial class DesktopModelingTagsSelector : Window
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public DesktopModelingTagsSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="container">Dependency container.</param>
        public DesktopModelingTagsSelector(IUnityContainer container)
            : this()
        {
            HostResources.ApplyResourceDictionary(container, this);
            // The view model is resolved from the container that was passed in, not from a child
            // container, so whatever lifetime that container registers for it applies here.
            this.DataContext = container.Resolve<ModelingWizardViewModel>();
        }

        /// <summary>
        /// The view model.
        /// </summary>
        public ModelingWizardViewModel ViewModel
        {
            // The cast throws if DataContext has been replaced with something other than a
            // ModelingWizardViewModel; it returns null if DataContext is null.
            get
            {
                return (ModelingWizardViewModel)this.DataContext;
            }
        }

        /// <summary>
        /// OnSourceInitialized.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Left and Top are clamped at zero only when Windows chose the position, so a negative
            // value that was set manually is kept.
            if (this.WindowStartupLocation != WindowStartupLocation.Manual)
            {
                if (this.Left < 0.0)
                {
                    this.Left = 0.0;
                }
                if (this.Top < 0.0)
                {
                    this.Top = 0.0;
                }
            }
        }

        /// <summary>
        /// Ok button clock handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event args.</param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Close leaves DialogResult unset; callers read their choices from ViewModel rather
            // than from a dialog result.
            this.Close();
        }
    }
}
