using System.Threading.Tasks;

namespace Meltetix.Actions {
	/// <summary>
	/// A contextual action whose work finishes later, such as an export waiting for the user.
	/// </summary>
	public interface AsyncContextualAction : ContextSensitive {
		Task InvokeAsync(object aContext);

		string Name {
			get { return (string) ActionAttachments.Get(this, nameof(Name)); }
			set { ActionAttachments.Set(this, nameof(Name), value); }
		}

		object Source {
			get { return ActionAttachments.Get(this, nameof(Source)); }
			set { ActionAttachments.Set(this, nameof(Source), value); }
		}
	}
}
