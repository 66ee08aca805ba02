namespace Obrotro.GroupPolicy.DataModel
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// The policy documents a modeling run reads, in the format a scope writes: the computer (machine)
	/// policies and the user policies. A studio host hands them in; in the management console they are
	/// the saved policies of the GPOs that apply (<see cref="FromGpos"/>).
	/// </summary>
	public sealed class ModelingScopeContext
	{
		/// <summary>True for documents in a binary format, which the modeling does not read.</summary>
		public bool IsBinaryFormat { get; set; }

		/// <summary>The computer policies; null when there are none to model.</summary>
		public Stream MachinePolicyDocument { get; set; }

		/// <summary>The user policies; null when there are none to model.</summary>
		public Stream UserPolicyDocument { get; set; }

		/// <summary>
		/// The saved policies of GPOs (by directory path), each list in the order the GPOs are applied (the
		/// last one wins), as one document per phase: the policies of the last GPO take the top priorities.
		/// A null list gives no document for that phase.
		/// </summary>
		public static ModelingScopeContext FromGpos(IEnumerable<string> computerGpos, IEnumerable<string> userGpos)
		{
			return new ModelingScopeContext
			{
				MachinePolicyDocument = computerGpos == null ? null : Merge(computerGpos, Phase.Computer),
				UserPolicyDocument = userGpos == null ? null : Merge(userGpos, Phase.User)
			};
		}

		private static Stream Merge(IEnumerable<string> gpos, Phase phase)
		{
			var merged = new PolicyFileData();
			foreach (var gpo in gpos.Reverse())
			{
				var path = GpoPaths.PolicyFile(GpoType.ActiveDirectory, gpo, phase, Scope.StorageRoot);
				var bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
				if (bytes.Length == 0)
				{
					continue;
				}

				foreach (var policy in XmlStore.ReadPolicies(new MemoryStream(bytes)).Policies.OrderBy(p => p.Priority))
				{
					policy.Priority = merged.Policies.Count + 1;
					merged.Policies.Add(policy);
				}
			}

			return new MemoryStream(XmlStore.WritePolicies(merged));
		}
	}
}
