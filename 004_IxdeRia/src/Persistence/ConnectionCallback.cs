using IxdeRia.Core;

namespace IxdeRia.Persistence
{
	/// <summary>
	/// Holds what is needed to finish a connection once the figure named by FigureId is at hand.
	/// HandleCallback receives that figure.
	/// </summary>
	public class ConnectionCallback
	{
		private readonly ConnectionCallbackType callbackType;
		private readonly Connection connection;
		private readonly string connectionPointId;
		private readonly string figureId;

		public ConnectionCallback(string aFigureId, ConnectionCallbackType aCallbackType, string aConnectionPointId, Connection aConnection)
		{
		}

		public string FigureId { get; }

		public void HandleCallback(Figure aFigure)
		{
		}
	}
}
