/*
 * Menu entry for editing a list of email addresses held as one string through a value action on a
 * fixed context, with a format hint for the editor.
 */
namespace Meltetix.Menus {
	using System;
	using Meltetix.Actions;

	public class EditEmailListEntry : StandardMenuEntry {
		public static readonly string EDIT_EMAIL_LIST = typeof(EditEmailListEntry).FullName;

		private readonly ValueAction<string> action;
		private readonly object context;

		private bool password = false;

		public EditEmailListEntry(object aContext, string aId, ValueAction<string> aAction)
			: base(aId, null) {
			context = aContext;
			action = aAction;
		}

		public bool Password {
			set { password = value; }
		}

		public ValueAction<string> Action {
			get { return action; }
		}

		/// <summary>
		/// Enabled exactly when the action allows the stored context; the base entry's state is not
		/// combined.
		/// </summary>
		public override bool Enabled {
			get { return Action.GetEnabled(context); }
		}

		/// <summary>
		/// Placeholder text showing the expected comma-separated form of names with addresses;
		/// subclasses may override it.
		/// </summary>
		public virtual string Hint {
			get { return "eg: Alex Sample <alex@mail.example>, ...";}
		}
	}
}
