/*
 * Menu group for a boolean value action on a fixed context, with optional details text supplied on
 * demand by a callback.
 */
namespace Meltetix.Menus {
	using System;
	using Meltetix.Actions;

	public class EditBooleanGroup : StandardMenuGroup {
		public static readonly string EDIT_BOOLEAN_GROUP = typeof(EditBooleanGroup).FullName;

		private readonly ValueAction<bool> action;
		private readonly object context;
		private readonly Func<string> detailsProvider;

		public EditBooleanGroup(object aContext, string aId, ValueAction<bool> aAction, Func<string> aDetailsProvider = null)
			: base(aId) {
			context = aContext;
			action = aAction;
			detailsProvider = aDetailsProvider;
		}

		public ValueAction<bool> Action {
			get { return action; }
		}

		/// <summary>
		/// The provider is called on every read, so the text can change between reads; with no
		/// provider the details are null.
		/// </summary>
		public string Details {
			get { return detailsProvider == null ? null : detailsProvider(); }
		}

		/// <summary>
		/// Only the action's answer for the context counts; any group-enabled callback in
		/// StandardMenuGroup is replaced.
		/// </summary>
		public override bool Enabled {
			get { return action.GetEnabled(context); }
		}
	}
}
