// Stand-in for the Microsoft Management Console 3.0 managed API (Microsoft.ManagementConsole.dll):
// form view descriptions and the form view handed to a hosted control. It is not the real console.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.ManagementConsole
{
    public class FormViewDescription
    {
        public string DisplayName { get; set; }
        public Type ControlType { get; set; }
        public Type ViewType { get; set; }
        public object Tag { get; set; }
    }

    public sealed class ViewDescriptionCollection : IEnumerable<FormViewDescription>
    {
        private readonly List<FormViewDescription> _items = new List<FormViewDescription>();

        public int Count => _items.Count;
        public FormViewDescription this[int index] => _items[index];

        public void Add(FormViewDescription description)
        {
            if (description == null) throw new ArgumentNullException(nameof(description));
            _items.Add(description);
        }

        public IEnumerator<FormViewDescription> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class FormView
    {
        private readonly Advanced.Console _console;

        internal FormView(ScopeNode scopeNode, object viewDescriptionTag, Advanced.Console console)
        {
            ScopeNode = scopeNode;
            ViewDescriptionTag = viewDescriptionTag;
            _console = console;
        }

        /// <summary>The node this view shows.</summary>
        public ScopeNode ScopeNode { get; }

        /// <summary>The Tag of the view description this view was made from.</summary>
        public object ViewDescriptionTag { get; }

        /// <summary>Asks the console to select the node (recorded as the console's SelectedNode).</summary>
        public void SelectScopeNode(ScopeNode node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            _console.SelectedNode = node;
        }
    }

    public interface IFormViewControl
    {
        void Initialize(FormView view);
    }
}
