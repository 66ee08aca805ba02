namespace Obrotro.GroupPolicy.DataModel.Container
{
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// Services the model needs for the filters it recreates while loading (the organisational-unit and
	/// user filters resolve directory names through the Active Directory proxies).
	/// </summary>
	public static class GpoModelContainer
	{
		private static volatile IAdProxies _adProxies;

		/// <summary>The proxies of the last <see cref="InitializeAdProxies"/> call; null before the first.</summary>
		public static IAdProxies AdProxies => _adProxies;

		public static void InitializeAdProxies(IAdProxies proxies)
		{
			_adProxies = proxies;
		}
	}
}
