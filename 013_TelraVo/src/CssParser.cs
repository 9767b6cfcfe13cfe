/*
 * Parses CSS text in two stages. Tokenize first reads every token from the reader into the shared
 * RuleCollection; then recursive-descent methods move one cursor index through that list and build
 * the stylesheet, rule, selector, declaration and value nodes. Each public parse method tokenizes
 * first and marks the parser done at the end. Syntax errors pass through Error, which throws when
 * no error handler has been added; only with a handler does the parse carry on by skipping the bad
 * part. Handlers added through the Add methods are called as each node is finished, and node spans
 * are character offsets into the text.
 */
using System.Runtime.CompilerServices;

internal sealed partial class CssParser
{
    /// <summary>
    /// The source of the text, the start state and the context node; it is read only by Tokenize.
    /// </summary>
    private ITokenReader _reader;
    /// <summary>
    /// Collects every parsed selector across all rulesets, in addition to each ruleset's own list.
    /// </summary>
    private SelectorList _selectors;
    /// <summary>
    /// The start state given to the reader before tokenizing, and passed on to value handlers.
    /// </summary>
    private CounterState _counterState;
    private ParseBuffer _buffer;
    private StateStack _stateStack;
    private StyleSourceContext _context;
    private bool _strictMode;
    private bool _recovering;
    private bool _done;
    /// <summary>
    /// The part of the sheet being read; it is sent along with each reported error.
    /// </summary>
    private ParserState _state;
    /// <summary>
    /// The token list that _index walks; it holds CssToken objects even though the collection types
    /// them as TokenInfo.
    /// </summary>
    private RuleCollection _rules;
    private SelectorHandler _selectorHandler;
    private DeclarationHandler _declarationHandler;
    private ValueHandler _valueHandler;
    private MediaHandler _mediaHandler;
    private ImportHandler _importHandler;
    private ErrorHandler _errorHandler;
    private CommentHandler _commentHandler;
    private RuleHandler _ruleHandler;

    public CssParser(ITokenReader reader, SelectorList selectors, CounterState counterState, RuleCollection rules)
    {
        _reader = reader;
        _selectors = selectors;
        _counterState = counterState;
        _rules = rules;
    }

    public void SetState(ParserState state)
    {
        _state = state;
    }

