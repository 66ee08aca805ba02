/*
 * A modal editor window whose PolicyEditorViewModel is resolved from a child Unity container
 * holding a dialog host and resource provider tied to this window. The view model's Accept and
 * Cancel events set DialogResult and close the window, and closing disposes the view model.
 */
using System;
using System.Windows;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for PolicyEditorDialog.xaml
    /// </summary>
    public partial class PolicyEditorDialog : Window
    {
        public PolicyEditorDialog()
        {
            InitializeComponent();
        }

        public PolicyEditorDialog(IUnityContainer container) : this()
        {
            HostResources.ApplyResourceDictionary(container, this);

            // The child container keeps these per-window registrations out of the shared container
            // while still resolving everything else from it.
            var dialogContainer = container.CreateChildContainer()
                .RegisterInstance<IDialogHost>(new DefaultDialogHost(this))
                .RegisterInstance<IResourceProvider>(new ResourceProvider(this));

            var viewModel = dialogContainer.Resolve<PolicyEditorViewModel>();
            DataContext = viewModel;

            viewModel.Accept += (s, e) => { DialogResult = true; Close(); };
            viewModel.Cancel += (s, e) => { DialogResult = false; Close(); };
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ((PolicyEditorViewModel) DataContext).Dispose();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Unless the position was set manually, negative coordinates are clamped to 0, so a
            // window placed at Left = -40 opens at Left = 0.
            if (WindowStartupLocation != System.Windows.WindowStartupLocation.Manual)
            {
                if (Left < 0) Left = 0;
                if (Top < 0) Top = 0;
            }
        }
    }
}
