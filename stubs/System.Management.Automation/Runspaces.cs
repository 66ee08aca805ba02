// Stand-in for PowerShell's hosting API (System.Management.Automation.dll, namespace
// System.Management.Automation.Runspaces): runspaces, pipelines and commands. It is not the real PowerShell:
// a pipeline runs one command, either Add-PSSnapIn or a command of a snap-in added to its runspace, and
// those commands are the stand-in servers' (WorkerGroupCommandHost.cs, DeliveryController.cs).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.StandIn;

namespace System.Management.Automation.Runspaces
{
    /// <summary>
    /// Creates a Runspace, from which a Pipeline takes one Command with its named parameters.
    /// Invoke hands that command to the runspace's Run, which binds the parameters and looks the
    /// command up among the snap-ins the runspace has added. The order of calls is enforced: Open
    /// before any invoke, Add-PSSnapIn before that snap-in's commands, and a pipeline is invoked at
    /// most once.
    /// </summary>
    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() => new Runspace();
    }

    public sealed class Runspace : IDisposable
    {
        private static readonly Dictionary<string, StandInCommand[]> KnownSnapIns =
            new Dictionary<string, StandInCommand[]>(StringComparer.OrdinalIgnoreCase)
            {
                [WorkerGroupCommandHost.SnapIn] = WorkerGroupCommandHost.Commands,
                [DeliveryController.SnapIn] = DeliveryController.Commands,
            };

        private readonly HashSet<string> _snapIns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool _opened, _closed;

        internal Runspace() { }

        public void Open()
        {
            if (_opened || _closed)
            {
                throw new InvalidOperationException("The runspace cannot be opened because it is not in the BeforeOpen state.");
            }
            _opened = true;
        }

        public void Close() => _closed = true;

        public void Dispose() => Close();

        public Pipeline CreatePipeline() => new Pipeline(this);

        internal Collection<PSObject> Run(Command command)
        {
            if (!_opened || _closed)
            {
                throw new InvalidOperationException("The pipeline cannot be invoked because its runspace is not open.");
            }

            if (string.Equals(command.Text, "Add-PSSnapIn", StringComparison.OrdinalIgnoreCase))
            {
                var names = Bind(command, "Name").TryGetValue("Name", out var value) ? value as string[] ?? new[] { Convert.ToString(value) } : new string[0];
                // Like PowerShell, a snap-in that is not installed is a non-terminating error: nothing is
                // added, nothing is thrown, and its commands stay unknown.
                _snapIns.UnionWith(names.Where(name => name != null && KnownSnapIns.ContainsKey(name)));
                return new Collection<PSObject>();
            }

            var found = _snapIns.SelectMany(snapIn => KnownSnapIns[snapIn])
                .FirstOrDefault(c => string.Equals(c.Name, command.Text, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                throw new RuntimeException($"The term '{command.Text}' is not recognized as the name of a cmdlet, function, script file, or operable program.");
            }
            return new Collection<PSObject>(found.Run(Bind(command, found.ParameterNames)).ToList());
        }

        private static Dictionary<string, object> Bind(Command command, params string[] parameterNames)
        {
            var bound = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var parameter in command.Parameters.Items)
            {
                // Only a whole parameter name binds here, in any letter case. Real PowerShell also
                // accepts any unambiguous prefix of a parameter name, which this stub rejects as
                // unknown.
                var name = parameterNames.FirstOrDefault(n => string.Equals(n, parameter.Name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new RuntimeException($"A parameter cannot be found that matches parameter name '{parameter.Name}'.");
                if (bound.ContainsKey(name))
                {
                    throw new RuntimeException($"Cannot bind parameter because parameter '{name}' is specified more than once.");
                }
                bound[name] = parameter.Value;
            }
            return bound;
        }
    }

    public sealed class Pipeline : IDisposable
    {
        private readonly Runspace _runspace;
        private bool _invoked;

        internal Pipeline(Runspace runspace) { _runspace = runspace; }

        public CommandCollection Commands { get; } = new CommandCollection();

        public Collection<PSObject> Invoke()
        {
            if (_invoked)
            {
                throw new InvalidOperationException("Cannot invoke the pipeline because it has already been invoked.");
            }
            _invoked = true;
            if (Commands.Items.Count != 1)
            {
                throw new NotSupportedException("The stand-in runs pipelines of exactly one command.");
            }
            return _runspace.Run(Commands.Items[0]);
        }

        public void Dispose() { }
    }

    public sealed class CommandCollection
    {
        internal readonly List<Command> Items = new List<Command>();

        internal CommandCollection() { }

        public void Add(Command command) => Items.Add(command ?? throw new ArgumentNullException(nameof(command)));
    }

    public sealed class Command
    {
        public Command(string command)
        {
            Text = string.IsNullOrWhiteSpace(command) ? throw new ArgumentNullException(nameof(command)) : command.Trim();
        }

        internal string Text { get; }

        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public sealed class CommandParameterCollection
    {
        internal readonly List<CommandParameter> Items = new List<CommandParameter>();

        internal CommandParameterCollection() { }

        public void Add(CommandParameter parameter) => Items.Add(parameter ?? throw new ArgumentNullException(nameof(parameter)));
    }

    public sealed class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            Name = string.IsNullOrWhiteSpace(name) ? throw new ArgumentNullException(nameof(name)) : name.Trim();
            Value = value;
        }

        internal string Name { get; }
        internal object Value { get; }
    }
}
