/*
 * Reads the data model's user-facing texts from the embedded resources, each by the name of the
 * property that asks for it. Plain texts come straight from the lookup. Texts that take values are
 * format strings filled with those values in the order they are passed. Nothing is cached here, so
 * each read asks the resource manager again with the cultures current at that moment.
 */
namespace Obrotro.GroupPolicy.DataModel.Properties
{
	using System;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// The data model's texts, from the embedded Properties/Resources.resx.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// The base name has to match the embedded resource name exactly. Otherwise no text is
		/// found: lookups throw MissingManifestResourceException instead of returning text.
		/// </summary>
		private static readonly ResourceManager Manager = new ResourceManager("Obrotro.GroupPolicy.DataModel.Properties.Resources", typeof(Resources).Assembly);

		/// <summary>
		/// The property's own name is the resource key, so renaming a property also needs the
		/// matching key renamed in the resx.
		/// </summary>
		public static string DesktopKind_Private => Get(nameof(DesktopKind_Private));

		public static string DesktopKind_PrivateApp => Get(nameof(DesktopKind_PrivateApp));

		public static string DesktopKind_Shared => Get(nameof(DesktopKind_Shared));

		public static string DesktopKind_SharedApp => Get(nameof(DesktopKind_SharedApp));

		public static string FilterKind_AccessControl => Get(nameof(FilterKind_AccessControl));

		public static string FilterKind_BranchRepeater => Get(nameof(FilterKind_BranchRepeater));

		public static string FilterKind_ClientIp => Get(nameof(FilterKind_ClientIp));

		public static string FilterKind_ClientName => Get(nameof(FilterKind_ClientName));

		public static string FilterKind_DesktopGroup => Get(nameof(FilterKind_DesktopGroup));

		public static string FilterKind_DesktopKind => Get(nameof(FilterKind_DesktopKind));

		public static string FilterKind_DesktopTag => Get(nameof(FilterKind_DesktopTag));

		public static string FilterKind_OrgUnit => Get(nameof(FilterKind_OrgUnit));

		public static string FilterKind_ServerGroup => Get(nameof(FilterKind_ServerGroup));

		public static string FilterKind_User => Get(nameof(FilterKind_User));

		public static string FilterSynopsis_BranchRepeater => Get(nameof(FilterSynopsis_BranchRepeater));

		/// <summary>
		/// The farm fills placeholder {0} and the condition fills {1}, by argument order.
		/// </summary>
		public static string FilterSynopsis_AccessControlWithAG(string farm, string condition) => Format(nameof(FilterSynopsis_AccessControlWithAG), farm, condition);

		public static string FilterUser_AccountNotFound(string name) => Format(nameof(FilterUser_AccountNotFound), name);

		public static string AccessControlWithAG => Get(nameof(AccessControlWithAG));

		public static string AccessControlWithoutAG => Get(nameof(AccessControlWithoutAG));

		public static string AllSettings => Get(nameof(AllSettings));

		public static string BuiltInTemplateReadOnly(string name) => Format(nameof(BuiltInTemplateReadOnly), name);

		public static string DefaultSummary(string value) => Format(nameof(DefaultSummary), value);

		/// <summary>
		/// The number is formatted with the current culture together with the name.
		/// </summary>
		public static string DuplicateName(string name, int number) => Format(nameof(DuplicateName), name, number);

		public static string EmptyValue => Get(nameof(EmptyValue));

		public static string FilterKindUnknown(string typeName) => Format(nameof(FilterKindUnknown), typeName);

		public static string FilterNameExists(string name) => Format(nameof(FilterNameExists), name);

		public static string ModelingBinaryDocument => Get(nameof(ModelingBinaryDocument));

		public static string ModelingReport_AppliedPolicies => Get(nameof(ModelingReport_AppliedPolicies));

		public static string ModelingReport_ComputerHeading(string computer) => Format(nameof(ModelingReport_ComputerHeading), computer);

		/// <summary>
		/// The time is turned into text by the current culture's date and time format, unless the
		/// resource text gives a format of its own.
		/// </summary>
		public static string ModelingReport_Generated(DateTime time) => Format(nameof(ModelingReport_Generated), time);

		public static string ModelingReport_NoPolicies => Get(nameof(ModelingReport_NoPolicies));

		public static string ModelingReport_NoSettings => Get(nameof(ModelingReport_NoSettings));

		public static string ModelingReport_PolicyColumn => Get(nameof(ModelingReport_PolicyColumn));

		public static string ModelingReport_PriorityColumn => Get(nameof(ModelingReport_PriorityColumn));

		public static string ModelingReport_SettingColumn => Get(nameof(ModelingReport_SettingColumn));

		public static string ModelingReport_Settings => Get(nameof(ModelingReport_Settings));

		public static string ModelingReport_Title => Get(nameof(ModelingReport_Title));

		public static string ModelingReport_UserHeading(string user) => Format(nameof(ModelingReport_UserHeading), user);

		public static string ModelingReport_ValueColumn => Get(nameof(ModelingReport_ValueColumn));

		public static string NameRequired => Get(nameof(NameRequired));

		public static string PoliciesChangedOnDisk => Get(nameof(PoliciesChangedOnDisk));

		public static string PolicyNameExists(string name) => Format(nameof(PolicyNameExists), name);

		public static string PolicyNotInScope => Get(nameof(PolicyNotInScope));

		public static string PriorityOutOfRange(int count) => Format(nameof(PriorityOutOfRange), count);

		public static string SingletonFilterExists(string filterName) => Format(nameof(SingletonFilterExists), filterName);

		public static string TemplateFileUnreadable(string path, string reason) => Format(nameof(TemplateFileUnreadable), path, reason);

		public static string TemplateNameExists(string name) => Format(nameof(TemplateNameExists), name);

		public static string UnfilteredPolicyCannotBeDeleted => Get(nameof(UnfilteredPolicyCannotBeDeleted));

		public static string UnfilteredPolicyCannotBeRenamed => Get(nameof(UnfilteredPolicyCannotBeRenamed));

		public static string UnfilteredPolicyDescription => Get(nameof(UnfilteredPolicyDescription));

		public static string UnfilteredPolicyHasNoFilters => Get(nameof(UnfilteredPolicyHasNoFilters));

		public static string UnfilteredPolicyName => Get(nameof(UnfilteredPolicyName));

		/// <summary>
		/// Looks the text up in the current UI culture, falling back through parent cultures to the
		/// neutral resources. A key with no text anywhere yields null.
		/// </summary>
		private static string Get(string name) => Manager.GetString(name, CultureInfo.CurrentUICulture);

		/// <summary>
		/// The text comes from the UI culture but numbers and dates follow CurrentCulture, so the
		/// two can differ. A null text makes string.Format throw ArgumentNullException. A
		/// placeholder index beyond the arguments given throws FormatException.
		/// </summary>
		private static string Format(string name, params object[] args) => string.Format(CultureInfo.CurrentCulture, Get(name), args);
	}
}
