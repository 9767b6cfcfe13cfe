/*
 * Data model for a three-column picker: line style, start decoration and end decoration. Each row
 * is a preview view made once in the constructor. Each selection is passed straight to the stroke
 * controller's matching handler with the style or decoration at that row. The name lists and the
 * static arrays must keep the same order and length, since one row index selects from both.
 */
namespace Meltetix.MonoTouch.Views
{
    using IxdeRia;
    using IxdeRia.Actions.Lines;
    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using IxdeRia.Lines;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.UIKit;

    public class MTStrokePickerModel : UIPickerViewModel
    {
        private readonly MTLineFigureView[] endViewers;
        private readonly string[] lineDecorationTypes;
        private readonly string[] lineTypes;
        private readonly MTLineView[] lineViewers;
        private readonly MTLineFigureView[] startViewers;
        private readonly MTStrokeViewController strokeViewController;

        /// <summary>
        /// Same order as the style names: row i of column 0 applies LINE_STYLES[i].
        /// </summary>
        private static readonly float[][] LINE_STYLES = {
            StandardLines.SOLID, StandardLines.DOTTED, StandardLines.DASHED, StandardLines.LONG_DASHES, StandardLines.EXTRA_LONG_DASHES,
            StandardLines.DASHED_DOT, StandardLines.DASHED_DOT_DOT, StandardLines.LONG_DASHES_DOT, StandardLines.EXTRA_LONG_DASHES_DOT
        };

        /// <summary>
        /// Used by both decoration columns: row i applies DECORATIONS[i].
        /// </summary>
        private static readonly LineDecoration[] DECORATIONS = {
            StandardLineDecorations.NONE, StandardLineDecorations.ARROW, StandardLineDecorations.HOLLOW_ARROW, StandardLineDecorations.CIRCLE,
            StandardLineDecorations.HOLLOW_CIRCLE, StandardLineDecorations.DIAMOND, StandardLineDecorations.HOLLOW_DIAMOND,
            StandardLineDecorations.SQUARE, StandardLineDecorations.HOLLOW_SQUARE, StandardLineDecorations.SLIM_ARROW,
            StandardLineDecorations.LINE_ARROW, StandardLineDecorations.CROWS_FEET
        };

        /// <summary>
        /// Keeps the owning stroke controller so picker selections can be reported back to it.
        /// The columns are the line style, the start decoration and the end decoration; each row
        /// shows a preview.
        /// </summary>
        public MTStrokePickerModel(MTStrokeViewController aController)
            : base()
        {
            strokeViewController = aController;
            lineTypes = new[] { "Solid", "Dotted", "Dashed", "Long Dashes", "Extra Long Dashes", "Dash Dot", "Dash Dot Dot", "Long Dash Dot", "Extra Long Dash Dot" };
            lineDecorationTypes = new[] { "None", "Arrow", "Hollow Arrow", "Circle", "Hollow Circle", "Diamond", "Hollow Diamond", "Square", "Hollow Square", "Slim Arrow", "Line Arrow", "Crow's Feet" };
            // One preview per style, nine in all.
            lineViewers = System.Array.ConvertAll(LINE_STYLES, _ => new MTLineView { LineStyle = _ });
            startViewers = System.Array.ConvertAll(DECORATIONS, _ => new MTLineFigureView());
            endViewers = System.Array.ConvertAll(DECORATIONS, _ => new MTLineFigureView());
            for (int i = 0; i < DECORATIONS.Length; i++)
            {
                // The start column shows each decoration on the line's start only, and the end
                // column on its end only.
                startViewers[i].LineFigure.StartDecoration = DECORATIONS[i];
                endViewers[i].LineFigure.EndDecoration = DECORATIONS[i];
            }
        }

        public override int GetComponentCount(UIPickerView picker)
        {
            return 3;
        }

        public override int GetRowsInComponent(UIPickerView picker, int component)
        {
            // Both decoration columns have the same 12 rows.
            return component == 0 ? lineTypes.Length : lineDecorationTypes.Length;
        }

        public override UIView GetView(UIPickerView picker, int row, int component, UIView view)
        {
            // Returns the same prebuilt view for a row every time; the reusable view argument is
            // not used.
            return component == 0 ? (UIView) lineViewers[row] : component == 1 ? startViewers[row] : endViewers[row];
        }

        public override void Selected(UIPickerView picker, int row, int component)
        {
            switch (component)
            {
                case 0:
                    strokeViewController.HandleStyleSelected(LINE_STYLES[row]);
                    break;
                case 1:
                    strokeViewController.HandleStartDecorationSelected(DECORATIONS[row]);
                    break;
                // Any column past 1 is treated as the end decoration.
                default:
                    strokeViewController.HandleEndDecorationSelected(DECORATIONS[row]);
                    break;
            }
        }
    }
}
