namespace TelraVo.ModelCssInterfaces.Data
{
	/// <summary>
	/// This namespace provides interfaces to different
	/// objects and services in a CSS style system.
	/// </summary>
	public class NamespaceDoc
	{
	}
}
