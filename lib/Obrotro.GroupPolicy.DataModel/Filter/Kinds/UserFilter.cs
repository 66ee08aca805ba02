namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Container;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// Sessions of a user, or of the members of a group: FilterValue is the account name, checked with
	/// the directory when set; the account's security identifier is stored beside it (under "Sid").
	/// </summary>
	public sealed class UserFilter : FilterBase, IMatchSessionFacts
	{
		private const string SidKey = "Sid";
		private readonly IAdProxies _adProxies;

		/// <param name="defaults">A name to set (and check) when the bag has none; null sets none.</param>
		/// <param name="adProxies">The directory; when null, the model's (<see cref="GpoModelContainer.AdProxies"/>) at the time of use.</param>
		public UserFilter(PlainPropertyBag values, OptionalStringParameters defaults, IAdProxies adProxies) : base(values)
		{
			_adProxies = adProxies;
			if (Values[FilterValueKey] == null && defaults?.FilterValue != null)
			{
				FilterValue = defaults.FilterValue;
			}
		}

		/// <summary>The account's security identifier, found when the name was set.</summary>
		public string Sid => Values[SidKey];

		/// <summary>
		/// The account name. Setting a name the directory cannot resolve throws <see cref="ArgumentException"/>
		/// and keeps the old value; null or blank clears it.
		/// </summary>
		public override string FilterValue
		{
			get => base.FilterValue;
			set
			{
				var name = value?.Trim();
				string sid = null;
				if (!string.IsNullOrEmpty(name))
				{
					try
					{
						sid = (_adProxies ?? GpoModelContainer.AdProxies ?? throw new InvalidOperationException("The directory is not available.")).ResolveAccount(name);
					}
					catch (Exception e)
					{
						throw new ArgumentException(Resources.FilterUser_AccountNotFound(name), nameof(value), e);
					}

					if (string.IsNullOrEmpty(sid))
					{
						throw new ArgumentException(Resources.FilterUser_AccountNotFound(name), nameof(value));
					}
				}

				base.FilterValue = string.IsNullOrEmpty(name) ? null : name;
				Values[SidKey] = sid;
			}
		}

		/// <summary>The session's user, or one of the user's groups, is this account: same name or same SID, case ignored.</summary>
		public bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			var identities = new[] { FilterValue, Sid }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()).ToList();
			return new[] { facts.UserName, facts.UserSid }.Concat(facts.UserGroups ?? Enumerable.Empty<string>())
				.Any(fact => fact != null && identities.Contains(fact.Trim(), StringComparer.OrdinalIgnoreCase));
		}
	}

	public sealed class UserFilterDefinition : FilterDefinition
	{
		internal UserFilterDefinition() : base(typeof(UserFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_User;

		/// <summary>The filter uses the model's proxies (<see cref="GpoModelContainer.AdProxies"/>) as they are when it checks a name.</summary>
		public override FilterBase CreateFilter(PlainPropertyBag values) => new UserFilter(values, null, null);
	}
}
