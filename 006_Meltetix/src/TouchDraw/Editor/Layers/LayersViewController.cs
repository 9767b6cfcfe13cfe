using System;
using System.Drawing;
using System.Linq;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

using Meltetix.Actions;
using IxdeRia.Actions.Layers;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.MonoTouch.Views;

namespace Meltetix.TouchDraw.Editor.Layers
{
	/// <summary>
	/// The layers of the drawing, top layer first: a tap makes a layer the active one, its switches
	/// show or hide it and lock or unlock it. The toolbar adds a layer, deletes the active one and
	/// moves it up or down. Every change goes through the layer actions, so it can be undone.
	/// </summary>
	public class LayersViewController : MTBasicViewController, PopoverAware
	{
		private readonly DrawingView drawingView;
		private UITableView tableView;
		private UIPopoverController popover;

		public LayersViewController(DrawingView aDrawingView)
		{
			drawingView = aDrawingView;
			Title = "Layers";
		}

		public UIPopoverController PopoverController
		{
			set { popover = value; }
		}

		private LayeredDrawingFigure Drawing
		{
			get { return (LayeredDrawingFigure) drawingView.Drawing; }
		}

		public override void LoadView()
		{
			View = new UIView(new RectangleF(0, 0, 320, 480));
			UIToolbar vToolbar = new UIToolbar(new RectangleF(0, 0, 320, 44));
			vToolbar.Items = new[] {
				new UIBarButtonItem("Add", UIBarButtonItemStyle.Plain, (aSender, aArgs) => Run(new AddLayerAction())),
				new UIBarButtonItem("Delete", UIBarButtonItemStyle.Plain, (aSender, aArgs) => Run(new DeleteLayerAction())),
				new UIBarButtonItem("Up", UIBarButtonItemStyle.Plain, (aSender, aArgs) => Run(new MoveLayerUpAction())),
				new UIBarButtonItem("Down", UIBarButtonItemStyle.Plain, (aSender, aArgs) => Run(new MoveLayerDownAction()))
			};
			tableView = new UITableView(new RectangleF(0, 44, 320, 436), UITableViewStyle.Plain) { Source = new LayersSource(this) };
			View.AddSubview(vToolbar);
			View.AddSubview(tableView);
			PreferredContentSize = View.Frame.Size;
		}

		public override void ViewWillAppear(bool animated)
		{
			tableView.ReloadData();
		}

		/// <summary>
		/// Runs a layer action on the drawing view, when it applies, and shows the layers again.
		/// </summary>
		private void Run(ContextualAction aAction)
		{
			if (((ContextSensitive) aAction).GetEnabled(drawingView))
			{
				aAction.Invoke(drawingView);
				drawingView.InvalidateForeground();
			}
			tableView.ReloadData();
		}

		/// <summary>
		/// The layer at a row: rows run from the top layer down.
		/// </summary>
		private int LayerAt(int aRow)
		{
			return Drawing.Layers.Count - 1 - aRow;
		}

		private void Activate(int aRow)
		{
			Drawing.ActiveLayer = LayerAt(aRow);
			tableView.ReloadData();
		}

		private class LayersSource : UITableViewSource
		{
			private readonly LayersViewController controller;

			public LayersSource(LayersViewController aController)
			{
				controller = aController;
			}

			public override int RowsInSection(UITableView tableView, int section)
			{
				return controller.Drawing.Layers.Count;
			}

			/// <summary>
			/// The layer's name, marked when active, with its visibility and lock switches; a
			/// switch acts on its layer, which becomes the active one.
			/// </summary>
			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
			{
				int vRow = indexPath.Row;
				Layer vLayer = controller.Drawing.Layers[controller.LayerAt(vRow)];
				UITableViewCell vCell = new UITableViewCell(UITableViewCellStyle.Default, "Layer");
				vCell.TextLabel.Text = vLayer.Name;
				vCell.Accessory = controller.LayerAt(vRow) == controller.Drawing.ActiveLayer ? UITableViewCellAccessory.Checkmark : UITableViewCellAccessory.None;
				UISwitch vVisible = new UISwitch { Frame = new RectangleF(170, 8, 50, 28), On = vLayer.Visible };
				vVisible.ValueChanged += (aSender, aArgs) => {
					controller.Drawing.ActiveLayer = controller.LayerAt(vRow);
					controller.Run(new LayerVisibilityAction(vVisible.On));
				};
				UISwitch vLocked = new UISwitch { Frame = new RectangleF(230, 8, 50, 28), On = vLayer.Locked };
				vLocked.ValueChanged += (aSender, aArgs) => {
					controller.Drawing.ActiveLayer = controller.LayerAt(vRow);
					controller.Run(new LayerLockingAction(vLocked.On));
				};
				vCell.ContentView.AddSubview(vVisible);
				vCell.ContentView.AddSubview(vLocked);
				return vCell;
			}

			public override void RowSelected(UITableView tableView, NSIndexPath indexPath)
			{
				controller.Activate(indexPath.Row);
			}
		}
	}
}
