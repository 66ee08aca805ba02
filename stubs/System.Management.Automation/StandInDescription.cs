// Stand-in for the worker-group command host and the delivery controller, the servers the snap-in commands
// through PowerShell: the one description file both answer from, and the shape of their commands. It is
// not the real thing; nothing here reaches another machine.
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace System.Management.Automation.StandIn
{
    /// <summary>
    /// Where the stand-in servers' description file is: <see cref="DescriptionFile"/> when set, else the
    /// appSettings key "Obrotro.GroupPolicy.StandInDescriptionFile". A relative path is taken from the
    /// application's base directory. The file is read again on every command.
    /// </summary>
    public static class StandInDescription
    {
        internal const string AppSettingKey = "Obrotro.GroupPolicy.StandInDescriptionFile";

        public static string DescriptionFile { get; set; }

        /// <summary>The &lt;server&gt; of that name (case-insensitive); an unknown one cannot be reached.</summary>
        internal static XElement Server(string name, string kind)
        {
            var path = string.IsNullOrEmpty(DescriptionFile) ? ConfigurationManager.AppSettings[AppSettingKey] : DescriptionFile;
            if (string.IsNullOrEmpty(path))
            {
                throw new InvalidOperationException(
                    $"No stand-in description file: set StandInDescription.DescriptionFile or the appSettings key '{AppSettingKey}'.");
            }
            var root = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)).Root;
            if (root.Name != "servers")
            {
                throw new FormatException($"Stand-in description file '{path}': the root element must be <servers>.");
            }
            return root.Elements("server").FirstOrDefault(s => string.Equals(Attribute(s, "name"), name, StringComparison.OrdinalIgnoreCase))
                ?? throw new CmdletInvocationException($"{kind} '{name}' cannot be reached.");
        }

        internal static string Attribute(XElement element, string name) =>
            (string)element.Attribute(name) ?? throw new FormatException($"Stand-in description file: <{element.Name}> has no '{name}' attribute.");

        /// <summary>A bound parameter as trimmed text, or the fallback when the caller did not pass it.</summary>
        internal static string ParameterText(IDictionary<string, object> parameters, string name, string fallback) =>
            parameters.TryGetValue(name, out var value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture).Trim() : fallback;
    }

    /// <summary>A server command: its name, the parameters it accepts, and what it writes to the pipeline.</summary>
    internal sealed class StandInCommand
    {
        internal StandInCommand(string name, string[] parameterNames, Func<IDictionary<string, object>, IEnumerable<PSObject>> run)
        {
            Name = name;
            ParameterNames = parameterNames;
            Run = run;
        }

        internal string Name { get; }
        internal string[] ParameterNames { get; }
        internal Func<IDictionary<string, object>, IEnumerable<PSObject>> Run { get; }
    }
}
