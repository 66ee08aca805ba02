namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	using System;

	/// <summary>
	/// Tells the policy details that the policy list was rebuilt.
	/// </summary>
	public interface IPolicyDetailsRefresh
	{
		event EventHandler Refresh;

		void OnRefresh();
	}
}
