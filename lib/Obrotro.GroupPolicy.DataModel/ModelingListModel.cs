namespace Obrotro.GroupPolicy.DataModel
{
	using System;

	/// <summary>
	/// A kept modeling report: its name, whom it models and its computer and user HTML reports.
	/// </summary>
	public sealed class ModelingListModel
	{
		public ModelingListModel(string name, string user, string computer, string userResults, string computerResults, DateTime lastRefreshed)
		{
			Name = name;
			User = user;
			Computer = computer;
			UserResults = userResults;
			ComputerResults = computerResults;
			LastRefreshed = lastRefreshed;
		}

		public string Name { get; }

		public string User { get; }

		public string Computer { get; }

		/// <summary>The user report (HTML); null or empty when the user was not modeled.</summary>
		public string UserResults { get; }

		/// <summary>The computer report (HTML); null or empty when the computer was not modeled.</summary>
		public string ComputerResults { get; }

		/// <summary>When the report was generated.</summary>
		public DateTime LastRefreshed { get; }
	}
}
