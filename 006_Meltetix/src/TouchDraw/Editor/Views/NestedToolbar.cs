/*
 * A controller and view pair for a toolbar of MTToolbarButton items: the controller holds the
 * buttons, a popover and the toolbar view, and the view holds the buttons and exposes a
 * ToolbarEventHandlers event.
 */
using System.Collections.Generic;
using System.Drawing;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor.Toolbar;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Views
{
	/// <summary>
	/// Tells of a button of a toolbar whose state changed.
	/// </summary>
	public delegate void ToolbarEventHandler(ToolbarButton aButton);

	public class NestedToolbarController: UIViewController
	{
		private List<MTToolbarButton> buttons;
		private NestedToolbar nestedToolbar;
		private UIPopoverController popover;

		public NestedToolbarController()
		{
		}

		public UIPopoverController Popover
		{
			set
			{
			}
		}

		public List<MTToolbarButton> Buttons
		{
			set
			{
			}
		}

		public override void ViewDidLoad()
		{
		}
	}

	public class NestedToolbar: UIView
	{
		public const int BUTTON_SIZE = 38;

		private List<MTToolbarButton> buttons;
		private ToolbarEventHandler toolbarEventHandlers;

		public NestedToolbar(RectangleF aRect)
		{
		}

		public List<MTToolbarButton> Buttons
		{
			set
			{
			}
		}

		public event ToolbarEventHandler ToolbarEventHandlers
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// Its signature matches ToolbarEventHandler, so it can itself be subscribed as one.
		/// </summary>
		public void ButtonStateChanged(ToolbarButton aButton)
		{
		}

		public override void LayoutSubviews()
		{
		}
	}
}
