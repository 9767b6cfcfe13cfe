/*
 * Base for menu rows bound to a ValueAction of T: the row reports the action's context as its own,
 * so Section's context filter shows or hides it with the action.
 */
using System;

using MonoTouch.UIKit;

using Meltetix.Actions;

namespace Meltetix.Menus
{
    public abstract class AbstractValueActionElement<T> : Element
    {
        protected AbstractValueActionElement (string id, ValueAction<T> action)
            : base(id)
        {
            Action = action;
        }

        virtual public ValueAction<T> Action { private set; get; }

        public override object Context
        {
            get
            {
                // A null action gives a null context, and Section treats a null context as
                // matching every context.
                return (Action == null ? null : Action.Context);
            }
        }
    }
}
