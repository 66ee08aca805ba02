namespace Obrotro.GroupPolicy.Utilities
{
	using System;

	/// <summary>
	/// Maps the Group Policy editor node types the policies node extends to the phase they edit.
	/// </summary>
	public static class PolicyScopeResolver
	{
		private static readonly Guid ComputerConfiguration = new Guid("8FC0B739-A0E1-11D1-A7D3-0000F87571E3");
		private static readonly Guid UserConfiguration = new Guid("8FC0B73B-A0E1-11D1-A7D3-0000F87571E3");
		private static readonly Guid LocalComputerConfiguration = new Guid("D37CB93E-0DDC-4204-AA04-C3D70B01A7D8");
		private static readonly Guid LocalUserConfiguration = new Guid("BEEE20C8-27BD-47e3-B315-4837E11C5B1A");

		public static Phase ResolvePolicyScope(Guid nodeType)
		{
			if (nodeType == ComputerConfiguration || nodeType == LocalComputerConfiguration)
				return Phase.Computer;
			if (nodeType == UserConfiguration || nodeType == LocalUserConfiguration)
				return Phase.User;
			return Phase.Unknown;
		}
	}
}
