/*
 * Relays refresh requests: ExecuteRefresh raises Refresh and does nothing when there are no
 * subscribers.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System;

	public sealed class ActionBridge
	{
		public void ExecuteRefresh()
		{
			Refresh?.Invoke(sender: this, EventArgs.Empty);
		}

		public event EventHandler Refresh;
	}
}
