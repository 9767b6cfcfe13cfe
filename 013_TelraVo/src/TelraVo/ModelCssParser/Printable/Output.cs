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
            // Nesting depth sets the indent: level 2 indents its lines by 8 spaces.
            m_level = parent.m_level + 1;
            // END: auto-indent-related code
        }

        /// <summary>
        /// Merges child text into the parent.
        /// </summary>
        private static void onDisposing(Output parent, Output child)
        {
            parent.sb.Append(child.sb);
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

            append(s);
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

            // Children go one level deeper, each on its own line; the brackets stay at this level.
            append(beginning.ToString());
            // Dispose at the end of the block merges the nested output back into this writer.
            using (Child output = this.child)
            {
                // BEGIN: auto-indent-related code
                // Children are copied into a list first, because indexing needs the count to place
                // commas; empty ones are left out.
                printChildren(output, new List<IOutput>(self.children).FindAll(delegate(IOutput item) { return !item.isEmpty; }));
                // END: auto-indent-related code
            }
            appendLine();
            append(ending.ToString());
        }

        static void printChildren(Output output, List<IOutput> children)
        {
            for (int i = 0; i != children.Count; ++i)
            {
                IOutput child = children[i];

                output.appendLine();
                child.toString(output);

                // Commas go between items only, never after the last one.
                if (children.Count > 1 && i != children.Count - 1)
                    output.append(",");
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
            string vText = this.ToString();
            System.Diagnostics.Debug.Assert(vText == "" || !vText.EndsWith(Environment.NewLine));
            // The new line starts indented by four spaces per level.
            sb.Append(Environment.NewLine).Append(' ', m_level * 4);
        }

        private void append(string s)
        {
            System.Diagnostics.Debug.Assert(s != null);
            if (s == null)
                throw new ArgumentNullException("s");

            sb.Append(s);
        }

        /// <summary>
        /// Text written so far.
        /// </summary>
        public override string ToString()
        {
            return sb.ToString();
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
                    string vText = m_propertyValue.ToString();

                    // leaving out properties from the debug print output tends to make
                    // it rather confusing as to what struct is which.
                    foreach (string s in new string[] {
						"Array",
						"Empty!",
						"None",
						"Normal",
						"Null"})
                    {
                        if (vText == s)
                            return true;
                    }

                    return false;
                }
            }
        }
    }
}
