/*
 * Exception for a CSS syntax error, whose message the parser fills with the line, the column and
 * the text; the serialization constructor lets it be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
internal sealed class CssParseException : ApplicationException
{
    public CssParseException(string message)
        : base(message)
    {
    }

    public CssParseException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    CssParseException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
