namespace IxdeRia.Graphics
{
    public static class RectanglePaintLocator
    {
        /// <summary>
        /// Extension method called as canvas.SetFillPaint(paint, rect); it forwards to the canvas's
        /// seven-float overload.
        /// </summary>
        public static void SetFillPaint(this EWCanvas target, EWPaint paint, EWRectangle rect)
        {
            EWPointDouble p1 = paint.GetRelativeX1Y1();
            EWPointDouble p2 = paint.GetRelativeX2Y2();
            EWPointDouble fp = paint.GetRelativeFocusXFocusY();

            // Calc px, py, fx, fy
            double px = rect.x + p1.x * rect.width;
            double py = rect.y + p1.y * rect.height;
            double fx = rect.x + fp.x * rect.width;
            double fy = rect.y + fp.y * rect.height;

            // Transform the paint: (x1, y1, x2, y2, fx, fy) => (px, py, px2, py2, fx, fy);
            double px2 = rect.x + p2.x * rect.width;
            double py2 = rect.y + p2.y * rect.height;
            target.SetFillPaint(paint, (float)px, (float)py, (float)px2, (float)py2, (float)fx, (float)fy);
        }
    }
}
