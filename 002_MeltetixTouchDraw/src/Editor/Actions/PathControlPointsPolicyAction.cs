/*
 * An on/off action bound to one HandlePolicy; turning it on sets that policy for the path
 * control-point handles of the view delegate passed as the context.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions {
	public class PathControlPointsPolicyAction : ValueAction<bool>, ContextSensitive
	{
		private readonly HandlePolicy policy;
		
		public PathControlPointsPolicyAction(HandlePolicy policy) 
			: base()
		{
			this.policy = policy;		
		}

		#region ValueAction<bool>
		public System.Type ValueType { get { return typeof(bool); } }

		/// <summary>
		/// True makes the policy the drawing view's PathControlPointHandlePolicy; false leaves it.
		/// </summary>
		public void SetValue(object context, bool value, bool final = true)
		{
			// The context must be a TDDrawingViewDelegate, or the cast throws.
			if (value)
			{
				((TDDrawingViewDelegate) context).PathControlPointHandlePolicy = policy;
			}
		}
		#endregion
	}
}
