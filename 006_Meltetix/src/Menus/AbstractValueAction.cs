/*
 * Abstract base for menu entries that edit a value of type T through a value action tied to one
 * context object, which is fixed at construction and passed to the action on each enabled check.
 */
namespace Meltetix.Menus {
	using Meltetix.Actions;

	public abstract class AbstractValueAction<T> : StandardMenuEntry {
		private readonly object context;
		private readonly ValueAction<T> valueAction;

		protected AbstractValueAction(object aContext, string aId, ValueAction<T> aValueAction)
			: base(aId, null) {
			context = aContext;
			valueAction = aValueAction;
		}

		public object Context {
			get { return context; }
		}

		public virtual ValueAction<T> ValueAction {
			get { return valueAction; }
		}

		/// <summary>
		/// Reads the action through the virtual ValueAction property, so an override of that
		/// property changes which action decides; the base entry's Enabled is not consulted.
		/// </summary>
		public override bool Enabled {
			get { return ValueAction.GetEnabled(context); }
		}
	}
}
