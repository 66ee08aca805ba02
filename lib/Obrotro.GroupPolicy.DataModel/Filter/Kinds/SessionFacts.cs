namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using System.Collections.Generic;
	using System.Net;

	/// <summary>
	/// Implemented by every built-in filter kind (FilterBase cannot declare it): whether one session
	/// meets the filter's condition. Mode (permit/deny, read/apply) and Enabled are not looked at; the
	/// caller combines them. A filter whose value is missing or unreadable matches nothing.
	/// </summary>
	public interface IMatchSessionFacts
	{
		/// <exception cref="ArgumentNullException"><paramref name="facts"/> is null.</exception>
		bool Matches(SessionFacts facts);
	}

	/// <summary>
	/// The facts of one session that filters are matched against (for modeling). Unknown facts stay
	/// null, empty or false; collections may be replaced or filled.
	/// </summary>
	public sealed class SessionFacts
	{
		/// <summary>The user's account name, as the user filter stores it (e.g. "CORP\alice").</summary>
		public string UserName { get; set; }

		/// <summary>The user's security identifier ("S-1-5-…").</summary>
		public string UserSid { get; set; }

		/// <summary>The user's groups: account names, security identifiers, or both.</summary>
		public ICollection<string> UserGroups { get; set; } = new List<string>();

		public string ClientName { get; set; }

		public IPAddress ClientAddress { get; set; }

		/// <summary>The delivery group's id; <see cref="Guid.Empty"/> when none.</summary>
		public Guid DeliveryGroupId { get; set; }

		public DesktopKind? DesktopKind { get; set; }

		public ICollection<Guid> DesktopTagIds { get; set; } = new List<Guid>();

		/// <summary>The distinguished name of the computer's organisational unit (or of the computer itself).</summary>
		public string ComputerOrgUnit { get; set; }

		public bool ThroughAccessGateway { get; set; }

		public string AccessGatewayFarm { get; set; }

		public ICollection<string> AccessConditions { get; set; } = new List<string>();

		public bool ThroughBranchRepeater { get; set; }

		/// <summary>The worker groups of the server: names or paths ("WorkerGroups/Sales/Web").</summary>
		public ICollection<string> WorkerGroups { get; set; } = new List<string>();
	}
}
