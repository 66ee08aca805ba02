namespace Obrotro.GroupPolicy.DataModel
{
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// A store of policies or templates that can be written back.
	/// </summary>
	public interface IScope
	{
		void Save();
	}

	/// <summary>
	/// What the host tells the views about the place they run in.
	/// </summary>
	public interface IScopeContext
	{
		bool IsSummaryView { get; }

		bool IsWritable { get; }

		bool IsRunningInGpedit { get; }

		/// <summary>The versions the setting editors offer, as a version token text (<c>P=…;S=…</c>).</summary>
		string VisibleVersions { get; }
	}

	public sealed class ScopeContext : IScopeContext
	{
		public bool IsSummaryView { get; set; }

		public bool IsWritable { get; set; }

		public bool IsRunningInGpedit { get; set; }

		public string VisibleVersions { get; set; }

		public Phase Phase { get; set; }
	}
}
