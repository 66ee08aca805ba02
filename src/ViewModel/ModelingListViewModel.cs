/*
 * Keeps the list of modeling reports shown in the view and the selected report, storing both in a
 * PropertyBag whose change events are forwarded as this class's PropertyChanged. The container
 * constructor builds the commands, publishes some of them to HostResources.CommandDictionary when
 * running in studio, and routes the ActionBridge Refresh event to RefreshCommand. New reports come
 * from the modeling wizard and are merged into a name-sorted list. Deleting a report rebuilds the
 * sorted list. Every change of selection invokes UpdateSelection when it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	public class ModelingListViewModel : INotifyPropertyChanged
	{
		private IUnityContainer Container { get; }

		/// <summary>
		/// This is only assigned when running in MMC studio, so it may be null. Callers invoke it
		/// with ?. for that reason.
		/// </summary>
		public Action UpdateSelection;

		private PropertyBag PropertyBag { get; }

		public ModelingItemViewModel SelectedReport
		{
			get => PropertyBag.Get<ModelingItemViewModel>(nameof(SelectedReport));

			set
			{
				PropertyBag.Set(nameof(SelectedReport), value);
				UpdateSelection?.Invoke();
			}
		}

		public IList<ModelingItemViewModel> ModelingReports
		{
			get => PropertyBag.Get<IList<ModelingItemViewModel>>(nameof(ModelingReports));
			private set => PropertyBag.Set(nameof(ModelingReports), value);
		}

		public ModelingListViewModel()
		{

		}

		public ModelingListViewModel(IUnityContainer container)
		{
			Log.Tracer.TraceInformation("ModelingListViewModel.cs-28");

			// Container must be set before InitializeCommands, because that method resolves
			// HostResources from it.
			Container = container;

			PropertyBag = new PropertyBag();
			PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

			// The selection update action is only registered when running in MMC.
			if (container.Resolve<HostResources>().IsRunningInMmcStudio)
			{
				UpdateSelection = Container.Resolve<Action>("UpdateSelection");
			}

			InitializeCommands();

			// The host's refresh runs RefreshCommand with a null parameter. That command only
			// re-raises each item's time text and reloads nothing.
			Container.Resolve<ActionBridge>().Refresh += (s, e) => RefreshCommand.Execute(null);
		}

		public void ItemDoubleClick()
		{
			DisplayModelingPopup();
		}

		public void DisplayModelingPopup()
		{
			if (SelectedReport == null)
			{
				Log.Tracer.TraceInformation("ModelingListViewModel.cs-80");

				return;
			}

			Log.Tracer.TraceInformation("ModelingListViewModel.cs-84");

			var popup = new ModelingPopup(SelectedReport.Modeling, Container);
			popup.Show();
		}

		// This method should return true if a new simulation was added to the view
		public bool DisplayModelingWizard()
		{
			Log.Tracer.TraceInformation("ModelingListViewModel.cs-91");

			// The context is registered in the container before the wizard is resolved, so it is
			// present during that resolution.
			var context = new ModelingScopeContext
			{
				IsBinaryFormat = false,
				MachinePolicyDocument = Container.Resolve<System.IO.Stream>("computerDocument"),
				UserPolicyDocument = Container.Resolve<System.IO.Stream>("userDocument")
			};

			Container.RegisterInstance(context);

			var modelingWizard = Container.Resolve<ModelingWizard>();

			// If the dialog does not return true, the list and selection stay unchanged.
			if (!Container.Resolve<IDialogHost>().ShowDialog(modelingWizard))
			{
				Log.Tracer.TraceInformation("ModelingListViewModel.cs-104");

				return false;
			}

			// A separate copy is taken, or an empty list when there are no reports yet. The Clear
			// below empties only the old list, not the copy.
			var tmpModelings = ModelingReports?.ToList() ?? new List<ModelingItemViewModel>();
			var simulatedModelingItemViewModel = new ModelingItemViewModel(new ModelingListModel(modelingWizard.ViewModel.ResultNodeName, modelingWizard.ViewModel.SelectedUser,
				modelingWizard.ViewModel.SelectedComputer, modelingWizard.ViewModel.ModelingHtmlUserResults,
				modelingWizard.ViewModel.ModelingHtmlComputerResults, modelingWizard.ViewModel.GeneratedTime));
			tmpModelings.Add(simulatedModelingItemViewModel);

			this.ModelingReports?.Clear();

			// The list is replaced with a new instance sorted by name. For example, existing "B"
			// and new "A" give [A, B].
			this.ModelingReports =
				tmpModelings.OrderBy(r => r.Name).ToList();

			// Selecting the new report also invokes UpdateSelection.
			SelectedReport = simulatedModelingItemViewModel;

			return true;
		}

		void InitializeCommands()
		{
			RefreshCommand = new RelayCommand(o =>
			{
				Log.Tracer.TraceInformation("ModelingListViewModel.cs-128");

				if (ModelingReports == null)
				{
					Log.Tracer.TraceInformation("ModelingListViewModel.cs-131");
					return;
				}

				foreach (var report in ModelingReports)
				{
					report.Update();
				}
			});

			// Viewing and deleting are tied to a non-null selection through the second delegate.
			ViewReportCommand = new RelayCommand(o => DisplayModelingPopup(), o => SelectedReport != null);

			DeleteCommand = new RelayCommand(o =>
			{
				Log.Tracer.TraceInformation("ModelingListViewModel.cs-144");

				ModelingReports.Remove(SelectedReport);

				// ToList copies the remaining items in name order before the old list is cleared.
				var tmpModelingReports = this.ModelingReports.OrderBy(r => r.Name).ToList();

				this.ModelingReports.Clear();

				this.ModelingReports = tmpModelingReports;

				// Clearing the selection invokes UpdateSelection and makes the view and delete
				// predicates false.
				SelectedReport = null;
			}, o => SelectedReport != null);

			LaunchModelingWizardCommand = new RelayCommand(o => DisplayModelingWizard());

			var hostResources = Container.Resolve<HostResources>();

			// Outside studio the commands exist only as properties and are not added to the host
			// dictionary.
			if (!hostResources.IsRunningInStudio)
			{
				Log.Tracer.TraceInformation("ModelingListViewModel.cs-159");
				return;
			}

			if (hostResources.CommandDictionary == null)
			{
				hostResources.CommandDictionary = new Dictionary<string, object>();
			}

			hostResources.CommandDictionary["LaunchModelingWizard"] = LaunchModelingWizardCommand;
			hostResources.CommandDictionary["ViewModelingReport"] = ViewReportCommand;
			hostResources.CommandDictionary["DeleteModelingReport"] = DeleteCommand;

			// A delegate is stored rather than a string, so the host reads the current selection
			// each time. It gets an empty string when nothing is selected.
			Func<string> selectedReportNameFunc = () => SelectedReport == null ? string.Empty : SelectedReport.Name;
			hostResources.CommandDictionary["SelectedReportName"] = selectedReportNameFunc;
		}

		public ICommand RefreshCommand { get; private set; }
		public ICommand DeleteCommand { get; private set; }
		public ICommand LaunchModelingWizardCommand { get; private set; }
		public ICommand ViewReportCommand { get; private set; }

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
