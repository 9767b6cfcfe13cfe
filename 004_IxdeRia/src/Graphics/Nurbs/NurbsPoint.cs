namespace IxdeRia.Graphics.Nurbs
{
	/// <summary>
	/// A NURBS control point with a position and a weight.
	/// </summary>
	public class NurbsPoint
	{
		private float x;

		private float y;

		private float weight;

		public NurbsPoint(float x, float y, float weight)
		{
		}

		public float X
		{
			set
			{
			}
		}

		public float Y
		{
			set
			{
			}
		}

		public float Weight
		{
			set
			{
			}
		}
	}
}
