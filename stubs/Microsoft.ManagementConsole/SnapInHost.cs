// Stand-in for the Microsoft Management Console 3.0 managed API (Microsoft.ManagementConsole.dll):
// the console's own side, so an example program or a test can drive a snap-in as the console
// would. It is not the real console.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public sealed class SnapInHost
    {
        public SnapInHost() : this(new Advanced.Console()) { }

        public SnapInHost(Advanced.Console console)
        {
            Console = console ?? throw new ArgumentNullException(nameof(console));
        }

        /// <summary>The console object given to every extension this host loads.</summary>
        public Advanced.Console Console { get; }

        /// <summary>The node last selected through FormView.SelectScopeNode.</summary>
        public ScopeNode SelectedNode => Console.SelectedNode;

        public T LoadExtension<T>(Guid nodeType) where T : NamespaceExtension, new()
            => (T)LoadExtension(typeof(T), nodeType);

        /// <summary>
        /// Creates the extension for the node type (its class must carry a matching
        /// ExtendsNodeTypeAttribute), gives it its primary node and the console, and initializes it.
        /// </summary>
        public NamespaceExtension LoadExtension(Type extensionType, Guid nodeType)
        {
            if (extensionType == null) throw new ArgumentNullException(nameof(extensionType));
            if (!typeof(NamespaceExtension).IsAssignableFrom(extensionType) || extensionType.IsAbstract)
                throw new ArgumentException($"{extensionType} is not a concrete NamespaceExtension.", nameof(extensionType));
            var extends = false;
            foreach (ExtendsNodeTypeAttribute attribute in extensionType.GetCustomAttributes(typeof(ExtendsNodeTypeAttribute), true))
                extends |= attribute.NodeType == nodeType;
            if (!extends)
                throw new InvalidOperationException($"{extensionType} does not extend node type {nodeType:B}.");

            var extension = (NamespaceExtension)Create(extensionType);
            extension.Attach(nodeType, Console);
            extension.DoInitialize();
            return extension;
        }

        /// <summary>Calls OnExpand on the first expand of the node only; returns whether it ran.</summary>
        public bool Expand(ScopeNode node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            if (node.Expanded) return false;
            node.DoExpand(new AsyncStatus());
            node.Expanded = true; // only once OnExpand succeeded
            return true;
        }

        /// <summary>Calls OnRefresh if the node enables the Refresh verb; returns whether it ran.</summary>
        public bool Refresh(ScopeNode node)
        {
            if (!Enabled(node, StandardVerbs.Refresh)) return false;
            node.DoRefresh(new AsyncStatus());
            return true;
        }

        /// <summary>Calls OnRename if the node enables the Rename verb; returns whether it ran.</summary>
        public bool Rename(ScopeNode node, string newText)
        {
            if (!Enabled(node, StandardVerbs.Rename)) return false;
            node.DoRename(newText, new SyncStatus());
            return true;
        }

        /// <summary>Calls OnDelete if the node enables the Delete verb; returns whether it ran.</summary>
        public bool Delete(ScopeNode node)
        {
            if (!Enabled(node, StandardVerbs.Delete)) return false;
            node.DoDelete(new SyncStatus());
            return true;
        }

        /// <summary>Calls OnSyncAction if the action is one of the node's actions pane items; returns whether it ran.</summary>
        public bool RunAction(ScopeNode node, SyncAction action)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            if (action == null || !node.ActionsPaneItems.Contains(action)) return false;
            node.DoSyncAction(action, new SyncStatus());
            return true;
        }

        /// <summary>
        /// Opens the node's first form view: creates its ControlType, initializes it with a
        /// FormView for the node and the description's Tag, and returns the control.
        /// </summary>
        public Control OpenFormView(ScopeNode node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            var descriptions = node.ViewDescriptions;
            if (descriptions == null || descriptions.Count == 0)
                throw new InvalidOperationException("The scope node has no view description.");
            var description = descriptions[0];
            var type = description.ControlType
                ?? throw new InvalidOperationException("The view description has no ControlType.");
            if (!typeof(Control).IsAssignableFrom(type) || !typeof(IFormViewControl).IsAssignableFrom(type))
                throw new InvalidOperationException($"{type} is not a Control implementing IFormViewControl.");

            var control = (Control)Create(type);
            try
            {
                ((IFormViewControl)control).Initialize(new FormView(node, description.Tag, Console));
            }
            catch
            {
                control.Dispose();
                throw;
            }
            return control;
        }

        private static bool Enabled(ScopeNode node, StandardVerbs verb)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            return (node.EnabledStandardVerbs & verb) == verb;
        }

        // Parameterless construction, rethrowing a constructor's own exception unwrapped.
        private static object Create(Type type)
        {
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
