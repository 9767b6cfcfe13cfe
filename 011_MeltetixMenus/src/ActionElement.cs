using System;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    /// <summary>
    /// Element running a plain delegate, followed by a fixed MenuAction.
    /// </summary>
    public class ActionElement : Element
    {
        readonly Action action;
        readonly MenuAction menuAction;
    }
}
