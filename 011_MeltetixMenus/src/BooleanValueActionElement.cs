/*
 * Menu row for a boolean value action shown as a switch that cannot be selected. Flipping the
 * switch writes its state straight to the action.
 */
using System;

using Meltetix.Actions;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public class BooleanValueActionElement : AbstractValueActionElement<bool>
    {
        UITableViewCell cell;
        UISwitch control;
        
        public BooleanValueActionElement (string id, ValueAction<bool> action)
            : base(id, action)
        {
        }

        public override string CellId { get { return "BooleanValueActionElement"; } }
        protected UISwitch Switch { get { return control; } }
        
        /// <summary>
        /// Unhooks the current switch when the element leaves the menu.
        /// </summary>
        public override void Removed ()
        {
            if (control != null) control.ValueChanged -= handleValueChanged;
        }
        
        protected override void ConfigureCell (UITableViewCell cell)
        {
            this.cell = cell;
            cell.TextLabel.Text = name;
            cell.SelectionStyle = UITableViewCellSelectionStyle.None;
            // Each configure builds a new switch, so the handler is taken off the previous one
            // first and only the latest switch stays wired to the action.
            if (control != null) control.ValueChanged -= handleValueChanged;
            control = new UISwitch { On = Action.Value };
            control.ValueChanged += handleValueChanged;
            cell.ContentView.AddSubview (control);
        }

        void handleValueChanged (object sender, EventArgs e)
        {
            // Reads the field, so the value always comes from the most recently built switch.
            Action.Value = control.On;
        }
    }
}
