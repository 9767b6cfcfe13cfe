/*
 * Serializable application exception that carries only a message.
 */
using System;

namespace TelraVo.ModelCssInterfaces.Exceptions
{
	[Serializable] 
	public class RuleException : ApplicationException
	{
		public RuleException(string message) : base(message)
		{
		}
	}
}
