/*
 * Tests the CSS code from three sides. A stylesheet is loaded and printed back through Output.
 * Author and user sheets compute styles for a small hand-built element tree. The parser reports
 * syntax errors to handlers and keeps going, and throws when no error handler is attached. The
 * nested Element class is the only DOM these tests need: a tag, a parent, a previous sibling and
 * attributes.
 */
using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssInterfaces.View;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssView;
using Xunit;

namespace Program.Tests.Css
{
    public class CssTests
    {
        /// <summary>Element of a small test document.</summary>
        sealed class Element : IDomElement
        {
            readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
            /// <summary>
            /// Holds the last child added so far; each new child takes it as its previous sibling
            /// and then replaces it.
            /// </summary>
            Element lastChild;

            public Element(string tag, Element parent, params string[] nameValuePairs)
            {
                tagName = tag;
                this.parent = parent;
                if (parent != null)
                {
                    // For em then span added under p, em's previous sibling is null and span's is
                    // em.
                    previousSibling = parent.lastChild;
                    parent.lastChild = this;
                }
                // Attributes come as name, value pairs; an odd count leaves the last name without
                // a value, and reading past the end throws.
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                    attributes[nameValuePairs[i]] = nameValuePairs[i + 1];
            }

            public string tagName { get; }
            public IDomElement parent { get; }
            public IDomElement previousSibling { get; }
            /// <summary>
            /// An absent attribute gives null.
            /// </summary>
            public string getAttribute(string name) => attributes.TryGetValue(name, out string value) ? value : null;
            public string toString() => tagName;
        }

        [Fact]
        public void AStylesheetIsParsedAndPrintedBack()
        {
            var sheet = new CssLoader().load(
                "@import url(base.css) screen;\n" +
                "p.note > em, #main a[href] { color: red; margin-left: 2em !important }\n" +
                "/* headings */ @media print, screen { h1:first-child { font-family: Arial, sans-serif } }").stylesheet;

            var output = new Output();
            ((IOutput)sheet).toString(output);

            // Line endings are normalised so the comparison doesn't depend on the platform's
            // newline.
            Assert.Equal(string.Join("\n",
                "[",
                "    @import url(base.css) screen;,",
                "    {",
                "        [",
                "            p.note > em,",
                "            #main a[href]",
                "        ],",
                "        [",
                "            color: red,",
                "            margin-left: 2em !important",
                "        ]",
                "    },",
                "    {",
                "        [",
                "            print,",
                "            screen",
                "        ],",
                "        [",
                "            {",
                "                [",
                "                    h1:first-child",
                "                ],",
                "                [",
                "                    font-family: Arial, sans-serif",
                "                ]",
                "            }",
                "        ]",
                "    }",
                "]"), output.ToString().Replace("\r\n", "\n"));
            // rulesets holds only the top-level ruleset, so Single() succeeds even though the
            // @media block has one of its own; its first selector is p.note > em.
            ICssSelector selector = sheet.rulesets.Single().selectors.First();
            // The simple selector is p with one class qualifier, and em follows as an extra
            // selector joined by '>'.
            Assert.Equal("note", selector.simpleSelector.qualifiers.Single().@class);
            Assert.Equal('>', selector.extraSelectors.Single().combinator);
            // The last declaration, margin-left, carries !important.
            Assert.True(sheet.rulesets.Single().declarations.Last().important);
            Assert.Equal("base.css", sheet.imports.Single().uriValue);
        }

