namespace Obrotro.GroupPolicy.Utilities
{
	/// <summary>
	/// The Active Directory look-ups the organisational-unit and user filters need; it has no members yet,
	/// they are added with the filters.
	/// </summary>
	public interface IAdProxies
	{
	}
}
