// Stand-in for the Microsoft Management Console 3.0 managed API (Microsoft.ManagementConsole.dll):
// the snap-in attributes, verbs and status objects the snap-in uses. It is not the real console.
using System;

namespace Microsoft.ManagementConsole
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        public SnapInSettingsAttribute(string guid) { Guid = new Guid(guid); }

        public Guid Guid { get; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Vendor { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ExtendsNodeTypeAttribute : Attribute
    {
        public ExtendsNodeTypeAttribute(string nodeTypeGuid) { NodeType = new Guid(nodeTypeGuid); }

        public Guid NodeType { get; }
    }

    [Flags]
    public enum StandardVerbs
    {
        None = 0,
        Refresh = 1,
        Rename = 2,
        Delete = 4,
    }

    /// <summary>Status object handed to asynchronous node operations.</summary>
    public class AsyncStatus
    {
        public string Title { get; set; }
    }

    /// <summary>Status object handed to synchronous node operations.</summary>
    public class SyncStatus
    {
    }
}
