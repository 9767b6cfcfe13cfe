/*
 * Menu row that builds its contextual action from a caller-supplied factory on the first tap. It
 * runs the action on the parent section's context with an empty parameter list and then returns
 * the configured MenuAction. Unlike the generic variant, it leaves the action's name as the
 * factory set it.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.Foundation;

using Meltetix.Actions;

namespace Meltetix.Menus
{
    public class ComplexContextualActionElement : Element
    {
        readonly Func<ContextualAction> factory;
        ContextualAction action;
        readonly MenuAction menuAction;

        public ComplexContextualActionElement (string id, Func<ContextualAction> factory, MenuAction menuAction = MenuAction.ClearSelectionAndDismiss)
            : base(id)
        {
            this.factory = factory;
            this.menuAction = menuAction;
        }

        /// <summary>
        /// Runs the action on the menu's context.
        /// </summary>
        public override Task<MenuAction> HandleAsync ()
        {
            Action.PerformAction (parent.Context, new ActionParameterList ());
            return Task.FromResult (menuAction);
        }
        
        /// <summary>
        /// The factory is called once, and the parent at that moment becomes the action's source;
        /// later parent changes are not passed on.
        /// </summary>
        ContextualAction Action
        {
            get
            {
                if (action == null)
                {
                    action = factory();
                    action.Source = parent;
                }
                
                return action;
            }
        }
    }
}
