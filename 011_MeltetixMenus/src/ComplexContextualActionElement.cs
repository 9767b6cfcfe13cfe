using System;

using MonoTouch.Foundation;

using Meltetix.Actions;

namespace Meltetix.Menus
{
    /// <summary>
    /// Like ContextualActionElement, but the action comes from a supplied factory.
    /// </summary>
    public class ComplexContextualActionElement : Element
    {
        readonly Func<ContextualAction> factory;
        ContextualAction action;
        readonly MenuAction menuAction;
        
        ContextualAction Action
        {
            get
            {
                if (action == null)
                {
                    // The factory runs once; its result is then reused. A null result makes the
                    // next line throw.
                    action = factory();
                    action.Source = parent;
                }
                
                return action;
            }
        }
    }
}
