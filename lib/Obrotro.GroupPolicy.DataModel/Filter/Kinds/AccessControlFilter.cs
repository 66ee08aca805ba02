namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Properties;

	/// <summary>How the connection reached the server.</summary>
	public enum AccessControlConnectionType
	{
		/// <summary>Through an Access Gateway farm, with an access condition.</summary>
		AccessGatewayDirect,
		NoGateway
	}

	/// <summary>A new access-control filter's values: any gateway farm, any access condition.</summary>
	public sealed class AccessControlParameters
	{
		public AccessControlConnectionType ConnectionType { get; set; } = AccessControlConnectionType.AccessGatewayDirect;

		public string AccessGatewayFarm { get; set; } = AccessControlFilter.Any;

		public string AccessCondition { get; set; } = AccessControlFilter.Any;
	}

	/// <summary>
	/// Sessions by gateway: not through a gateway, or through an Access Gateway farm ("*" = any) with an
	/// access condition ("*" = any).
	/// </summary>
	public sealed class AccessControlFilter : FilterBase, IMatchSessionFacts
	{
		internal const string Any = "*";
		private const string ConnectionTypeKey = "ConnectionType", FarmKey = "AccessGatewayFarm", ConditionKey = "AccessCondition";

		/// <param name="defaults">Fills the values the bag lacks; null fills none.</param>
		public AccessControlFilter(PlainPropertyBag values, AccessControlParameters defaults) : base(values)
		{
			if (defaults != null)
			{
				Values[ConnectionTypeKey] = Values[ConnectionTypeKey] ?? defaults.ConnectionType.ToString();
				Values[FarmKey] = Values[FarmKey] ?? defaults.AccessGatewayFarm;
				Values[ConditionKey] = Values[ConditionKey] ?? defaults.AccessCondition;
			}
		}

		/// <summary>A stored text that names no type reads as <see cref="AccessControlConnectionType.AccessGatewayDirect"/>.</summary>
		public AccessControlConnectionType ConnectionType
		{
			get => Enum.TryParse(Values[ConnectionTypeKey], true, out AccessControlConnectionType type) && Enum.IsDefined(typeof(AccessControlConnectionType), type)
				? type : AccessControlConnectionType.AccessGatewayDirect;
			set => Values[ConnectionTypeKey] = value.ToString();
		}

		public string AccessGatewayFarm
		{
			get => Values[FarmKey];
			set => Values[FarmKey] = value;
		}

		public string AccessCondition
		{
			get => Values[ConditionKey];
			set => Values[ConditionKey] = value;
		}

		public override string Synopsis => ConnectionType == AccessControlConnectionType.NoGateway
			? Resources.AccessControlWithoutAG
			: Resources.FilterSynopsis_AccessControlWithAG(AccessGatewayFarm, AccessCondition);

		public bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			if (ConnectionType == AccessControlConnectionType.NoGateway)
			{
				return !facts.ThroughAccessGateway;
			}

			var farm = AccessGatewayFarm?.Trim();
			var condition = AccessCondition?.Trim();
			return facts.ThroughAccessGateway
				&& (farm == Any || !string.IsNullOrEmpty(farm) && string.Equals(farm, facts.AccessGatewayFarm?.Trim(), StringComparison.OrdinalIgnoreCase))
				&& (condition == Any || !string.IsNullOrEmpty(condition)
					&& (facts.AccessConditions?.Any(c => string.Equals(condition, c?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? false));
		}
	}

	public sealed class AccessControlFilterDefinition : FilterDefinition
	{
		internal AccessControlFilterDefinition() : base(typeof(AccessControlFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_AccessControl;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new AccessControlFilter(values, null);
	}
}
