namespace IxdeRia.Persistence
{
	/// <summary>
	/// Which end of a connection a ConnectionCallback attaches.
	/// </summary>
	public enum ConnectionCallbackType
	{
		START,
		END,
	}
}
