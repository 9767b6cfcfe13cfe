// Stand-in for MonoTouch.CoreGraphics: CGContext records what is drawn, one line a call in Calls
// (for example "MoveTo(1, 2)"), with no rasteriser; CGColor keeps RGBA components, CGImage its
// size and encoded bytes (PNG or JPEG, size read from the header; an image rendered from a
// context keeps what was drawn and is a blank PNG of its size), CGBitmapContext a pixel buffer
// that drawing leaves blank, CGAffineTransform its six
// numbers, CGGradient its stops; CGColorSpace and CGPath are types only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace MonoTouch.CoreGraphics
{
	public enum CGPathDrawingMode { Fill, EOFill, Stroke, FillStroke, EOFillStroke }

	public enum CGTextEncoding { FontSpecific, MacRoman }

	public enum CGLineCap { Butt, Round, Square }

	public enum CGLineJoin { Miter, Round, Bevel }

	public enum CGBlendMode
	{
		Normal, Multiply, Screen, Overlay, Darken, Lighten, ColorDodge, ColorBurn, SoftLight, HardLight,
		Difference, Exclusion, Hue, Saturation, Color, Luminosity
	}

	public class CGContext : IDisposable
	{
		private readonly List<string> calls = new List<string>();

		/// <summary>Every call made on the context, in order.</summary>
		public IReadOnlyList<string> Calls { get { return calls; } }

		private void Record(string aName, params object[] aArguments)
		{
			calls.Add(aName + "(" + string.Join(", ", aArguments.Select(vArgument =>
				vArgument is float[] vArray ? "[" + string.Join(", ", vArray.Select(vValue => vValue.ToString(CultureInfo.InvariantCulture))) + "]"
				: Convert.ToString(vArgument, CultureInfo.InvariantCulture))) + ")");
		}

		public void SetFillColor(CGColor aColor) { Record("SetFillColor", aColor); }
		public void SetFillColor(float aRed, float aGreen, float aBlue, float aAlpha) { Record("SetFillColor", aRed, aGreen, aBlue, aAlpha); }
		public void SetFillColor(float[] aComponents) { Record("SetFillColor", aComponents); }
		public void SetStrokeColor(CGColor aColor) { Record("SetStrokeColor", aColor); }
		public void SetStrokeColor(float aRed, float aGreen, float aBlue, float aAlpha) { Record("SetStrokeColor", aRed, aGreen, aBlue, aAlpha); }
		public void SetLineWidth(float aWidth) { Record("SetLineWidth", aWidth); }
		public void SetLineDash(float aPhase, float[] aLengths, int aCount) { Record("SetLineDash", aPhase, aLengths.Take(aCount).ToArray()); }
		public void SetLineCap(CGLineCap aCap) { Record("SetLineCap", aCap); }
		public void SetLineJoin(CGLineJoin aJoin) { Record("SetLineJoin", aJoin); }
		public void SetMiterLimit(float aLimit) { Record("SetMiterLimit", aLimit); }
		public void SetAlpha(float aAlpha) { Record("SetAlpha", aAlpha); }
		public void SetBlendMode(CGBlendMode aMode) { Record("SetBlendMode", aMode); }
		public void SetShouldAntialias(bool aAntialias) { Record("SetShouldAntialias", aAntialias); }
		public void SetShadowWithColor(SizeF aOffset, float aBlur, CGColor aColor) { Record("SetShadowWithColor", aOffset, aBlur, aColor); }
		public void SaveState() { Record("SaveState"); }
		public void RestoreState() { Record("RestoreState"); }

		public void MoveTo(float aX, float aY) { Record("MoveTo", aX, aY); }
		public void AddLineToPoint(float aX, float aY) { Record("AddLineToPoint", aX, aY); }
		public void AddCurveToPoint(float aCp1X, float aCp1Y, float aCp2X, float aCp2Y, float aX, float aY) { Record("AddCurveToPoint", aCp1X, aCp1Y, aCp2X, aCp2Y, aX, aY); }
		public void AddArc(float aX, float aY, float aRadius, float aStartAngle, float aEndAngle, bool aClockwise) { Record("AddArc", aX, aY, aRadius, aStartAngle, aEndAngle, aClockwise); }
		public void AddEllipseInRect(RectangleF aRect) { Record("AddEllipseInRect", aRect); }
		public void AddRect(RectangleF aRect) { Record("AddRect", aRect); }
		public void ClosePath() { Record("ClosePath"); }
		public void Clip() { Record("Clip"); }
		public void EOClip() { Record("EOClip"); }

		public void StrokePath() { Record("StrokePath"); }
		public void DrawPath(CGPathDrawingMode aMode) { Record("DrawPath", aMode); }
		public void FillRect(RectangleF aRect) { Record("FillRect", aRect); }
		public void StrokeRect(RectangleF aRect) { Record("StrokeRect", aRect); }
		public void FillEllipseInRect(RectangleF aRect) { Record("FillEllipseInRect", aRect); }
		public void DrawImage(RectangleF aRect, CGImage aImage) { Record("DrawImage", aRect, aImage); }
		public void DrawLinearGradient(CGGradient aGradient, PointF aStart, PointF aEnd, CGGradientDrawingOptions aOptions) { Record("DrawLinearGradient", aGradient, aStart, aEnd); }
		public void DrawRadialGradient(CGGradient aGradient, PointF aStartCenter, float aStartRadius, PointF aEndCenter, float aEndRadius, CGGradientDrawingOptions aOptions) { Record("DrawRadialGradient", aGradient, aStartCenter, aStartRadius, aEndCenter, aEndRadius); }

		public void ConcatCTM(CGAffineTransform aTransform) { Record("ConcatCTM", aTransform); }
		public void TranslateCTM(float aX, float aY) { Record("TranslateCTM", aX, aY); }
		public void ScaleCTM(float aX, float aY) { Record("ScaleCTM", aX, aY); }

		public void SelectFont(string aName, float aSize, CGTextEncoding aEncoding) { Record("SelectFont", aName, aSize, aEncoding); }
		public void ShowTextAtPoint(float aX, float aY, string aText) { Record("ShowTextAtPoint", aX, aY, aText); }
		public CGAffineTransform TextMatrix { set { Record("TextMatrix", value); } }

		public void Dispose() { }
	}

	public enum CGImageAlphaInfo { None, PremultipliedLast, PremultipliedFirst, Last, First, NoneSkipLast, NoneSkipFirst }

	/// <summary>A context over a pixel buffer; with no rasteriser, drawing leaves the buffer as it is and is only recorded.</summary>
	public class CGBitmapContext : CGContext
	{
		public CGBitmapContext(byte[] aData, int aWidth, int aHeight, int aBitsPerComponent, int aBytesPerRow, CGColorSpace aColorSpace, CGImageAlphaInfo aAlphaInfo)
		{
		}
	}

	public class CGColor
	{
		private readonly float[] components;

		public CGColor(float aRed, float aGreen, float aBlue, float aAlpha) { components = new[] { aRed, aGreen, aBlue, aAlpha }; }

		public override string ToString()
		{
			return "rgba(" + string.Join(", ", components.Select(vValue => vValue.ToString(CultureInfo.InvariantCulture))) + ")";
		}
	}

	public struct CGAffineTransform
	{
		public float xx, yx, xy, yy, x0, y0;

		public CGAffineTransform(float aXX, float aYX, float aXY, float aYY, float aX0, float aY0)
		{
			xx = aXX; yx = aYX; xy = aXY; yy = aYY; x0 = aX0; y0 = aY0;
		}

		public static CGAffineTransform MakeTranslation(float aX, float aY) { return new CGAffineTransform(1, 0, 0, 1, aX, aY); }

		public static CGAffineTransform MakeRotation(float aAngle)
		{
			float vCos = (float)Math.Cos(aAngle), vSin = (float)Math.Sin(aAngle);
			return new CGAffineTransform(vCos, vSin, -vSin, vCos, 0, 0);
		}

		public override string ToString()
		{
			return string.Join(" ", new[] { xx, yx, xy, yy, x0, y0 }.Select(vValue => vValue.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public class CGColorSpace
	{
		public static CGColorSpace CreateDeviceRGB() { return new CGColorSpace(); }
	}

	[Flags]
	public enum CGGradientDrawingOptions { DrawsBeforeStartLocation = 1, DrawsAfterEndLocation = 2 }

	/// <summary>Keeps its colour components (RGBA per stop) and their locations.</summary>
	public class CGGradient
	{
		private readonly float[] components;
		private readonly float[] locations;

		public CGGradient(CGColorSpace aColorSpace, float[] aComponents, float[] aLocations)
		{
			components = aComponents;
			locations = aLocations;
		}

		public override string ToString()
		{
			return "gradient(" + string.Join("; ", locations.Select((vLocation, i) => vLocation.ToString(CultureInfo.InvariantCulture) + " "
				+ string.Join(" ", components.Skip(4 * i).Take(4).Select(vValue => vValue.ToString(CultureInfo.InvariantCulture))))) + ")";
		}
	}

	public class CGPath
	{
	}

	public class CGImage
	{
		private CGImage(int aWidth, int aHeight, byte[] aEncoded) { Width = aWidth; Height = aHeight; Encoded = aEncoded; }

		internal int Width { get; private set; }
		internal int Height { get; private set; }

		/// <summary>The image file's bytes.</summary>
		internal byte[] Encoded { get; private set; }

		/// <summary>What was drawn into the context the image was rendered from; empty for a loaded image.</summary>
		internal IReadOnlyList<string> Drawn { get; private set; } = new string[0];

		/// <summary>The image of a context drawn aWidth x aHeight: a blank PNG that carries the drawn calls.</summary>
		internal static CGImage FromDrawing(int aWidth, int aHeight, IReadOnlyList<string> aDrawn)
		{
			return new CGImage(aWidth, aHeight, ImageFiles.Png(aWidth, aHeight, string.Join("\n", aDrawn))) { Drawn = aDrawn };
		}

		/// <summary>The image as PNG or JPEG bytes: its own when they are of that kind, else a blank file of its size.</summary>
		internal byte[] Encode(bool aJpeg)
		{
			bool vIsJpeg = Encoded.Length > 1 && Encoded[0] == 0xFF && Encoded[1] == 0xD8;
			bool vIsPng = Encoded.Length > 1 && Encoded[0] == 0x89 && Encoded[1] == (byte)'P';
			if (aJpeg ? vIsJpeg : vIsPng)
				return Encoded;
			string vText = string.Join("\n", Drawn);
			return aJpeg ? ImageFiles.Jpeg(Width, Height, vText) : ImageFiles.Png(Width, Height, vText);
		}

		/// <summary>Reads the size from a PNG or JPEG header (0 x 0 for other data).</summary>
		internal static CGImage FromEncoded(byte[] aBytes)
		{
			if (aBytes.Length >= 24 && aBytes[0] == 0x89 && aBytes[1] == (byte)'P')
				return new CGImage(BigEndian(aBytes, 16, 4), BigEndian(aBytes, 20, 4), aBytes);
			for (int i = 2; aBytes.Length > 1 && aBytes[0] == 0xFF && aBytes[1] == 0xD8 && i + 9 < aBytes.Length; i += 2 + BigEndian(aBytes, i + 2, 2)) {
				if (aBytes[i] != 0xFF)
					break;
				if (aBytes[i + 1] >= 0xC0 && aBytes[i + 1] <= 0xC3)
					return new CGImage(BigEndian(aBytes, i + 7, 2), BigEndian(aBytes, i + 5, 2), aBytes);
			}
			return new CGImage(0, 0, aBytes);
		}

		private static int BigEndian(byte[] aBytes, int aOffset, int aCount)
		{
			int vValue = 0;
			for (int i = 0; i < aCount; i++)
				vValue = (vValue << 8) | aBytes[aOffset + i];
			return vValue;
		}

		public override string ToString() { return "image " + Width + "x" + Height; }
	}
}
