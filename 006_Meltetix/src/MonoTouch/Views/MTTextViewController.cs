/*
 * The controller builds its controls in LoadView and wires each one through an adapter or table
 * source to one of its three actions, always passing the stored context. ViewWillAppear loads the
 * size and alignment of the first selected text figure into the controls and reloads the font
 * list. This relies on the context being a DrawingView, and on LoadView having already created the
 * adapters and table. The nested FontSource lists every font family in sorted order, and choosing
 * a row sets that family as the font.
 */
namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using System.Linq;
	using IxdeRia.Actions.Text;
	using IxdeRia.Core;
	using IxdeRia.Graphics;
	using Meltetix.MonoTouch.Adapters;
	using Meltetix.MonoTouch.Adapters.WidgetAdapters;
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The text panel and font chooser: the font size with its plus and minus buttons, the
	/// alignment buttons, and the font families, each shown in its own font. Each sets the
	/// selected figures' text through its action; the context is the drawing view.
	/// </summary>
	public class MTTextViewController : MTBasicViewController, PopoverAware {
		/// <summary>
		/// The context is handed to each action as is, and is cast to DrawingView in
		/// ViewWillAppear.
		/// </summary>
		private readonly object context;
		private readonly SetFontAction fontAction = new SetFontAction();
		private readonly SetFontSizeAction fontSizeAction = new SetFontSizeAction();
		private readonly SetTextHorizontalAlignment alignmentAction = new SetTextHorizontalAlignment();
		private FloatAdapter sizeAdapter;
		private ButtonGroupAdapter alignmentAdapter;
		private UITableView fonts;
		private UIPopoverController popover;

		public MTTextViewController(object aContext) {
			context = aContext;
			Title = "Text";
		}

		public UIPopoverController PopoverController {
			set { popover = value; }
		}

		public override void LoadView() {
			View = new UIView(new RectangleF(0, 0, 320, 480));
			OverlayButton vMinus = new OverlayButton("-") { Frame = new RectangleF(10, 0, 44, 44) };
			MTFloatField vSize = new MTFloatField { Frame = new RectangleF(64, 0, 80, 44) };
			OverlayButton vPlus = new OverlayButton("+") { Frame = new RectangleF(154, 0, 44, 44) };
			sizeAdapter = new FloatAdapter(vPlus, vMinus, vSize);
			// Plus and minus always step by 1, added to the value. Each change goes to the size
			// action together with its final flag.
			sizeAdapter.Initialize(() => 1, (aValue, aFinal) => fontSizeAction.SetValue(context, aValue, aFinal), Meltetix.Menus.IncrementType.ADD);
			// The buttons sit side by side at x = 10, 110 and 210.
			UIButton[] vAlignments = new[] { "Left", "Center", "Right" }.Select((vTitle, i) => {
				UIButton vButton = new UIButton(new RectangleF(10 + i * 100, 54, 96, 44));
				vButton.SetTitle(vTitle, UIControlState.Normal);
				return vButton;
			}).ToArray();
			// The group's int value is cast to EWHorizontalAlignment, and ViewWillAppear sets the
			// group from the alignment cast to int, so the two casts mirror each other.
			alignmentAdapter = new ButtonGroupAdapter(vAlignments, (aValue, aFinal) => alignmentAction.SetValue(context, (EWHorizontalAlignment) aValue, aFinal));
			// The list fills the rest of the view below the controls: 108 + 372 = 480.
			fonts = new UITableView(new RectangleF(0, 108, 320, 372), UITableViewStyle.Plain) { Source = new FontSource(this) };
			foreach (UIView vView in new UIView[] { vMinus, vSize, vPlus, fonts }.Concat(vAlignments)) View.AddSubview(vView);
			PreferredContentSize = View.Frame.Size;
		}

		/// <summary>
		/// The controls show the first selected text's size and alignment.
		/// </summary>
		public override void ViewWillAppear(bool animated) {
			// The cast throws if the context is not a DrawingView. With no text figure selected,
			// the controls keep whatever they showed before.
			Textual vText = ((DrawingView) context).SelectedFigures.OfType<Textual>().FirstOrDefault();
			if (vText != null) {
				sizeAdapter.Value = vText.FontSize;
				alignmentAdapter.Value = (int) vText.HorizontalAlignment;
			}
			fonts.ReloadData();
		}

		private class FontSource : UITableViewSource {
			private readonly MTTextViewController controller;
			/// <summary>
			/// The family names are read and sorted once, when the source is created.
			/// </summary>
			private readonly string[] families = UIFont.FamilyNames.OrderBy(_ => _).ToArray();

			public FontSource(MTTextViewController aController) {
				controller = aController;
			}

			public override int RowsInSection(UITableView tableView, int section) {
				return families.Length;
			}

			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath) {
				// A new cell and sample view are made for every row, with each family's name shown
				// in that family.
				UITableViewCell vCell = new UITableViewCell(UITableViewCellStyle.Default, "Font");
				MTFontView vSample = new MTFontView { Frame = new RectangleF(0, 0, 300, 44) };
				vSample.SetFont(families[indexPath.Row], families[indexPath.Row]);
				vCell.ContentView.AddSubview(vSample);
				return vCell;
			}

			public override void RowSelected(UITableView tableView, NSIndexPath indexPath) {
				// A tap sets the font as a final change.
				controller.fontAction.SetValue(controller.context, families[indexPath.Row], true);
			}
		}
	}
}
