namespace Obrotro.Diagnostics.Tracing
{
	/// <summary>
	/// Names the place a trace line comes from: source line, member and file.
	/// </summary>
	public sealed class TC
	{
		public TC(int line, string member, string sourceFile)
		{
			Line = line;
			Member = member;
			SourceFile = sourceFile;
		}

		public int Line { get; }

		public string Member { get; }

		public string SourceFile { get; }

		public override string ToString()
		{
			return System.IO.Path.GetFileName(SourceFile) + "(" + Line + ") " + Member;
		}
	}
}
