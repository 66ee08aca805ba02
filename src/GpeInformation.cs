/*
 * Carries the current GPO's names, directory and file-system paths, type and hint as a data
 * contract returned over the named pipe. AdScopeNode reads GpoType and DsPathRoot from it.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin;

	[DataContract]
	internal class GpeInformation
	{
		/// <summary>
		/// The pipe address includes this process id, so each console process talks only to its own
		/// host endpoint. Example: process 4120 uses ".../obrotro.interop/4120".
		/// </summary>
		public static readonly string Uri = "net.pipe://localhost/obrotro.interop/" + Process.GetCurrentProcess().Id;

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string DisplayName { get; set; }

		[DataMember]
		public string DsPathRoot { get; set; }

		[DataMember]
		public string DsPathUser { get; set; }

		[DataMember]
		public string DsPathMachine { get; set; }

		[DataMember]
		public string FileSysPathRoot { get; set; }

		[DataMember]
		public string FileSysPathUser { get; set; }

		[DataMember]
		public string FileSysPathMachine { get; set; }

		[DataMember]
		public GpmcSnapinGpoType GpoType { get; set; }

		[DataMember]
		public GroupPolicyHintType Hint { get; set; }

		/// <summary>
		/// Formats one padded label-and-value line per member, each ending in a newline;
		/// string.Concat turns null members into empty text and enum members into their names.
		/// </summary>
		public override string ToString()
		{
			return string.Concat
			(
				"Name              : ", Name, "\n",
				"DisplayName       : ", DisplayName, "\n",
				"DSPathRoot        : ", DsPathRoot, "\n",
				"DSPathUser        : ", DsPathUser, "\n",
				"DSPathMachine     : ", DsPathMachine, "\n",
				"FileSysPathRoot   : ", FileSysPathRoot, "\n",
				"FileSysPathUser   : ", FileSysPathUser, "\n",
				"FileSysPathMachine: ", FileSysPathMachine, "\n",
				"GpoType           : ", GpoType, "\n",
				"Hint              : ", Hint, "\n"
			);
		}
	}
}
