namespace Obrotro.GroupPolicy.SettingUIs
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// A working copy of a data object's `Values` list of strings. Add, Replace and Remove change only the
	/// copy; <see cref="SaveChange"/> writes it back into the data object.
	/// </summary>
	public sealed class ListEditorViewModel : ICommitChange, INotifyPropertyChanged
	{
		private readonly object _dataObject;
		private readonly PropertyDescriptor _values;
		private string _text = string.Empty;
		private int _selectedIndex = -1;

		/// <exception cref="ArgumentException">The data object has no `Values` property.</exception>
		public ListEditorViewModel(object dataObject)
		{
			_dataObject = dataObject ?? throw new ArgumentNullException(nameof(dataObject));
			_values = TypeDescriptor.GetProperties(dataObject)["Values"]
				?? throw new ArgumentException($"{dataObject.GetType().Name} has no Values property.", nameof(dataObject));
			Items = new ObservableCollection<string>(_values.GetValue(dataObject) as IEnumerable<string> ?? Enumerable.Empty<string>());
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets the working copy of the entries.
		/// </summary>
		public ObservableCollection<string> Items { get; }

		/// <summary>
		/// Gets or sets the entry text that Add appends and Replace puts in place of the selected entry.
		/// </summary>
		public string Text
		{
			get => _text;
			set
			{
				_text = value ?? string.Empty;
				OnPropertyChanged();
				OnCanChanged();
			}
		}

		/// <summary>
		/// Gets or sets the index of the selected entry, -1 for none. Selecting an entry copies it into <see cref="Text"/>.
		/// </summary>
		public int SelectedIndex
		{
			get => _selectedIndex;
			set
			{
				if (_selectedIndex != value)
					Select(value);
			}
		}

		/// <summary>
		/// Gets whether <see cref="Text"/> is a non-blank entry not in the list yet.
		/// </summary>
		public bool CanAdd => Entry.Length > 0 && !Items.Contains(Entry);

		/// <summary>
		/// Gets whether an entry is selected and <see cref="Text"/> is non-blank and not another entry.
		/// </summary>
		public bool CanReplace => HasSelection && Entry.Length > 0 && (Items.IndexOf(Entry) < 0 || Items.IndexOf(Entry) == SelectedIndex);

		/// <summary>
		/// Gets whether an entry is selected.
		/// </summary>
		public bool CanRemove => HasSelection;

		private bool HasSelection => SelectedIndex >= 0 && SelectedIndex < Items.Count;

		private string Entry => Text.Trim();

		/// <summary>
		/// Appends <see cref="Text"/> (trimmed) and clears it.
		/// </summary>
		public void Add()
		{
			if (!CanAdd)
				return;
			Items.Add(Entry);
			Select(-1);
			Text = string.Empty;
		}

		/// <summary>
		/// Puts <see cref="Text"/> (trimmed) in place of the selected entry.
		/// </summary>
		public void Replace()
		{
			if (!CanReplace)
				return;
			var index = SelectedIndex;
			Items[index] = Entry;
			// Selected again: a list box drops its selection when the selected item is replaced.
			Select(index);
		}

		/// <summary>
		/// Removes the selected entry and selects the one that took its place, if any.
		/// </summary>
		public void Remove()
		{
			if (!CanRemove)
				return;
			var index = SelectedIndex;
			Items.RemoveAt(index);
			Select(Math.Min(index, Items.Count - 1));
		}

		/// <summary>
		/// Writes the working copy into the data object's `Values`: a new collection when the property can be
		/// set, otherwise the existing collection's contents are replaced.
		/// </summary>
		public void SaveChange()
		{
			if (!_values.IsReadOnly)
			{
				_values.SetValue(_dataObject, new ObservableCollection<string>(Items));
				return;
			}
			var values = (ICollection<string>)_values.GetValue(_dataObject);
			values.Clear();
			foreach (var item in Items)
				values.Add(item);
		}

		private void Select(int index)
		{
			_selectedIndex = index;
			OnPropertyChanged(nameof(SelectedIndex));
			if (HasSelection)
				Text = Items[index];
			OnCanChanged();
		}

		private void OnCanChanged()
		{
			OnPropertyChanged(nameof(CanAdd));
			OnPropertyChanged(nameof(CanReplace));
			OnPropertyChanged(nameof(CanRemove));
		}

		private void OnPropertyChanged([CallerMemberName] string name = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
