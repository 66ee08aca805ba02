namespace Obrotro.GroupPolicy.Utilities
{
	/// <summary>
	/// The Active Directory look-ups the organisational-unit and user filters need.
	/// </summary>
	public interface IAdProxies
	{
		/// <summary>
		/// The security identifier, in its "S-1-5-…" form, of the user or group account named
		/// <paramref name="name"/> ("DOMAIN\name" or a name the directory resolves alone). Throws
		/// <see cref="System.ArgumentException"/> for a name the directory does not know, and other
		/// exceptions when the directory cannot be asked.
		/// </summary>
		string ResolveAccount(string name);
	}
}
