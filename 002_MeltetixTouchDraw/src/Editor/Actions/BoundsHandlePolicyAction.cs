using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Undo;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Vector;
using Meltetix.TouchDraw.Gradients;
using IxdeRia.Tools;
using IxdeRia.Figures;
using IxdeRia.Decorations;
using IxdeRia.Gradients;
using Meltetix.TouchDraw.Figures;

namespace Meltetix.TouchDraw.Editor.Actions
{
    /// <summary>
    /// Boolean action tied to one bounds handle policy, fixed at construction.
    /// </summary>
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
        /// Hides any inherited ValueType and always reports bool.
        /// </summary>
        public new System.Type ValueType { get { return typeof(bool); } }

        public void SetValue(object context, bool value, bool final = true)
        {
        }
        #endregion
    }
}
