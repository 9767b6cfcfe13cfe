/*
 * A toolbar view. AddButton links each button to the toolbar, marks it Selected when tapped, and
 * adds it. LayoutSubviews stacks the buttons in the order they were added.
 */
using System.Collections.Generic;
using System.Drawing;
using MonoTouch.UIKit;
using Meltetix.TouchDraw.Editor.Toolbar;
using Meltetix.TouchDraw.Editor.Views;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// The editor's tool bar: its buttons one under the other; a tap on one chooses it.
	/// </summary>
	public class TDMTToolbarView : UIView
	{
		private readonly List<AbstractToolbarButton> buttons = new List<AbstractToolbarButton>();

		public TDMTToolbarView(RectangleF aFrame) : base(aFrame)
		{
		}

		public IEnumerable<AbstractToolbarButton> Buttons {
			get { return buttons; }
		}

		public void AddButton(AbstractToolbarButton aButton)
		{
			aButton.Toolbar = this;
			// Only the tapped button's state is set here, and no other button's state is changed.
			aButton.TouchUpInside += (aSender, aArgs) => aButton.State = ToolbarButtonState.Selected;
			buttons.Add(aButton);
			AddSubview(aButton);
		}

		public override void LayoutSubviews()
		{
			for (int i = 0; i < buttons.Count; i++)
				buttons[i].Frame = new RectangleF(0, i * AbstractToolbarButton.ButtonHeight, AbstractToolbarButton.ButtonWidth, AbstractToolbarButton.ButtonHeight);
		}
	}
}
