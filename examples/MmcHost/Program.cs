// The example host: it does the management console's and the Group Policy editor's part, and no
// more. The editor's part: a small IGPEInformation over a local GPO folder, handed to InteropSnapin
// as the editor would when its node is clicked. The console's part (through the console stand-in):
// load AdSnapin for the Computer Configuration node type, expand the new node, open its form view
// in a window. On Linux, under Mono, it runs until the first thing Mono lacks and says so.
namespace Obrotro.GroupPolicy.Examples.MmcHost
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Microsoft.ManagementConsole;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.GpmcSnapin;
	using Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin;

	internal static class Program
	{
		private static readonly Guid ComputerConfiguration = new Guid("8FC0B739-A0E1-11D1-A7D3-0000F87571E3");

		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length > 0)
			{
				Scope.StorageRoot = args[0];
			}

			var gpoFolder = Path.GetFullPath(Path.Combine(Scope.StorageRoot ?? "gpo", "Local"));
			Directory.CreateDirectory(gpoFolder);
			System.Console.WriteLine("Local GPO folder: " + gpoFolder);

			var editorSide = new InteropSnapin();
			if (!Step("start the GPO information pipe (WCF named pipes)", () => editorSide.Initialize(null))
				|| !Step("read the GPO the editor hands in (gpt.ini through kernel32)", () => editorSide.Notify(new LocalGpoNode(gpoFolder), 32779, IntPtr.Zero, new IntPtr(1))))
			{
				return 1;
			}

			var console = new SnapInHost();
			NamespaceExtension extension = null;
			ScopeNode node = null;
			Control view = null;
			if (!Step("load the policies extension", () => extension = console.LoadExtension<AdSnapin>(ComputerConfiguration))
				|| !Step("expand the policies node (reads the GPO over the pipe)", () => console.Expand(node = extension.PrimaryNode.Children[0]))
				|| !Step("open the node's form view (WPF)", () => view = console.OpenFormView(node)))
			{
				return 1;
			}

			var window = new Form { Text = node.DisplayName, Width = 900, Height = 700 };
			view.Dock = DockStyle.Fill;
			window.Controls.Add(view);
			Application.Run(window);
			editorSide.Destroy();
			return 0;
		}

		private static bool Step(string what, Action action)
		{
			try
			{
				action();
				System.Console.WriteLine("done: " + what);
				return true;
			}
			catch (Exception e)
			{
				var inner = e.GetBaseException();
				System.Console.WriteLine("stopped: " + what + " is not available here: " + inner.GetType().Name + ": " + inner.Message);
				return false;
			}
		}

		/// <summary>
		/// The editor's node data object over a local GPO folder.
		/// </summary>
		[ComVisible(true)]
		public sealed class LocalGpoNode : DataObject, IGPEInformation
		{
			private readonly string _folder;

			public LocalGpoNode(string folder)
			{
				_folder = folder;
			}

			public int GetName(IntPtr name, int maxLength) => Write("Local Group Policy", name, maxLength);

			public int GetDisplayName(IntPtr name, int maxLength) => Write("Local Group Policy", name, maxLength);

			public int GetRegistryKey(GpoSection section, out IntPtr key)
			{
				key = IntPtr.Zero;
				return unchecked((int)0x80004001);
			}

			public int GetDSPath(GpoSection section, IntPtr path, int maxPath) => Write(string.Empty, path, maxPath);

			public int GetFileSysPath(GpoSection section, IntPtr path, int maxPath)
			{
				var folder = section == GpoSection.Root ? _folder : Path.Combine(_folder, section == GpoSection.Machine ? "Machine" : "User");
				return Write(folder, path, maxPath);
			}

			public int GetOptions(out uint options)
			{
				options = 0;
				return 0;
			}

			public new GpmcSnapinGpoType GetType() => GpmcSnapinGpoType.Local;

			public GroupPolicyHintType GetHint() => GroupPolicyHintType.Machine;

			public void PolicyChanged(bool machine, bool add, IntPtr guidExtension, IntPtr guidSnapin)
			{
			}

			private static int Write(string text, IntPtr buffer, int maxLength)
			{
				if (text.Length + 1 > maxLength)
				{
					return unchecked((int)0x8007007A);
				}

				var chars = (text + "\0").ToCharArray();
				Marshal.Copy(chars, 0, buffer, chars.Length);
				return 0;
			}
		}
	}
}
