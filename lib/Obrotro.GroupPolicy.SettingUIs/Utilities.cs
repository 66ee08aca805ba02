namespace Obrotro.GroupPolicy.SettingUIs
{
	using System;
	using System.Linq;

	/// <summary>
	/// Finds the setting editor controls of this assembly by name.
	/// </summary>
	public static class Utilities
	{
		private const string UserControlTypeName = "System.Windows.Controls.UserControl";

		/// <summary>
		/// Returns the editor control type named <paramref name="editorName"/>: a non-abstract UserControl
		/// subclass in this namespace, such as <c>CheckBoxEditor</c>.
		/// </summary>
		/// <exception cref="ArgumentException">No editor control has that name.</exception>
		public static Type FindEditor(string editorName)
		{
			// Looked up by name and compared by base type name, so no WPF type is loaded for a name
			// that is not an editor. Only a plain identifier can name a top-level type here.
			var type = string.IsNullOrEmpty(editorName) || !editorName.All(c => char.IsLetterOrDigit(c) || c == '_')
				? null
				: typeof(Utilities).Assembly.GetType(typeof(Utilities).Namespace + "." + editorName, false, false);
			if (type == null || !type.IsPublic || type.IsAbstract || !IsUserControl(type))
			{
				throw new ArgumentException($"There is no setting editor named '{editorName}'.", nameof(editorName));
			}
			return type;
		}

		private static bool IsUserControl(Type type)
		{
			for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
			{
				if (baseType.FullName == UserControlTypeName)
					return true;
			}
			return false;
		}
	}
}
