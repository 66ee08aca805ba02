namespace Obrotro.GroupPolicy.Utilities
{
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using Obrotro.Diagnostics.Tracing;

	/// <summary>
	/// The tracer behind every <c>Log.Tracer</c>: writes to a <see cref="TraceSource"/> named after the
	/// component, so the application's configuration decides where the lines go.
	/// </summary>
	public sealed class TraceSupport
	{
		private readonly TraceSource _source;

		public TraceSupport(string name)
		{
			_source = new TraceSource(name, SourceLevels.Warning);
		}

		/// <summary>
		/// Writes the message as it is (it may hold user text, so it is never formatted); with no
		/// argument it writes the calling member's name.
		/// </summary>
		public void TraceInformation([CallerMemberName] string message = null)
		{
			_source.TraceEvent(TraceEventType.Information, 0, message);
		}

		public void TraceInformation(string format, params object[] args)
		{
			_source.TraceEvent(TraceEventType.Information, 0, format, args);
		}

		public void TraceEntry(TC context, string message)
		{
			_source.TraceEvent(TraceEventType.Start, 0, context + " enter: " + message);
		}

		public void TraceExit(string message)
		{
			_source.TraceEvent(TraceEventType.Stop, 0, message);
		}

		public void TraceWarning(string message)
		{
			_source.TraceEvent(TraceEventType.Warning, 0, message);
		}

		public void TraceWarning(TC context, string message)
		{
			TraceWarning(context + " " + message);
		}

		public void TraceError(string message)
		{
			_source.TraceEvent(TraceEventType.Error, 0, message);
		}

		public void TraceError(TC context, string message)
		{
			TraceError(context + " " + message);
		}
	}
}
