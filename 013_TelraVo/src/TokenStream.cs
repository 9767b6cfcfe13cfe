/*
 * Splits CSS text into tokens for an ITokenReader. TokenStream copies the reader's text and saved
 * position once. Each call to next looks at the current character, tries the token kinds in a
 * fixed order and moves _position past the chosen token. It returns a CssToken holding the raw
 * source slice, its span and the decoded value. readName, readString and readEscape decode as they
 * go and all move the same _position, so calls must run strictly in sequence. A string or url( )
 * left without its closing character is reported through the out flag of next.
 */
using System.Globalization;
using System.Text;

/// <summary>
/// CssToken read from style text: kind and source text as in TokenInfo, the value with quotes and
/// escapes taken off, and the span of source it was read from.
/// </summary>
internal sealed class CssToken : TokenInfo
{
    // CSS 2.1 core tokens (4.1.1); single characters such as '{' or ':' are DELIM.
    internal const int IDENT = 0, ATKEYWORD = 1, STRING = 2, HASH = 3, NUMBER = 4, PERCENTAGE = 5,
        DIMENSION = 6, URI = 7, FUNCTION = 8, S = 9, COMMENT = 10, CDO = 11, CDC = 12, INCLUDES = 13,
        DASHMATCH = 14, DELIM = 15;

    /// <summary>
    /// value holds the decoded name, string content, URL or number text, and a FUNCTION keeps its
    /// name without the '('. value is null for S, COMMENT, CDO, CDC, INCLUDES, DASHMATCH and DELIM,
    /// and unit is set only for DIMENSION.
    /// </summary>
    internal readonly string value;
    internal readonly string unit;
    internal readonly int start;
    internal readonly int end;

    internal CssToken(int kind, string text, string value, string unit, int start)
        : base(kind, text)
    {
        this.value = value;
        this.unit = unit;
        this.start = start;
        // end is exclusive and counts raw source characters: "12px" starting at 5 ends at 9.
        this.end = start + text.Length;
    }

    internal bool IsDelim(char c)
    {
        // Reading text[0] is enough because next makes every DELIM from exactly one character.
        return kind == DELIM && text[0] == c;
    }
}

/// <summary>
/// Splits the text of a token reader into tokens, from the reader's saved position to the end.
/// </summary>
internal sealed class TokenStream
{
    private readonly ITokenReader _reader;
    private readonly string _text;
    private int _position;

    internal TokenStream(ITokenReader reader)
    {
        _reader = reader;
        _text = reader.GetText();
        // Text before the reader's saved position is never tokenized.
        _position = reader.GetState().position;
    }

    /// <summary>
    /// Next token, or null at the end of the text. An unclosed string or comment ends at the end of
    /// the text, and the string reports it through unclosed.
    /// </summary>
    internal CssToken next(out bool unclosed)
    {
        unclosed = false;
        int vStart = _position;
        if (vStart >= _text.Length)
            return null;
        char c = _text[vStart];

        if (char.IsWhiteSpace(c))
        {
            // A run of whitespace, line breaks included, becomes a single S token.
            while (_position < _text.Length && char.IsWhiteSpace(_text[_position]))
                _position++;
            return make(CssToken.S, vStart, null, null);
        }
        if (c == '/' && peek(1) == '*')
        {
            int vEnd = _text.IndexOf("*/", vStart + 2, System.StringComparison.Ordinal);
            _position = vEnd < 0 ? _text.Length : vEnd + 2;
            return make(CssToken.COMMENT, vStart, null, null);
        }
        if (_reader.IsQuote(c))
        {
            string vValue = readString(c, out unclosed);
            return make(CssToken.STRING, vStart, vValue, null);
        }
        // A '#' or '@' with no name after it falls through to a one-character DELIM.
        if (c == '#' && isNameChar(1))
        {
            _position++;
            return make(CssToken.HASH, vStart, readName(), null);
        }
        if (c == '@' && isIdentStart(1))
        {
            _position++;
            return make(CssToken.ATKEYWORD, vStart, readName(), null);
        }
        // For "12.5em" the digits are read, then the fraction because a digit follows the dot,
        // giving a DIMENSION with value "12.5" and unit "em". "1." gives NUMBER "1" and leaves the
        // dot for a DELIM. No sign is read here, so "-5" becomes DELIM '-' followed by NUMBER "5".
        if (char.IsDigit(c) || (c == '.' && char.IsDigit(peek(1))))
        {
            while (char.IsDigit(peek(0)))
                _position++;
            if (peek(0) == '.' && char.IsDigit(peek(1)))
            {
                _position++;
                while (char.IsDigit(peek(0)))
                    _position++;
            }
            string vNumber = _text.Substring(vStart, _position - vStart);
            if (peek(0) == '%')
            {
                _position++;
                return make(CssToken.PERCENTAGE, vStart, vNumber, null);
            }
            if (isIdentStart(0))
                return make(CssToken.DIMENSION, vStart, vNumber, readName());
            return make(CssToken.NUMBER, vStart, vNumber, null);
        }
        if (isIdentStart(0))
        {
            string vName = readName();
            // A name directly followed by '(' is a FUNCTION. When that name is url in any letter
            // case, the whole url( ... ) is read as one URI token, so "URL( 'a.png' )" has value
            // "a.png".
            if (peek(0) != '(')
                return make(CssToken.IDENT, vStart, vName, null);
            _position++;
            if (vName.ToLowerInvariant() != "url")
                return make(CssToken.FUNCTION, vStart, vName, null);
            return make(CssToken.URI, vStart, readUri(out unclosed), null);
        }
        // "-->" reaches this check because isIdentStart accepts one leading '-' only when a
        // letter, '_', a character above 127 or an escape follows it.
        if (string.CompareOrdinal(_text, vStart, "<!--", 0, 4) == 0)
        {
            _position += 4;
            return make(CssToken.CDO, vStart, null, null);
        }
        if (string.CompareOrdinal(_text, vStart, "-->", 0, 3) == 0)
        {
            _position += 3;
            return make(CssToken.CDC, vStart, null, null);
        }
        if ((c == '~' || c == '|') && peek(1) == '=')
        {
            _position += 2;
            return make(c == '~' ? CssToken.INCLUDES : CssToken.DASHMATCH, vStart, null, null);
        }
        // Every branch consumes at least one character, so repeated calls always reach the end of
        // the text.
        _position++;
        return make(CssToken.DELIM, vStart, null, null);
    }

