namespace Obrotro.GroupPolicy.DataModel.Filter
{
	/// <summary>
	/// One filter element of a policy: who or where the policy applies to.
	/// </summary>
	public interface IFilter
	{
		/// <summary>Unique within its policy, compared ignoring case.</summary>
		string Name { get; set; }

		Mode Mode { get; set; }

		bool Enabled { get; set; }

		/// <summary>One line of text describing the value, for lists.</summary>
		string Synopsis { get; }

		string FilterValue { get; }
	}

	/// <summary>
	/// What a filter element does: allow or deny (element filters), or read only / apply and read
	/// (singleton filters).
	/// </summary>
	public enum Mode
	{
		Permit,
		Deny,
		Read,
		ApplyAndRead
	}
}
