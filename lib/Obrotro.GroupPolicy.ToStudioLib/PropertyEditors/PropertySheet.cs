/*
 * Builds a tabbed editor on PropertyEditor: the sheet owns its pages, tracks the selected one as
 * CurrentPage, sends OK and Apply through one validation pass and lets Cancel be vetoed. Attach
 * rejects pages other than PropertySheetPage, and Select refuses a page not attached to this
 * sheet.
 */
namespace Obrotro.GroupPolicy.ToStudioLib.PropertyEditors
{
	using System;

	/// <summary>Tabbed pages with OK, Cancel and Apply.</summary>
	public class PropertySheet : PropertyEditor
	{
		public PropertySheet()
		{
			OkButton = new PropertyEditorButton("OK", Accept);
			CancelButton = new PropertyEditorButton("Cancel", Cancel);
			// OK and Apply share Accept, so both run the same page-then-sheet checks; here the two
			// buttons differ only in their text.
			ApplyButton = new PropertyEditorButton("Apply", Accept);
		}

		public PropertyEditorButton OkButton { get; }

		public PropertyEditorButton CancelButton { get; }

		public PropertyEditorButton ApplyButton { get; }

		/// <summary>Runs after every page's AcceptFunc passed.</summary>
		public Func<PropertySheet, bool> AcceptFunc { get; set; }

		public Func<PropertySheet, bool> CancelFunc { get; set; }

		/// <summary>The selected tab; selecting another page runs its SelectedAction.</summary>
		public PropertySheetPage SelectedPage
		{
			get => (PropertySheetPage)CurrentPage;
			set
			{
				// Null, or the page already selected, is ignored, so a repeated set does not run
				// SelectedAction again.
				if (value != null && value != CurrentPage)
				{
					Select(value);
				}
			}
		}

		public override void Start()
		{
			if (Pages.Count > 0)
			{
				Select((PropertySheetPage)Pages[0]);
			}
		}

		protected override void Attach(PropertyEditorPage page)
		{
			var sheetPage = page as PropertySheetPage ?? throw new ArgumentException("A property sheet takes only PropertySheetPage pages.", nameof(page));
			sheetPage.Owner = this;
		}

		private void Select(PropertySheetPage page)
		{
			if (page.Owner != this || !Pages.Contains(page))
			{
				throw new ArgumentException("The page is not one of this sheet's pages.", nameof(page));
			}

			// CurrentPage is set and announced before SelectedAction runs, so the action already
			// sees its page as the selected one.
			CurrentPage = page;
			OnPropertyChanged(nameof(SelectedPage));
			page.SelectedAction?.Invoke(page);
		}

		// Every page's AcceptFunc in page order, then the sheet's; stops at the first false.
		private bool Accept()
		{
			foreach (PropertySheetPage page in Pages)
			{
				if (page.AcceptFunc != null && !page.AcceptFunc(page))
				{
					return false;
				}
			}

			return AcceptFunc == null || AcceptFunc(this);
		}

		private bool Cancel()
		{
			// With no CancelFunc, cancelling always succeeds; a CancelFunc returning false makes
			// the Cancel button's Execute return false.
			return CancelFunc == null || CancelFunc(this);
		}
	}

	public class PropertySheetPage : PropertyEditorPage
	{
		public PropertySheet Owner { get; internal set; }

		public Func<PropertySheetPage, object> ContentFunc { get; set; }

		public Func<PropertySheetPage, bool> AcceptFunc { get; set; }

		public Action<PropertySheetPage> SelectedAction { get; set; }

		protected override object CreateContent()
		{
			return ContentFunc?.Invoke(this);
		}
	}
}
