/*
 * Hosts the modeling wizard view model in a dialog window. The container constructor applies
 * shared resources, resolves the view model from a child container, and maps its Accept and Cancel
 * events to a true or false dialog result before closing. When the window source is created, a
 * window not placed manually is moved so its left and top edges are not negative.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.Console.CommonControls.IconConverter.Controls;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for ModelingWizard.xaml
    /// </summary>
    public partial class ModelingWizard : Window
    {
        public ModelingWizard()
        {
            // Forces the icon control type to load before InitializeComponent parses the markup.
            typeof(WpfIconImageControl).GetHashCode();
            InitializeComponent();
        }

        public ModelingWizard(IUnityContainer container) : this()
        {
            HostResources.ApplyResourceDictionary(container, this);
            // The window-bound dialog host and resource provider go into a child container, so
            // they do not replace the registrations in the shared container.
            var childContainer = container.CreateChildContainer();
            childContainer.RegisterInstance<IDialogHost>(
                new DefaultDialogHost(this));
            childContainer.RegisterInstance<IResourceProvider>(
                new ResourceProvider(this));

            var viewModel = childContainer.Resolve<ModelingWizardViewModel>();
            DataContext = viewModel;
            viewModel.Accept += (s, e) =>
            {
                DialogResult = true;
                Close();
            };
            viewModel.Cancel += (s, e) =>
            {
                DialogResult = false;
                Close();
            };
        }

        public ModelingWizardViewModel ViewModel
        {
            get
            {
                // The cast throws if DataContext holds any other type.
                return (ModelingWizardViewModel)DataContext;
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (WindowStartupLocation != WindowStartupLocation.Manual)
            {
                if (Left < 0)
                {
                    Left = 0;
                }
                if (Top < 0)
                {
                    Top = 0;
                }
            }
        }
    }
}
