using System;
using System.Diagnostics;

namespace TelraVo.ModelCssInterfaces.Exceptions
{
    public static class Strict
    {
        // knob to switch off checking while in production
        static private bool enabled = Debugger.IsAttached;

        internal static void SetEnabled(bool value) { enabled = value; }


        public static void todo(string message)
        {
            if (enabled)
            {
                Console.Error.WriteLine("TODO: " + message);
            }
        }

        /// <summary>
        /// With checking off this returns normally, so callers carry on past the failed condition.
        /// </summary>
        public static void failure(string message)
        {
            if (enabled)
            {
                Console.Error.Write(string.Format("Strict failure: "));
                Console.Error.WriteLine(message);
                throw new StrictException(
                    string.Format("Strict Failure. Message: '{0}'", message));
            }
        }
    }
}
