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

		/// <summary>
		/// The knot vector is clamped and uniform: order zeros, evenly spaced inner knots, then
		/// order ones, so the curve starts and ends at its end control points.
		/// </summary>
		public Nurbs(List<NurbsPoint> controlPoints, int order)
		{
			this.controlPoints = controlPoints;
			this.order = order;
			int vCount = controlPoints.Count + order;
			knotVector = new float[vCount];
			for (int i = 0; i < vCount; i++)
			{
				knotVector[i] = System.Math.Min(1f, System.Math.Max(0f, (i - order + 1) / (float)(controlPoints.Count - order + 1)));
			}
		}

		public List<NurbsPoint> ControlPoints
		{
			get
			{
				return controlPoints;
			}
			set
			{
				controlPoints = value;
			}
		}

		public int Order
		{
			get
			{
				return order;
			}
			set
			{
				order = value;
			}
		}
	}
}
