namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Configuration;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Security.Cryptography;
	using System.Windows.Threading;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// The policies of one GPO for one phase, in priority order, stored in one XML file under the GPO's
	/// folder. It always holds the unfiltered policy.
	/// </summary>
	public sealed class Scope : IScope
	{
		/// <summary>The appSettings key that points every GPO folder at a local folder.</summary>
		public const string StorageRootSetting = "Obrotro.GroupPolicy.GpoStorageRoot";

		private readonly object _sync = new object();
		private readonly List<FilterSet> _sets = new List<FilterSet>();

		// Hash of the file as this scope last loaded or saved it; null for a missing or empty file.
		private byte[] _fileHash;

		public Scope(GpoType type, string dsPathRoot, Phase phase) : this(phase)
		{
			FilePath = GpoPaths.PolicyFile(type, dsPathRoot, phase, StorageRoot);
			Refresh(true);
		}

		// Without a file: what Read fills.
		private Scope(Phase phase)
		{
			if (phase != Phase.Computer && phase != Phase.User)
			{
				throw new ArgumentException("A scope's phase is Computer or User, not " + phase + ".", nameof(phase));
			}

			Phase = phase;
			FilterSets = _sets.AsReadOnly();
		}

		/// <summary>
		/// A local folder standing for the GPOs' folders (<c>&lt;root&gt;\{GUID}</c>, <c>&lt;root&gt;\Local</c>);
		/// null for the real ones. Starts as the appSettings value <see cref="StorageRootSetting"/>.
		/// </summary>
		public static string StorageRoot { get; set; } = ConfigurationManager.AppSettings[StorageRootSetting];

		public Phase Phase { get; }

		/// <summary>The dispatcher of the thread that owns the scope (the one that loaded it).</summary>
		public Dispatcher Dispatcher { get; set; }

		/// <summary>All policies, the unfiltered one included, in priority order (index 0 = priority 1).</summary>
		public ReadOnlyCollection<FilterSet> FilterSets { get; }

		/// <summary>The policy file.</summary>
		public string FilePath { get; }

		/// <summary>A new policy, not in <see cref="FilterSets"/> until its <see cref="FilterSet.Commit"/>.</summary>
		public FilterSet CreateFilterSet()
		{
			return new FilterSet(this, false);
		}

		public void DeleteFilterSet(FilterSet filterSet)
		{
			if (filterSet == null)
			{
				throw new ArgumentNullException(nameof(filterSet));
			}

			if (filterSet.IsUnfiltered)
			{
				throw new InvalidOperationException(Resources.UnfilteredPolicyCannotBeDeleted);
			}

			lock (_sync)
			{
				_sets.Remove(filterSet);
			}
		}

		/// <summary>
		/// Writes every policy to the file. Throws <see cref="DBConcurrencyException"/> when the file was
		/// changed since this scope loaded or saved it.
		/// </summary>
		public void Save()
		{
			lock (_sync)
			{
				var data = new PolicyFileData();
				for (var i = 0; i < _sets.Count; i++)
				{
					var policy = _sets[i].ToData();
					policy.Unfiltered = _sets[i].IsUnfiltered;
					policy.Priority = i + 1;
					policy.Enabled = _sets[i].Enabled;
					data.Policies.Add(policy);
				}

				var bytes = XmlStore.WritePolicies(data);
				Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
				// Held exclusively from the check to the end of the write.
				using (var stream = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
				{
					var current = new MemoryStream();
					stream.CopyTo(current);
					if (!SameHash(Hash(current.ToArray()), _fileHash))
					{
						Log.Tracer.TraceWarning("Policy file changed on disk: " + FilePath);
						throw new DBConcurrencyException(Resources.PoliciesChangedOnDisk);
					}

					stream.SetLength(0);
					stream.Write(bytes, 0, bytes.Length);
				}

				_fileHash = Hash(bytes);
				Log.Tracer.TraceInformation("Saved " + _sets.Count + " policies to " + FilePath);
			}
		}

		/// <summary>
		/// Reloads from the file (with <paramref name="reload"/> false only when the file changed). Policies
		/// whose names are unchanged keep their <see cref="FilterSet"/> objects.
		/// </summary>
		public void Refresh(bool reload)
		{
			lock (_sync)
			{
				var bytes = File.Exists(FilePath) ? File.ReadAllBytes(FilePath) : new byte[0];
				var hash = Hash(bytes);
				if (!reload && _sets.Count > 0 && SameHash(hash, _fileHash))
				{
					return;
				}

				var stored = hash == null ? new List<PolicyData>() : XmlStore.ReadPolicies(new MemoryStream(bytes)).Policies;
				var old = _sets.ToList();
				_sets.Clear();
				foreach (var data in stored.OrderBy(p => p.Priority))
				{
					var unfiltered = data.Unfiltered && !_sets.Any(s => s.IsUnfiltered);
					if (!unfiltered && string.IsNullOrWhiteSpace(data.Name))
					{
						Log.Tracer.TraceWarning("Skipped a policy without a name in " + FilePath);
						continue;
					}

					var set = old.FirstOrDefault(s => s.IsUnfiltered == unfiltered && (unfiltered || FilterSetBase.SameName(s.Name, data.Name)))
						?? new FilterSet(this, unfiltered);
					old.Remove(set);
					set.Load(data);
					_sets.Add(set);
				}

				if (!_sets.Any(s => s.IsUnfiltered))
				{
					_sets.Add(new FilterSet(this, true));
				}

				_fileHash = hash;
			}
		}

		/// <summary>
		/// The policies of a policy document (the format <see cref="Save"/> writes) read from a stream, in
		/// priority order, in a scope of their own that no file backs and nothing saves. Every policy the
		/// document marks unfiltered stays so (a document merged from several GPOs holds one per GPO).
		/// </summary>
		public static ReadOnlyCollection<FilterSet> Read(Stream document, Phase phase)
		{
			var scope = new Scope(phase);
			foreach (var data in XmlStore.ReadPolicies(document ?? throw new ArgumentNullException(nameof(document))).Policies.OrderBy(p => p.Priority))
			{
				var set = new FilterSet(scope, data.Unfiltered);
				set.Load(data);
				scope._sets.Add(set);
			}

			return scope.FilterSets;
		}

		internal int PriorityOf(FilterSet filterSet)
		{
			lock (_sync)
			{
				return _sets.IndexOf(filterSet) + 1;
			}
		}

		internal void Move(FilterSet filterSet, int priority)
		{
			lock (_sync)
			{
				var index = _sets.IndexOf(filterSet);
				if (index < 0)
				{
					throw new InvalidOperationException(Resources.PolicyNotInScope);
				}

				if (priority < 1 || priority > _sets.Count)
				{
					throw new ArgumentOutOfRangeException(nameof(priority), priority, Resources.PriorityOutOfRange(_sets.Count));
				}

				_sets.RemoveAt(index);
				_sets.Insert(priority - 1, filterSet);
			}
		}

		/// <summary>Adds a committed new policy at the end (lowest priority).</summary>
		internal void Add(FilterSet filterSet)
		{
			lock (_sync)
			{
				if (!_sets.Contains(filterSet))
				{
					_sets.Add(filterSet);
				}
			}
		}

		private static byte[] Hash(byte[] content)
		{
			if (content.Length == 0)
			{
				return null;
			}

			using (var sha = SHA256.Create())
			{
				return sha.ComputeHash(content);
			}
		}

		private static bool SameHash(byte[] a, byte[] b)
		{
			return a == null ? b == null : b != null && a.SequenceEqual(b);
		}
	}
}
