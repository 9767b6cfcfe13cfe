using System.IO;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Figures
{
	/// <summary>
	/// A star shape with a centre and a control point. The path is built from the point count and
	/// the factor.
	/// </summary>
	public class StarFigure : AbstractTextualShapeFigure, SizeableFromCenter, SizeableFromBounds, ConvertableToPath, Scalable, AreaAware, SnappableShape
	{
		private readonly EWPoint center;

		private readonly EWPoint controlPoint;

		private float factor;

		private EWPath path;

		private int points;

		private float scaleX;

		private float scaleY;

		public StarFigure()
		{
		}

		public override EWImmutablePoint Center
		{
			set
			{
			}
		}

		/// <summary>
		/// Half of scaleX. With scaleX 10, the radius is 5.
		/// </summary>
		public float Radius => scaleX / 2f;

		public int Points
		{
			set
			{
			}
		}

		public float Factor
		{
			set
			{
			}
		}

		protected EWPath Path
		{
			get
			{
				return path;
			}
		}

		/// <summary>
		/// The bounds are a square around the centre, with the control point's distance as half the
		/// side. Example: centre (50,50) and distance 10 give X 40, Y 40, width 20, height 20.
		/// </summary>
		public override float X => center.x - controlPoint.GetDistanceTo(center);

		public override float Y => center.y - controlPoint.GetDistanceTo(center);

		public override float Width => controlPoint.GetDistanceTo(center) * 2f;

		public override float Height => controlPoint.GetDistanceTo(center) * 2f;

		public override EWSize Size => new EWSize(controlPoint.GetDistanceTo(center) * 2f, controlPoint.GetDistanceTo(center) * 2f);

		public override EWRectangle Bounds => new EWRectangle(center.x - controlPoint.GetDistanceTo(center), center.y - controlPoint.GetDistanceTo(center), controlPoint.GetDistanceTo(center) * 2f, controlPoint.GetDistanceTo(center) * 2f);

		/// <summary>
		/// These use the scale fields, not the control point, so they can differ from Bounds.
		/// </summary>
		public float MinX => center.x - scaleX / 2f;

		public float MaxX => center.x + scaleX / 2f;

		public float MinY => center.y - scaleY / 2f;

		public float MaxY => center.y + scaleY / 2f;

		/// <summary>
		/// Hands out a clone so that callers cannot change the cached path.
		/// </summary>
		public EWPath ShapeAsPath => (EWPath)Path.Clone();

		public void Scale(float aFactor, bool aRoot)
		{
		}

		public void ScaleAttributes(float aFactor, bool aRoot)
		{
		}

		public void SetBounds(EWRectangle aBounds)
		{
		}

		public void SetCenterRelativeControlPoint(EWImmutablePoint aPoint)
		{
		}

		public override void FlipHorizontal()
		{
		}

		public override void FlipVertical()
		{
		}

		public void SetPoints(int aSides)
		{
		}

		public void SetFactor(float aFactor)
		{
		}

		public override void DrawShape(EWCanvas aCanvas)
		{
		}

		public override void FillShape(EWCanvas aCanvas)
		{
		}

		/// <summary>
		/// Rebuilds the cached path from the current shape.
		/// </summary>
		private void CreatePath()
		{
		}

		private void PathInvalidated()
		{
		}

		protected override void MoveImpl(float x, float y)
		{
		}

		public override void Write(PersistenceOutput aOutput)
		{
		}

		public override void Read(PersistenceInput aInput)
		{
		}
	}
}