        [Fact]
        public void NestedElementsGetTheirComputedStyles()
        {
            var sheets = new Stylesheets();
            sheets.add(
                "body { font-size: 20px; text-align: center }\n" +
                "p { color: green !important; margin-left: 1px; font-size: 1.5em }\n" +
                "#intro { color: blue; margin-left: 2px; margin-top: 4px }\n" +
                "div p.lead { margin-left: 3px; margin-top: 3px }\n" +
                "em { color: purple; text-decoration: overline }\n" +
                "@media print { p { margin-right: 9px } }", Origin.Author);
            // The user sheet competes with the author sheet: normal author declarations win over
            // user ones, but user !important wins over author.
            sheets.add("em { color: yellow !important; text-decoration: underline }", Origin.User);
            var body = new Element("body", null);
            var div = new Element("div", body);
            // p gets an id, a class and an inline style, so rules of every specificity apply to
            // the same element.
            var p = new Element("p", div, "id", "intro", "class", "lead", "style", "margin-top: 5px");
            var em = new Element("em", p);
            var span = new Element("span", p);

            // Worked for p: margin-left 1px (p), 3px (div p.lead) and 2px (#intro) give 2px;
            // margin-top 4px (#intro), 3px and inline 5px give 5px; font-size 1.5em of body's 20px
            // is 30px, which em then inherits.
            ICssStyleDeclaration pStyle = sheets.getComputedStyle(p, null);
            ICssStyleDeclaration emStyle = sheets.getComputedStyle(em, null);

            Assert.Equal(2f, pStyle.marginLeft.getFloatValue(CssPrimitiveValueType.Px));   // #id beats classes and elements
            Assert.Equal(5f, pStyle.marginTop.getFloatValue(CssPrimitiveValueType.Px));    // style attribute beats #id
            // Named green is rgb(0, 128, 0) and yellow is rgb(255, 255, 0), so the green channel
            // tells which colour won.
            Assert.Equal(128f, pStyle.color.getRGBColorValue().green.getFloatValue(CssPrimitiveValueType.Number)); // !important beats #id
            Assert.Equal(0f, pStyle.marginRight.getFloatValue(CssPrimitiveValueType.Number)); // @media print left out
            Assert.Equal(30f, pStyle.fontSize.getFloatValue(CssPrimitiveValueType.Px));    // 1.5em of the parent's 20px
            Assert.Equal(30f, emStyle.fontSize.getFloatValue(CssPrimitiveValueType.Px));   // inherited
            Assert.Equal("center", emStyle.textAlign.getStringValue());                      // inherited over two levels
            Assert.Equal(255f, emStyle.color.getRGBColorValue().green.getFloatValue(CssPrimitiveValueType.Number)); // user !important beats author
            Assert.Equal("overline", emStyle.textDecoration.getStringValue());               // author beats user
            Assert.Equal("none", sheets.getComputedStyle(div, null).textDecoration.getStringValue()); // initial value
            Assert.Equal(128f, sheets.getComputedStyle(span, null).color.getRGBColorValue().green.getFloatValue(CssPrimitiveValueType.Number)); // colour inherited
            // At 96px and 72pt to the inch, p's 2px margin is 1.5pt.
            Assert.Equal(1.5, pStyle.marginLeft.getFloatValue(CssPrimitiveValueType.Pt), 3);            // px to pt
        }

        [Fact]
        public void ASyntaxErrorIsReportedAndSkipped()
        {
            var errors = new List<string>();
            var declarations = new List<string>();
            CssParser parser = CssParser.Create("p { color: red; width: ; }\nh1 { color: blue }\n} a { color: red }");
            // With an error handler attached, errors are reported and parsing goes on; each
            // declaration is reported through its own handler as it is read.
            parser.AddErrorHandler((sender, args) => errors.Add(args.error.Message));
            parser.AddDeclarationHandler((sender, args) => declarations.Add(args.declaration.property));

            Stylesheet sheet = parser.ParseStylesheet();

            Assert.Equal(new[] { "Line 1, column 24: Unexpected ';' in a value", "Line 3, column 1: Unexpected '}' in the selector" }, errors);
            // The empty width declaration is dropped, so only the three colour declarations reach
            // the handler, and all three rulesets are kept.
            Assert.Equal(new[] { "color", "color", "color" }, declarations);
            Assert.Equal(new[] { "p", "h1", "a" }, sheet.rulesets.Select(r => r.selectors.Single().simpleSelector.elementNameIdentifier));
            // Without an error handler the first error throws: in "p { color }" the '}' at column
            // 11 comes where ':' was expected.
            var thrown = Assert.Throws<CssParseException>(() => CssParser.Create("p { color }").ParseStylesheet());
            Assert.Equal("Line 1, column 11: ':' expected after color", thrown.Message);
        }
    }
}
