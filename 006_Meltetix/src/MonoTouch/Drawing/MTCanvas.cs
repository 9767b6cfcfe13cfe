/*
 * Draws figures through CoreGraphics. Stroke methods build a path on the context and stroke it.
 * Fill methods pass a shape-building action to Fill, which picks no fill, a plain fill or a
 * clipped gradient from the current paint. The fill paint and font live in a State object, while
 * the stroke settings live in the base class and the context. SaveState pushes a copy of the State
 * together with the base's stroke values and saves the context. RestoreState pops both, so the two
 * calls must come in pairs. Several setters are accepted and do nothing.
 */
namespace Meltetix.MonoTouch.Drawing {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using IxdeRia.Graphics;
	using IxdeRia.Graphics.Paths;
	using Meltetix.MonoTouch.Views;
	using global::MonoTouch.CoreGraphics;
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The canvas figures draw on in a view: each call goes to the CGContext the view draws into
	/// (set Context before drawing). The context keeps transform, colours, line style, shadow and
	/// clip; the canvas keeps the fill paint and the font, saved and restored with them. Angles
	/// are in degrees; a gradient fill is drawn clipped to the shape.
	/// </summary>
	public class MTCanvas : EWCanvas {
		/// <summary>
		/// The per-save canvas settings. MemberwiseClone makes a shallow copy, so a saved copy
		/// shares its paint and colour objects with the live state.
		/// </summary>
		private class State {
			public EWPaint FillPaint;
			public PointF FillStart;
			public PointF FillEnd;
			public PointF FillFocus;
			public EWColor FontColor = new EWColor();
			public string FontName = "Helvetica";
			public float FontSize = 12;
			/// <summary>
			/// These three fields are filled only at SaveState, from the base class, so they hold a
			/// snapshot for RestoreState rather than live values.
			/// </summary>
			public float StrokeSize;
			public float MiterLimit;
			public EWColor StrokeColor;

			public State Copy() {
				return (State) MemberwiseClone();
			}
		}

		/// <summary>
		/// Holds one entry per SaveState. A RestoreState with no matching save pops an empty stack,
		/// which throws.
		/// </summary>
		private readonly Stack<State> savedStates = new Stack<State>();
		private State state = new State();
		/// <summary>
		/// Read only by DrawString, together with showTextInPanAndZoom, to decide whether text is
		/// skipped.
		/// </summary>
		private bool inPanOrZoom;
		private bool showTextInPanAndZoom = true;

		/// <summary>
		/// Must be set before any drawing call or setter that touches the context, since those
		/// dereference it directly.
		/// </summary>
		public CGContext Context { get; set; }

		public override bool PixelShifted { set {} }
		public override bool InPanOrZoom { set { inPanOrZoom = value; } }
		public override bool ShowTextInPanAndZoom { set { showTextInPanAndZoom = value; } }
		public override bool InMoveOrResize { set {} }
		public override EWStrokeLocation StrokeLocation { set {} }
		public override bool LimitStrokeScaling { set {} }
		public override float StrokeLimit { set {} }

		/// <summary>
		/// The base keeps the value for the getter and for SaveState, and the context gets it as
		/// the line width.
		/// </summary>
		public override float StrokeSize {
			get { return base.StrokeSize; }
			set {
				base.StrokeSize = value;
				Context.SetLineWidth(value);
			}
		}

		public override float MiterLimit {
			get { return base.MiterLimit; }
			set {
				base.MiterLimit = value;
				Context.SetMiterLimit(value);
			}
		}

		public override EWColor StrokeColor {
			get { return base.StrokeColor; }
			set {
				base.StrokeColor = value;
				// Colour channels are divided by 255 into CoreGraphics' 0–1 range. For example,
				// 255 becomes 1.0 and 51 becomes 0.2.
				Context.SetStrokeColor(value.R / 255f, value.G / 255f, value.B / 255f, value.A / 255f);
			}
		}

