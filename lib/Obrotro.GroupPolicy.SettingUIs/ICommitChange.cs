namespace Obrotro.GroupPolicy.SettingUIs
{
	/// <summary>
	/// Implemented by an editor's DataContext that edits a working copy: the setting editor calls
	/// <see cref="SaveChange"/> on OK, before it commits the setting.
	/// </summary>
	public interface ICommitChange
	{
		/// <summary>
		/// Writes the working copy back into the edited data object.
		/// </summary>
		void SaveChange();
	}
}
