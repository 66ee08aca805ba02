namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin;
	using Xunit;

	/// <summary>
	/// The editor-side snap-in registers each clicked GPO node and the service serves it by id.
	/// Reading a real GPO ends in a kernel32 call (gpt.ini), which does not exist on Linux: here a
	/// GPO node's read stops there, after the editor interface was asked for its path.
	/// </summary>
	public class GpeInformationBridgeTests
	{
		private const uint Click = 32779;

		[ComVisible(true)]
		public class GpoNode : DataObject, IGPEInformation
		{
			public int PathReads { get; private set; }

			public int GetFileSysPath(GpoSection section, IntPtr path, int maxPath)
			{
				PathReads++;
				var text = "/tmp/gpo\0".ToCharArray();
				Marshal.Copy(text, 0, path, text.Length);
				return 0;
			}

			public int GetName(IntPtr name, int maxLength) => GetFileSysPath(GpoSection.Root, name, maxLength);
			public int GetDisplayName(IntPtr name, int maxLength) => GetFileSysPath(GpoSection.Root, name, maxLength);
			public int GetRegistryKey(GpoSection section, out IntPtr key) { key = IntPtr.Zero; return 0; }
			public int GetDSPath(GpoSection section, IntPtr path, int maxPath) => GetFileSysPath(section, path, maxPath);
			public int GetOptions(out uint options) { options = 0; return 0; }
			public new GpmcSnapinGpoType GetType() => GpmcSnapinGpoType.Local;
			public GroupPolicyHintType GetHint() => GroupPolicyHintType.Machine;
			public void PolicyChanged(bool machine, bool add, IntPtr guidExtension, IntPtr guidSnapin) { }
		}

		[Fact]
		public void OnlyTheFirstClickOnANodeReadsIt()
		{
			var snapin = new InteropSnapin();
			var node = new GpoNode();

			Assert.Equal(1, snapin.Notify(node, 32775, IntPtr.Zero, new IntPtr(7)));
			Assert.Equal(0, node.PathReads);

			// On Linux the read stops at kernel32 once the editor interface was reached.
			Record.Exception(() => snapin.Notify(node, Click, IntPtr.Zero, new IntPtr(7)));
			Assert.Equal(1, node.PathReads);

			Assert.Equal(1, snapin.Notify(node, Click, IntPtr.Zero, new IntPtr(7)));
			Assert.Equal(1, node.PathReads);
		}

		[Fact]
		public void AClickOnANodeThatIsNoGpoRegistersNothing()
		{
			var snapin = new InteropSnapin();

			Assert.ThrowsAny<InvalidCastException>(() => snapin.Notify(new DataObject(), Click, IntPtr.Zero, new IntPtr(8)));
			Assert.Throws<KeyNotFoundException>(() => new GpeInfoService().GetInformation(0));
		}
	}
}
