// Stand-in for PowerShell's hosting API (System.Management.Automation.dll): the result objects and the
// exceptions the snap-in uses. It is not the real PowerShell.
using System.Collections.Generic;

namespace System.Management.Automation
{
    /// <summary>An object a command wrote to the pipeline; read through Properties["Name"].Value.</summary>
    public sealed class PSObject
    {
        internal PSObject(params (string Name, object Value)[] properties)
        {
            Properties = new PSMemberInfoCollection<PSPropertyInfo>();
            foreach (var (name, value) in properties)
            {
                Properties.Items[name] = new PSPropertyInfo(value);
            }
        }

        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; }
    }

    /// <summary>Members by name, case-insensitive; the indexer gives null for a name the object lacks.</summary>
    public sealed class PSMemberInfoCollection<T> where T : class
    {
        internal readonly Dictionary<string, T> Items = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

        internal PSMemberInfoCollection() { }

        public T this[string name] => Items.TryGetValue(name, out var member) ? member : null;
    }

    public sealed class PSPropertyInfo
    {
        internal PSPropertyInfo(object value) { Value = value; }

        public object Value { get; }
    }

    /// <summary>Base of PowerShell's errors; thrown as such for an unknown command or parameter.</summary>
    public class RuntimeException : SystemException
    {
        public RuntimeException(string message) : base(message) { }
    }

    /// <summary>A command that ran and failed (here: an unreachable server, a folder that does not exist).</summary>
    public class CmdletInvocationException : RuntimeException
    {
        public CmdletInvocationException(string message) : base(message) { }
    }
}
