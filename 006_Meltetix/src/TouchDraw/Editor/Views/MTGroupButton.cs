/*
 * Toolbar button that stacks several child buttons and shows one at a time. Releasing the shown
 * child moves to the next, tells the selection listeners, and keeps child and group states in step
 * in both directions. Generic buttons are wrapped in native ones whose taps drive the generic
 * button's state.
 */
namespace Meltetix.TouchDraw.Editor.Views {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.CoreGraphics;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using Meltetix.TouchDraw.Editor.Toolbar;

	/// <summary>
	/// Tells which child of a group button came to show.
	/// </summary>
	public delegate void GroupItemSelected(MTGroupButton aGroup, MTToolbarButton aButton);

	public class MTGroupButton : AbstractToolbarButton, ToolbarGroupButton {
		/// <summary>
		/// Native buttons, drawn and cycled; genericButtons holds the wrapped generic buttons in
		/// the order they were added.
		/// </summary>
		private readonly List<MTToolbarButton> buttons = new List<MTToolbarButton>();
		private readonly List<ToolbarButton> genericButtons = new List<ToolbarButton>();
		/// <summary>
		/// Grey at 70% opacity, used as the mask while the group is pressed.
		/// </summary>
		private readonly float[] shadowColor = { 0.333f, 0.333f, 0.333f, 0.7f };
		/// <summary>
		/// Index of the child now shown, starting at the first one added.
		/// </summary>
		private int index = 0;
		/// <summary>
		/// When true, the next cycle skips the listeners once and clears the flag.
		/// </summary>
		private bool inSet;
		/// <summary>
		/// Starts as an empty handler so it can be invoked without a null check.
		/// </summary>
		private GroupItemSelected groupItemSelected = (g, o) => { };

		public MTGroupButton() {}

		public List<MTToolbarButton> NativeButtons {
			get { return buttons; }
		}

		public IEnumerable<ToolbarButton> Buttons {
			get { return genericButtons; }
		}

		public int Count {
			get { return buttons.Count; }
		}

		public IEnumerator<ToolbarButton> GetEnumerator() {
			return genericButtons.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		public override bool IsDefault {
			get { return true; }
		}

		public override string ButtonId {
			// Joins the shown child's id with this group's hash code, so two groups showing the
			// same child report different ids; at least one button must have been added.
			get { return String.Format("{0}-{1}", buttons[index].ButtonId, GetHashCode()); }
		}

		public event GroupItemSelected GroupItemSelectedListeners {
			add { groupItemSelected += value; }
			remove { groupItemSelected -= value; }
		}

		/// <summary>
		/// Tapping the wrapper sets the generic button's state, and the generic button's own state
		/// changes are copied back onto the matching native button.
		/// </summary>
		public void AddButton(ToolbarButton button) {
			var mtButton = new MTToolbarButton(button.ButtonId, button.ButtonImage);

			mtButton.Tapped += (s, e) => {
				using (NSObject.CreateAutoreleasePool()) {
					button.State = ToolbarButtonState.Down;
				}
			};

			mtButton.Untapped += (s, e) => {
				using (NSObject.CreateAutoreleasePool()) {
					button.State = ToolbarButtonState.Normal;
				}
			};

			button.StateChanged += HandleChildStateChanged;

			AddButton(mtButton);
			genericButtons.Add(button);
		}

		public void AddButton(MTToolbarButton aButton) {
			using (NSObject.CreateAutoreleasePool()) {
				buttons.Add(aButton);

				// Only the first child starts visible.
				if (buttons.Count > 1) {
					aButton.Hidden = true;
				}

				// Each child is placed at the snapped point for the bottom middle of the client
				// area, 5 smaller than the button in each dimension.
				PointF sc = ScreenTranslator.ScreenTranslatorSingleton.SnapOnClientRect(new PointF(ScreenTranslator.ScreenTranslatorSingleton.ClientArea.Size.Width / 2, ScreenTranslator.ScreenTranslatorSingleton.ClientArea.Size.Height), null, null);

				SizeF size = new SizeF(ButtonWidth - 5, ButtonHeight - 5);

				aButton.Frame = new RectangleF(sc.X, sc.Y, size.Width, size.Height);

				aButton.Tapped += (s, e) => {
					using (NSObject.CreateAutoreleasePool()) {
						State = ToolbarButtonState.Down;
					}
				};

				// Releasing a child hides all, shows the next one, wrapping with the modulo (with
				// 3 children, index 2 goes to 0), then notifies listeners unless a set is in
				// progress, and returns the group to Normal.
				aButton.Untapped += (s, e) => {
					using (NSObject.CreateAutoreleasePool()) {
						foreach(var button in buttons) {
							button.Hidden = true;
						}

						index++;
						index = index % buttons.Count;

						buttons[index].Hidden = false;
						UpdateFromDescriptor(null);
						Debug.WriteLine("In set? " + inSet);
						if (!inSet)
							groupItemSelected(null, buttons[index]);
						 else
							inSet = false;
						
						State = ToolbarButtonState.Normal;
					}
				};

				// Each child added subscribes here, so every child follows the group's state.
				StateChanged += (aSource) => {
					using (NSObject.CreateAutoreleasePool()) {
						aButton.State = State;
					}
				};
			}
		}

		private void HandleChildStateChanged(ToolbarButton aButton) {
			using (NSObject.CreateAutoreleasePool()) {
				foreach(var button in buttons) {
					// Matches by button id, and only the first match is updated.
					if (button.ButtonId == aButton.ButtonId) {
						button.State = aButton.State;
						break;
					}
				}
			}
		}

		public override void DrawImage(CGContext aContext, RectangleF aRect) {
			// The group draws the image of the child now shown.
			buttons[index].DrawImage(aContext, aRect);
		}

		public override void DrawOrnament(CGContext aContext, RectangleF aRect) {
			using (NSObject.CreateAutoreleasePool()) {
				// Nothing is drawn in the Normal state unless a subclass reports IsDefault as
				// false; otherwise a pressed group gets the shadow mask and other states the
				// Overlay colour.
				if (!IsDefault || State != ToolbarButtonState.Normal) {
					if (State == ToolbarButtonState.Normal) {
						buttons.ForEach((ab) => { ab.DrawOrnament(aContext, aRect); });
					} else {
						MaskButton(aContext, aRect, State == ToolbarButtonState.Down ? shadowColor : Overlay);
					}
				}
			}
		}
	}
}
