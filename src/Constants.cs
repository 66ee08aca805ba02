namespace Obrotro.GroupPolicy.GpmcSnapin
{
	public static class Constants
	{
		/// <summary>
		/// The registration name under which a node's container holds the type of the WPF control its
		/// form view shows; MmcFormViewHostControl reads it back.
		/// </summary>
		public const string HostedUserControlType = MmcFormViewHostControl.HostedUserControlTypeString;
	}
}
