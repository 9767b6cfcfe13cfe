/*
 * Menu row for a boolean value action shown as a checkmark: each tap negates the value, and the
 * row redraws from the action's value rather than keeping its own copy.
 */
using System;
using System.Threading.Tasks;

using Meltetix.Actions;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public class BooleanCheckmarkActionElement : AbstractValueActionElement<bool>
    {
        public BooleanCheckmarkActionElement (string id, ValueAction<bool> action)
            : base(id, action)
        {
        }

        /// <summary>
        /// A tap flips the value; the refresh shows the new checkmark.
        /// </summary>
        public override Task<MenuAction> HandleAsync ()
        {
            Action.Value = !Action.Value;
            // RefreshTable reloads the table, so GetCell builds a new cell and ConfigureCell reads
            // the flipped value.
            return Task.FromResult (MenuAction.ClearSelectionAndRefresh);
        }

        public override string CellId { get { return "BooleanCheckmarkActionElement"; } }

        protected override void ConfigureCell (UITableViewCell cell)
        {
            cell.TextLabel.Text = name;
            // A true value shows the checkmark; a false value shows no accessory.
            cell.Accessory = (Action.Value ? UITableViewCellAccessory.Checkmark : UITableViewCellAccessory.None);
        }
    }
}
