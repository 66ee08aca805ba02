/*
 * Runs a dialog driven by a CompareChooseViewModel. The view model's Accept and Cancel events set
 * DialogResult and close the window, and closing disposes the view model. A window not placed
 * manually is kept from opening at negative coordinates.
 */
using System;
using System.Windows;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.Console.CommonControls.DialogHost;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for CompareChooseDialog.xaml
    /// </summary>
    public partial class CompareChooseDialog
    {
        public CompareChooseDialog()
        {
            InitializeComponent();
        }

        public CompareChooseDialog(IUnityContainer container)
            : this()
        {
            HostResources.ApplyResourceDictionary(container, this);
            IUnityContainer child = container.CreateChildContainer();
            // The dialog host and resource provider wrap this window and live only in the child
            // container, so the view model resolved next can reach this dialog without these
            // registrations reaching the parent container.
            child.RegisterInstance<IDialogHost>(new DefaultDialogHost(this));
            child.RegisterInstance<IResourceProvider>(new ResourceProvider(this));

            CompareChooseViewModel viewModel = child.Resolve<CompareChooseViewModel>();
            DataContext = viewModel;

            viewModel.Accept += (s, e) => { DialogResult = true; Close(); };
            viewModel.Cancel += (s, e) => { DialogResult = false; Close(); };
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ((CompareChooseViewModel)DataContext).Dispose();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Example: a centered window computed at Left -40 is moved to Left 0, while a Manual
            // placement is left as set.
            if (WindowStartupLocation != WindowStartupLocation.Manual)
            {
                if (Left < 0.0)
                {
                    Left = 0.0;
                }
                if (Top < 0.0)
                {
                    Top = 0.0;
                }
            }
        }
    }
}
