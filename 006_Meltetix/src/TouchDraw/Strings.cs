/*
 * Keeps the texts shown to the user as constants, and builds the two reconnect error texts at call
 * time from an exception's message.
 */
using System;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The texts the app shows the user.
	/// </summary>
	public static class Strings
	{
		public const string OK = "OK";

		public const string CLOUD_CONNECTION_FAILED = "Cloud Connection Failed";
		public const string CLOUD_CONNECTION_ERROR_NO_SERVICE = "No cloud service is available.";
		public const string CLOSE_ENOUGH = "Close Enough";
		public const string CLOSE_ENOUGH_RECONNECT_ERR_2 = "The cloud clipboard was not found; it is set up again.";

		public const string AddLibraryRow = "Add Library";
		public const string AddFigureRow = "Add Figure";
		public const string ShareFiguresNow = "Share Figures Now";
		public const string SearchPatternDefault = "Search";
		public const string EmailSettings = "Email Settings";
		public const string ConnectPhone = "Set up a mail account on this device to send mail.";
		public const string FailedResult = "Failed";
		public const string EmailFailed = "The mail could not be sent.";

		/// <summary>
		/// The message follows the colon unchanged, so an exception with message "timeout" gives
		/// "The cloud clipboard could not be reconnected: timeout". A null argument throws
		/// NullReferenceException when its Message is read.
		/// </summary>
		public static string CLOSE_ENOUGH_RECONNECT_ERR_1(Exception aException)
		{
			return "The cloud clipboard could not be reconnected: " + aException.Message;
		}

		public static string CLOUD_CONNECTION_ERROR_NO_RECONNECT(Exception aException)
		{
			return "The cloud service could not be connected again: " + aException.Message;
		}
	}
}
