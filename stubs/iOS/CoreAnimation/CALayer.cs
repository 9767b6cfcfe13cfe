// Stand-in for MonoTouch.CoreAnimation.CALayer and CAShapeLayer: a layer keeps its frame,
// sublayers, corner radius and shadow settings; SetNeedsDisplay has it draw into a fresh
// recording CGContext at once; RenderInContext draws it and its sublayers into a given one.
using System.Collections.Generic;
using System.Drawing;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;

namespace MonoTouch.CoreAnimation
{
	public class CALayer : NSObject
	{
		private readonly List<CALayer> sublayers = new List<CALayer>();

		public RectangleF Frame { get; set; }
		public float CornerRadius { get; set; }
		public SizeF ShadowOffset { get; set; }
		public float ShadowRadius { get; set; }
		public float ShadowOpacity { get; set; }
		public CGColor ShadowColor { get; set; }

		private CALayer SuperLayer { get; set; }

		public CALayer[] Sublayers { get { return sublayers.ToArray(); } }

		public void AddSublayer(CALayer aLayer)
		{
			aLayer.RemoveFromSuperLayer();
			sublayers.Add(aLayer);
			aLayer.SuperLayer = this;
		}

		public void RemoveFromSuperLayer()
		{
			if (SuperLayer == null)
				return;
			SuperLayer.sublayers.Remove(this);
			SuperLayer = null;
		}

		public virtual void DrawInContext(CGContext ctx) { }

		/// <summary>Draws the layer and its sublayers into ctx.</summary>
		public void RenderInContext(CGContext ctx)
		{
			DrawInContext(ctx);
			foreach (CALayer vLayer in Sublayers)
				vLayer.RenderInContext(ctx);
		}

		public void SetNeedsDisplay()
		{
			DrawInContext(new CGContext());
		}

		public void SetNeedsDisplayInRect(RectangleF aRect)
		{
			SetNeedsDisplay();
		}
	}

	public class CAShapeLayer : CALayer
	{
	}
}
