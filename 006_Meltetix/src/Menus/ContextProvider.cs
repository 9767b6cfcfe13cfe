namespace Meltetix.Menus {
	/// <summary>
	/// What a menu acts on: value entries hand it to their action as the context.
	/// </summary>
	public interface ContextProvider {
	}
}
