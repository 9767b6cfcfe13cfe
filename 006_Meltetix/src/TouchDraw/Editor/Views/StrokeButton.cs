/*
 * A UIButton subclass for the stroke colour, built on a drawing view; it keeps a
 * SetStrokeColorAction and a colour that starts at red, green and blue 0, with width constants of
 * 26 and 8.
 */
using System.Drawing;
using IxdeRia.Actions.Stroke;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;
using IxdeRia.Actions.Canvas;

namespace Meltetix.TouchDraw.Editor.Views
{
	public class StrokeButton: UIButton
	{
		private const float BUTTON_WIDTH = 26;
		private const float STROKE_WIDTH = 8;
		private DrawingView dv;
		private EWColor strokeColor = new EWColor(0, 0, 0);
		private SetStrokeColorAction strokeColorAction;

		public StrokeButton(DrawingView aDV)
		{
		}

		public EWColor StrokeColor
		{
			set
			{
			}
		}

		private void HandleDrawingViewEvent(DrawingView aFigure, DrawingViewEvent aEventArgs)
		{
		}

		public override void Draw(RectangleF rect)
		{
		}
	}
}
