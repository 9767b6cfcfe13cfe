using IxdeRia.Core;

namespace IxdeRia.Lines
{
	/// <summary>
	/// Line ending drawn as a single stroke. It is never filled.
	/// </summary>
	public class LineWithSingleLine : AbstractCompoundLineDecoration
	{
		private readonly float radius;

		public LineWithSingleLine()
		{
		}

		public LineWithSingleLine(float aRadius)
		{
		}

		public override bool Filled => false;
	}
}
