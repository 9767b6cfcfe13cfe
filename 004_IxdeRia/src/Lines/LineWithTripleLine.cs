using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Lines
{
	/// <summary>
	/// Line ending drawn as three strokes. It is never filled.
	/// </summary>
	public class LineWithTripleLine : AbstractCompoundLineDecoration
	{
		private readonly float radius;

		public LineWithTripleLine()
		{
		}

		public LineWithTripleLine(float aRadius)
		{
		}

		public override bool Filled => false;
	}
}
