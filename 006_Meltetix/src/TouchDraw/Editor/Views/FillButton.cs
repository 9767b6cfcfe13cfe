/*
 * A UIButton subclass for the fill paint, built on a drawing view; it keeps a SetFillPaintAction
 * and an MTPaintView, overrides Draw and LayoutSubviews, and offers a write-only FillPaint
 * property.
 */
using System.Drawing;
using IxdeRia.Actions.Fill;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using Meltetix.MonoTouch.Views;
using MonoTouch.UIKit;
using IxdeRia.Actions.Canvas;

namespace Meltetix.TouchDraw.Editor.Views
{
	public class FillButton: UIButton
	{
		private const float BUTTON_WIDTH = 26;
		private DrawingView dv;
		private SetFillPaintAction fillPaintAction;
		private MTPaintView paintView;

		public FillButton(DrawingView aDV)
		{
		}

		public EWPaint FillPaint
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

		public override void LayoutSubviews()
		{
		}
	}
}
