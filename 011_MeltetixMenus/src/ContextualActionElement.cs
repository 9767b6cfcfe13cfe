/*
 * Row for contextual actions that have a default constructor. On the first tap it creates T, gives
 * it the parent section as source and the element's name when one is set, and runs it
 * synchronously on the section's context with an empty parameter list.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.Foundation;

using Meltetix.Actions;

namespace Meltetix.Menus
{
    public class ContextualActionElement<T> : Element
        where T : ContextualAction, new()
    {
        T action;
        readonly MenuAction menuAction;

        public ContextualActionElement (string id, MenuAction menuAction = MenuAction.ClearSelectionAndDismiss)
            : base(id)
        {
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
        /// The action is created once per element, so later changes to the name or the parent do
        /// not reach it.
        /// </summary>
        T Action
        {
            get
            {
                if (action == null)
                {
                    action = new T();
                    action.Source = parent;
                    if (!string.IsNullOrEmpty(name)) action.Name = name;
                }
                
                return action;
            }
        }
    }
}
