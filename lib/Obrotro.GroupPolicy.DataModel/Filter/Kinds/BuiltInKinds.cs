/*
 * Passes one new definition of each of the ten built-in filter kinds to Register, in alphabetical
 * order, when the partial hook RegisterBuiltInKinds runs.
 */
namespace Obrotro.GroupPolicy.DataModel.Filter
{
	/// <summary>The ten filter kinds that ship with the model, one shared definition each.</summary>
	public static partial class FilterDefinitions
	{
		/// <summary>
		/// As a partial method it is private, and it runs only where the class's other part calls
		/// it.
		/// </summary>
		static partial void RegisterBuiltInKinds()
		{
			Register(new AccessControlFilterDefinition());
			Register(new BranchRepeaterFilterDefinition());
			Register(new ClientIpFilterDefinition());
			Register(new ClientNameFilterDefinition());
			Register(new DesktopGroupFilterDefinition());
			Register(new DesktopKindFilterDefinition());
			Register(new DesktopTagFilterDefinition());
			Register(new OrgUnitFilterDefinition());
			Register(new ServerGroupFilterDefinition());
			Register(new UserFilterDefinition());
		}
	}
}
