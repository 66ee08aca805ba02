/*
 * Hosts the setting editor view model in a dialog window. The constructor applies shared resources
 * and resolves the view model from a child container that holds a dialog host bound to this
 * window. It then turns Accept into a true and Cancel into a false dialog result before closing.
 * When the window source is created, a position not set manually is pulled back so Left and Top
 * are at least zero.
 */
using System.Windows;
using System.Windows.Markup;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for SettingEditorDialog.xaml
    /// </summary>
    public partial class SettingEditorDialog : Window
    {
        public SettingEditorDialog(IUnityContainer container)
        {
            InitializeComponent();
            HostResources.ApplyResourceDictionary(container, this);
            var childContainer = container.CreateChildContainer();
            childContainer.RegisterInstance<IDialogHost>(
                new DefaultDialogHost(this));

            SettingEditorViewModel viewModel = childContainer.Resolve<SettingEditorViewModel>();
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

        /// <summary>
        /// Fired when the windows is ready to receive input from the user.
        /// </summary>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            // With Manual placement the given Left and Top are kept as they are, even when
            // negative.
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
