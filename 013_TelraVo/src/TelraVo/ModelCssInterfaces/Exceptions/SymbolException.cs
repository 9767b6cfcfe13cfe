/*
 * Serializable application exception carrying only a message, nothing more.
 */
using System;

namespace TelraVo.ModelCssInterfaces.Exceptions
{
	[Serializable] 
	public class SymbolException : ApplicationException
	{
		public SymbolException(string message) : base(message)
		{
		}
	}
}
