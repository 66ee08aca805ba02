using System;
using System.Windows;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	/// <summary>
	/// A dialog window for changing attributes of the WMI filter identifier tree element.
	/// </summary>
	public partial class FilterElementEditorDialog
	{
		public FilterElementEditorDialog(IUnityContainer container)
		{
			InitializeComponent();
			HostResources.ApplyResourceDictionary(container, this);

			// build up the view model from the injected container:
			var childContainer = container.CreateChildContainer();
			// The child container binds IDialogHost to this window alone, so the resolved view
			// model drives this dialog while the parent container's registrations stay untouched.
			childContainer.RegisterInstance<IDialogHost>(new DefaultDialogHost(this));
			var viewModel = childContainer.Resolve<FilterElementEditorViewModel>();
			DataContext = viewModel;

			// DialogResult can only be set on a window shown with ShowDialog; otherwise it throws.
			viewModel.Accept += (s, e) => { DialogResult = true; Close(); };
			viewModel.Cancel += (s, e) => { DialogResult = false; Close(); };
		}

		/// <inheritdoc/>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			// Auto shift the window if not inside visible bound
			if (WindowStartupLocation != WindowStartupLocation.Manual)
			{
				// Only automatic placement is clamped. A negative left or top becomes zero so the
				// window starts on screen.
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
