namespace Meltetix.MonoTouch.Menus.Handlers {
	using System.Drawing;
	using Meltetix.Actions;
	using Meltetix.Menus;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Formats boolean entries as a switch beside the entry's name; turning the switch sets the
	/// entry's value action on the entry's context, as a final value, and the switch shows that
	/// value next time.
	/// </summary>
	public class EditBooleanHandler : MenuEntryHandler {
		public override string TypeHandled {
			get { return typeof(EditBooleanEntry).FullName; }
		}

		public override void FormatCell(ContextProvider aContextProvider, UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {
			EditBooleanEntry vEntry = (EditBooleanEntry) aEntry;
			UISwitch vSwitch = new UISwitch { Frame = new RectangleF(aTableView.Bounds.Width - 80, 8, 60, 28), On = vEntry.ValueAction.Value, Enabled = vEntry.Enabled };
			vSwitch.ValueChanged += (aSender, aArgs) => {
				vEntry.ValueAction.SetValue(vEntry.Context, vSwitch.On, true);
				ActionAttachments.Set(vEntry.ValueAction, "Value", vSwitch.On);
			};
			aCell.SelectionStyle = UITableViewCellSelectionStyle.None;
			aCell.ContentView.AddSubview(vSwitch);
		}
	}
}
