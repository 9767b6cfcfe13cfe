using System;
using System.Drawing;
using Meltetix.Asynchronous;
using IxdeRia.Core;
using Meltetix.MonoTouch.Fonts;
using Meltetix.MonoTouch.Touch;
using Meltetix.Parameter.Core;
using MonoTouch.UIKit;
using Meltetix.Menus;

namespace Meltetix.TouchDraw.Editor.Overlays
{
	public class AdjustValueOverlay: AbstractOverlayView
	{
		private UILabel label;
		private AbstractIncrementAndEditOverlay xAdjuster;

		/// <summary>
		/// Built for one adjustable value: its action, increment source and increment type.
		/// </summary>
		public AdjustValueOverlay(RectangleF aRectangle, string aTitle, string aAction1Title,
		                          Meltetix.Actions.ValueAction<float> aAction1, Func<float> aIncrement1,
		                          IncrementType aType1)
			: base(aRectangle)
		{
		}

		public override bool Hidden
		{
			set
			{
			}
		}

		public UIView NativeView
		{
			get;
			private set;
		}

		public override void LayoutSubviews()
		{
		}

		protected void Initialize(Meltetix.Actions.ValueAction<float> aAction1, Func<float> aIncrement1,
		                          IncrementType aType1)
		{
		}

		public void Update(object context)
		{
		}

		/// <summary>
		/// Call before hiding the overlay so any editor it holds gives up first responder.
		/// </summary>
		public void EnsureResigned()
		{
		}
	}
}
