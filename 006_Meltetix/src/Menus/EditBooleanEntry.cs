/*
 * Menu entry for editing a boolean through a value action on a fixed context; its type key is the
 * class's full name, and its editor style is a switch.
 */
namespace Meltetix.Menus {
	using Meltetix.Actions;

	public class EditBooleanEntry : StandardMenuEntry {
		public static readonly string EDIT_BOOLEAN = typeof(EditBooleanEntry).FullName;

		private readonly ValueAction<bool> action;
		private readonly object context;
		/// <summary>
		/// Set to SWITCH at construction and read-only afterwards, so UIType reports SWITCH for
		/// every instance.
		/// </summary>
		private readonly BooleanEntryType uiType = BooleanEntryType.SWITCH;

		private bool password = false;

		public EditBooleanEntry(object aContext, string aId, ValueAction<bool> aAction)
			: base(aId, null) {
			context = aContext;
			action = aAction;
		}

		public object Context {
			get { return context; }
		}

		public BooleanEntryType UIType {
			get { return uiType; }
		}

		public bool Password {
			set { password = value; }
		}

		public ValueAction<bool> ValueAction {
			get { return action; }
		}

		/// <summary>
		/// True only when the action allows the context and the base entry is enabled; the base
		/// returns true unless a subclass overrides it.
		/// </summary>
		public override bool Enabled {
			get { return ValueAction.GetEnabled(context) && base.Enabled; }
		}
	}
}
