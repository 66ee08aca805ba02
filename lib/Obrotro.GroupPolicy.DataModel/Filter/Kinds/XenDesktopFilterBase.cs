namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using System.Collections.Generic;
	using System.Management.Automation;
	using System.Management.Automation.Runspaces;
	using Obrotro.GroupPolicy.DataModel.Logging;

	/// <summary>
	/// Base of the filters whose choice lives on a delivery controller (delivery group, tag): the
	/// choice is kept as <see cref="Uuid"/>, its name read from the controller at <see cref="AdminAddress"/>.
	/// The last name known is kept in the values (under FilterValue), so a stored filter shows it
	/// without asking the controller.
	/// </summary>
	public abstract class XenDesktopFilterBase : FilterBase, IMatchSessionFacts
	{
		private const string AdminAddressKey = "AdminAddress", UuidKey = "Uuid";

		// The last list read per command and controller address, process-wide.
		private static readonly Dictionary<string, Dictionary<Guid, string>> Lists =
			new Dictionary<string, Dictionary<Guid, string>>(StringComparer.OrdinalIgnoreCase);

		private static volatile string _lastKnownController;

		protected XenDesktopFilterBase(PlainPropertyBag values) : base(values)
		{
		}

		/// <summary>The controller address last used by any delivery-group or tag editor in this process.</summary>
		public static string LastKnownController
		{
			get => _lastKnownController;
			set => _lastKnownController = value;
		}

		/// <summary>The delivery controller the choice comes from.</summary>
		public string AdminAddress
		{
			get => Values[AdminAddressKey];
			set => Values[AdminAddressKey] = value;
		}

		/// <summary>
		/// The chosen group or tag; <see cref="Guid.Empty"/> for none. Setting it looks the name up in the
		/// list last read from <see cref="AdminAddress"/>, reading the list when this process has none; a
		/// failed read is traced and leaves the name unknown.
		/// </summary>
		public Guid Uuid
		{
			get => Guid.TryParse(Values[UuidKey], out var id) ? id : Guid.Empty;
			set
			{
				if (value == Uuid && (value == Guid.Empty || Values[FilterValueKey] != null))
				{
					return;
				}

				Values[UuidKey] = value == Guid.Empty ? null : value.ToString("D");
				Values[FilterValueKey] = value == Guid.Empty ? null : LookUpName(value, true);
			}
		}

		/// <summary>
		/// The name of <see cref="Uuid"/>: from the list this process last read from the controller, else
		/// the last name known (stored), else the id's text; null for none.
		/// </summary>
		public override string FilterValue
		{
			get
			{
				var id = Uuid;
				return id == Guid.Empty ? null : LookUpName(id, false) ?? base.FilterValue ?? id.ToString("D");
			}
		}

		/// <summary>The controller command that lists this kind's objects.</summary>
		protected abstract string ListCommand { get; }

		public abstract bool Matches(SessionFacts facts);

		/// <summary>
		/// Asks the delivery controller at <paramref name="address"/> for its objects through PowerShell
		/// (id → name); throws when the controller cannot be asked.
		/// </summary>
		protected static IDictionary<Guid, string> ReadList(string command, string address)
		{
			var list = new Dictionary<Guid, string>();
			using (var runspace = RunspaceFactory.CreateRunspace())
			{
				runspace.Open();
				var addSnapIn = new Command("Add-PSSnapIn");
				addSnapIn.Parameters.Add(new CommandParameter("Name", "Obrotro.Broker.Admin.V2"));
				Invoke(runspace, addSnapIn);
				var read = new Command(command);
				read.Parameters.Add(new CommandParameter("AdminAddress", address));
				foreach (var psObject in Invoke(runspace, read))
				{
					list[(Guid)psObject.Properties["Uuid"].Value] = (string)psObject.Properties["Name"].Value;
				}

				runspace.Close();
			}

			lock (Lists)
			{
				Lists[command + "|" + address] = new Dictionary<Guid, string>(list);
			}

			return list;
		}

		private static ICollection<PSObject> Invoke(Runspace runspace, Command command)
		{
			using (var pipeline = runspace.CreatePipeline())
			{
				pipeline.Commands.Add(command);
				return pipeline.Invoke();
			}
		}

		private string LookUpName(Guid id, bool readWhenUnknown)
		{
			Dictionary<Guid, string> list;
			lock (Lists)
			{
				Lists.TryGetValue(ListCommand + "|" + AdminAddress, out list);
			}

			if (list == null && readWhenUnknown && !string.IsNullOrEmpty(AdminAddress))
			{
				try
				{
					return ReadList(ListCommand, AdminAddress).TryGetValue(id, out var read) ? read : null;
				}
				catch (Exception e)
				{
					Log.Tracer.TraceWarning("Could not read " + ListCommand + " from " + AdminAddress + ": " + e.Message);
				}
			}

			return list != null && list.TryGetValue(id, out var name) ? name : null;
		}
	}
}