    /// <summary>
    /// Synchronized locks on the parser instance, so adding and removing handlers from several
    /// threads cannot lose a delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSelectorHandler(SelectorHandler handler)
    {
        // += combines delegates, so every added handler runs in the order it was added, and one
        // added twice runs twice.
        _selectorHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSelectorHandler(SelectorHandler handler)
    {
        // -= removes the last added copy of the handler; a handler that was never added leaves the
        // list as it is.
        _selectorHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddDeclarationHandler(DeclarationHandler handler)
    {
        _declarationHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveDeclarationHandler(DeclarationHandler handler)
    {
        _declarationHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddValueHandler(ValueHandler handler)
    {
        _valueHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveValueHandler(ValueHandler handler)
    {
        _valueHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddMediaHandler(MediaHandler handler)
    {
        _mediaHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveMediaHandler(MediaHandler handler)
    {
        _mediaHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddImportHandler(ImportHandler handler)
    {
        _importHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveImportHandler(ImportHandler handler)
    {
        _importHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddErrorHandler(ErrorHandler handler)
    {
        _errorHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveErrorHandler(ErrorHandler handler)
    {
        _errorHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCommentHandler(CommentHandler handler)
    {
        _commentHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCommentHandler(CommentHandler handler)
    {
        _commentHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddRuleHandler(RuleHandler handler)
    {
        _ruleHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveRuleHandler(RuleHandler handler)
    {
        _ruleHandler -= handler;
    }

    /// <summary>
    /// _index is the cursor into _rules; every Peek and every skip is counted from it.
    /// </summary>
    private string _text;
    private int _index;

    /// <summary>
    /// Parser over text of its own, reporting its errors to the handlers added afterwards.
    /// </summary>
    internal static CssParser Create(string text)
    {
        // The loader gets no initializer; SetText gives it a new start state, which the parser
        // hands back to it in Tokenize.
        StylesheetLoader vLoader = new StylesheetLoader(null);
        vLoader.SetText(text);
        // Each parser gets a new RuleCollection, so the token cursor starts at 0.
        return new CssParser(vLoader, new SelectorList(), vLoader.GetState(), new RuleCollection());
    }

    /// <summary>
    /// Reads the reader's text as a style sheet (CSS 2.1 4.1.1 and 4.2): @charset, @import before
    /// any rule, @media and rulesets; other at-rules and bad statements are reported and skipped.
    /// </summary>
    public Stylesheet ParseStylesheet()
    {
        Tokenize();
        Stylesheet vSheet = new Stylesheet();
        // The sheet spans the whole text, from 0 to its length, whatever statements it contains.
        SetSpan(vSheet, 0);
        vSheet.end = _text.Length;
        // Set by any ruleset, @media or unknown at-rule; after that an @import is reported and
        // dropped, while @charset is judged only by its position.
        bool vRulesSeen = false;
        for (CssToken vToken = Peek(); vToken != null; vToken = Peek())
        {
            // Set again for each statement, since the nested parse methods change the state.
            SetState(ParserState.Stylesheet);
            // White space and the HTML comment markers <!-- and --> may stand between statements
            // and are passed over.
            if (vToken.kind == CssToken.S || vToken.kind == CssToken.CDO || vToken.kind == CssToken.CDC)
            {
                _index++;
                continue;
            }
            if (vToken.kind != CssToken.ATKEYWORD)
            {
                vRulesSeen = true;
                Ruleset vRuleset = ParseRuleset();
                if (vRuleset != null)
                    vSheet.add(vRuleset);
                continue;
            }
            // At-keyword names compare without regard to case.
            switch (vToken.value.ToLowerInvariant())
            {
                case "charset":
                    // @charset is accepted only at offset 0 and only in the exact form of one
                    // space, a string and a ';' as the next three tokens. For example, @charset
                    // "UTF-8"; is four tokens, so the cursor moves by four.
                    if (vToken.start == 0 && Peek(1) != null && Peek(1).text == " " && Peek(2) != null && Peek(2).kind == CssToken.STRING && Peek(3) != null && Peek(3).IsDelim(';'))
                    {
                        vSheet.charsetValue = Peek(2).value;
                        _index += 4;
                        continue;
                    }
                    // Any other @charset, such as one written with two spaces or one that appears
                    // later in the text, is reported and skipped as an at-rule.
                    Error(vToken, "@charset is allowed only at the very start of a style sheet");
                    SkipAtRule();
                    break;
                case "import":
                    ImportRule vImport = ParseImport();
                    // A failed import has already reported its own error, so only a good import
                    // after rules gets the ordering error.
                    if (vImport != null && vRulesSeen)
                        Error(vToken, "@import after other rules is ignored");
                    else if (vImport != null)
                        vSheet.add(vImport);
                    break;
                case "media":
                    vRulesSeen = true;
                    MediaRule vMedia = ParseMedia();
                    if (vMedia != null)
                        vSheet.add(vMedia);
                    break;
                default:
                    vRulesSeen = true;
                    Error(vToken, "Unknown at-rule @" + vToken.value);
                    SkipAtRule();
                    break;
            }
        }
        _done = true;
        return vSheet;
    }

    /// <summary>
    /// Reads the reader's text as the declarations of a style attribute.
    /// </summary>
    public DeclarationList ParseDeclarations()
    {
        Tokenize();
        DeclarationList vDeclarations = new DeclarationList();
        // false: there are no enclosing braces, so the declarations run to the end of the text and
        // a '}' is not read as a close.
        ParseDeclarationBlock(vDeclarations, false);
        _done = true;
        return vDeclarations;
    }

    /// <summary>
    /// Reads the reader's text as one property value; null when it is not one.
    /// </summary>
    public ValueSequence ParseExpression()
    {
        Tokenize();
        SkipSpace();
        ValueSequence vValues = ParseValues();
        // Any token left after the value, even a ';', turns the whole result into null.
        if (vValues != null && Peek() != null)
        {
            Error(Peek(), "Unexpected '" + Peek().text + "' after the value");
            vValues = null;
        }
        _done = true;
        return vValues;
    }

    /// <summary>
    /// Splits the text into the token list from the start state on; comments go to the comment
    /// handlers, and an unclosed string or url is reported and left out.
    /// </summary>
    private void Tokenize()
    {
        // The reader gets the start state before its text is read; with no state, it keeps its
        // own.
        if (_counterState != null)
            _reader.SetState(_counterState);
        _text = _reader.GetText();
        _context = _reader.GetNode();
        // Tokens already in the collection are passed over, so reading starts at the first token
        // this call adds.
        _index = _rules.Count;
        TokenStream vTokens = new TokenStream(_reader);
        bool vUnclosed;
        // next tells through vUnclosed whether the token is missing its closing quote or
        // parenthesis.
        for (CssToken vToken = vTokens.next(out vUnclosed); vToken != null; vToken = vTokens.next(out vUnclosed))
        {
            // Unclosed tokens are reported and never added, and comments never join the list
            // either. When a comment handler exists, each comment raises an event that carries the
            // context and the collection but not the comment's text.
            if (vUnclosed)
                Error(vToken, vToken.kind == CssToken.URI ? "Unclosed url(" : "Unclosed string");
            else if (vToken.kind == CssToken.COMMENT && _commentHandler != null)
                _commentHandler(this, new CommentEventArgs(_context, _rules));
            else if (vToken.kind != CssToken.COMMENT)
                _rules.AddToken(vToken);
        }
    }

    private CssToken Peek()
    {
        return Peek(0);
    }

    private CssToken Peek(int offset)
    {
        // Past the end this returns null instead of throwing, which is how every loop finds the
        // end of the text.
        return _index + offset < _rules.Count ? (CssToken)_rules[_index + offset] : null;
    }

    private bool PeekDelim(char c)
    {
        return Peek() != null && Peek().IsDelim(c);
    }

    private void SkipSpace()
    {
        while (Peek() != null && Peek().kind == CssToken.S)
            _index++;
    }

    /// <summary>
    /// Starts a node's source span at the given offset.
    /// </summary>
    private void SetSpan(ParsedNode node, int start)
    {
        node.source = _text;
        node.start = start;
        node.end = start;
    }

    /// <summary>
    /// Ends a node's source span after the last token read that is not white space.
    /// </summary>
    private void EndSpan(ParsedNode node)
    {
        int i = _index - 1;
        // Steps back over trailing white-space tokens. For example, with 'color', ':', ' ', 'red',
        // ' ' read so far, it passes the last space and takes the end of 'red'.
        while (i > 0 && ((CssToken)_rules[i]).kind == CssToken.S)
            i--;
        node.end = System.Math.Max(node.start, ((CssToken)_rules[i]).end);
    }

    /// <summary>
    /// Reports a syntax error at a token, or at the end of the text for null, with its line and
    /// column. With no error handler added, the error is thrown instead.
    /// </summary>
    private void Error(CssToken token, string message)
    {
        // A null token places the error at the end of the text.
        int vOffset = token != null ? token.start : _text.Length;
        int vLine = 1;
        int vColumn = 1;
        for (int i = 0; i < vOffset; i++)
        {
            vColumn = _text[i] == '\n' ? 1 : vColumn + 1;
            vLine += _text[i] == '\n' ? 1 : 0;
        }
        CssParseException vError = new CssParseException(string.Format("Line {0}, column {1}: {2}", vLine, vColumn, message));
        // Throwing ends the parse, so the caller gets only the exception and no result.
        if (_errorHandler == null)
            throw vError;
        // With handlers added, parsing goes on after this call, and the calling method's recovery
        // code runs.
        _errorHandler(this, new ParseErrorEventArgs(vError, _state));
    }

    /// <summary>
    /// Skips tokens up to one of the stop characters at the outer level, or up to a bracket that
    /// closes the enclosing block, balancing brackets on the way; neither is read.
    /// </summary>
    private void SkipUntil(string stops)
    {
        int vDepth = 0;
        for (CssToken vToken = Peek(); vToken != null; vToken = Peek())
        {
            // Reduces each token to one character for counting brackets: a delimiter gives its
            // first character, a function token gives '(' because it opens a parenthesis, and
            // anything else gives a space, which neither stops nor nests. For example, with stops
            // ";" in f(b;c); d, the first ';' is passed at depth 1 and the loop stops at the
            // second.
            char c = vToken.kind == CssToken.DELIM ? vToken.text[0] : (vToken.kind == CssToken.FUNCTION ? '(' : ' ');
            // At depth 0 a closing bracket also stops the skip, so skipping never leaves the
            // enclosing block.
            if (vDepth == 0 && (stops.IndexOf(c) >= 0 || c == '}' || c == ')' || c == ']'))
                return;
            if (c == '{' || c == '(' || c == '[')
                vDepth++;
            else if (c == '}' || c == ')' || c == ']')
                vDepth--;
            _index++;
        }
    }

    /// <summary>
    /// Skips a bad statement: up to the end of its block, or of its ';' for an at-rule.
    /// </summary>
    private void SkipAtRule()
    {
        // Passes the at-keyword itself, then skips its prelude.
        _index++;
        SkipUntil("{;");
        // A ';' ends an at-rule without a block; a '{' starts a block, which is skipped whole. At
        // the end of the text, or at a closing bracket, nothing more is read.
        if (PeekDelim(';'))
            _index++;
        else if (PeekDelim('{'))
            SkipBlock();
    }

    /// <summary>
    /// Skips a bad ruleset. When the skip stops on a stray closing bracket, that token is passed
    /// here; without this, the statement loop would meet the same '}' again and again.
    /// </summary>
    private void SkipRuleset()
    {
        SkipUntil("{");
        if (PeekDelim('{'))
            SkipBlock();
        else if (Peek() != null)
            _index++;
    }

    private void SkipBlock()
    {
        // Passes the '{', then skips to the matching close, which SkipUntil leaves unread because
        // it is a closing bracket at depth 0.
        _index++;
        SkipUntil("");
        if (PeekDelim('}'))
            _index++;
    }

    private ImportRule ParseImport()
    {
        ImportRule vImport = new ImportRule();
        // Peek is not null here, because the caller has just seen the at-keyword.
        SetSpan(vImport, Peek().start);
        _index++;
        SkipSpace();
        CssToken vToken = Peek();
        if (vToken == null || (vToken.kind != CssToken.STRING && vToken.kind != CssToken.URI))
        {
            Error(vToken, "String or url expected after @import");
            // Steps back one token, so that SkipAtRule's first step lands on the token that failed
            // rather than past it; a bad '{' then still ends the rule with its block.
            _index--;
            SkipAtRule();
            return null;
        }
        if (vToken.kind == CssToken.STRING)
            vImport.importString = vToken.value;
        else
            vImport.importUri = vToken.value;
        _index++;
        SkipSpace();
        // Media are read up to the ';'; a good list leaves the cursor on that ';'.
        if (!ParseMediumList(vImport.mediumList, ';'))
        {
            // After a bad medium, skips to the ';' and passes whichever token the skip stopped on.
            SkipUntil(";");
            _index++;
            return null;
        }
        // Passes the ';' that ends the import.
        _index++;
        EndSpan(vImport);
        if (_importHandler != null)
            _importHandler(this, new ImportEventArgs(vImport));
        return vImport;
    }

    /// <summary>
    /// Reads medium names separated by commas up to the closing character, which is left unread.
    /// </summary>
    private bool ParseMediumList(MediumList media, char close)
    {
        // Stops at the closing character without reading it, or at the end of the text; an empty
        // list, as in @media {, is accepted.
        while (Peek() != null && !PeekDelim(close))
        {
            CssToken vToken = Peek();
            if (vToken.kind != CssToken.IDENT)
            {
                Error(vToken, "Unexpected '" + vToken.text + "' in the media list");
                return false;
            }
            MediumValue vMedium = new MediumValue();
            // Media names are stored in lower case, so SCREEN and screen are later treated alike.
            vMedium.mediaTypeText = vToken.value.ToLowerInvariant();
            media.items.Add(vMedium);
            _index++;
            SkipSpace();
            if (PeekDelim(','))
            {
                _index++;
                SkipSpace();
            }
            else if (Peek() != null && !PeekDelim(close))
            {
                Error(Peek(), "',' expected in the media list");
                return false;
            }
        }
        // Reaching the end of the text without the closing character is an error, even when every
        // name was good.
        if (Peek() == null)
        {
            Error(null, "'" + close + "' expected");
            return false;
        }
        return true;
    }

    private MediaRule ParseMedia()
    {
        MediaRule vMedia = new MediaRule();
        SetSpan(vMedia, Peek().start);
        _index++;
        SkipSpace();
        // The rule's media list is filled through the MediumList type; on failure the cursor steps
        // back for SkipAtRule, as in ParseImport.
        if (!ParseMediumList(vMedia.mediums as MediumList, '{'))
        {
            _index--;
            SkipAtRule();
            return null;
        }
        // Passes the '{' that opens the block.
        _index++;
        SetState(ParserState.Media);
        // Each pass skips white space before and after a statement; the loop ends at the block's
        // '}' or at the end of the text.
        for (SkipSpace(); Peek() != null && !PeekDelim('}'); SkipSpace())
        {
            // Nested at-rules are reported and skipped whole, since CSS 2.1 allows only rulesets
            // inside @media.
            if (Peek().kind == CssToken.ATKEYWORD)
            {
                Error(Peek(), "@" + Peek().value + " is not allowed inside @media");
                SkipAtRule();
                continue;
            }
            Ruleset vRuleset = ParseRuleset();
            if (vRuleset != null)
                vMedia.add(vRuleset);
            // ParseRuleset sets its own state, so the media state is set again for errors found
            // between rulesets.
            SetState(ParserState.Media);
        }
        if (Peek() == null)
            Error(null, "'}' expected");
        // Passes the closing '}'.
        _index++;
        EndSpan(vMedia);
        if (_mediaHandler != null)
            _mediaHandler(this, new MediaEventArgs(vMedia));
        return vMedia;
    }

    /// <summary>
    /// Reads selectors and a declaration block; a bad selector drops the whole ruleset.
    /// </summary>
    private Ruleset ParseRuleset()
    {
        SetState(ParserState.Ruleset);
        Ruleset vRuleset = new Ruleset();
        // Peek is not null here, because the callers stop at the end of the text.
        SetSpan(vRuleset, Peek().start);
        while (true)
        {
            // Reads one selector per pass of a comma-separated group. For example, h1, h2 { reads
            // h1, passes the ',' and the space, then reads h2 and stops at the '{'.
            ParsedSelector vSelector = ParseSelector();
            if (vSelector == null)
            {
                SkipRuleset();
                return null;
            }
            vRuleset.selectorList.items.Add(vSelector);
            // Each selector goes to the shared list as soon as it parses, before the rest of its
            // group is known.
            _selectors.items.Add(vSelector);
            if (_selectorHandler != null)
                _selectorHandler(this, new SelectorEventArgs(_context));
            if (PeekDelim('{'))
                break;
            // Passes the ','; ParseSelector stops only at a ',' or a '{', so that is the token
            // here.
            _index++;
            SkipSpace();
        }
        // Passes the '{'; the block reader then reads up to and including the matching '}'.
        _index++;
        ParseDeclarationBlock(vRuleset.declarationList, true);
        EndSpan(vRuleset);
        if (_ruleHandler != null)
            _ruleHandler(this, new RulesetEventArgs(vRuleset));
        return vRuleset;
    }

    /// <summary>
    /// Reads simple selectors joined by combinators up to ',' or '{', which is left unread.
    /// </summary>
    private ParsedSelector ParseSelector()
    {
        ParsedSelector vSelector = new ParsedSelector();
        SetSpan(vSelector, Peek().start);
        if (!ParseSimpleSelector(vSelector.simple))
            return null;
        while (true)
        {
            // Records whether white space came before the next token; that space is the descendant
            // combinator when no '>' or '+' follows.
            bool vSpace = Peek() != null && Peek().kind == CssToken.S;
            SkipSpace();
            CssToken vToken = Peek();
            if (vToken == null)
            {
                Error(null, "'{' expected");
                return null;
            }
            if (vToken.IsDelim(',') || vToken.IsDelim('{'))
                break;
            ParsedSelector.SelectorExtra vExtra = new ParsedSelector.SelectorExtra();
            SetSpan(vExtra, vToken.start);
            // '>' and '+' set the combinator text, while a descendant step leaves it null.
            if (vToken.IsDelim('>') || vToken.IsDelim('+'))
            {
                vExtra.combinatorText = vToken.text;
                _index++;
                SkipSpace();
            }
            else if (!vSpace)
            {
                // Any other token that follows a simple selector with no white space before it is
                // an error.
                Error(vToken, "Unexpected '" + vToken.text + "' in the selector");
                return null;
            }
            vExtra.extraSelector = new ParsedSelector.SimpleSelector();
            if (!ParseSimpleSelector(vExtra.extraSelector))
                return null;
            EndSpan(vExtra);
            vSelector.extras.items.Add(vExtra);
        }
        EndSpan(vSelector);
        return vSelector;
    }

    /// <summary>
    /// Reads an element name or '*' and the id, class, attribute and pseudo qualifiers after it.
    /// </summary>
    private bool ParseSimpleSelector(ParsedSelector.SimpleSelector simple)
    {
        CssToken vToken = Peek();
        // At the end of the text, the span starts at the text's length.
        SetSpan(simple, vToken == null ? _text.Length : vToken.start);
        if (vToken != null && vToken.kind == CssToken.IDENT)
        {
            simple.elementName = vToken.value;
            _index++;
        }
        else if (vToken != null && vToken.IsDelim('*'))
        {
            // '*' goes to elementPrefix and leaves elementName null.
            simple.elementPrefix = vToken.text;
            _index++;
        }
        // Reads qualifiers for as long as they follow directly. Each pass ends on the qualifier's
        // last token, which the shared step below then passes.
        for (vToken = Peek(); vToken != null; vToken = Peek())
        {
            ParsedSelector.SimpleSelector.SelectorQualifier vQualifier = new ParsedSelector.SimpleSelector.SelectorQualifier();
            SetSpan(vQualifier, vToken.start);
            if (vToken.kind == CssToken.HASH)
                vQualifier.idName = vToken.value;
            else if (vToken.IsDelim('.') && Peek(1) != null && Peek(1).kind == CssToken.IDENT)
            {
                // Moves onto the class name. This branch is taken only when an identifier directly
                // follows the '.'; otherwise the loop stops on the '.'.
                _index++;
                vQualifier.className = Peek().value;
            }
            else if (vToken.IsDelim('['))
            {
                vQualifier.attribQualifier = ParseAttrib();
                if (vQualifier.attribQualifier == null)
                    return false;
            }
            else if (vToken.IsDelim(':'))
            {
                vQualifier.pseudoQualifier = ParsePseudo();
                if (vQualifier.pseudoQualifier == null)
                    return false;
            }
            else
                break;
            // Passes the qualifier's last token: the hash, the class name, the ']', or the pseudo
            // name or its ')'.
            _index++;
            EndSpan(vQualifier);
            simple.qualifierList.items.Add(vQualifier);
        }
        // A simple selector needs a name, a '*' or a qualifier; vToken here is the token that
        // stopped the loop, or null at the end of the text.
        if (simple.elementName == null && simple.elementPrefix == null && simple.qualifierList.items.Count == 0)
        {
            Error(vToken, vToken == null ? "Selector expected" : "Unexpected '" + vToken.text + "' in the selector");
            return false;
        }
        EndSpan(simple);
        return true;
    }

    /// <summary>
    /// Reads [name], [name=value], [name~=value] or [name|=value], ending on the ']'.
    /// </summary>
    private ParsedSelector.SimpleSelector.SelectorQualifier.AttribQualifier ParseAttrib()
    {
        ParsedSelector.SimpleSelector.SelectorQualifier.AttribQualifier vAttrib = new ParsedSelector.SimpleSelector.SelectorQualifier.AttribQualifier();
        SetSpan(vAttrib, Peek().start);
        _index++;
        SkipSpace();
        CssToken vToken = Peek();
        if (vToken == null || vToken.kind != CssToken.IDENT)
        {
            Error(vToken, "Attribute name expected");
            return null;
        }
        vAttrib.attribName = vToken.value;
        _index++;
        SkipSpace();
        vToken = Peek();
        // Without an operator, the qualifier is [name] alone and matches on presence.
        if (vToken != null && (vToken.IsDelim('=') || vToken.kind == CssToken.INCLUDES || vToken.kind == CssToken.DASHMATCH))
        {
            if (vToken.kind == CssToken.INCLUDES)
                vAttrib.attribIncludes = vToken.text;
            else if (vToken.kind == CssToken.DASHMATCH)
                vAttrib.attribDash = vToken.text;
            else
                vAttrib.attribEquals = vToken.text;
            _index++;
            SkipSpace();
            vToken = Peek();
            if (vToken == null || (vToken.kind != CssToken.IDENT && vToken.kind != CssToken.STRING))
            {
                Error(vToken, "Attribute value expected");
                return null;
            }
            if (vToken.kind == CssToken.IDENT)
                vAttrib.attribIdent = vToken.value;
            else
                vAttrib.attribString = vToken.value;
            _index++;
            SkipSpace();
            vToken = Peek();
        }
        // The ']' stays under the cursor for the caller's step; only its end is taken for the
        // span.
        if (vToken == null || !vToken.IsDelim(']'))
        {
            Error(vToken, "']' expected");
            return null;
        }
        vAttrib.end = vToken.end;
        return vAttrib;
    }

    /// <summary>
    /// Reads :name or :name(argument), ending on the last token.
    /// </summary>
    private ParsedSelector.SimpleSelector.SelectorQualifier.PseudoQualifier ParsePseudo()
    {
        ParsedSelector.SimpleSelector.SelectorQualifier.PseudoQualifier vPseudo = new ParsedSelector.SimpleSelector.SelectorQualifier.PseudoQualifier();
        // Looks one token past the ':', which stays under the cursor until the name or the
        // function is reached.
        CssToken vToken = Peek(1);
        if (vToken != null && vToken.kind == CssToken.IDENT)
        {
            // Moves onto the name, which the caller then passes; pseudo names are stored in lower
            // case.
            _index++;
            vPseudo.pseudoName = vToken.value.ToLowerInvariant();
            return vPseudo;
        }
        if (vToken != null && vToken.kind == CssToken.FUNCTION)
        {
            // Passes the ':' and the function token, for example :lang( in :lang(en), to reach the
            // argument.
            _index += 2;
            SkipSpace();
            CssToken vArgument = Peek();
            if (vArgument != null && vArgument.kind == CssToken.IDENT)
            {
                _index++;
                SkipSpace();
                // Returns with the cursor on the ')', which the caller passes.
                if (PeekDelim(')'))
                {
                    vPseudo.pseudoName = vToken.value.ToLowerInvariant();
                    vPseudo.pseudoArgument = vArgument.value;
                    return vPseudo;
                }
            }
            // Anything inside the parentheses other than a single identifier, such as a number or
            // two words, fails here.
            Error(Peek(), "Bad argument of :" + vToken.value + "()");
            return null;
        }
        Error(vToken, "Pseudo-class name expected after ':'");
        return null;
    }

    /// <summary>
    /// Reads declarations up to the closing '}' of a block, which is read, or up to the end of the
    /// text. A bad declaration is reported and skipped up to its ';' (4.2 rule 4).
    /// </summary>
    private void ParseDeclarationBlock(DeclarationList declarations, bool inBlock)
    {
        while (true)
        {
            // Set again for each declaration, because errors in values report this state.
            SetState(ParserState.Declarations);
            SkipSpace();
            CssToken vToken = Peek();
            if (vToken == null)
            {
                if (inBlock)
                    Error(null, "'}' expected");
                return;
            }
            // Empty declarations, as in ;;, are allowed and passed.
            if (vToken.IsDelim(';'))
            {
                _index++;
                continue;
            }
            // Outside a block a '}' is not a close, so ParseDeclaration reports it as a bad
            // property name.
            if (inBlock && vToken.IsDelim('}'))
            {
                _index++;
                return;
            }
            Declaration vDeclaration = ParseDeclaration();
            if (vDeclaration == null)
            {
                // A stray closing bracket, or a '}' outside a block, is skipped with the declaration.
                SkipUntil(";");
                // Passes the token the skip stopped on, unless it is the ';' that the next pass
                // takes or the '}' that closes this block. For example, a: b ) ; c: d stops at
                // ')', passes it, and goes on from the ';'.
                if (Peek() != null && !PeekDelim(';') && (!inBlock || !PeekDelim('}')))
                    _index++;
                continue;
            }
            declarations.items.Add(vDeclaration);
            if (_declarationHandler != null)
                _declarationHandler(this, new DeclarationEventArgs(vDeclaration));
        }
    }

    private Declaration ParseDeclaration()
    {
        CssToken vToken = Peek();
        // Peek is not null here, because the block loop checked it; property names are stored in
        // lower case.
        if (vToken.kind != CssToken.IDENT)
        {
            Error(vToken, "Property name expected");
            return null;
        }
        Declaration vDeclaration = new Declaration();
        SetSpan(vDeclaration, vToken.start);
        vDeclaration.propertyName = vToken.value.ToLowerInvariant();
        _index++;
        SkipSpace();
        if (!PeekDelim(':'))
        {
            Error(Peek(), "':' expected after " + vDeclaration.propertyName);
            return null;
        }
        _index++;
        SkipSpace();
        // The value ends at a ';', '}', '!' or ')', or at the end of the text.
        vDeclaration.values = ParseValues();
        if (vDeclaration.values == null)
            return null;
        if (PeekDelim('!'))
        {
            _index++;
            SkipSpace();
            vToken = Peek();
            // White space is allowed between '!' and important, and important is matched without
            // regard to case.
            if (vToken == null || vToken.kind != CssToken.IDENT || vToken.value.ToLowerInvariant() != "important")
            {
                Error(vToken, "'important' expected after '!'");
                return null;
            }
            vDeclaration.isImportant = true;
            _index++;
            SkipSpace();
        }
        // After the value and any !important, only a ';', a '}' or the end of the text may follow.
        if (Peek() != null && !PeekDelim(';') && !PeekDelim('}'))
        {
            Error(Peek(), "Unexpected '" + Peek().text + "' in the value of " + vDeclaration.propertyName);
            return null;
        }
        EndSpan(vDeclaration);
        // Value handlers see each good declaration's values before the declaration handlers, which
        // ParseDeclarationBlock calls after adding the declaration.
        if (_valueHandler != null)
            _valueHandler(this, new ValueEventArgs(_context, vDeclaration.values, _counterState));
        return vDeclaration;
    }

    /// <summary>
    /// Reads terms, each after an optional '/' or ',', up to the end of a value.
    /// </summary>
    private ValueSequence ParseValues()
    {
        ValueSequence vValues = new ValueSequence();
        // The operator before the next term: null for a space or for the first term, otherwise '/'
        // or ','. For example, bold 12px/1.5 serif gives bold, 12px, then 1.5 with '/', then serif
        // with null.
        char? vOperator = null;
        while (true)
        {
            ValueTerm vTerm = ParseTerm(vOperator);
            if (vTerm == null)
                return null;
            vValues.items.Add(vTerm);
            SkipSpace();
            CssToken vToken = Peek();
            // A ')' also ends the value, so a function's arguments stop at their close.
            if (vToken == null || vToken.IsDelim(';') || vToken.IsDelim('}') || vToken.IsDelim('!') || vToken.IsDelim(')'))
                return vValues;
            vOperator = null;
            if (vToken.IsDelim('/') || vToken.IsDelim(','))
            {
                vOperator = vToken.text[0];
                _index++;
                SkipSpace();
            }
        }
    }

    private ValueTerm ParseTerm(char? op)
    {
        ValueTerm vTerm = new ValueTerm();
        vTerm.operatorChar = op;
        CssToken vToken = Peek();
        if (vToken != null)
            SetSpan(vTerm, vToken.start);
        // A sign counts as unary only right before a number, percentage or dimension; the term
        // then takes its value from that next token.
        if (vToken != null && (vToken.IsDelim('-') || vToken.IsDelim('+')) && Peek(1) != null
            && (Peek(1).kind == CssToken.NUMBER || Peek(1).kind == CssToken.PERCENTAGE || Peek(1).kind == CssToken.DIMENSION))
        {
            vTerm.unary = vToken.text[0];
            vToken = Peek(1);
            _index++;
        }
        // Token kinds above FUNCTION, and at-keywords, cannot start a term.
        if (vToken == null || vToken.kind > CssToken.FUNCTION || vToken.kind == CssToken.ATKEYWORD)
        {
            Error(vToken, vToken == null ? "Value expected" : "Unexpected '" + vToken.text + "' in a value");
            return null;
        }
        vTerm.kind = vToken.kind;
        vTerm.value = vToken.value;
        vTerm.unit = vToken.unit;
        _index++;
        if (vToken.kind == CssToken.FUNCTION)
        {
            SkipSpace();
            // Arguments are read as a nested value sequence, so the commas inside rgb(1,2,3)
            // become operators of the argument terms.
            vTerm.arguments = ParseValues();
            if (vTerm.arguments == null)
                return null;
            if (!PeekDelim(')'))
            {
                Error(Peek(), "')' expected");
                return null;
            }
            // Passes the ')' that closes the function.
            _index++;
        }
        EndSpan(vTerm);
        return vTerm;
    }

    /// <summary>
    /// Handler signatures; each handler receives the parser and an event argument object built at
    /// the point the node is finished.
    /// </summary>
    public delegate void DeclarationHandler(CssParser parser, DeclarationEventArgs args);
    public delegate void MediaHandler(CssParser parser, MediaEventArgs args);
    public delegate void RuleHandler(CssParser parser, RulesetEventArgs args);
    public delegate void ErrorHandler(CssParser parser, ParseErrorEventArgs args);
    public delegate void ImportHandler(CssParser parser, ImportEventArgs args);
    public delegate void CommentHandler(CssParser parser, CommentEventArgs args);
    public delegate void ValueHandler(CssParser parser, ValueEventArgs args);
    public delegate void SelectorHandler(CssParser parser, SelectorEventArgs args);
}
