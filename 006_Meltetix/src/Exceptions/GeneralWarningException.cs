using System;

namespace Meltetix.Exceptions
{
	/// <summary>
	/// A warning for the user: the action could not be done as asked, and the message says why.
	/// </summary>
	public class GeneralWarningException : Exception
	{
		public GeneralWarningException(string aMessage) : base(aMessage)
		{
		}
	}
}
