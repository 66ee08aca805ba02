/*
 * Runs a caller-supplied job on a BackgroundWorker and hands its start and finish to the DoWork
 * and RunWorkerCompleted events. When UseProgressDialog is set, a modal progress dialog bound to
 * this object is shown through the dialog host. The dialog starts the job once it has loaded and
 * closes when the job completes.
 */
using Unity;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.GpmcSnapin.Images;

namespace Obrotro.GroupPolicy.GpmcSnapin
{
	public sealed class TaskProcessor
	{
		public TaskProcessor(IUnityContainer container)
		{
            Container = container;

            this.Title = Properties.Resources.Main_TaskProcessorTitle;
			this.Message = Properties.Resources.Main_TaskProcessorMessage;
			this.ImageId = ImageId.PolicyManagement;

			this.CancelCommand = new RelayCommand(o => { }, o => false);
		}

		public string Title { get; set; }

		public string Message { get; set; }

		public ImageId ImageId { get; set; }

		public bool UseProgressDialog { get; set; }

		public ICommand CancelCommand { get; private set; }

		public void RunWorkerAsync()
		{
			Log.Tracer.TraceInformation("TaskProcessor.cs-38");
            var worker = new BackgroundWorker();
			worker.DoWork += (s, e) => { OnDoWork(e); };

			if (this.UseProgressDialog)
			{
				// Title, Message and ImageId reach the dialog only through this DataContext.
				var dialog = Container.Resolve<TaskProcessorDialog>();
				dialog.DataContext = this;
				// Starting the worker only after Loaded means the completion handler always closes
				// a dialog that is already on screen.
				dialog.Loaded += (s, e) => { worker.RunWorkerAsync(); };
				worker.RunWorkerCompleted += (s, e) =>
				{
					dialog.AllowClose = true;
					dialog.Close();
					OnRunWorkerCompleted(e);
				};

				var component = new DialogHostComponent(dialog);
				// The host calls the component's Show, which opens the dialog modally.
				Container.Resolve<Console.CommonControls.DialogHost.IDialogHost>().ShowDialog(component);
				return;
			}

			// Without a dialog, completion is forwarded straight to subscribers.
			worker.RunWorkerCompleted += (s, e) => { OnRunWorkerCompleted(e); };
			worker.RunWorkerAsync();
		}

        public event DoWorkEventHandler DoWork;

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

		private IUnityContainer Container { get; }

		private void OnDoWork(DoWorkEventArgs e)
		{
			DoWork?.Invoke(this, e);
		}

		private void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
		{
			Log.Tracer.TraceInformation("MmcFormViewHostControl.cs-77");
            RunWorkerCompleted?.Invoke(this, e);
        }

        private sealed class DialogHostComponent : Console.CommonControls.DialogHost.IDialogHostComponent
		{
			public DialogHostComponent(TaskProcessorDialog dialog)
			{
				this.Dialog = dialog;
			}

			private TaskProcessorDialog Dialog { get; }

			public bool Show(IntPtr parentHandle)
			{
				// Setting Owner on the helper makes the Win32 parent own the WPF window. The
				// helper object is not needed afterwards.
				new WindowInteropHelper(this.Dialog) { Owner = parentHandle };
				// A null dialog result is reported as false.
				return this.Dialog.ShowDialog() ?? false;
			}
		}
	}
}
