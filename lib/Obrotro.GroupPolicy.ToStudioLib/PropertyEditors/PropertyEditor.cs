namespace Obrotro.GroupPolicy.ToStudioLib.PropertyEditors
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>Base of PropertySheet and Wizard: the pages and the current one.</summary>
	public abstract class PropertyEditor : INotifyPropertyChanged
	{
		private PropertyEditorPage currentPage;

		public event PropertyChangedEventHandler PropertyChanged;

		public ReadOnlyCollection<PropertyEditorPage> Pages { get; private set; } = new ReadOnlyCollection<PropertyEditorPage>(new PropertyEditorPage[0]);

		public PropertyEditorPage CurrentPage
		{
			get => currentPage;
			protected set
			{
				if (currentPage != value)
				{
					currentPage = value;
					OnPropertyChanged(nameof(CurrentPage));
				}
			}
		}

		/// <summary>Takes the pages in order and makes this editor their Owner; builds no content.</summary>
		public void InitializePages(IEnumerable<PropertyEditorPage> pages)
		{
			if (pages == null)
			{
				throw new ArgumentNullException(nameof(pages));
			}

			var list = pages.ToList();
			foreach (var page in list)
			{
				Attach(page ?? throw new ArgumentException("A page is null.", nameof(pages)));
			}

			Pages = list.AsReadOnly();
			CurrentPage = null;
			OnPropertyChanged(nameof(Pages));
		}

		/// <summary>Selects the first page (again, on a restart) and runs its SelectedAction.</summary>
		public abstract void Start();

		/// <summary>Checks the page's kind and sets its Owner.</summary>
		protected abstract void Attach(PropertyEditorPage page);

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>Base of PropertySheetPage and WizardPage.</summary>
	public abstract class PropertyEditorPage : INotifyPropertyChanged
	{
		private object content;
		private bool hasContent;

		public event PropertyChangedEventHandler PropertyChanged;

		public string Name { get; set; }

		public string Title { get; set; }

		/// <summary>Built from ContentFunc on the first get only.</summary>
		public object Content
		{
			get
			{
				if (!hasContent)
				{
					content = CreateContent();
					hasContent = true;
					OnPropertyChanged(nameof(Content));
				}

				return content;
			}
		}

		protected abstract object CreateContent();

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
