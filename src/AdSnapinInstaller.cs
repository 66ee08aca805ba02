namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System.ComponentModel;
	using Microsoft.ManagementConsole;

	/// <summary>
	/// Registers the snap-in's extensions with the console when the assembly is installed
	/// (InstallUtil).
	/// </summary>
	[RunInstaller(true)]
	public class AdSnapinInstaller : SnapInInstaller
	{
	}
}