    private CssToken make(int kind, int start, string value, string unit)
    {
        // text is the raw slice from start to _position, with quotes and escapes included, while
        // value holds the decoded form.
        return new CssToken(kind, _text.Substring(start, _position - start), value, unit, start);
    }

    private char peek(int offset)
    {
        int vIndex = _position + offset;
        // Past the end this returns the NUL character, which none of the character tests in this
        // class match, so lookahead needs no bounds checks.
        return vIndex < _text.Length ? _text[vIndex] : '\0';
    }

    private bool isNameChar(int offset)
    {
        char c = peek(offset);
        // Characters above 127 count as name characters. A backslash counts only when no newline
        // follows it, since an escape cannot break a line.
        return char.IsLetterOrDigit(c) || c == '-' || c == '_' || c > 127 || (c == '\\' && peek(offset + 1) != '\n');
    }

    private bool isIdentStart(int offset)
    {
        // One leading '-' is skipped, so "-moz" starts an identifier while "--x" and "-5" do not.
        if (peek(offset) == '-')
            offset++;
        char c = peek(offset);
        return char.IsLetter(c) || c == '_' || c > 127 || (c == '\\' && peek(offset + 1) != '\n');
    }

    private string readName()
    {
        StringBuilder vName = new StringBuilder();
        while (_position < _text.Length && isNameChar(0))
        {
            if (_text[_position] == '\\')
                vName.Append(readEscape());
            else
                vName.Append(_text[_position++]);
        }
        return vName.ToString();
    }

    /// <summary>
    /// Reads a backslash escape: up to six hex digits and one following white space, or any other
    /// character as itself.
    /// </summary>
    private string readEscape()
    {
        // Skips the backslash, then takes up to six hex digits and at most one whitespace after
        // them, so "\41 B" gives "A" and stops at "B".
        _position++;
        int vStart = _position;
        while (_position - vStart < 6 && System.Uri.IsHexDigit(peek(0)))
            _position++;
        // With no hex digit, the next character stands for itself ("\;" gives ";"). A backslash at
        // the very end gives an empty string.
        if (_position == vStart)
            return _position < _text.Length ? _text[_position++].ToString() : "";
        int vCode = int.Parse(_text.Substring(vStart, _position - vStart), NumberStyles.HexNumber);
        if (char.IsWhiteSpace(peek(0)))
            _position++;
        // Code 0 and codes above 0x10FFFF become U+FFFD.
        return vCode > 0 && vCode <= 0x10FFFF ? char.ConvertFromUtf32(vCode) : "\uFFFD";
    }

    private string readString(char quote, out bool unclosed)
    {
        StringBuilder vValue = new StringBuilder();
        _position++;
        while (_position < _text.Length && _text[_position] != quote)
        {
            char c = _text[_position];
            // A raw newline ends the string as unclosed and is not consumed, so it starts the next
            // S token.
            if (c == '\n')
            {
                unclosed = true;
                return vValue.ToString();
            }
            // A backslash followed by a newline continues the string onto the next line and adds
            // nothing to the value.
            if (c == '\\' && peek(1) == '\n')
                _position += 2;
            else if (c == '\\')
                vValue.Append(readEscape());
            else
                vValue.Append(_text[_position++]);
        }
        // Running out of text also counts as unclosed, and only a closing quote that was found is
        // consumed.
        unclosed = _position >= _text.Length;
        if (!unclosed)
            _position++;
        return vValue.ToString();
    }

    private string readUri(out bool unclosed)
    {
        // Whitespace around the URL inside the parentheses is skipped. An unquoted URL stops at
        // ')' or at whitespace.
        while (char.IsWhiteSpace(peek(0)))
            _position++;
        string vValue;
        if (_reader.IsQuote(peek(0)))
            vValue = readString(peek(0), out unclosed);
        else
        {
            int vStart = _position;
            while (_position < _text.Length && peek(0) != ')' && !char.IsWhiteSpace(peek(0)))
                _position++;
            vValue = _text.Substring(vStart, _position - vStart);
        }
        while (char.IsWhiteSpace(peek(0)))
            _position++;
        // This replaces the flag readString set: the token is unclosed whenever ')' does not
        // follow. When ')' does follow, it is included in the token's text.
        unclosed = peek(0) != ')';
        if (!unclosed)
            _position++;
        return vValue;
    }
}
