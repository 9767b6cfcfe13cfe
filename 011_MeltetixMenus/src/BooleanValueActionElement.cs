using System;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    /// <summary>
    /// Toggle element whose UISwitch writes its On state straight into the bound action's Value.
    /// </summary>
    public class BooleanValueActionElement : AbstractValueActionElement<bool>
    {
        UITableViewCell cell;
        UISwitch control;
        
        public override string CellId { get { return "BooleanValueActionElement"; } }
        protected UISwitch Switch { get { return control; } }
        
        /// <summary>
        /// Detaches the switch handler so a switch that outlives the menu no longer pushes values
        /// into the action.
        /// </summary>
        public override void Removed ()
        {
            if (control != null) control.ValueChanged -= handleValueChanged;
        }
        
        void handleValueChanged (object sender, EventArgs e)
        {
            // Read at event time so the action always gets the state the user just set.
            var value = control.On;
            Action.Value = value;
        }
    }
}
