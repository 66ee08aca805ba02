using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Encapsulates the context for a scope view.
    /// </summary>
    public sealed class ScopeViewContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeViewContext"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ScopeViewContext(IUnityContainer container)
        {
            // The container is stored as given; the view context keeps it for the lifetime of the
            // scope view.
            Container = container;
        }

        /// <summary>
        /// Gets the container.
        /// </summary>
        /// <value>
        /// The container.
        /// </value>
        public IUnityContainer Container
        {
            get;
            private set;
        }
    }
}
