using System;

using MonoTouch.Foundation;

using Meltetix.Actions;

namespace Meltetix.Menus
{
    /// <summary>
    /// Async version of ContextualActionElement; the action is created lazily and reused.
    /// </summary>
    public class AsyncContextualActionElement<T> : Element
        where T : AsyncContextualAction, new()
    {
        T action;
        readonly MenuAction menuAction;
        
        T Action
        {
            get
            {
                if (action == null)
                {
                    action = new T();
                    action.Source = parent;
                    // An empty name leaves the action's default name in place.
                    if (!string.IsNullOrEmpty (name)) action.Name = name;
                }
                
                return action;
            }
        }
    }
}
