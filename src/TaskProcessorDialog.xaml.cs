namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System.ComponentModel;
	using System.Windows;

	/// <summary>
	/// The progress box of a TaskProcessor job: it refuses to close until AllowClose is set.
	/// </summary>
	public partial class TaskProcessorDialog : Window
	{
		public TaskProcessorDialog()
		{
			InitializeComponent();
		}

		public bool AllowClose { get; set; }

		protected override void OnClosing(CancelEventArgs e)
		{
			e.Cancel = !AllowClose;
			base.OnClosing(e);
		}
	}
}
