/*
 * Application exception with no message or data of its own.
 */
using System;

namespace TelraVo.ModelCssInterfaces.Exceptions
{
	public class InvalidAccessException : ApplicationException
	{
    
		public InvalidAccessException()
		{
		}
	}
}
