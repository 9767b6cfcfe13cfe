using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Core.Collections;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Import.Metafile;

namespace IxdeRia.Import.EMF
{
	/// <summary>
	/// Surface that turns metafile drawing calls into figures added to a parent figure.
	/// </summary>
	public class DrawingFigureSurface : GDISurface
	{

		private readonly ParentFigure drawing;
		/// <summary>
		/// Points saved by SaveDc and put back by RestoreDc.
		/// </summary>
		private readonly Stack<PointS> pointStack;
		/// <summary>
		/// World transforms saved by SaveDc and put back by RestoreDc.
		/// </summary>
		private readonly Stack<EWMatrix> worldTransformStack;
		private EWPath currentPath;
		private PointS currentPoint;
		private EWPaint fillPaint;
		private PathFigure lastPathFigure;
		private EWLineCap lineCap;
		private EWLineJoin lineJoin;
		/// <summary>
		/// Cached combined transform; null means it must be rebuilt on the next read.
		/// </summary>
		private EWMatrix matrix;
		private EWMatrix scaleOnlyMatrix;
		private EWColor strokeColor;
		private float[] strokeDashPattern;
		private float strokeWidth;
		private EWMatrix worldTransform;
		public readonly static EWColor LTGRAY;
		public readonly static EWColor GRAY;
		public readonly static EWColor DKGRAY;
		public DrawingFigureSurface(ParentFigure aDrawingFigure)
		{
		}

		/// <summary>
		/// The world transform is multiplied with the drawing's child-to-world matrix and the
		/// result is cached until it is reset to null.
		/// </summary>
		private EWMatrix Matrix
		{
			get
			{
				if (matrix == null) {
					if (worldTransform == null) {
						return (matrix = drawing.ChildToWorldMatrix());
					}
					else {
						EWMatrix vMatrix = drawing.ChildToWorldMatrix();
						return (matrix = worldTransform.Multiply(vMatrix));
					}
				}
				else { return matrix;
				}
			}
		}

		private EWMatrix ScaleOnlyMatrix
		{
			get
			{
				// Same transform with the translation set to zero, for sizes that must scale but
				// must not move.
				if (scaleOnlyMatrix == null) {
					// Before the full matrix has been built this falls back to a new EWMatrix.
					if (matrix == null) {
						return scaleOnlyMatrix = new EWMatrix();
					}
					return scaleOnlyMatrix = matrix.Clone().SetTranslation(0, 0);
				}
				else { return scaleOnlyMatrix;
				}
			}
		}

		private float StrokeWidth
		{
			get
			{
				// Scales the pen width by the determinant. Example: a matrix that scales by 2 on
				// both axes has determinant 4, so a width of 1 becomes 4.
				return strokeWidth * Matrix.Determinant;
			}
		}

		private float FontSize
		{
			get
			{
				// Font settings are fixed values: 40 in size, angle 0, Arial.
				return 40;
			}
		}

		private float FontAngle
		{
			get
			{
				return 0;
			}
		}

		private string FontName
		{
			get
			{
				return "Arial";
			}
		}

		public override void SelectStockObject(int aObject)
		{
		}

		/// <summary>
		/// Clears the cached matrices so the next read rebuilds them after a mapping or transform
		/// change.
		/// </summary>
		private void InvalidateMatrix()
		{
		}

		public override void SetViewportOrg(int x, int y)
		{
		}

		public override void SetWindowOrg(int x, int y)
		{
		}

		public override void SetWindowExt(int w, int h)
		{
		}

		public override void SetViewportExt(int w, int h)
		{
		}

		public override void RestoreDc(int aCount)
		{
		}

		public override void SaveDc()
		{
		}

		public override void MoveTo(PointS aPoint)
		{
		}

		public override void SelectObject(GDIObject obj)
		{
		}

		private void SelectBrush(GDIBrush aBrush)
		{
		}

		private void SelectPen(GDIPen aPen)
		{
		}

		public override void LineTo(PointS aPoint)
		{
		}

		public override void Ellipse(RectangleI aRect)
		{
		}

		public override void Rectangle(RectangleI aRect)
		{
		}

		public override void RoundRectangle(RectangleI aRect, PointS aSize)
		{
		}

		public override void Polygon(PointS[] points)
		{
		}

		public override void Polybezier(PointS[] points)
		{
		}

		public override void PolybezierTo(PointS[] points)
		{
		}

		public override void Polyline(PointS[] points)
		{
		}

		public override void PolylineTo(PointS[] points)
		{
		}

		/// <summary>
		/// Adds the given points to vPath as straight segments.
		/// </summary>
		private void AppendPolylinePath(EWPath vPath, PointS[] aPoints)
		{
		}

		protected void StyleFigure(Figure aFigure)
		{
		}

		protected void StyleFilled(Filled aFilled)
		{
		}

		protected void StyleStroked(Stroked aStroked)
		{
		}

		protected void StyleTextual(Textual aTextual)
		{
		}

		public override void AbortPath()
		{
		}

		public override void BeginPath()
		{
		}

		public override void CloseFigure()
		{
		}

		public override void EndPath()
		{
		}

		public override void StrokeAndFillPath()
		{
		}

		public override void FillPath()
		{
		}

		public override void StrokePath()
		{
		}

		/// <summary>
		/// Turns the current path into a figure using the present pen and brush.
		/// </summary>
		private void DrawPath()
		{
		}

		public override void ExtTextOut(int x, int y, string text, int flags, RectangleI clipRect, int[] adj)
		{
		}

		public override void ExtTextOutA(PointS point, string text, int flags, bool scale, int height, int width)
		{
		}

		public override void ExtTextOutW(PointS point, string text, int flags, bool scale, int height, int width)
		{
		}

		public override void SetWorldTransform(float m11, float m12, float m21, float m22, float dx, float dy)
		{
		}

		public override void ModifyWorldTransform(float m11, float m12, float m21, float m22, float dx, float dy, int mode)
		{
		}
	}
}
