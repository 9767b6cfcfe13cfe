using System;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Handles;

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

		/// <summary>
		/// A new star has five points whose inner corners lie halfway to the centre.
		/// </summary>
		public StarFigure()
		{
			center = new EWPoint();
			controlPoint = new EWPoint();
			points = 5;
			factor = 0.5f;
		}

		public override EWImmutablePoint Center
		{
			get
			{
				return new EWPoint(center);
			}
			set
			{
				Move(value.x - center.x, value.y - center.y);
			}
		}

		/// <summary>
		/// Half of scaleX. With scaleX 10, the radius is 5.
		/// </summary>
		public float Radius => scaleX / 2f;

		public int Points
		{
			get
			{
				return points;
			}
			set
			{
				SetPoints(value);
			}
		}

		/// <summary>
		/// How far the inner corners lie from the centre, as a part of the radius.
		/// </summary>
		public float Factor
		{
			get
			{
				return factor;
			}
			set
			{
				SetFactor(value);
			}
		}

		protected EWPath Path
		{
			get
			{
				if (path == null)
				{
					CreatePath();
				}
				return path;
			}
		}

		/// <summary>
		/// Point 0 is the centre, point 1 the tip the control point stands on.
		/// </summary>
		public EWImmutablePoint GetPoint(int aPointNumber)
		{
			return aPointNumber == 0 ? new EWPoint(center) : new EWPoint(controlPoint);
		}

		public override bool ContainsPoint(EWImmutablePoint aPoint)
		{
			return PathHitTest.Contains(Path, aPoint, StrokeSize / 2f, true);
		}

		/// <summary>
		/// A handle on the tip, one on the inner corner that sets the factor, and the bounds
		/// handles.
		/// </summary>
		protected override Handle[] CreateHandles()
		{
			Handle[] vHandles = new Handle[10];
			SizeableFromBoundsHandleFactory.CreateHandles(this, vHandles, 2);
			vHandles[0] = new SizeableFromCenterHandle(this, 1);
			vHandles[1] = new StarFactorHandle(this);
			return vHandles;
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

		/// <summary>
		/// Scales the radius; a star scaled along with its group (not aRoot) also has its centre
		/// scaled.
		/// </summary>
		public void Scale(float aFactor, bool aRoot)
		{
			float vOrigX = controlPoint.x - center.x, vOrigY = controlPoint.y - center.y;
			if (!aRoot)
			{
				center.SetLocation(center.x * aFactor, center.y * aFactor);
			}
			SetCenterRelativeControlPoint(new EWPoint(vOrigX * aFactor, vOrigY * aFactor));
			ScaleAttributes(aFactor, aRoot);
		}

		public void ScaleAttributes(float aFactor, bool aRoot)
		{
			StrokeSize = StrokeSize * aFactor;
		}

		/// <summary>
		/// The star fills the largest square centred in aBounds, with its first tip at the top.
		/// </summary>
		public void SetBounds(EWRectangle aBounds)
		{
			SetCenterAndTip(new EWPoint(aBounds.CenterX, aBounds.CenterY), controlPoint);
			SetCenterRelativeControlPoint(new EWPoint(0, -Math.Min(Math.Abs(aBounds.width), Math.Abs(aBounds.height)) / 2f));
		}

		/// <summary>
		/// Puts the centre and the tip at the given points; undo puts both back.
		/// </summary>
		private void SetCenterAndTip(EWImmutablePoint aCenter, EWImmutablePoint aTip)
		{
			EWPoint vCenter = new EWPoint(center), vTip = new EWPoint(controlPoint);
			this.RegisterUndo(t => t.SetCenterAndTip(vCenter, vTip));
			center.SetLocation(aCenter.x, aCenter.y);
			controlPoint.SetLocation(aTip.x, aTip.y);
			scaleX = scaleY = 2 * controlPoint.GetDistanceTo(center);
			PathInvalidated();
		}

		/// <summary>
		/// Moves the tip to aPoint, given relative to the centre; undo puts it back.
		/// </summary>
		public void SetCenterRelativeControlPoint(EWImmutablePoint aPoint)
		{
			EWPoint vOrig = new EWPoint(controlPoint.x - center.x, controlPoint.y - center.y);
			this.RegisterUndo(t => t.SetCenterRelativeControlPoint(vOrig));
			controlPoint.SetLocation(center.x + aPoint.x, center.y + aPoint.y);
			scaleX = scaleY = 2 * controlPoint.GetDistanceTo(center);
			PathInvalidated();
		}

		/// <summary>
		/// Mirrors the tip about the vertical line through the centre; undo flips back.
		/// </summary>
		public override void FlipHorizontal()
		{
			this.RegisterUndo(t => t.FlipHorizontal());
			controlPoint.SetLocation(2 * center.x - controlPoint.x, controlPoint.y);
			PathInvalidated();
		}

		public override void FlipVertical()
		{
			this.RegisterUndo(t => t.FlipVertical());
			controlPoint.SetLocation(controlPoint.x, 2 * center.y - controlPoint.y);
			PathInvalidated();
		}

		public void SetPoints(int aSides)
		{
			int vOrig = points;
			this.RegisterUndo(t => t.SetPoints(vOrig));
			points = aSides;
			PathInvalidated();
		}

		public void SetFactor(float aFactor)
		{
			float vOrig = factor;
			this.RegisterUndo(t => t.SetFactor(vOrig));
			factor = aFactor;
			PathInvalidated();
		}

		public override void DrawShape(EWCanvas aCanvas)
		{
			aCanvas.DrawPath(Path);
		}

		public override void FillShape(EWCanvas aCanvas)
		{
			aCanvas.FillPath(Path);
		}

		/// <summary>
		/// Rebuilds the cached path from the current shape: the tips on the circle through the
		/// control point, starting at it, and between them the inner corners at factor times the
		/// radius.
		/// </summary>
		private void CreatePath()
		{
			path = new EWPath();
			float vRadius = controlPoint.GetDistanceTo(center);
			double vStart = Math.Atan2(controlPoint.y - center.y, controlPoint.x - center.x);
			int vCorners = Math.Max(points, 2) * 2;
			for (int i = 0; i < vCorners; i++)
			{
				double vAngle = vStart + 2 * Math.PI * i / vCorners;
				float vDistance = i % 2 == 0 ? vRadius : vRadius * factor;
				float vX = center.x + (float)(vDistance * Math.Cos(vAngle)), vY = center.y + (float)(vDistance * Math.Sin(vAngle));
				if (i == 0)
				{
					path.MoveTo(vX, vY);
				}
				else
				{
					path.LineTo(vX, vY);
				}
			}
			path.Close();
		}

		private void PathInvalidated()
		{
			path = null;
			Changed();
		}

		protected override void MoveImpl(float x, float y)
		{
			center.Move(x, y);
			controlPoint.Move(x, y);
			PathInvalidated();
		}

		public override void Write(PersistenceOutput aOutput)
		{
			base.Write(aOutput);
			aOutput.Write("cx", center.x);
			aOutput.Write("cy", center.y);
			aOutput.Write("px", controlPoint.x);
			aOutput.Write("py", controlPoint.y);
			aOutput.Write("points", points);
			aOutput.Write("factor", factor);
		}

		public override void Read(PersistenceInput aInput)
		{
			base.Read(aInput);
			center.SetLocation(aInput.Float("cx"), aInput.Float("cy"));
			controlPoint.SetLocation(aInput.Float("px"), aInput.Float("py"));
			points = aInput.Int("points");
			factor = aInput.Float("factor");
			scaleX = scaleY = 2 * controlPoint.GetDistanceTo(center);
			path = null;
		}
	}
}
