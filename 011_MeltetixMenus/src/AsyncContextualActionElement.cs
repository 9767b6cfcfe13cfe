/*
 * Menu row that awaits an async contextual action of type T on the parent section's context and
 * then returns the MenuAction chosen at construction. The action is made on first tap, not in the
 * constructor, so it picks up the parent and name that are set after construction.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.Foundation;

using Meltetix.Actions;

namespace Meltetix.Menus
{
    public class AsyncContextualActionElement<T> : Element
        where T : AsyncContextualAction, new()
    {
        T action;
        readonly MenuAction menuAction;

        public AsyncContextualActionElement (string id, MenuAction menuAction = MenuAction.ClearSelectionAndDismiss)
            : base(id)
        {
            this.menuAction = menuAction;
        }

        /// <summary>
        /// Runs the action on the menu's context.
        /// </summary>
        public override async Task<MenuAction> HandleAsync ()
        {
            await Action.InvokeAsync (parent.Context);
            return menuAction;
        }
        
        /// <summary>
        /// The action is created once; its Source is the parent at that moment, and a null or empty
        /// name leaves the action's own name unchanged.
        /// </summary>
        T Action
        {
            get
            {
                if (action == null)
                {
                    action = new T();
                    action.Source = parent;
                    if (!string.IsNullOrEmpty (name)) action.Name = name;
                }
                
                return action;
            }
        }
    }
}
