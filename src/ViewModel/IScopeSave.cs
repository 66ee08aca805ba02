namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	/// <summary>
	/// Saves the policies of the view's scope.
	/// </summary>
	public interface IScopeSave
	{
		void Save();
	}
}
