namespace Meltetix.Menus {
	using Meltetix.Actions;
	using Meltetix.Pen;

	/// <summary>
	/// Base group for a typed value action; like the entry form, Enabled follows ValueAction.
	/// </summary>
	public abstract class AbstractValueGroup<T> : StandardMenuGroup {
		private readonly object context;
		private readonly ValueAction<T> valueAction;

		public virtual ValueAction<T> ValueAction {
			get { return valueAction; }
		}

		public override bool Enabled {
			get { return ValueAction.GetEnabled(context); }
		}
	}
}
