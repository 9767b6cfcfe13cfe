namespace Meltetix.Actions {
	/// <summary>
	/// A command run once against a context (a drawing view, a window, a controller).
	/// Menus name it and tell it where it was chosen from.
	/// </summary>
	public interface ContextualAction : ContextSensitive {
		void Invoke(object aContext);

		/// <summary>
		/// Unset, the action has no name of its own.
		/// </summary>
		string Name {
			get { return (string) ActionAttachments.Get(this, nameof(Name)); }
			set { ActionAttachments.Set(this, nameof(Name), value); }
		}

		/// <summary>
		/// The menu element the action was created for.
		/// </summary>
		object Source {
			get { return ActionAttachments.Get(this, nameof(Source)); }
			set { ActionAttachments.Set(this, nameof(Source), value); }
		}

		/// <summary>
		/// Runs the action only when it is enabled for the context. The parameters are the caller's
		/// and the action reads none of them.
		/// </summary>
		void PerformAction(object aContext, ActionParameterList aParameters) {
			if (GetEnabled(aContext)) {
				Invoke(aContext);
			}
		}
	}
}
