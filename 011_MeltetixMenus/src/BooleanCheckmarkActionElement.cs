using System;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    /// <summary>
    /// Shows the bool value as a checkmark accessory.
    /// </summary>
    public class BooleanCheckmarkActionElement : AbstractValueActionElement<bool>
    {
        public override string CellId { get { return "BooleanCheckmarkActionElement"; } }

        protected override void ConfigureCell (UITableViewCell cell)
        {
            cell.TextLabel.Text = name;
            // Reads the action when the cell is configured, so a refresh is needed to show
            // changes.
            cell.Accessory = (Action.Value ? UITableViewCellAccessory.Checkmark : UITableViewCellAccessory.None);
        }
    }
}