		/// <summary>
		/// The enum value is cast straight to the CoreGraphics enum, so the two numberings must
		/// match. The same holds for the join and blend-mode casts.
		/// </summary>
		public override EWLineCap StrokeLineCap { set { Context.SetLineCap((CGLineCap) value); } }
		public override EWLineJoin StrokeLineJoin { set { Context.SetLineJoin((CGLineJoin) value); } }
		public override float Alpha { set { Context.SetAlpha(value); } }
		public override EWBlendMode BlendMode { set { Context.SetBlendMode((CGBlendMode) value); } }
		public override bool Antialias { set { Context.SetShouldAntialias(value); } }

		/// <summary>
		/// A plain colour becomes the fill paint with every gradient point at the origin.
		/// </summary>
		public override EWColor FillColor { set { SetFillPaint(value, 0, 0, 0, 0, 0, 0); } }
		public override EWColor FontColor { set { state.FontColor = value; } }
		public override string FontName { set { state.FontName = value; } }
		public override float FontSize { set { state.FontSize = value; } }

		public override void SetToSystemFont() {
			state.FontName = "Helvetica";
		}

		public override void SetToBoldSystemFont() {
			state.FontName = "Helvetica-Bold";
		}

		/// <summary>
		/// Adds both the whole canvas bounds and the rectangle, then clips with the even-odd rule,
		/// leaving the area inside the bounds but outside the rectangle. Min and max put the
		/// corners in order, so (50, 40, 10, 20) gives the rectangle from (10, 20) to (50, 40).
		/// </summary>
		public override void SubtractFromClip(float x1, float y1, float x2, float y2) {
			Context.AddRect(new RectangleF(Bounds.x, Bounds.y, Bounds.width, Bounds.height));
			Context.AddRect(RectangleF.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2)));
			Context.EOClip();
		}

		public override void DrawLine(float x1, float y1, float x2, float y2) {
			Context.MoveTo(x1, y1);
			Context.AddLineToPoint(x2, y2);
			Context.StrokePath();
		}

		public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle) {
			AddArc(x, y, width, height, startAngle, endAngle);
			Context.StrokePath();
		}

		public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle) {
			// Passing the shape as an action lets Fill skip adding it when there is nothing to
			// fill.
			Fill(() => AddArc(x, y, width, height, startAngle, endAngle));
		}

		public override void DrawOval(float x, float y, float width, float height) {
			Context.AddEllipseInRect(new RectangleF(x, y, width, height));
			Context.StrokePath();
		}

		public override void FillOval(float x, float y, float width, float height) {
			Fill(() => Context.AddEllipseInRect(new RectangleF(x, y, width, height)));
		}

		public override void DrawRectangle(float x, float y, float width, float height) {
			Context.StrokeRect(new RectangleF(x, y, width, height));
		}

		public override void FillRectangle(float x, float y, float width, float height) {
			Fill(() => Context.AddRect(new RectangleF(x, y, width, height)));
		}

		public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius) {
			AddRoundedRectangle(x, y, width, height, cornerRadius);
			Context.StrokePath();
		}

		public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius) {
			Fill(() => AddRoundedRectangle(x, y, width, height, cornerRadius));
		}

		public override void DrawPath(EWPath path) {
			AddPath(path);
			Context.StrokePath();
		}

		public override void FillPath(EWPath path) {
			Fill(() => AddPath(path));
		}

		public override void DrawImage(EWImage image, float x, float y, float width, float height) {
			// Blank images draw nothing. Other images have their data decoded into a new UIImage
			// on every call.
			if (image.IsBlank) return;
			Context.DrawImage(new RectangleF(x, y, width, height), UIImage.LoadFromData(NSData.FromArray(image.ImageData)).CGImage);
		}

		/// <summary>
		/// Text is left out while panning or zooming unless it is to be shown then.
		/// </summary>
		public override void DrawString(string value, float x, float y, EWHorizontalAlignment horizontalAlignment) {
			if (inPanOrZoom && !showTextInPanAndZoom) return;
			// The width is measured with the system font at the state's size, not with the state's
			// font name, so aligned text in another font is placed by the system font's width. For
			// example, a width of 40 centred at x = 100 starts the text at 80.
			float vWidth = new NSString(value).StringSize(UIFont.SystemFontOfSize(state.FontSize)).Width;
			if (horizontalAlignment == EWHorizontalAlignment.CENTER) x -= vWidth / 2;
			else if (horizontalAlignment == EWHorizontalAlignment.RIGHT) x -= vWidth;
			EWColor vColor = state.FontColor;
			// The text is painted in the fill colour, so the fill colour is set to the font colour
			// here. ApplyFillColor puts the paint's colour back afterwards, so later fills do not
			// come out in the font colour.
			Context.SetFillColor(vColor.R / 255f, vColor.G / 255f, vColor.B / 255f, vColor.A / 255f);
			Context.SelectFont(state.FontName, state.FontSize, CGTextEncoding.MacRoman);
			Context.ShowTextAtPoint(x, y, value);
			ApplyFillColor();
		}

		/// <summary>
		/// One line of text a row, placed in the box less the margin as the alignments say.
		/// </summary>
		public override void DrawString(string value, float margin, float x, float y, float width, float height,
		                                EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment,
		                                EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS) {
			// Lines are split on '\n', and each is drawn by the single-line DrawString, which also
			// does the horizontal shift.
			string[] vLines = value.Split('\n');
			float vLineHeight = state.FontSize * 1.2f;
			float vTop = y + margin;
			// The space left after both margins and all the lines. For height 100, margin 5, two
			// lines and font size 10 it is 100 − 10 − 24 = 66, so MIDDLE moves the top down by 33.
			// If the text does not fit, this is negative and the text starts above the box.
			float vFree = height - 2 * margin - vLines.Length * vLineHeight;
			if (verticalAlignment == EWVerticalAlignment.MIDDLE) vTop += vFree / 2;
			else if (verticalAlignment == EWVerticalAlignment.BOTTOM) vTop += vFree;
			// This is the anchor the single-line DrawString aligns to: the box centre, the right
			// edge less the margin, or the left edge plus the margin.
			float vX = horizontalAlignment == EWHorizontalAlignment.CENTER ? x + width / 2
				: horizontalAlignment == EWHorizontalAlignment.RIGHT ? x + width - margin : x + margin;
			// Line i has its baseline at top + (i + 1) × size + i × 0.2 × size. At size 10 the
			// baselines fall at 10, 22 and 34, each 1.2 × size apart.
			for (int i = 0; i < vLines.Length; i++)
				DrawString(vLines[i], vX, vTop + (i + 1) * state.FontSize + i * (vLineHeight - state.FontSize), horizontalAlignment);
		}

		public override void DrawString(EWPath path, string value, float margin, EWHorizontalAlignment horizontalAlignment,
		                                EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS) {
			// Text along a path is laid out in the path's bounding box.
			EWRectangle vBounds = path.Bounds;
			DrawString(value, margin, vBounds.x, vBounds.y, vBounds.width, vBounds.height, horizontalAlignment, verticalAlignment, textFlow);
		}

		public override void Rotate(float degrees, float x, float y) {
			// Rotates about (x, y) by moving that point to the origin, rotating, and moving back.
			Context.TranslateCTM(x, y);
			Rotate(degrees);
			Context.TranslateCTM(-x, -y);
		}

		public override void Rotate(float degrees) {
			Context.ConcatCTM(CGAffineTransform.MakeRotation(Radians(degrees)));
		}

		public override void Scale(float aXFactor, float aYFactor) {
			Context.ScaleCTM(aXFactor, aYFactor);
		}

		public override void Translate(float tx, float ty) {
			Context.TranslateCTM(tx, ty);
		}

		/// <summary>
		/// A gradient runs from (x1, y1) to (x2, y2), a radial one about (fx, fy); a colour paint
		/// fills plainly.
		/// </summary>
		public override void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy) {
			// The points are kept for Fill. ApplyFillColor sets the context's fill colour right
			// away when the paint has a colour.
			state.FillPaint = aPaint;
			state.FillStart = new PointF(x1, y1);
			state.FillEnd = new PointF(x2, y2);
			state.FillFocus = new PointF(fx, fy);
			ApplyFillColor();
		}

		public override void SaveState() {
			// The stroke settings are kept by the base class, not the State, so they are copied in
			// before the push to be restored with it.
			state.StrokeSize = base.StrokeSize;
			state.MiterLimit = base.MiterLimit;
			state.StrokeColor = base.StrokeColor;
			savedStates.Push(state.Copy());
			// Saves the context after the push. RestoreState pops and restores in the same
			// pairing.
			Context.SaveState();
		}

		public override void RestoreState() {
			state = savedStates.Pop();
			base.StrokeSize = state.StrokeSize;
			base.MiterLimit = state.MiterLimit;
			base.StrokeColor = state.StrokeColor;
			Context.RestoreState();
		}

		public override void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom) {
			// Offset and blur are multiplied by the zoom, so an offset of (2, 3) at zoom 2 becomes
			// (4, 6).
			Context.SetShadowWithColor(new SizeF(aOffset.Width * aZoom, aOffset.Height * aZoom), aBlur * aZoom,
			                           new CGColor(aColor.R / 255f, aColor.G / 255f, aColor.B / 255f, aColor.A / 255f));
		}

		/// <summary>
		/// The pattern is in stroke widths; null or empty draws solid lines.
		/// </summary>
		public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize) {
			// For example, a pattern of {2, 1} at stroke size 3 gives dashes of {6, 3}. The dash
			// phase is always 0.
			float[] vLengths = (aPattern ?? new float[0]).Select(vLength => vLength * aStrokeSize).ToArray();
			Context.SetLineDash(0, vLengths, vLengths.Length);
		}

		public override void StartFigure(object aFigure) {}

		public override void EndFigure() {}

		/// <summary>
		/// For example, 90 degrees becomes π/2.
		/// </summary>
		private static float Radians(float aDegrees) {
			return (float) (aDegrees * Math.PI / 180);
		}

		private void ApplyFillColor() {
			// A missing paint, or a paint with no colour, leaves the context's fill colour as it
			// was.
			EWColor vColor = state.FillPaint == null ? null : state.FillPaint.Color;
			if (vColor != null) Context.SetFillColor(vColor.R / 255f, vColor.G / 255f, vColor.B / 255f, vColor.A / 255f);
		}

		/// <summary>
		/// Fills the shape the action adds with the fill paint: nothing for a null paint, the
		/// gradient through a clip for a gradient. A radial gradient's radii are fractions of the
		/// gradient line's length.
		/// </summary>
		private void Fill(Action aAddShape) {
			EWPaint vPaint = state.FillPaint;
			// Returns before the shape is added, so nothing is left in the context's path.
			if (vPaint == null || vPaint.PaintType == EWPaintType.PAINT_TYPE_NULL) return;
			aAddShape();
			if (vPaint.PaintType != EWPaintType.PAINT_TYPE_GRADIENT) {
				// Every paint other than a gradient fills with the context fill colour that
				// ApplyFillColor set.
				Context.DrawPath(CGPathDrawingMode.Fill);
				return;
			}
			EWGradientPaint vGradient = vPaint as EWGradientPaint;
			EWPaintStop[] vStops = MTGradientStopEditor.StopsOf(vPaint);
			// Each stop gives one location and four colour components, flattened in the same order
			// as the stops.
			float[] vLocations = vStops.Select(vStop => vStop.Offset).ToArray();
			float[] vComponents = vStops.Select(vStop => vStop.Color).SelectMany(vColor => new[] { vColor.R / 255f, vColor.G / 255f, vColor.B / 255f, vColor.A / 255f }).ToArray();
			Context.SaveState();
			// Clipping consumes the current path. The save and restore around it remove the clip
			// once the gradient is drawn.
			Context.Clip();
			CGGradient vCGGradient = new CGGradient(CGColorSpace.CreateDeviceRGB(), vComponents, vLocations);
			// The colour runs on past both ends, so the whole shape is covered even beyond the
			// gradient's ends.
			CGGradientDrawingOptions vOptions = CGGradientDrawingOptions.DrawsBeforeStartLocation | CGGradientDrawingOptions.DrawsAfterEndLocation;
			// A gradient is drawn radial only when it is an EWGradientPaint with a positive
			// EndRadius, centred on the focus point. For example, a line from (0, 0) to (30, 40)
			// has length 50, so an EndRadius of 0.5 gives a radius of 25. Otherwise the gradient
			// is linear from start to end.
			if (vGradient != null && vGradient.EndRadius > 0) {
				float vLength = (float) Math.Sqrt(Math.Pow(state.FillEnd.X - state.FillStart.X, 2) + Math.Pow(state.FillEnd.Y - state.FillStart.Y, 2));
				Context.DrawRadialGradient(vCGGradient, state.FillFocus, vGradient.StartRadius * vLength, state.FillFocus, vGradient.EndRadius * vLength, vOptions);
			} else {
				Context.DrawLinearGradient(vCGGradient, state.FillStart, state.FillEnd, vOptions);
			}
			Context.RestoreState();
		}

		/// <summary>
		/// The arc of the ellipse in the box, drawn on a unit circle scaled to the box.
		/// </summary>
		private void AddArc(float x, float y, float width, float height, float startAngle, float endAngle) {
			// Path points are fixed in user space as they are added, so the arc keeps its
			// elliptical shape when the transform is restored, while the CTM goes back to what it
			// was.
			Context.SaveState();
			Context.TranslateCTM(x + width / 2, y + height / 2);
			Context.ScaleCTM(width / 2, height / 2);
			Context.AddArc(0, 0, 1, Radians(startAngle), Radians(endAngle), false);
			Context.RestoreState();
		}

		private void AddRoundedRectangle(float x, float y, float width, float height, float aRadius) {
			// The radius is clamped to half the shorter side. For example, a 100 × 40 box with a
			// radius of 30 uses 20.
			float r = Math.Min(aRadius, Math.Min(width, height) / 2);
			float vHalfPi = (float) (Math.PI / 2);
			// Starts just right of the top-left corner and goes around through four quarter arcs.
			// AddArc joins each arc to the current point with a straight line, which draws the
			// straight sides.
			Context.MoveTo(x + r, y);
			Context.AddArc(x + width - r, y + r, r, -vHalfPi, 0, false);
			Context.AddArc(x + width - r, y + height - r, r, 0, vHalfPi, false);
			Context.AddArc(x + r, y + height - r, r, vHalfPi, 2 * vHalfPi, false);
			Context.AddArc(x + r, y + r, r, 2 * vHalfPi, 3 * vHalfPi, false);
			Context.ClosePath();
		}

		private void AddPath(EWPath aPath) {
			float[] vCoords = new float[6];
			// Copies the path's move, line, cubic and close segments onto the context's current
			// path.
			for (PathIterator vIterator = aPath.GetPathIterator(); !vIterator.IsDone; vIterator.Next()) {
				switch (vIterator.GetCurrentSegment(vCoords)) {
					case PathIterator.SEG_MOVETO:
						Context.MoveTo(vCoords[0], vCoords[1]);
						break;
					case PathIterator.SEG_LINETO:
						Context.AddLineToPoint(vCoords[0], vCoords[1]);
						break;
					case PathIterator.SEG_CUBICTO:
						Context.AddCurveToPoint(vCoords[0], vCoords[1], vCoords[2], vCoords[3], vCoords[4], vCoords[5]);
						break;
					case PathIterator.SEG_CLOSE:
						Context.ClosePath();
						break;
				}
			}
		}
	}
}
