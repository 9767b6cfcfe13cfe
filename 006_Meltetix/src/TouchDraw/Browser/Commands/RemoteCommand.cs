namespace Meltetix.TouchDraw.Browser.Commands
{
	/// <summary>
	/// Takes the commands the drawings grid hands on.
	/// </summary>
	public class RemoteCommand
	{
	}
}
