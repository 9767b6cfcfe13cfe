/*
 * A UIButton built from an image, with write-only Pressed and Locked states, a LockChanged event
 * that carries a bool, a double-tap method exported to Objective-C, and drawing split into
 * pressed, background, image and ornament steps.
 */
using System;
using System.Drawing;
using IxdeRia.Graphics;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Views
{

	public class FunctionButton: UIButton
	{
		/// <summary>
		/// Colours come in pairs for the selected, sticky and pressed states, each as red, green,
		/// blue and alpha from 0 to 1, all fully opaque.
		/// </summary>
		public static readonly EWColor SELECTED_COLOR1 = new EWColor(0.6f, 0.961f, 0.082f, 1.0f);
		public static readonly EWColor SELECTED_COLOR2 = new EWColor(0.223f, 0.487f, 0.033f, 1.0f);
		public static readonly EWColor STICKY_COLOR1 = new EWColor(0.0f, 0.0f, 0.5f, 1.0f);
		public static readonly EWColor STICKY_COLOR2 = new EWColor(0.496f, 0.669f, 0.978f, 1.0f);
		public static readonly EWColor PRESSED_COLOR1 = new EWColor(1f, 0.6f, 0.600f, 1.0f);
		public static readonly EWColor PRESSED_COLOR2 = new EWColor(0.656f, 0.1f, 0.1f, 1.0f);

		private readonly UIImage buttonImage;
		private UIImage buttonPressedBackground;
		private bool pressed;
		private bool locked;
		private readonly UITapGestureRecognizer tapRecognizer;

		private Action<bool> lockChanged;

		public event Action<bool> LockChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		public FunctionButton(UIImage aImage)
		{
		}

		public bool Pressed
		{
			set
			{
			}
		}

		public bool Locked
		{
			set
			{
			}
		}

		/// <summary>
		/// The export gives the method the Objective-C selector "ButtonDoubleTapped", so a gesture
		/// recognizer can target it by that name.
		/// </summary>
		[Export("ButtonDoubleTapped")]
		public void ButtonDoubleTapped()
		{
		}

		public override void Draw(RectangleF rect)
		{
		}

		public void DrawPressed(CGContext aContext, RectangleF aRect)
		{
		}

		public void DrawBackgroundImage(CGContext aContext, RectangleF aRect)
		{
		}

		public void DrawImage(CGContext aContext, RectangleF aRect)
		{
		}

		/// <summary>
		/// Virtual, unlike the other draw steps, so a subclass can add its own mark.
		/// </summary>
		public virtual void DrawOrnament(CGContext aContext, RectangleF aRect)
		{
		}

		public override void TouchesBegan(NSSet touches, UIEvent evt)
		{
		}

		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
		}
	}
}
