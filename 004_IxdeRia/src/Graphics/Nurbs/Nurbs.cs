using System.Collections.Generic;

namespace IxdeRia.Graphics.Nurbs
{
	/// <summary>
	/// A NURBS curve defined by its control points, its order and a knot vector.
	/// </summary>
	public class Nurbs
	{
		/// <summary>
		/// Tolerance for float comparisons on this curve.
		/// </summary>
		public const float EpsilonF = 1e-05f;

		private List<NurbsPoint> controlPoints;

		private float[] knotVector;

		private int order;

		public Nurbs(List<NurbsPoint> controlPoints, int order)
		{
		}

		public List<NurbsPoint> ControlPoints
		{
			set
			{
			}
		}

		public int Order
		{
			set
			{
			}
		}
	}
}
