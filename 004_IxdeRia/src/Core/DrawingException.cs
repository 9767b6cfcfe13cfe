/*
 * An Exception subclass that adds nothing of its own; its three constructors forward the message
 * and the inner exception to Exception.
 */
using System;

namespace IxdeRia.Core
{
    public class DrawingException : Exception
    {
        public DrawingException()
        {
        }

        public DrawingException(string s)
            : base(s)
        {
        }

        public DrawingException(string s, Exception ex)
            : base(s, ex)
        {
        }
    }
}
