// Stand-in for MonoTouch.UIKit.UITableView, UITableViewCell, UITableViewSource,
// UITableViewDataSource and UITableViewDelegate. A table loads every row at once (on
// ReloadData, or the first time it lays out or appears): it asks its source for sections, rows
// and cells and stacks the cells as subviews, RowHeight points each. Row inserts, deletes and
// moves reload. A touch that ends on a row selects it and tells the source's RowSelected, as a
// tap does on iOS.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UITableViewDataSource : NSObject
	{
		public virtual int NumberOfSections(UITableView tableView) { return 1; }
		public virtual int RowsInSection(UITableView tableView, int section) { return 0; }
		public virtual UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath) { return null; }
		public virtual void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath) { }
		public virtual void MoveRow(UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath) { }
	}

	public class UITableViewDelegate : NSObject
	{
		public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath) { }
		public virtual void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath) { }
	}

	/// <summary>Data source and delegate in one.</summary>
	public class UITableViewSource : NSObject
	{
		public virtual int NumberOfSections(UITableView tableView) { return 1; }
		public virtual int RowsInSection(UITableView tableView, int section) { return 0; }
		public virtual UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath) { return null; }
		public virtual void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath) { }
		public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath) { }
		public virtual void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath) { }
	}

	public class UITableView : UIScrollView
	{
		private readonly Dictionary<NSIndexPath, UITableViewCell> cells = new Dictionary<NSIndexPath, UITableViewCell>();
		private bool loaded;

		public UITableView(RectangleF aFrame, UITableViewStyle aStyle) : base(aFrame)
		{
			style = aStyle;
		}

		/// <summary>
		/// Fixed at 44 and private, whereas UIKit's RowHeight is a settable property that defaults
		/// to 44; every row here is 44 points tall.
		/// </summary>
		private const float RowHeight = 44;
		private readonly UITableViewStyle style;
		public UITableViewSource Source { get; set; }
		public UITableViewDataSource DataSource { get; set; }
		public UITableViewDelegate Delegate { get; set; }
		private bool Editing { get; set; }
		public bool AllowsSelectionDuringEditing { get; set; }
		private NSIndexPath IndexPathForSelectedRow { get; set; }

		/// <summary>
		/// aAnimated is ignored, and editing here only decides whether a tap selects; no delete or
		/// reorder controls appear as they do in UIKit.
		/// </summary>
		public void SetEditing(bool aEditing, bool aAnimated) { Editing = aEditing; }

		private int Sections()
		{
			return Source != null ? Source.NumberOfSections(this) : DataSource != null ? DataSource.NumberOfSections(this) : 0;
		}

		public int NumberOfRowsInSection(int aSection)
		{
			return Source != null ? Source.RowsInSection(this, aSection) : DataSource != null ? DataSource.RowsInSection(this, aSection) : 0;
		}

		/// <summary>Asks the source for every cell again and stacks them.</summary>
		public void ReloadData()
		{
			loaded = true;
			foreach (UITableViewCell vOld in cells.Values)
				vOld.RemoveFromSuperview();
			cells.Clear();
			float vY = 0;
			for (int vSection = 0, vSections = Sections(); vSection < vSections; vSection++) {
				for (int vRow = 0, vRows = NumberOfRowsInSection(vSection); vRow < vRows; vRow++) {
					NSIndexPath vPath = NSIndexPath.FromRowSection(vRow, vSection);
					UITableViewCell vCell = Source != null ? Source.GetCell(this, vPath) : DataSource.GetCell(this, vPath);
					vCell.Frame = new RectangleF(0, vY, Bounds.Width, RowHeight);
					vCell.Selected = vPath.Equals(IndexPathForSelectedRow);
					cells[vPath] = vCell;
					AddSubview(vCell);
					vY += RowHeight;
				}
				if (style == UITableViewStyle.Grouped)
					vY += 10;
			}
			ContentSize = new SizeF(Bounds.Width, vY);
		}

		internal void ReloadIfNeverLoaded()
		{
			if (!loaded)
				ReloadData();
		}

		public override void LayoutSubviews()
		{
			ReloadIfNeverLoaded();
		}

		public UITableViewCell CellForRow(NSIndexPath aIndexPath)
		{
			UITableViewCell vCell;
			return aIndexPath != null && cells.TryGetValue(aIndexPath, out vCell) ? vCell : null;
		}

		/// <summary>The row under a point of the table's content, or null.</summary>
		public NSIndexPath IndexPathForRowAtPoint(PointF aPoint)
		{
			return cells.Where(vPair => vPair.Value.Frame.Contains(aPoint)).Select(vPair => vPair.Key).FirstOrDefault();
		}

		/// <summary>
		/// aAnimated and aScrollPosition are ignored, so nothing scrolls, whereas UIKit scrolls the
		/// row to the given position.
		/// </summary>
		public void SelectRow(NSIndexPath aIndexPath, bool aAnimated, UITableViewScrollPosition aScrollPosition)
		{
			foreach (var vPair in cells)
				vPair.Value.Selected = vPair.Key.Equals(aIndexPath);
			IndexPathForSelectedRow = aIndexPath;
		}

		public void DeselectRow(NSIndexPath aIndexPath, bool aAnimated)
		{
			UITableViewCell vCell = CellForRow(aIndexPath);
			if (vCell != null)
				vCell.Selected = false;
			if (aIndexPath.Equals(IndexPathForSelectedRow))
				IndexPathForSelectedRow = null;
		}

		public void InsertRows(NSIndexPath[] aIndexPaths, UITableViewRowAnimation aAnimation) { ReloadData(); }
		public void DeleteRows(NSIndexPath[] aIndexPaths, UITableViewRowAnimation aAnimation) { ReloadData(); }
		public void MoveRow(NSIndexPath aFrom, NSIndexPath aTo) { ReloadData(); }

		/// <summary>A tap on a row selects it and tells the source.</summary>
		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			var vTouch = (UITouch)touches.AnyObject;
			NSIndexPath vPath = vTouch == null ? null : IndexPathForRowAtPoint(vTouch.LocationInView(this));
			if (vPath == null || (Editing && !AllowsSelectionDuringEditing))
				return;
			SelectRow(vPath, false, UITableViewScrollPosition.None);
			if (Source != null)
				Source.RowSelected(this, vPath);
			else if (Delegate != null)
				Delegate.RowSelected(this, vPath);
		}
	}

	public class UITableViewCell : UIView
	{
		private UILabel textLabel;
		private UILabel detailTextLabel;

		/// <summary>
		/// aStyle and aReuseIdentifier are ignored, so any cell here makes a detail label on
		/// demand; in UIKit the default style has no detail label, and the style sets how the
		/// labels are laid out.
		/// </summary>
		public UITableViewCell(UITableViewCellStyle aStyle, string aReuseIdentifier)
		{
			ContentView = new UIView();
			AddSubview(ContentView);
		}

		/// <summary>The native-handle constructor: here a cell of the default style.</summary>
		public UITableViewCell(IntPtr aHandle) : this(UITableViewCellStyle.Default, null) { }

		public UIView ContentView { get; private set; }
		public UITableViewCellAccessory Accessory { get; set; }
		public UITableViewCellSelectionStyle SelectionStyle { get; set; } = UITableViewCellSelectionStyle.Blue;
		public bool Selected { get; set; }

		public UILabel TextLabel { get { return textLabel ?? (textLabel = AddLabel()); } }

		public UILabel DetailTextLabel { get { return detailTextLabel ?? (detailTextLabel = AddLabel()); } }

		public virtual void SetHighlighted(bool highlighted, bool animated) { }

		private UILabel AddLabel()
		{
			var vLabel = new UILabel();
			ContentView.AddSubview(vLabel);
			SetNeedsLayout();
			return vLabel;
		}

		/// <summary>The content view fills the cell; the labels share it, text at the left.</summary>
		public override void LayoutSubviews()
		{
			SizeF vSize = Bounds.Size;
			ContentView.Frame = new RectangleF(0, 0, Accessory == UITableViewCellAccessory.None ? vSize.Width : vSize.Width - 30, vSize.Height);
			float vHalf = ContentView.Bounds.Width / 2;
			if (textLabel != null)
				textLabel.Frame = new RectangleF(10, 0, detailTextLabel != null ? vHalf - 10 : ContentView.Bounds.Width - 20, vSize.Height);
			if (detailTextLabel != null)
				detailTextLabel.Frame = new RectangleF(vHalf, 0, vHalf - 10, vSize.Height);
		}

		internal override string ScreenText { get { return Accessory != UITableViewCellAccessory.None ? Accessory.ToString() : null; } }
	}
}
