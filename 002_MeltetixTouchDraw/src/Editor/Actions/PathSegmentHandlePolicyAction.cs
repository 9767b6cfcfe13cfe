/*
 * An on/off action bound to one HandlePolicy; turning it on sets that policy for the path segment
 * handles of the view delegate passed as the context.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions {
	public class PathSegmentHandlePolicyAction : ValueAction<bool>, ContextSensitive
	{
		private readonly HandlePolicy policy;
	
		public PathSegmentHandlePolicyAction(HandlePolicy policy) 
			: base()
		{
			this.policy = policy;		
		}

		#region ValueAction<bool>
		public System.Type ValueType { get { return typeof(bool); } }

		/// <summary>
		/// True makes the policy the drawing view's PathSegmentHandlePolicy; false leaves it.
		/// </summary>
		public void SetValue(object context, bool value, bool final = true)
		{
			// A context that is not a TDDrawingViewDelegate makes the cast throw.
			if (value)
			{
				((TDDrawingViewDelegate) context).PathSegmentHandlePolicy = policy;
			}
		}
		#endregion
	}
}
