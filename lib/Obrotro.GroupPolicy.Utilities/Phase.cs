namespace Obrotro.GroupPolicy.Utilities
{
	using System;

	/// <summary>
	/// Which part of a Group Policy object a policy or template applies to; used as flags.
	/// </summary>
	[Flags]
	public enum Phase
	{
		Unknown = 0,
		Computer = 1,
		User = 2,
		/// <summary>A template that carries computer and user settings alike.</summary>
		Template = Computer | User,
		ForestComputer = 4
	}
}
