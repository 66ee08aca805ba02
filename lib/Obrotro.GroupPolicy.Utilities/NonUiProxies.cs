namespace Obrotro.GroupPolicy.Utilities
{
	/// <summary>
	/// The Active Directory implementation of <see cref="IAdProxies"/>, usable without a user interface;
	/// there is nothing to implement until the filters add members to the interface.
	/// </summary>
	public sealed class NonUiProxies : IAdProxies
	{
	}
}
