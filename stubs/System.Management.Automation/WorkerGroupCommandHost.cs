// Stand-in for the worker-group command host (the "Obrotro.XenApp.Commands" snap-in, which commands a
// farm server): Get-XAFolder and Get-XAWorkerGroup, answered from the stand-in description file. It is
// not the real thing.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static System.Management.Automation.StandIn.StandInDescription;

namespace System.Management.Automation.StandIn
{
    internal static class WorkerGroupCommandHost
    {
        internal const string SnapIn = "Obrotro.XenApp.Commands";

        internal static readonly StandInCommand[] Commands =
        {
            // The child folders of -FolderPath (the server's top-level folders without it): FolderPath.
            new StandInCommand("Get-XAFolder", new[] { "FolderPath", "ComputerName" },
                p => Folder(p).Elements("folder").Select(f => new PSObject(("FolderPath", PathOf(f))))),
            // The worker groups directly in -FolderPath (all of the server's without it):
            // WorkerGroupName, FolderPath, Description (null when the group has none).
            new StandInCommand("Get-XAWorkerGroup", new[] { "FolderPath", "ComputerName" },
                p => (p.ContainsKey("FolderPath") ? Folder(p).Elements("workerGroup") : Folder(p).Descendants("workerGroup"))
                    .Select(w => new PSObject(
                        ("WorkerGroupName", Attribute(w, "name")),
                        ("FolderPath", PathOf(w.Parent)),
                        ("Description", (string)w.Attribute("description"))))),
        };

        /// <summary>The folder at -FolderPath ("WorkerGroups/Sales"; names case-insensitive) on -ComputerName.</summary>
        private static XElement Folder(IDictionary<string, object> parameters)
        {
            var serverName = ParameterText(parameters, "ComputerName", Environment.MachineName);
            var path = ParameterText(parameters, "FolderPath", "");
            var folder = Server(serverName, "Server");
            foreach (var segment in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                folder = folder.Elements("folder").FirstOrDefault(f => string.Equals(Attribute(f, "name"), segment, StringComparison.OrdinalIgnoreCase))
                    ?? throw new CmdletInvocationException($"Folder '{path}' was not found on server '{serverName}'.");
            }
            return folder;
        }

        private static string PathOf(XElement folder) =>
            string.Join("/", folder.AncestorsAndSelf("folder").Reverse().Select(f => Attribute(f, "name")));
    }
}
