using System;
using System.Drawing;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// The editor's drawing on screen: it draws its drawing view delegate onto the view and hands
	/// a finger's touches to it, and so to the active tool.
	/// </summary>
	public class TDDrawingView : UIView, NativeDrawingView
	{
		/// <summary>
		/// The delegate of the tablet's drawing view.
		/// </summary>
		private class MTDrawingViewDelegate : TDDrawingViewDelegate
		{
			public MTDrawingViewDelegate(NativeDrawingView aNativeView) : base(aNativeView)
			{
			}
		}

		private readonly MTCanvas canvas = new MTCanvas();
		private readonly TDDrawingViewDelegate drawingView;
		private bool inDraw;

		public TDDrawingView(RectangleF aFrame) : base(aFrame)
		{
			drawingView = new MTDrawingViewDelegate(this);
			drawingView.ShouldFillBackground = true;
			drawingView.SelectionChanged += aView => TextSelection = null;
		}

		/// <summary>
		/// The text chosen for copying while no figure is selected; choosing figures drops it.
		/// </summary>
		public string TextSelection { get; private set; }

		/// <summary>
		/// Chooses all the text of the drawing, a line for each figure that shows text.
		/// </summary>
		public void TextEditSelectAll()
		{
			TextSelection = string.Join("\n", drawingView.Drawing.AllFigures.OfType<Textual>().Select(vFigure => vFigure.TextContent).Where(vText => !string.IsNullOrEmpty(vText)));
		}

		/// <summary>
		/// The point of the drawing under a point of the view.
		/// </summary>
		public PointF TranslatePointFromSurfareToDrawing(PointF aPoint)
		{
			EWPoint vPoint = drawingView.RectTransformMapping.InverseTransformPoint(aPoint.X, aPoint.Y);
			return new PointF(vPoint.x, vPoint.y);
		}

		public TDDrawingViewDelegate DrawingView {
			get { return drawingView; }
		}

		/// <summary>
		/// The editor the view belongs to.
		/// </summary>
		public TDDrawingEditorController Controller { get; set; }

		public object NativeView {
			get { return this; }
		}

		EWCanvas NativeDrawingView.Canvas {
			get { return canvas; }
		}

		EWRectangle NativeDrawingView.Bounds {
			get { return new EWRectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height); }
		}

		/// <summary>
		/// A redraw asked for while the view draws (a figure that draws its image asks for one)
		/// is the one in progress.
		/// </summary>
		void NativeDrawingView.SetNeedsDisplay()
		{
			if (!inDraw)
				SetNeedsDisplay();
		}

		public void ScrollBy(float dx, float dy)
		{
			drawingView.ScrollView(dx, dy);
		}

		public override void Draw(RectangleF rect)
		{
			if (drawingView.Drawing == null)
				return;
			canvas.Context = UIGraphics.GetCurrentContext();
			inDraw = true;
			try {
				drawingView.Draw(new EWRectangle(rect.X, rect.Y, rect.Width, rect.Height));
			} finally {
				inDraw = false;
			}
		}

		public override void TouchesBegan(NSSet touches, UIEvent evt)
		{
			drawingView.StartInteraction(PointsOf(touches));
		}

		public override void TouchesMoved(NSSet touches, UIEvent evt)
		{
			drawingView.DragInteraction(PointsOf(touches));
		}

		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			drawingView.EndInteraction(PointsOf(touches), 1, true);
		}

		public override void TouchesCancelled(NSSet touches, UIEvent evt)
		{
			drawingView.CancelInteraction();
		}

		/// <summary>
		/// Where the fingers are, in the view's coordinates.
		/// </summary>
		private EWPoint[] PointsOf(NSSet aTouches)
		{
			return aTouches.ToArray<UITouch>().Select(vTouch => vTouch.LocationInView(this)).Select(vPoint => new EWPoint(vPoint.X, vPoint.Y)).ToArray();
		}
	}
}
