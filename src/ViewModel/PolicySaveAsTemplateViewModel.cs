using System;
using System.ComponentModel;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.Console.Common;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Unity;
using Obrotro.GroupPolicy.ToStudioLib;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// The ViewModel for the modal dialog used to save policies as templates.
    /// </summary>
    public sealed class PolicySaveAsTemplateViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Constructs a PolicySaveAsTemplateViewModel
        /// </summary>
        /// <param name="container">The parent container.</param>
        public PolicySaveAsTemplateViewModel(IUnityContainer container)
        {
			Log.Tracer.TraceInformation("PolicySaveAsTemplateViewModel.cs-21");

			// A child container scopes the resolved services to this dialog. Dispose releases it.
			Container = container.CreateChildContainer();
            PropertyBag = new PropertyBag();
            // Bag changes are re-raised as this view model's PropertyChanged. Dispose detaches the
            // handler so the bag does not keep this instance alive.
            PropertyBag.PropertyChanged += PropertyChangedDelegate;
            
            // The policy to save is taken from the container, not passed in as a parameter.
            FilterSet = Container.Resolve<FilterSet>();

            Title = Resources.Policies_SaveAsTemplateDialogTitle;
            // Name and description are copied into the bag. Edits in the dialog change only these
            // copies, and they are read when saving.
            FilterSetName = FilterSet.LocalizedName;
            FilterSetDescription = FilterSet.Description;
            HeaderText = Resources.Policies_SaveAsTemplateHeaderText;

            AcceptCommand = new RelayCommand(x => SaveTemplate());
            AcceptText = Resources.Policies_SaveAsTemplateSaveButton;

            CancelCommand = new RelayCommand(o => OnCancel());
            CancelText = Resources.Main_CancelButton;
        }

        /// <summary>
        /// Disposes the child container and detaches from the property bag.
        /// </summary>
        public void Dispose()
        {
            Container.Dispose();
            PropertyBag.PropertyChanged -= PropertyChangedDelegate;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the container.
        /// </summary>
        IUnityContainer Container { get; }

        /// <summary>
        /// Gets the property bag.
        /// </summary>
        PropertyBag PropertyBag { get; }

        #region Public Properties

        /// <summary>
        /// Gets the filterset.
        /// </summary>
        public FilterSetBase FilterSet { get; }

        /// <summary>
        /// Gets or sets the name of the policy in its localized format.
        /// </summary>
        public string FilterSetName
        {
            get
            {
                return PropertyBag.Get<string>("FilterSetName");
            }
            set
            {
                PropertyBag.Set("FilterSetName", value);
            }
        }

        /// <summary>
        /// Gets or sets the description of the filterset.
        /// </summary>
        public string FilterSetDescription
        {
            get
            {
                return PropertyBag.Get<string>("FilterSetDescription");
            }
            set
            {
                PropertyBag.Set("FilterSetDescription", value);
            }
        }

        /// <summary>
        /// Gets the title of the modal dialog.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the header text displayed above the policy properties.
        /// </summary>
        public string HeaderText { get; private set; }

        /// <summary>
        /// Gets the command to accept any changes and save the policy.
        /// </summary>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets the command to cancel any changes and close the modal dialog.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets the text to be shown on the accept button.
        /// </summary>
        public string AcceptText { get; private set; }

        /// <summary>
        /// Gets the text to be shown on the cancel button.
        /// </summary>
        public string CancelText { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Save the policy as a template.
        /// </summary>
        private void SaveTemplate()
        {
            Template template = null;

            try
            {
                template = TemplateManager.Create(this.FilterSetName, this.FilterSet, t =>
                {
					Log.Tracer.TraceInformation("PolicySaveAsTemplateViewModel.cs-82 " + FilterSetName + " " + t.Name);
					CtxMessageBoxButton buttons;
					string msg;
					CtxMessageBox messageBox;

					// A read-only template whose internal Name equals the entered name can be
					// neither overwritten nor copied from here. The user only gets an OK notice,
					// and the save is cancelled. The comparison uses Name, while the other prompts
					// show LocalizedName.
					if (t.IsReadOnly && FilterSetName == t.Name)
					{
						msg = Resources.Templates_ImportCollisionInternalNameMessage(t.Name);
						messageBox = new CtxMessageBox
									 {
										 Caption = Resources.Policies_SaveAsTemplateDialogTitle,
										 Icon = CtxMessageBoxIcon.Information,
										 Text = msg,
										 Buttons = CtxMessageBoxButton.OK,
									 };

						Container.Resolve<IDialogHost>().ShowDialog(messageBox);
						return CollisionAction.Cancel;
					}
						
					// Read-only collisions offer only Yes/Cancel, so Yes there means "create a
					// copy". Writable collisions offer Yes/No/Cancel, with Yes for Retain and No
					// for Create.
					buttons = t.IsReadOnly ? CtxMessageBoxButton.YesCancel : CtxMessageBoxButton.YesNoCancel;
					msg = t.IsReadOnly ? Resources.Templates_ImportCollisionReadOnlyMessage(t.LocalizedName) : Resources.Templates_ImportCollisionMessage(t.LocalizedName);
					messageBox = new CtxMessageBox
					{
						Caption = Resources.Policies_SaveAsTemplateDialogTitle,
						Icon = CtxMessageBoxIcon.Warning,
						Text = msg,
						Buttons = buttons,
					};

					Container.Resolve<IDialogHost>().ShowDialog(messageBox);
					if (t.IsReadOnly)
					{
						// Any result other than Yes, including closing the box, cancels.
						switch (messageBox.Result)
						{
							case CtxMessageBoxResult.Yes:
								return CollisionAction.Create;
							default:
								return CollisionAction.Cancel;
						}
					}

					// Yes maps to Retain and No to Create. Cancel and any other result fall
					// through to Cancel.
					switch (messageBox.Result)
					{
						case CtxMessageBoxResult.Yes:
							return CollisionAction.Retain;
						case CtxMessageBoxResult.No:
							return CollisionAction.Create;
						default:
							return CollisionAction.Cancel;
					}
				});
            }
            catch(InvalidOperationException error)
            {
                CtxMessageBox messageBox = new CtxMessageBox
                {
                    Caption = Resources.Main_MessageBoxCaption,
                    Icon = CtxMessageBoxIcon.Information,
                    Text = error.Message,
                    Buttons = CtxMessageBoxButton.OK,
                };
                Container.Resolve<IDialogHost>().ShowDialog(messageBox);
            }

            // A null template, such as after the caught exception, skips the save and raises no
            // Accept, so the dialog stays open.
            if (template != null)
            {
                // The display name is set to the stored Name instead of the localized filter set
                // name.
                template.LocalizedName = template.Name;
                // The description comes from the edited bag value, not from FilterSet.
                template.Description = this.FilterSetDescription;

                // The template is committed before the collection is loaded and saved, so the
                // saved collection is read after this change.
                template.Commit();

                TemplateManager.LoadTemplates().Save();
                this.OnAccept();
            }
        }

        /// <summary>
        /// Invoke accept event
        /// </summary>
        public event EventHandler Accept;
        private void OnAccept()
        {
            Accept?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invoke cancel event
        /// </summary>
        public event EventHandler Cancel;
        private void OnCancel()
        {
            Cancel?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invoke property change event for the sender.
        /// </summary>
        /// <param name="s">The property change event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void PropertyChangedDelegate(object s, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// Invoked when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Given the name of property, raise the property changed event
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
