namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits
{
	using Obrotro.GroupPolicy.DataModel.Filter;

	/// <summary>
	/// An edit view of one filter kind: the filter it edits (a new view creates its own).
	/// </summary>
	public interface IFilterEdit
	{
		IFilter FilterData { get; set; }
	}
}
