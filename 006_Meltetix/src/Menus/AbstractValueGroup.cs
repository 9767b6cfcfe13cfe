/*
 * Group counterpart of AbstractValueAction: a menu group bound to one context and one value
 * action, enabled exactly when that action allows the context.
 */
namespace Meltetix.Menus {
	using Meltetix.Actions;

	public abstract class AbstractValueGroup<T> : StandardMenuGroup {
		private readonly object context;
		private readonly ValueAction<T> valueAction;

		protected AbstractValueGroup(object aContext, string aId, ValueAction<T> aValueAction)
			: base(aId) {
			context = aContext;
			valueAction = aValueAction;
		}

		public virtual ValueAction<T> ValueAction {
			get { return valueAction; }
		}

		/// <summary>
		/// Goes through the virtual ValueAction property, so a subclass override picks the deciding
		/// action.
		/// </summary>
		public override bool Enabled {
			get { return ValueAction.GetEnabled(context); }
		}
	}
}
