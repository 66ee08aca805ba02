namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// The snap-in's tracer.
	/// </summary>
	internal static class Log
	{
		public static TraceSupport Tracer { get; } = new TraceSupport("Obrotro.GroupPolicy.GpmcSnapin");
	}
}
