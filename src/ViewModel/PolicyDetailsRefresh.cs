using System;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class PolicyDetailsRefresh : IPolicyDetailsRefresh
    {
        public event EventHandler Refresh;

        public void OnRefresh()
        {
            // ?. reads the delegate once, so a handler removed on another thread cannot be invoked as null.
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// OnRefresh does nothing, so Refresh subscribers are never called.
    /// </summary>
    public sealed class NullPolicyDetailsRefresh : IPolicyDetailsRefresh
    {
        public NullPolicyDetailsRefresh()
        {
            Refresh += (s, e) => {};
        }

        public event EventHandler Refresh;

        public void OnRefresh()
        {
        }
    }
}
