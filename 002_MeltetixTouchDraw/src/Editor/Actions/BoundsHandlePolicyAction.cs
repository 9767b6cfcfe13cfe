/*
 * An on/off action bound to one HandlePolicy; turning it on sets that policy as the bounds-handle
 * policy of the view delegate passed as the context.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Undo;
using IxdeRia.Graphics;
using IxdeRia.Tools;
using IxdeRia.Figures;
using IxdeRia.Decorations;
using Meltetix.TouchDraw.Figures;

namespace Meltetix.TouchDraw.Editor.Actions
{
    public class BoundsHandlePolicyAction : ValueAction<bool>, ContextSensitive
    {
        private readonly HandlePolicy policy;

        public BoundsHandlePolicyAction(HandlePolicy policy) 
            : base()
        {
            this.policy = policy;        
        }

        #region ValueAction<bool>
        /// <summary>
        /// Hides the inherited ValueType and always reports bool.
        /// </summary>
        public new System.Type ValueType { get { return typeof(bool); } }

        /// <summary>
        /// True makes the policy the drawing view's BoundsHandlePolicy; false leaves it.
        /// </summary>
        public void SetValue(object context, bool value, bool final = true)
        {
            // The context must be a TDDrawingViewDelegate, or the cast throws
            // InvalidCastException.
            if (value)
            {
                ((TDDrawingViewDelegate) context).BoundsHandlePolicy = policy;
            }
        }
        #endregion
    }
}
