using Meltetix.Core;
using Meltetix.MonoTouch.Controls;
using Meltetix.MonoTouch.Menus;
using MonoTouch.UIKit;
using IxdeRia.Core;
using GalviZo;
using Meltetix.Core.Commands;
using Meltetix.TouchDraw.Browser.Views;

namespace Meltetix.TouchDraw.Browser.Popovers
{
    public class MoveOrCopyEntry : MTCustomViewEntry
    {
        /// <summary>
        /// The entry is always enabled, whatever the selection.
        /// </summary>
        public override bool Enabled {get {return true;}}
    }
}
