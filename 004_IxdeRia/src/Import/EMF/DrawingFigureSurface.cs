using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using IxdeRia.Core;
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
		private readonly Stack<EWAffineTransform> worldTransformStack;
		private EWPath currentPath;
		private PointS currentPoint;
		private EWPaint fillPaint;
		private PathFigure lastPathFigure;
		private EWLineCap lineCap;
		private EWLineJoin lineJoin;
		/// <summary>
		/// Cached combined transform; null means it must be rebuilt on the next read.
		/// </summary>
		private EWAffineTransform matrix;
		private EWAffineTransform scaleOnlyMatrix;
		private EWColor strokeColor;
		private float[] strokeDashPattern;
		private float strokeWidth;
		private EWAffineTransform worldTransform;
		/// <summary>
		/// True between BeginPath and EndPath, while drawing calls add to currentPath.
		/// </summary>
		private bool inPath;
		private PointS windowOrg;
		private PointS windowExt;
		private PointS viewportOrg;
		private PointS viewportExt;
		private const int MWT_IDENTITY = 1;
		private const int MWT_LEFTMULTIPLY = 2;
		private const int MWT_RIGHTMULTIPLY = 3;
		private const int MWT_SET = 4;
		public readonly static EWColor LTGRAY = EWColor.FromArgb(192, 192, 192);
		public readonly static EWColor GRAY = EWColor.FromArgb(128, 128, 128);
		public readonly static EWColor DKGRAY = EWColor.FromArgb(64, 64, 64);
		public DrawingFigureSurface(ParentFigure aDrawingFigure)
		{
			drawing = aDrawingFigure;
			pointStack = new Stack<PointS>();
			worldTransformStack = new Stack<EWAffineTransform>();
			// A device context starts with the black pen and the white brush.
			SelectStockObject(StockObjects.BLACK_PEN);
			SelectStockObject(StockObjects.WHITE_BRUSH);
		}

		/// <summary>
		/// The world transform is multiplied with the page mapping and the drawing's
		/// child-to-world matrix and the result is cached until it is reset to null.
		/// </summary>
		private EWAffineTransform Matrix
		{
			get
			{
				if (matrix == null) {
					if (worldTransform == null) {
						return (matrix = PageMatrix.Multiply(drawing.ChildToWorldMatrix()));
					}
					else {
						EWAffineTransform vMatrix = PageMatrix.Multiply(drawing.ChildToWorldMatrix());
						return (matrix = worldTransform.Multiply(vMatrix));
					}
				}
				else { return matrix;
				}
			}
		}

		private EWAffineTransform ScaleOnlyMatrix
		{
			get
			{
				// Same transform with the translation set to zero, for sizes that must scale but
				// must not move.
				if (scaleOnlyMatrix == null) {
					return scaleOnlyMatrix = Matrix.Clone().SetTranslation(0, 0);
				}
				else { return scaleOnlyMatrix;
				}
			}
		}

		/// <summary>
		/// Maps logical units to page units: the window origin goes to the viewport origin and,
		/// once both extents are set, the window extent to the viewport extent.
		/// </summary>
		private EWAffineTransform PageMatrix
		{
			get
			{
				float vScaleX = 1, vScaleY = 1;
				if (windowExt.X != 0 && windowExt.Y != 0 && viewportExt.X != 0 && viewportExt.Y != 0) {
					vScaleX = (float)viewportExt.X / windowExt.X;
					vScaleY = (float)viewportExt.Y / windowExt.Y;
				}
				return new EWAffineTransform(vScaleX, 0, 0, vScaleY, viewportOrg.X - windowOrg.X * vScaleX, viewportOrg.Y - windowOrg.Y * vScaleY);
			}
		}

		private float StrokeWidth
		{
			get
			{
				// Scales the pen width by the square root of the determinant's size. Example: a
				// matrix that scales by 2 on both axes has determinant 4, so a width of 1 becomes 2.
				return strokeWidth * (float)Math.Sqrt(Math.Abs(Matrix.Determinant));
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
			switch (aObject) {
			case StockObjects.WHITE_BRUSH: SelectBrush(new GDIBrush(0, EWColor.FromArgb(255, 255, 255))); break;
			case StockObjects.LTGRAY_BRUSH: SelectBrush(new GDIBrush(0, LTGRAY)); break;
			case StockObjects.GRAY_BRUSH: SelectBrush(new GDIBrush(0, GRAY)); break;
			case StockObjects.DKGRAY_BRUSH: SelectBrush(new GDIBrush(0, DKGRAY)); break;
			case StockObjects.BLACK_BRUSH: SelectBrush(new GDIBrush(0, EWColor.FromArgb(0, 0, 0))); break;
			case StockObjects.NULL_BRUSH: SelectBrush(new GDIBrush(GDIBrush.BS_NULL, null)); break;
			case StockObjects.WHITE_PEN: SelectPen(new GDIPen(0, 1, EWColor.FromArgb(255, 255, 255))); break;
			case StockObjects.BLACK_PEN: SelectPen(new GDIPen(0, 1, EWColor.FromArgb(0, 0, 0))); break;
			case StockObjects.NULL_PEN: SelectPen(new GDIPen(GDIPen.PS_NULL, 1, null)); break;
			}
		}

		/// <summary>
		/// Clears the cached matrices so the next read rebuilds them after a mapping or transform
		/// change.
		/// </summary>
		private void InvalidateMatrix()
		{
			matrix = null;
			scaleOnlyMatrix = null;
		}

		public override void SetViewportOrg(int x, int y)
		{
			viewportOrg = new PointS(x, y);
			InvalidateMatrix();
		}

		public override void SetWindowOrg(int x, int y)
		{
			windowOrg = new PointS(x, y);
			InvalidateMatrix();
		}

		public override void SetWindowExt(int w, int h)
		{
			windowExt = new PointS(w, h);
			InvalidateMatrix();
		}

		public override void SetViewportExt(int w, int h)
		{
			viewportExt = new PointS(w, h);
			InvalidateMatrix();
		}

		public override void RestoreDc(int aCount)
		{
			// A negative count goes back that many states; a positive one is the number of a state.
			int vPops = aCount < 0 ? -aCount : pointStack.Count - aCount + 1;
			for (int i = 0; i < vPops && pointStack.Count > 0; i++) {
				currentPoint = pointStack.Pop();
				worldTransform = worldTransformStack.Pop();
			}
			lastPathFigure = null;
			InvalidateMatrix();
		}

		public override void SaveDc()
		{
			pointStack.Push(currentPoint);
			worldTransformStack.Push(worldTransform);
		}

		public override void MoveTo(PointS aPoint)
		{
			currentPoint = aPoint;
			lastPathFigure = null;
			if (inPath) {
				StartPath(aPoint);
			}
		}

		public override void SelectObject(GDIObject obj)
		{
			if (obj is GDIPen) {
				SelectPen((GDIPen)obj);
			}
			else if (obj is GDIBrush) {
				SelectBrush((GDIBrush)obj);
			}
		}

		private void SelectBrush(GDIBrush aBrush)
		{
			fillPaint = aBrush.Style == GDIBrush.BS_NULL ? null : new EWPaint(aBrush.Color);
			lastPathFigure = null;
		}

		private void SelectPen(GDIPen aPen)
		{
			int vStyle = aPen.Style & GDIPen.PS_STYLE_MASK;
			strokeColor = vStyle == GDIPen.PS_NULL ? null : aPen.Color;
			// A width of 0 draws one unit wide.
			strokeWidth = Math.Max(1, aPen.Width);
			switch (vStyle) {
			case GDIPen.PS_DASH: strokeDashPattern = StandardLines.DASHED; break;
			case GDIPen.PS_DOT: strokeDashPattern = StandardLines.DOTTED; break;
			case GDIPen.PS_DASHDOT: strokeDashPattern = StandardLines.DASHED_DOT; break;
			case GDIPen.PS_DASHDOTDOT: strokeDashPattern = StandardLines.DASHED_DOT_DOT; break;
			default: strokeDashPattern = null; break;
			}
			switch (aPen.Style & GDIPen.PS_ENDCAP_MASK) {
			case GDIPen.PS_ENDCAP_SQUARE: lineCap = EWLineCap.SQUARE; break;
			case GDIPen.PS_ENDCAP_FLAT: lineCap = EWLineCap.BUTT; break;
			default: lineCap = EWLineCap.ROUND; break;
			}
			switch (aPen.Style & GDIPen.PS_JOIN_MASK) {
			case GDIPen.PS_JOIN_BEVEL: lineJoin = EWLineJoin.BEVEL; break;
			case GDIPen.PS_JOIN_MITER: lineJoin = EWLineJoin.MITER; break;
			default: lineJoin = EWLineJoin.ROUND; break;
			}
			lastPathFigure = null;
		}

		public override void LineTo(PointS aPoint)
		{
			PolylineTo(new PointS[] { aPoint });
		}

		public override void Ellipse(RectangleI aRect)
		{
			EWRectangle vBounds = Transform(aRect);
			if (inPath) {
				currentPath.ellipse(vBounds.x, vBounds.y, vBounds.width, vBounds.height);
			}
			else {
				AddFigure(new OvalFigure(vBounds.x, vBounds.y, vBounds.width, vBounds.height));
			}
		}

		public override void Rectangle(RectangleI aRect)
		{
			EWRectangle vBounds = Transform(aRect);
			if (inPath) {
				currentPath.AddRectangle(vBounds);
			}
			else {
				AddFigure(new RectangleFigure(vBounds.x, vBounds.y, vBounds.width, vBounds.height));
			}
		}

		public override void RoundRectangle(RectangleI aRect, PointS aSize)
		{
			EWRectangle vBounds = Transform(aRect);
			if (inPath) {
				currentPath.AddRectangle(vBounds);
			}
			else {
				// aSize is the width and height of the ellipse that rounds each corner.
				EWPoint vSize = new EWPoint(aSize.X, aSize.Y);
				ScaleOnlyMatrix.Transform(vSize);
				AddFigure(new RoundedRectangleFigure(vBounds.x, vBounds.y, vBounds.width, vBounds.height, Math.Abs(vSize.x) / 2));
			}
		}

		public override void Polygon(PointS[] points)
		{
			EWPath vPath = StartPath(points[0]);
			AppendPolylinePath(vPath, points[1..]);
			vPath.Close();
			if (!inPath) {
				AddFigure(new PathShapeFigure(vPath));
			}
		}

		public override void Polybezier(PointS[] points)
		{
			EWPath vPath = StartPath(points[0]);
			AppendBezierPath(vPath, points[1..]);
			if (!inPath) {
				AddFigure(new PathLineFigure(vPath));
			}
		}

		public override void PolybezierTo(PointS[] points)
		{
			EWPath vPath = ContinuedPath();
			AppendBezierPath(vPath, points);
			EndContinuedPath(vPath, points);
		}

		public override void Polyline(PointS[] points)
		{
			EWPath vPath = StartPath(points[0]);
			AppendPolylinePath(vPath, points[1..]);
			if (!inPath) {
				AddFigure(new PathLineFigure(vPath));
			}
		}

		public override void PolylineTo(PointS[] points)
		{
			EWPath vPath = ContinuedPath();
			AppendPolylinePath(vPath, points);
			EndContinuedPath(vPath, points);
		}

		/// <summary>
		/// Adds the given points to vPath as straight segments.
		/// </summary>
		private void AppendPolylinePath(EWPath vPath, PointS[] aPoints)
		{
			foreach (PointS vPoint in aPoints) {
				EWPoint vTo = Transform(vPoint);
				vPath.LineTo(vTo.x, vTo.y);
			}
		}

		/// <summary>
		/// Adds cubic curves to vPath, three points each: two control points and the end.
		/// </summary>
		private void AppendBezierPath(EWPath vPath, PointS[] aPoints)
		{
			for (int i = 0; i + 2 < aPoints.Length; i += 3) {
				EWPoint vControl1 = Transform(aPoints[i]), vControl2 = Transform(aPoints[i + 1]), vTo = Transform(aPoints[i + 2]);
				vPath.CurveTo(vControl1.x, vControl1.y, vControl2.x, vControl2.y, vTo.x, vTo.y);
			}
		}

		/// <summary>
		/// Inside a path bracket the current path with a new subpath begun at aPoint, else a new
		/// path begun there.
		/// </summary>
		private EWPath StartPath(PointS aPoint)
		{
			EWPath vPath = inPath ? currentPath : new EWPath();
			EWPoint vStart = Transform(aPoint);
			vPath.MoveTo(vStart.x, vStart.y);
			return vPath;
		}

		/// <summary>
		/// The path that drawing from the current point adds to: the current path inside a path
		/// bracket, the path of the figure the last such call made while nothing came between,
		/// else a new path begun at the current point.
		/// </summary>
		private EWPath ContinuedPath()
		{
			if (inPath) {
				if (currentPath.Count() == 0) {
					StartPath(currentPoint);
				}
				return currentPath;
			}
			return lastPathFigure != null ? lastPathFigure.Path : StartPath(currentPoint);
		}

		/// <summary>
		/// Moves the current point to the last of aPoints and, outside a path bracket, adds
		/// vPath as a figure or gives it back to the figure it came from.
		/// </summary>
		private void EndContinuedPath(EWPath vPath, PointS[] aPoints)
		{
			currentPoint = aPoints[aPoints.Length - 1];
			if (inPath) {
				return;
			}
			if (lastPathFigure != null) {
				lastPathFigure.SetPath(vPath, false);
			}
			else {
				PathLineFigure vFigure = new PathLineFigure(vPath);
				AddFigure(vFigure);
				lastPathFigure = vFigure;
			}
		}

		/// <summary>
		/// Styles aFigure with the present pen and brush and adds it to the drawing.
		/// </summary>
		private void AddFigure(Figure aFigure)
		{
			StyleFigure(aFigure);
			lastPathFigure = null;
			drawing.AddFigure(aFigure);
		}

		private EWPoint Transform(PointS aPoint)
		{
			EWPoint vPoint = new EWPoint(aPoint.X, aPoint.Y);
			Matrix.Transform(vPoint);
			return vPoint;
		}

		private EWRectangle Transform(RectangleI aRect)
		{
			return EWRectangle.ContainingPoints(Transform(new PointS(aRect.Left, aRect.Top)), Transform(new PointS(aRect.Right, aRect.Bottom)));
		}

		protected void StyleFigure(Figure aFigure)
		{
			// Lines are not filled, whatever brush is selected.
			if (aFigure is Filled && !(aFigure is PathLineFigure)) {
				StyleFilled((Filled)aFigure);
			}
			if (aFigure is Stroked) {
				StyleStroked((Stroked)aFigure);
			}
			if (aFigure is Textual) {
				StyleTextual((Textual)aFigure);
			}
		}

		protected void StyleFilled(Filled aFilled)
		{
			aFilled.FillVisible = fillPaint != null;
			if (fillPaint != null) {
				aFilled.FillPaint = fillPaint;
			}
		}

		protected void StyleStroked(Stroked aStroked)
		{
			aStroked.StrokeVisible = strokeColor != null;
			if (strokeColor != null) {
				aStroked.StrokeColor = strokeColor;
				aStroked.StrokeSize = StrokeWidth;
				aStroked.LineCap = lineCap;
				aStroked.LineJoin = lineJoin;
				aStroked.StrokeDashPattern = strokeDashPattern;
			}
		}

		protected void StyleTextual(Textual aTextual)
		{
			aTextual.FontName = FontName;
			aTextual.FontSize = FontSize;
		}

		public override void AbortPath()
		{
			currentPath = null;
			inPath = false;
		}

		public override void BeginPath()
		{
			currentPath = new EWPath();
			inPath = true;
		}

		public override void CloseFigure()
		{
			if (inPath) {
				currentPath.Close();
			}
		}

		public override void EndPath()
		{
			inPath = false;
		}

		public override void StrokeAndFillPath()
		{
			DrawPath();
		}

		public override void FillPath()
		{
			EWColor vStrokeColor = strokeColor;
			strokeColor = null;
			DrawPath();
			strokeColor = vStrokeColor;
		}

		public override void StrokePath()
		{
			EWPaint vFillPaint = fillPaint;
			fillPaint = null;
			DrawPath();
			fillPaint = vFillPaint;
		}

		/// <summary>
		/// Turns the current path into a figure using the present pen and brush.
		/// </summary>
		private void DrawPath()
		{
			if (currentPath != null && !inPath) {
				AddFigure(new PathShapeFigure(currentPath));
				currentPath = null;
			}
		}

		public override void ExtTextOut(int x, int y, string text, int flags, RectangleI clipRect, int[] adj)
		{
			DrawText(new PointS(x, y), text, clipRect.Right - clipRect.Left, clipRect.Bottom - clipRect.Top);
		}

		public override void ExtTextOutA(PointS point, string text, int flags, bool scale, int height, int width)
		{
			DrawText(point, text, width, height);
		}

		public override void ExtTextOutW(PointS point, string text, int flags, bool scale, int height, int width)
		{
			DrawText(point, text, width, height);
		}

		/// <summary>
		/// Adds the text as a rectangle figure with neither stroke nor fill, at aPoint with the
		/// given size in logical units.
		/// </summary>
		private void DrawText(PointS aPoint, string aText, int aWidth, int aHeight)
		{
			if (inPath) {
				return;
			}
			EWPoint vPoint = Transform(aPoint);
			EWPoint vSize = new EWPoint(aWidth, aHeight);
			ScaleOnlyMatrix.Transform(vSize);
			RectangleFigure vFigure = new RectangleFigure(vPoint.x, vPoint.y, Math.Abs(vSize.x), Math.Abs(vSize.y));
			AddFigure(vFigure);
			vFigure.FillVisible = false;
			vFigure.StrokeVisible = false;
			vFigure.TextContent = aText;
		}

		public override void SetWorldTransform(float m11, float m12, float m21, float m22, float dx, float dy)
		{
			worldTransform = new EWAffineTransform(m11, m12, m21, m22, dx, dy);
			InvalidateMatrix();
		}

		public override void ModifyWorldTransform(float m11, float m12, float m21, float m22, float dx, float dy, int mode)
		{
			EWAffineTransform vTransform = new EWAffineTransform(m11, m12, m21, m22, dx, dy);
			EWAffineTransform vWorld = worldTransform ?? new EWAffineTransform();
			switch (mode) {
			case MWT_IDENTITY: worldTransform = null; break;
			case MWT_LEFTMULTIPLY: worldTransform = vTransform.Multiply(vWorld); break;
			case MWT_RIGHTMULTIPLY: worldTransform = vWorld.Multiply(vTransform); break;
			case MWT_SET: worldTransform = vTransform; break;
			}
			InvalidateMatrix();
		}
	}
}
