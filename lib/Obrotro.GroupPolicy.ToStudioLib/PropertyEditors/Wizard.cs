namespace Obrotro.GroupPolicy.ToStudioLib.PropertyEditors
{
	using System;

	/// <summary>
	/// Pages shown one at a time. The wizard's buttons act (Execute, Text); each page's buttons carry
	/// the enabled state a view shows for the current page.
	/// </summary>
	public class Wizard : PropertyEditor
	{
		public Wizard()
		{
			BackButton = new PropertyEditorButton("< Back", Back);
			NextButton = new PropertyEditorButton("Next >", Next);
			FinishButton = new PropertyEditorButton("Finish", Finish);
			CancelButton = new PropertyEditorButton("Cancel", Cancel);
		}

		public PropertyEditorButton BackButton { get; }

		public PropertyEditorButton NextButton { get; }

		public PropertyEditorButton FinishButton { get; }

		public PropertyEditorButton CancelButton { get; }

		public bool IsOrientationPaneVisible { get; set; }

		public Func<Wizard, bool> CancelFunc { get; set; }

		public override void Start()
		{
			UpdatePages();
			foreach (WizardPage page in Pages)
			{
				if (page.IsSelectable)
				{
					Select(page);
					return;
				}
			}

			CurrentPage = null;
		}

		protected override void Attach(PropertyEditorPage page)
		{
			var wizardPage = page as WizardPage ?? throw new ArgumentException("A wizard takes only WizardPage pages.", nameof(page));
			wizardPage.Owner = this;
		}

		// The page is current before its SelectedAction runs, so that action may navigate again.
		private bool Select(WizardPage page)
		{
			CurrentPage = page;
			page.SelectedAction?.Invoke(page);
			return true;
		}

		private void UpdatePages()
		{
			foreach (WizardPage page in Pages)
			{
				page.UpdateAction?.Invoke(page);
			}
		}

		private bool Next()
		{
			if (!(CurrentPage is WizardPage page) || (page.NextFunc != null && !page.NextFunc(page)))
			{
				return false;
			}

			UpdatePages();
			for (int i = Pages.IndexOf(page) + 1; i < Pages.Count; i++)
			{
				if (((WizardPage)Pages[i]).IsSelectable)
				{
					return Select((WizardPage)Pages[i]);
				}
			}

			return false;
		}

		private bool Back()
		{
			if (!(CurrentPage is WizardPage page))
			{
				return false;
			}

			UpdatePages();
			for (int i = Pages.IndexOf(page) - 1; i >= 0; i--)
			{
				if (((WizardPage)Pages[i]).IsSelectable)
				{
					return Select((WizardPage)Pages[i]);
				}
			}

			return false;
		}

		private bool Finish()
		{
			return CurrentPage is WizardPage page && page.FinishFunc != null && page.FinishFunc(page);
		}

		private bool Cancel()
		{
			return CancelFunc == null || CancelFunc(this);
		}
	}

	public class WizardPage : PropertyEditorPage
	{
		private bool isSelectable = true;

		public WizardPage()
		{
			// A page button executes the wizard's; its own IsEnabled is what the view shows.
			BackButton = new PropertyEditorButton(null, () => Owner != null && Owner.BackButton.Execute());
			NextButton = new PropertyEditorButton(null, () => Owner != null && Owner.NextButton.Execute());
			FinishButton = new PropertyEditorButton(null, () => Owner != null && Owner.FinishButton.Execute());
			CancelButton = new PropertyEditorButton(null, () => Owner != null && Owner.CancelButton.Execute());
		}

		public Wizard Owner { get; internal set; }

		public string InstructionText { get; set; }

		public bool IsSelectable
		{
			get => isSelectable;
			set
			{
				if (isSelectable != value)
				{
					isSelectable = value;
					OnPropertyChanged(nameof(IsSelectable));
				}
			}
		}

		public PropertyEditorButton BackButton { get; }

		public PropertyEditorButton NextButton { get; }

		public PropertyEditorButton FinishButton { get; }

		public PropertyEditorButton CancelButton { get; }

		public Func<WizardPage, object> ContentFunc { get; set; }

		/// <summary>Runs before Next leaves the page; false stays. Absent = true.</summary>
		public Func<WizardPage, bool> NextFunc { get; set; }

		public Func<WizardPage, bool> FinishFunc { get; set; }

		public Action<WizardPage> SelectedAction { get; set; }

		/// <summary>Run by the wizard whenever it decides which pages are selectable.</summary>
		public Action<WizardPage> UpdateAction { get; set; }

		protected override object CreateContent()
		{
			return ContentFunc?.Invoke(this);
		}
	}
}
