using System.Linq;
using IxdeRia.Core;

namespace IxdeRia.Persistence
{
	/// <summary>
	/// Holds what is needed to finish a connection once the figure named by FigureId is at hand.
	/// HandleCallback receives that figure.
	/// </summary>
	public class ConnectionCallback
	{
		public ConnectionCallbackType callbackType;
		public Connection connection;
		public string connectionPointId;
		public string figureId;
		/// <summary>
		/// The figure named by figureId, once it has been read.
		/// </summary>
		public Figure figure;

		public ConnectionCallback()
		{
		}

		public ConnectionCallback(string aFigureId, ConnectionCallbackType aCallbackType, string aConnectionPointId, Connection aConnection)
		{
			figureId = aFigureId;
			callbackType = aCallbackType;
			connectionPointId = aConnectionPointId;
			connection = aConnection;
		}

		public string FigureId { get; }

		/// <summary>
		/// Attaches the connection's start or end to the connection point of aFigure whose number
		/// (its place in ConnectionPoints) connectionPointId holds.
		/// </summary>
		public void HandleCallback(Figure aFigure)
		{
			ConnectionPoint vPoint = ((Connectable)aFigure).ConnectionPoints.ElementAt(int.Parse(connectionPointId));
			if (callbackType == ConnectionCallbackType.START)
			{
				connection.Start = vPoint;
			}
			else
			{
				connection.End = vPoint;
			}
		}
	}
}
