namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// The drawing operations the metafile records call, in logical units. A surface keeps the
	/// device context state: the selected pen and brush, the current point, the path, the
	/// mapping and the world transform.
	/// </summary>
	public abstract class GDISurface
	{
		/// <summary>
		/// aObject is a stock object handle from StockObjects.
		/// </summary>
		public abstract void SelectStockObject(int aObject);

		public abstract void SelectObject(GDIObject obj);

		public abstract void SetViewportOrg(int x, int y);

		public abstract void SetWindowOrg(int x, int y);

		public abstract void SetWindowExt(int w, int h);

		public abstract void SetViewportExt(int w, int h);

		public abstract void SaveDc();

		/// <summary>
		/// A negative aCount goes back that many saved states; a positive one names a saved state
		/// by its number, counted from 1.
		/// </summary>
		public abstract void RestoreDc(int aCount);

		public abstract void SetWorldTransform(float m11, float m12, float m21, float m22, float dx, float dy);

		/// <summary>
		/// aMode: 1 resets to identity, 2 multiplies on the left, 3 on the right, 4 sets.
		/// </summary>
		public abstract void ModifyWorldTransform(float m11, float m12, float m21, float m22, float dx, float dy, int mode);

		public abstract void MoveTo(PointS aPoint);

		public abstract void LineTo(PointS aPoint);

		public abstract void Rectangle(RectangleI aRect);

		public abstract void RoundRectangle(RectangleI aRect, PointS aSize);

		public abstract void Ellipse(RectangleI aRect);

		public abstract void Polygon(PointS[] points);

		public abstract void Polyline(PointS[] points);

		public abstract void PolylineTo(PointS[] points);

		public abstract void Polybezier(PointS[] points);

		public abstract void PolybezierTo(PointS[] points);

		public abstract void BeginPath();

		public abstract void EndPath();

		public abstract void AbortPath();

		public abstract void CloseFigure();

		public abstract void FillPath();

		public abstract void StrokePath();

		public abstract void StrokeAndFillPath();

		public abstract void ExtTextOut(int x, int y, string text, int flags, RectangleI clipRect, int[] adj);

		public abstract void ExtTextOutA(PointS point, string text, int flags, bool scale, int height, int width);

		public abstract void ExtTextOutW(PointS point, string text, int flags, bool scale, int height, int width);
	}
}
