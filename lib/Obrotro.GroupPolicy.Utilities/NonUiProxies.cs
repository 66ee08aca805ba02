namespace Obrotro.GroupPolicy.Utilities
{
	using System;
	using System.Security.Principal;

	/// <summary>
	/// The Active Directory implementation of <see cref="IAdProxies"/>, usable without a user interface
	/// (Windows account look-ups: it needs a domain-joined Windows machine to resolve domain accounts).
	/// </summary>
	public sealed class NonUiProxies : IAdProxies
	{
		public string ResolveAccount(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ArgumentException("An account name is required.", nameof(name));
			}

			try
			{
				return new NTAccount(name.Trim()).Translate(typeof(SecurityIdentifier)).Value;
			}
			catch (IdentityNotMappedException e)
			{
				throw new ArgumentException("The account '" + name.Trim() + "' cannot be found in the directory.", nameof(name), e);
			}
		}
	}
}
