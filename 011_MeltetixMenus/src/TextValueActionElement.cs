/*
 * Menu row for a string value action that shows the name, the current value as detail text, and a
 * disclosure arrow; a tap uses the base HandleAsync, which returns Nothing.
 */
using System;

using Meltetix.Actions;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public class TextValueActionElement : AbstractValueActionElement<string>
    {
        public TextValueActionElement (string id, ValueAction<string> action)
            : base(id, action)
        {
        }

        public override string CellId { get { return "TextValueActionElement"; } }

        public virtual string NameForEditor { get { return "Text"; } }

        protected override void ConfigureCell (UITableViewCell cell)
        {
            cell.TextLabel.Text = name;
            // Element.GetCell makes Value1 cells, which have the detail label this writes to.
            cell.DetailTextLabel.Text = Action.Value;
            cell.Accessory = UITableViewCellAccessory.DisclosureIndicator;
        }

    }
}
