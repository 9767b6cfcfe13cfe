using System.Diagnostics;
using Meltetix.LogManager;

namespace Meltetix.Common.Utilities
{
	/// <summary>
	/// Times a named step: Start before it, Check after it with the most milliseconds it may take
	/// (0 for no limit). The time is logged; a step over its limit is warned about.
	/// </summary>
	public class ABTest
	{
		private readonly string name;
		private readonly Stopwatch stopwatch = new Stopwatch();

		public ABTest(string aName)
		{
			name = aName;
		}

		public void Start()
		{
			stopwatch.Restart();
		}

		public void Check(int aMaxMilliseconds)
		{
			long vElapsed = stopwatch.ElapsedMilliseconds;
			EWLogging.debug(name + " took " + vElapsed + " ms");
			if (aMaxMilliseconds > 0 && vElapsed > aMaxMilliseconds)
				EWLogging.warning(name + " took " + vElapsed + " ms, more than " + aMaxMilliseconds + " ms");
		}
	}
}
