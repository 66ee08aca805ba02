namespace Obrotro.Console.Common
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Named values. PropertyChanged is raised synchronously, after the value is stored, and only when it really changes.
	/// </summary>
	public class PropertyBag : INotifyPropertyChanged
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Reads a value; a name never set reads default(T).</summary>
		public T Get<T>([CallerMemberName] string propertyName = null)
		{
			if (propertyName == null) throw new ArgumentNullException(nameof(propertyName));
			lock (values)
			{
				return values.TryGetValue(propertyName, out var value) && value != null ? (T) value : default;
			}
		}

		public void Set<T>(string propertyName, T value)
		{
			if (propertyName == null) throw new ArgumentNullException(nameof(propertyName));
			var comparer = EqualityComparer<T>.Default;
			lock (values)
			{
				// A name never set compares as default(T).
				var unchanged = values.TryGetValue(propertyName, out var stored)
					? stored is T typed ? comparer.Equals(typed, value) : stored == null && value == null
					: comparer.Equals(default, value);
				if (unchanged) return;
				values[propertyName] = value;
			}

			// Outside the lock: a handler may set this or another name again.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
