/*
 * Menu entry for picking an enum value through an object-typed value action on a fixed context.
 */
namespace Meltetix.Menus {
	using System;
	using Meltetix.Actions;

	public class EditEnumEntry : StandardMenuEntry {
		public static readonly string EDIT_ENUM = typeof(EditEnumEntry).FullName;

		private readonly ValueAction<object> action;
		private readonly object context;

		public EditEnumEntry(object aContext, string aId, ValueAction<object> aAction)
			: base(aId, null) {
			context = aContext;
			action = aAction;
		}

		/// <summary>
		/// The choices come from the type the action declares, so the action, not the entry,
		/// decides which enum is edited.
		/// </summary>
		public Type EnumType {
			get { return action.ValueType; }
		}

		public ValueAction<object> Action {
			get { return action; }
		}

		public override bool Enabled {
			get { return Action.GetEnabled(context); }
		}
	}
}
