/*
 * A titled overlay for editing one float value: a label with the title and the action's name sits
 * over an increment-and-edit control, which is laid out right under it, refreshed from the
 * drawings browser's drawing view, and told to end any text edit before the overlay hides.
 */
using System;
using System.Drawing;
using IxdeRia.Core;
using Meltetix.MonoTouch.Overlays;
using Meltetix.TouchDraw.Browser;
using MonoTouch.UIKit;
using Meltetix.Menus;

namespace Meltetix.TouchDraw.Editor.Overlays
{
	public class AdjustValueOverlay: AbstractOverlayView
	{
		private UILabel label;
		private AbstractIncrementAndEditOverlay adjuster;

		public AdjustValueOverlay(RectangleF aRectangle, string aTitle, string aAction1Title,
		                          Meltetix.Actions.ValueAction<float> aAction1, Func<float> aIncrement1,
		                          IncrementType aType1)
			: base(aRectangle)
		{
			NativeView = this;
			label = new UILabel(new RectangleF(0, 0, aRectangle.Width, 20)) { Text = aTitle + " " + aAction1Title };
			AddIfNotPresent(label);
			Initialize(aAction1, aIncrement1, aType1);
		}

		/// <summary>
		/// Hiding the overlay ends an edit of its field first.
		/// </summary>
		public override bool Hidden
		{
			set
			{
				if (value)
					EnsureResigned();
				base.Hidden = value;
			}
		}

		public UIView NativeView
		{
			get;
			private set;
		}

		public override void LayoutSubviews()
		{
			// The control keeps its own size; only its top moves to the label's bottom, 20 below
			// the overlay's top.
			adjuster.Frame = new RectangleF(0, label.Frame.Bottom, adjuster.Frame.Width, adjuster.Frame.Height);
		}

		protected void Initialize(Meltetix.Actions.ValueAction<float> aAction1, Func<float> aIncrement1,
		                          IncrementType aType1)
		{
			adjuster = new IncrementAndEditFloatOverlay(aAction1, aIncrement1, aType1);
			AddIfNotPresent(adjuster);
		}

		public void Update(object context)
		{
			// Reads the drawing view through the app's root controller, which must be a
			// DrawingsViewController or the cast throws.
			adjuster.Update(((DrawingsViewController) MonoTouch.AppContext.Instance.RootController).TouchDrawView);
		}

		public void EnsureResigned()
		{
			if (adjuster != null)
				adjuster.EnsureResigned();
		}
	}
}
