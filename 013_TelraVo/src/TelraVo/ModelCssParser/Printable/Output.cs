using System;
using System.Collections.Generic;
using System.Text;

namespace TelraVo.ModelCssParser.Printable
{
    public interface IOutput
    {
        void toString(Output output);
        bool isEmpty { get; }
    }

    public interface IOutputMany
    {
        IEnumerable<IOutput> children { get; }
    }

    /// <summary>
    /// Indented text builder for debug printing of parse trees. Each nested Child indents four more
    /// columns and merges into its parent when disposed.
    /// </summary>
    public class Output
    {
        // this is a table of heuristics so 
        //   the emitted value can be
        //   nicely formatted e.g. to fit within an 80 character bar.
        public enum Delimiters
        {
            Array, //    beginning = '[';  ending = ']'; delimiter = ',';
            Struct //    beginning = '{';  ending = '}'; delimiter = ',';
        }

        readonly StringBuilder m_sb;
        readonly int m_level;
        bool m_isNewLine;

        public Output()
        {
            m_sb = new StringBuilder();
            m_isNewLine = true;

            // BEGIN: auto-indent-related code
            m_level = 0;
            // END: auto-indent-related code
        }

        private Output(Output parent)
        {
            // BEGIN: auto-indent-related code

            System.Diagnostics.Debug.Assert(parent != null);
            if (parent == null)
                throw new ArgumentNullException("parent");

            m_sb = new StringBuilder();
            // Nesting depth sets the indent: level 2 gives PadLeft(10), which is 8 spaces before
            // the newline.
            m_level = parent.m_level + 1;

            // Runs the merge step once at creation, while the child is still empty.
            onDisposing(parent, this);
            // END: auto-indent-related code
        }

        /// <summary>
        /// Merges child text into the parent. Only the first 200 characters are compared; longer
        /// child text stands as "...".
        /// </summary>
        private static void onDisposing(Output parent, Output child)
        {
            // BEGIN: auto-indent-related code
            int maxHistorical = 200; // number larger than 80

            string commonPrefix = parent.sb.ToString(0, Math.Min(maxHistorical, parent.sb.Length));
            string text = child.ToString();
            string currentSuffix = text.Length > maxHistorical
                ? "..."
                : text;

            string current = commonPrefix + currentSuffix;
            int count = 0;
            int i = 0;
            // Loops only while the joined text is exactly a newline; each pass cuts parent text by
            // the newline run counted so far.
            while (current == Environment.NewLine)
            {
                for (; i != text.Length; ++i)
                    if (text[i] != Environment.NewLine[0])
                        break;

                commonPrefix = parent.sb.ToString(0, Math.Min(maxHistorical - count, parent.sb.Length));
                current = commonPrefix + Environment.NewLine.PadLeft(i - count);

                count = i;
                parent.sb.Remove(parent.sb.Length - count, count);
            }

            System.Diagnostics.Debug.Assert(
                parent.sb.ToString() != "[" || (text[0] == '\n' && text[1] == ' '));
            // END: auto-indent-related code
        }

        /// <summary>
        /// Each read makes a new nested writer, so it must be used in a using block so that Dispose
        /// runs.
        /// </summary>
        Child child
        {
            get
            {
                return new Child(this);
            }
        }

        public void appendString(string s)
        {
            // BEGIN: auto-indent-related code
            if (s == null)
                throw new ArgumentNullException("s");

            appendLine(s);
            // END: auto-indent-related code
        }

        public void appendMany(IOutputMany self, Delimiters delimiters)
        {
            char beginning;
            char ending;
            char delimiter;

            switch (delimiters)
            {
                case Delimiters.Array:
                    beginning = '[';
                    ending = ']';
                    delimiter = ',';
                    break;
                case Delimiters.Struct:
                    beginning = '{';
                    ending = '}';
                    delimiter = ',';
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false);
                    throw new ArgumentOutOfRangeException("delimiters");
            }

            // Dispose at the end of the block merges the bracketed output back into this writer.
            using (Child output = this.child)
            {
                // BEGIN: auto-indent-related code
                output.appendLine(beginning.ToString());
                // Children are copied into a list first, because indexing needs the count to place
                // commas.
                printChildren(output, new List<IOutput>(self.children));
                output.appendLine(ending.ToString());
                // END: auto-indent-related code
            }
        }

        static void printChildren(Output output, List<IOutput> children)
        {
            for (int i = 0; i != children.Count; ++i)
            {
                IOutput child = children[i];

                child.toString(output);

                // Commas go between items only, never after the last one.
                if (children.Count > 1 && i != children.Count - 1)
                    output.append(",");

                // Moves to a new line only while the text so far fits in 80 columns; after that,
                // items run on in the same line.
                if (output.ToString().TrimEnd().Length <= 80)
                {
                    output.appendLine();
                }
            }
        }

        void appendLine(string s)
        {
            System.Diagnostics.Debug.Assert(s != null);
            if (s == null)
                throw new ArgumentNullException("s");

            append(s);
            m_isNewLine = true;
            appendLine();
        }

        void appendLine()
        {
            // Newline must not be written twice in a row; the assert guards against double line
            // breaks.
            string t3 = this.ToString();
            System.Diagnostics.Debug.Assert(t3 == "" || !t3.EndsWith(Environment.NewLine));
            // Indent is built as padding in front of the newline: 1 + level*4 + 1 columns in
            // total, so level 0 gives PadLeft(2).
            sb.Append(Environment.NewLine.PadLeft(1 + m_level * 4 + 1));
        }

        private void append(string s)
        {
            System.Diagnostics.Debug.Assert(s != null);
            if (s == null)
                throw new ArgumentNullException("s");

            sb.Append(s);
        }

        private StringBuilder sb
        {
            get
            {
                // m_sb is set in every constructor; the fallback would drop anything written to
                // it.
                return m_sb ?? new StringBuilder();
            }
        }

        /// <summary>
        /// Nested writer; Dispose is required to merge its text into the parent.
        /// </summary>
        class Child : Output, IDisposable
        {
            Output m_parent;

            internal Child(Output parent)
                : base(parent)
            {
                m_parent = parent;
            }

            public void Dispose()
            {
                onDisposing(m_parent, this);
            }
        }

        class Property : IOutput
        {
            readonly string m_propertyName;
            readonly IOutput m_propertyValue;

            public Property(string propertyName, IOutput propertyValue)
            {
                System.Diagnostics.Debug.Assert(propertyName != null);
                System.Diagnostics.Debug.Assert(propertyValue != null);

                m_propertyName = propertyName;
                m_propertyValue = propertyValue;
            }

            public void toString(Output output)
            {
                if (output == null)
                    throw new ArgumentNullException("output");

                if (isEmpty)
                    return;

                // Property text continues on the current line, so the flag is cleared first.
                output.m_isNewLine = false;
                output.append(m_propertyName);
                output.append(" = ");
                m_propertyValue.toString(output);
            }

            /// <summary>
            /// Values that print as these placeholder names count as empty and are left out of the
            /// output.
            /// </summary>
            public bool isEmpty
            {
                get
                {
                    string t4 = m_propertyValue.ToString();

                    // leaving out properties from the debug print output tends to make
                    // it rather confusing as to what struct is which.
                    foreach (string s in new string[] {
						"Array",
						"Empty!",
						"None",
						"Normal",
						"Null"})
                    {
                        if (t4 == s)
                            return true;
                    }

                    return false;
                }
            }
        }
    }
}
