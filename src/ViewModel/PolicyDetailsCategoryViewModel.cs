namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	/// <summary>
	/// The kinds of entry in the policy details' category lists.
	/// </summary>
	public enum CategoryType
	{
		All,
		Active,
		Separator,
		Category
	}

	public interface ICategoryViewModelIdentity
	{
		CategoryType CategoryType { get; }
	}

	/// <summary>
	/// One entry of the settings or filters category list: all, active (configured), a separator,
	/// or one category (a SettingCategoryViewModel, or the FilterDefinition of one filter kind).
	/// </summary>
	public sealed class PolicyDetailsCategoryViewModel : ICategoryViewModelIdentity
	{
		public PolicyDetailsCategoryViewModel(CategoryType categoryType, string displayName, object category = null)
		{
			CategoryType = categoryType;
			DisplayName = displayName;
			Category = category;
		}

		public CategoryType CategoryType { get; }

		public string DisplayName { get; }

		public object Category { get; }
	}
}
