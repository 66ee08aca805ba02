namespace Obrotro.GroupPolicy.DataModel.FilterSelect
{
	using System.Collections.Generic;

	/// <summary>
	/// What the compare chooser starts from and, once accepted, what the user chose: the filter sets to
	/// compare (may be null) and whether a column of defaults is shown. A plain data holder.
	/// </summary>
	public class CompareChooseSetup
	{
		public bool ShowDefaults { get; set; }

		public IList<FilterSetBase> FilterSets { get; set; }
	}
}
