// Stand-in for the Microsoft Management Console 3.0 managed API (Microsoft.ManagementConsole.dll):
// scope nodes, their collection, their actions and the namespace-extension base. It is not the real console.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.ManagementConsole
{
    public class ScopeNode
    {
        private NamespaceExtension _snapIn;

        public ScopeNode(bool enableAsyncOps)
        {
            Children = new ScopeNodeCollection(this);
            ActionsPaneItems = new ActionsPaneItemCollection();
        }

        // The primary node of an extension, created by the console.
        internal ScopeNode(Guid nodeType, NamespaceExtension snapIn) : this(false)
        {
            NodeType = nodeType;
            _snapIn = snapIn;
        }

        public string DisplayName { get; set; }
        public Guid NodeType { get; }
        public ViewDescriptionCollection ViewDescriptions { get; set; }
        public StandardVerbs EnabledStandardVerbs { get; set; }
        public ScopeNode Parent { get; internal set; }
        public ScopeNodeCollection Children { get; }

        /// <summary>The node's own actions in the actions pane; the console runs one through OnSyncAction.</summary>
        public ActionsPaneItemCollection ActionsPaneItems { get; }

        /// <summary>The extension owning the tree this node is in (null while detached).</summary>
        public NamespaceExtension SnapIn => _snapIn ?? Parent?.SnapIn;

        internal bool Expanded { get; set; }

        protected virtual void OnExpand(AsyncStatus status) { }
        protected virtual void OnRefresh(AsyncStatus status) { }
        protected virtual void OnRename(string newText, SyncStatus status) { }
        protected virtual void OnDelete(SyncStatus status) { }
        protected virtual void OnSyncAction(SyncAction action, SyncStatus status) { }

        internal void DoExpand(AsyncStatus status) => OnExpand(status);
        internal void DoRefresh(AsyncStatus status) => OnRefresh(status);
        internal void DoRename(string newText, SyncStatus status) => OnRename(newText, status);
        internal void DoDelete(SyncStatus status) => OnDelete(status);
        internal void DoSyncAction(SyncAction action, SyncStatus status) => OnSyncAction(action, status);
    }

    public sealed class ScopeNodeCollection : IEnumerable<ScopeNode>
    {
        private readonly ScopeNode _owner;
        private readonly List<ScopeNode> _items = new List<ScopeNode>();

        internal ScopeNodeCollection(ScopeNode owner) { _owner = owner; }

        public int Count => _items.Count;
        public ScopeNode this[int index] => _items[index];

        /// <summary>Adds the node as a child; it takes this collection's node as Parent (and so its SnapIn).</summary>
        public void Add(ScopeNode node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            if (node.Parent != null) throw new InvalidOperationException("The scope node already has a parent.");
            _items.Add(node);
            node.Parent = _owner;
        }

        /// <summary>Removes the node if it is a child here, and clears its Parent.</summary>
        public void Remove(ScopeNode node)
        {
            if (node != null && _items.Remove(node)) node.Parent = null;
        }

        public IEnumerator<ScopeNode> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>An action of a node's actions pane that the console runs synchronously.</summary>
    public class SyncAction
    {
        public SyncAction(string displayName, string description)
        {
            DisplayName = displayName;
            Description = description;
        }

        public string DisplayName { get; set; }
        public string Description { get; set; }
    }

    public sealed class ActionsPaneItemCollection : IEnumerable<SyncAction>
    {
        private readonly List<SyncAction> _items = new List<SyncAction>();

        internal ActionsPaneItemCollection() { }

        public void Add(SyncAction action)
        {
            _items.Add(action ?? throw new ArgumentNullException(nameof(action)));
        }

        internal bool Contains(SyncAction action) => _items.Contains(action);

        public IEnumerator<SyncAction> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class NamespaceExtension
    {
        /// <summary>The node of the extended snap-in this extension hangs its nodes under.</summary>
        public ScopeNode PrimaryNode { get; private set; }

        public Advanced.Console Console { get; private set; }

        protected virtual void OnInitialize() { }

        internal void Attach(Guid nodeType, Advanced.Console console)
        {
            PrimaryNode = new ScopeNode(nodeType, this);
            Console = console;
        }

        internal void DoInitialize() => OnInitialize();
    }
}
