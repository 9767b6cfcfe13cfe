/*
 * Exception thrown by Strict.failure, together with the switch that turns that checking on or off.
 */
using System;
using System.Diagnostics;

namespace TelraVo.ModelCssInterfaces.Exceptions
{
	[Serializable] 
	public class StrictException : ApplicationException
	{
		internal StrictException(string s) : base(s)
		{
		}

        /// <summary>
        /// Checking can only turn on while a debugger is attached; enable(true) without one
        /// switches it off.
        /// </summary>
        public static void enable(bool bEnable)
        {
            Strict.SetEnabled(bEnable && Debugger.IsAttached);
        }
	}
}
