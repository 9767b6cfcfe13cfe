/*
 * Mutable control point for Nurbs, holding x and y coordinates and a weight, each readable and
 * settable.
 */
namespace IxdeRia.Graphics.Nurbs
{
	public class NurbsPoint
	{
		private float x;

		private float y;

		private float weight;

		public NurbsPoint(float x, float y, float weight)
		{
			this.x = x;
			this.y = y;
			this.weight = weight;
		}

		public float X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public float Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		public float Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}
	}
}
