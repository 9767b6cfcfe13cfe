using System.Runtime.CompilerServices;

// The parser, its events and the printed parse tree are internal; the tests read them directly.
[assembly: InternalsVisibleTo("Program.Tests")]
