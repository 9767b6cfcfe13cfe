// Stand-in for MonoTouch.UIKit.UIResponder, UIView and UIWindow: views keep their frame, bounds,
// subviews, superview, layer and flags. SetNeedsLayout and SetNeedsDisplay post one
// LayoutSubviews or Draw (into a recording CGContext) onto the main-thread queue; a frame of
// another size or a new superview asks for layout. Touches a view does not handle go on to its
// next responder (its controller, else its superview), as UIKit's responder chain does.
// Animations apply at once.
using System;
using System.Collections.Generic;
using System.Drawing;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIResponder : NSObject
	{
		/// <summary>Where touches this responder does not handle go next.</summary>
		public virtual UIResponder NextResponder { get { return null; } }

		public virtual void TouchesBegan(NSSet touches, UIEvent evt) { if (NextResponder != null) NextResponder.TouchesBegan(touches, evt); }
		public virtual void TouchesMoved(NSSet touches, UIEvent evt) { if (NextResponder != null) NextResponder.TouchesMoved(touches, evt); }
		public virtual void TouchesEnded(NSSet touches, UIEvent evt) { if (NextResponder != null) NextResponder.TouchesEnded(touches, evt); }
		public virtual void TouchesCancelled(NSSet touches, UIEvent evt) { if (NextResponder != null) NextResponder.TouchesCancelled(touches, evt); }

		public virtual bool BecomeFirstResponder() { return true; }
		public virtual bool ResignFirstResponder() { return true; }
	}

	public class UIView : UIResponder
	{
		private RectangleF frame;
		private RectangleF bounds;
		private readonly List<UIView> subviews = new List<UIView>();
		private CALayer layer;
		private bool needsLayout;
		private bool needsDisplay;

		public UIView() : this(RectangleF.Empty) { }

		public UIView(RectangleF aFrame)
		{
			frame = aFrame;
			bounds = new RectangleF(PointF.Empty, aFrame.Size);
			UserInteractionEnabled = true;
		}

		public virtual RectangleF Frame
		{
			get { return frame; }
			set {
				bool vResized = value.Size != frame.Size;
				frame = value;
				bounds.Size = value.Size;
				if (vResized)
					SetNeedsLayout();
			}
		}

		/// <summary>The origin is the scroll offset of the content.</summary>
		public RectangleF Bounds
		{
			get { return bounds; }
			set {
				PointF vCenter = Center;
				bool vResized = value.Size != bounds.Size;
				bounds = value;
				frame = new RectangleF(vCenter.X - value.Width / 2, vCenter.Y - value.Height / 2, value.Width, value.Height);
				if (vResized)
					SetNeedsLayout();
			}
		}

		public PointF Center
		{
			get { return new PointF(frame.X + frame.Width / 2, frame.Y + frame.Height / 2); }
			set { frame.Location = new PointF(value.X - frame.Width / 2, value.Y - frame.Height / 2); }
		}

		public virtual bool Hidden { get; set; }
		public UIColor BackgroundColor { get; set; }
		public UIViewAutoresizing AutoresizingMask { get; set; }
		public bool ClipsToBounds { get; set; }
		public bool AutoresizesSubviews { get; set; } = true;
		public bool UserInteractionEnabled { get; set; }
		public bool IsAccessibilityElement { get; set; }

		public CALayer Layer { get { return layer ?? (layer = new CALayer()); } }

		public UIView Superview { get; private set; }

		public UIView[] Subviews { get { return subviews.ToArray(); } }

		public UIWindow Window
		{
			get {
				UIView vView = this;
				while (vView != null && !(vView is UIWindow))
					vView = vView.Superview;
				return (UIWindow)vView;
			}
		}

		public void AddSubview(UIView aView)
		{
			aView.RemoveFromSuperview();
			subviews.Add(aView);
			aView.Superview = this;
			aView.SetNeedsLayout();
		}

		public void Add(UIView aView) { AddSubview(aView); }

		public void AddGestureRecognizer(UIGestureRecognizer aRecognizer) { }

		public void RemoveFromSuperview()
		{
			if (Superview == null)
				return;
			Superview.subviews.Remove(this);
			Superview = null;
		}

		/// <summary>The title or text the screen print shows for this view.</summary>
		internal virtual string ScreenText { get { return null; } }

		public virtual void LayoutSubviews() { }

		public void SetNeedsLayout()
		{
			if (needsLayout)
				return;
			needsLayout = true;
			MainThreadQueue.Post(LayoutIfNeeded);
		}

		internal void LayoutIfNeeded()
		{
			if (!needsLayout)
				return;
			needsLayout = false;
			LayoutSubviews();
		}

		public virtual void Draw(RectangleF rect) { }

		public void SetNeedsDisplay()
		{
			SetNeedsDisplayInRect(bounds);
		}

		/// <summary>Posts one Draw of the whole bounds into a fresh recording CGContext.</summary>
		public void SetNeedsDisplayInRect(RectangleF aRect)
		{
			if (needsDisplay)
				return;
			needsDisplay = true;
			MainThreadQueue.Post(() => {
				needsDisplay = false;
				UIGraphics.PushContext(new CGContext());
				try {
					Draw(bounds);
				} finally {
					UIGraphics.PopContext();
				}
			});
		}

		public virtual SizeF SizeThatFits(SizeF aSize) { return frame.Size; }

		public void SizeToFit()
		{
			Frame = new RectangleF(frame.Location, SizeThatFits(frame.Size));
		}

		/// <summary>Maps a point of this view's coordinates into aView's (null: the window's).</summary>
		internal PointF ConvertPointToView(PointF aPoint, UIView aView)
		{
			PointF vInWindow = ToWindow(aPoint);
			if (aView == null)
				return vInWindow;
			PointF vOrigin = aView.ToWindow(PointF.Empty);
			return new PointF(vInWindow.X - vOrigin.X, vInWindow.Y - vOrigin.Y);
		}

		private PointF ToWindow(PointF aPoint)
		{
			for (UIView vView = this; vView != null && !(vView is UIWindow); vView = vView.Superview)
				aPoint = new PointF(aPoint.X - vView.bounds.X + vView.frame.X, aPoint.Y - vView.bounds.Y + vView.frame.Y);
			return aPoint;
		}

		/// <summary>The controller whose view this is, else the superview.</summary>
		public override UIResponder NextResponder { get { return (UIResponder)ViewController ?? Superview; } }

		internal UIViewController ViewController { get; set; }

		public static bool AnimationsEnabled { get; set; } = true;

		public static void BeginAnimations(string aAnimationId) { }

		public static void SetAnimationDuration(double aDuration) { }

		public static void CommitAnimations() { }

		public static void Animate(double aDuration, double aDelay, UIViewAnimationOptions aOptions, Action aAnimation, Action aCompletion)
		{
			aAnimation();
			if (aCompletion != null)
				aCompletion();
		}
	}

	public class UIWindow : UIView
	{
		private UIViewController rootViewController;

		public UIWindow(RectangleF aFrame) : base(aFrame) { }

		/// <summary>The root controller's view fills the window.</summary>
		public UIViewController RootViewController
		{
			get { return rootViewController; }
			set {
				if (rootViewController != null)
					rootViewController.View.RemoveFromSuperview();
				rootViewController = value;
				if (value == null)
					return;
				value.View.Frame = Bounds;
				value.ViewWillAppear(false);
				AddSubview(value.View);
				value.ViewDidAppear(false);
			}
		}

		public void MakeKeyAndVisible()
		{
			Hidden = false;
			UIApplication.SharedApplication.KeyWindow = this;
		}
	}
}
