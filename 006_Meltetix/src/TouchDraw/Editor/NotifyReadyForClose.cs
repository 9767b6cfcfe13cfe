namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// Tells that the editor is done and may be closed.
	/// </summary>
	public delegate void NotifyReadyForClose();
}
