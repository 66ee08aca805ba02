namespace Obrotro.GroupPolicy.DataModel.Logging
{
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// The data model's tracer.
	/// </summary>
	public static class Log
	{
		public static TraceSupport Tracer { get; } = new TraceSupport("Obrotro.GroupPolicy.DataModel");
	}
}
