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
	/// show or hide it and lock or unlock it. The toolbar adds a layer, deletes, renames or moves up
	/// or down the active one, and moves the selected figures to it. Every change goes through the
	/// layer actions, so it can be undone.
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
				new UIBarButtonItem("Down", UIBarButtonItemStyle.Plain, (aSender, aArgs) => Run(new MoveLayerDownAction())),
				new UIBarButtonItem("Rename", UIBarButtonItemStyle.Plain, (aSender, aArgs) => PromptForName()),
				new UIBarButtonItem("Move", UIBarButtonItemStyle.Plain, (aSender, aArgs) => Run(new MoveToLayerAction(Drawing.ActiveLayer)))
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
			if (aAction.GetEnabled(drawingView))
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

		/// <summary>
		/// Asks for a new name of the active layer, in a field placed in the alert.
		/// </summary>
		private void PromptForName()
		{
			UIAlertView vAlert = new UIAlertView("Rename Layer", Drawing.Layers[Drawing.ActiveLayer].Name + "\n\n\n", new NameDelegate(this), "Cancel", "Rename");
			vAlert.AddSubview(new UITextField(new RectangleF(14f, 83f, 255f, 25f)));
			vAlert.Show();
		}

		/// <summary>
		/// Names the active layer aName, with undo; an empty name keeps the old one.
		/// </summary>
		private void Rename(string aName)
		{
			if (aName != "")
			{
				AbstractLayerAction.Change(drawingView, "Rename Layer", (aDrawing, aManager) => {
					Layer vLayer = aDrawing.Layers[aDrawing.ActiveLayer];
					string vOld = vLayer.Name;
					aManager.AddUndoRedo("Rename Layer", () => vLayer.Name = vOld, () => vLayer.Name = aName);
					vLayer.Name = aName;
				});
			}
			tableView.ReloadData();
		}

		private void Activate(int aRow)
		{
			Drawing.ActiveLayer = LayerAt(aRow);
			tableView.ReloadData();
		}

		/// <summary>
		/// The name alert's Rename button (index 1) renames the active layer to the alert's field.
		/// </summary>
		private class NameDelegate : UIAlertViewDelegate
		{
			private readonly LayersViewController controller;

			public NameDelegate(LayersViewController aController)
			{
				controller = aController;
			}

			public override void Dismissed(UIAlertView alertView, int buttonIndex)
			{
				if (buttonIndex == 1)
				{
					controller.Rename(((UITextField) alertView.Subviews[0]).Text);
				}
			}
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
