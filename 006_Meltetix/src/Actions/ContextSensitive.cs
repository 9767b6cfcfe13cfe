namespace Meltetix.Actions {
	/// <summary>
	/// An action whose availability depends on the context it is run in. Menus ask it whether
	/// their entry is enabled; an action that is always available keeps the default.
	/// </summary>
	public interface ContextSensitive {
		bool GetEnabled(object aContext) {
			return true;
		}
	}
}
