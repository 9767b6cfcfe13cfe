/*
 * Builds the editor's menu tree once, in the constructor: a root group holds one sub-group per
 * topic, each filled by its Add method and given a predicate checked against the drawing view's
 * selection, or none for drawing-wide settings. Number fields pair a typed value action with a
 * reader; TextValueAction parses typed text in the invariant culture and shows the value of the
 * first matching selected figure. Switches are wrapped in SettingValueAction when the live setting
 * can be read, and panel entries build a new view controller on each opening. Several entries cast
 * the drawing view to a concrete delegate type and throw if it is not that type.
 */
using IxdeRia.Actions.Canvas;
using IxdeRia.Actions.Misc;
using IxdeRia.Graphics;
using IxdeRia.Core;
using IxdeRia.Actions.Stroke;
using Meltetix.MonoTouch.Drawing;
using IxdeRia.Actions;
using Meltetix.MonoTouch.Menus;
using Meltetix.Menus;
using Meltetix.Pen;
using IxdeRia.Actions.Fill;
using Meltetix.MonoTouch.Views;
using System;
using System.Globalization;
using System.Linq;
using IxdeRia.Actions.Adjustment;
using IxdeRia.Actions.Shadow;
using IxdeRia.Actions.Text;
using IxdeRia.Figures;
using Meltetix.Actions;
using Meltetix.MonoTouch.Menus.Handlers;
using Meltetix.TouchDraw.Editor.Actions;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Popovers
{
	/// <summary>
	/// Attributes menu for the editor; each Add method fills one menu group. A group shows only
	/// when the selection has figures it applies to. Values are typed as text and set on the
	/// selection; fill and stroke open their panels.
	/// </summary>
	public class InfoMenu: MTMenuViewController
	{
		private readonly TDDrawingEditor editor;
		private readonly SetUnitsMajorAction unitsMajorAction;
		private readonly SetUnitsSubdivisionsAction unitsSubdivisionsAction;
		private readonly SetUnitsPPUAction unitsPPUAction;
		/// <summary>
		/// One instance serves every blend mode entry; each entry passes its own mode.
		/// </summary>
		private readonly SetBlendModeAction blendModesAction;
		private readonly DrawingView drawingView;
		/// <summary>
		/// Created at field initialisation, so it exists before the constructor's AddGroup calls
		/// add to it; ShowOnlyEnabled lets the groups' predicates decide which appear.
		/// </summary>
		private readonly StandardMenuGroup info = new StandardMenuGroup("info", "Info") { ShowOnlyEnabled = true };

		public InfoMenu(TDDrawingEditor aEditor, DrawingView aDrawingView)
			: base(null, null, null)
		{
			editor = aEditor;
			drawingView = aDrawingView;
			unitsMajorAction = new SetUnitsMajorAction();
			unitsSubdivisionsAction = new SetUnitsSubdivisionsAction();
			unitsPPUAction = new SetUnitsPPUAction();
			blendModesAction = new SetBlendModeAction();
			// Registered before the groups are built, for the EditBooleanEntry switches that
			// AddToggle creates.
			RegisterHandler(new EditBooleanHandler());

			// Attributes every figure has apply as soon as anything is selected.
			AddGroup("common", "Attributes", () => drawingView.SelectionCount > 0, AddCommonAttributes);
			// A group keyed to an interface enables when any selected figure implements it; one
			// star among several rectangles enables Stars.
			AddGroup("roundedRectangles", "Rounded Rectangles", Selected<RoundedCorner>, AddRoundedRectangles);
			AddGroup("polygons", "Polygons", Selected<PolygonFigure>, AddPolygons);
			AddGroup("stars", "Stars", Selected<StarFigure>, AddStars);
			AddGroup("lines", "Lines", Selected<AbstractLineFigure>, AddLines);
			AddGroup("shadow", "Shadow", Selected<Shadowed>, AddShadow);
			AddGroup("text", "Text", Selected<Textual>, AddText);
			AddGroup("blendModes", "Blend Mode", Selected<Blendable>, AddBlendModes);
			// No predicate: these groups concern the drawing and the editor, not the selection.
			AddGroup("canvas", "Canvas", null, AddCanvas);
			AddGroup("units", "Units", null, AddUnits);
			AddGroup("pen", "Pen", null, AddPen);
			AddGroup("layout", "Layout", null, AddLayout);
			AddGroup("display", "Display", null, AddDisplay);
			AddGroup("snapping", "Snapping", null, AddSnapping);
			AddGroup("handles", "Handles", null, AddHandles);
			MenuGroup = info;
		}

		private void AddGroup(string aId, string aName, Func<bool> aEnabled, Action<StandardMenuGroup> aFill)
		{
			// Filled before it is added and only this once; later openings re-read values but
			// never rebuild entries.
			StandardMenuGroup vGroup = new StandardMenuGroup(aId, aName, aEnabled);
			aFill(vGroup);
			info.AddEntry(vGroup);
		}

		/// <summary>
		/// The groups that apply are chosen anew each time the menu shows.
		/// </summary>
		public override void ViewWillAppear(bool animated)
		{
			// Reassigning the root and reloading makes the table ask each group's predicate again
			// for the current selection; before the view loads TableView is null and there is
			// nothing to reload.
			MenuGroup = info;
			if (TableView != null)
				TableView.ReloadData();
			base.ViewWillAppear(animated);
		}

		private bool Selected<T>()
		{
			// Checks every selected figure, not only the first.
			return drawingView.SelectedFigures.OfType<T>().Any();
		}

		/// <summary>
		/// The first selected figure's value as text, or nothing when none has it.
		/// </summary>
		private Func<string> Current<T>(Func<T, object> aValue)
		{
			return () => {
				// With a mixed selection the first selected figure of type T supplies the value;
				// the others are not compared.
				T vFigure = drawingView.SelectedFigures.OfType<T>().FirstOrDefault();
				// The invariant culture writes 12.5 as "12.5" on every device, the same form
				// TextValueAction parses back.
				return vFigure == null ? null : Convert.ToString(aValue(vFigure), CultureInfo.InvariantCulture);
			};
		}

		private static void AddNumber<T>(StandardMenuGroup aGroup, string aName, ValueAction<T> aAction, object aContext, Func<string> aCurrent)
		{
			// The name serves as both the entry's id and its label.
			aGroup.AddEntry(new EditStringEntry(aName, aName, new TextValueAction<T>(aAction, aContext, aCurrent)));
		}

		/// <summary>
		/// An entry whose panel is a colour picker that sets the colour through the action.
		/// </summary>
		private void AddColor(StandardMenuGroup aGroup, string aName, ValueActionWithDefault<EWPaint> aAction)
		{
			aGroup.AddEntry(new PanelEntry(aName, aName, () => {
				// A new picker on each opening; the FILL picker type is used for every colour
				// entry, shadow and font included.
				MTColorPickerController vPanel = new MTColorPickerController();
				StandardDrawingViewDelegate vView = (StandardDrawingViewDelegate) drawingView;
				new MTColorPickerAdapter(vPanel).ShowPicker(vPanel, aAction, vView.NativeView as UIView, vView, MTColorPickerAdapterType.FILL);
				return vPanel;
			}));
		}

		/// <summary>
		/// A switch; given aCurrent, it shows the setting that aCurrent reads.
		/// </summary>
		private void AddToggle(StandardMenuGroup aGroup, string aName, ValueAction<bool> aAction, object aContext, Func<bool> aCurrent = null)
		{
			// Without a reader the switch drives the action directly; with one it shows the read
			// setting and still sets through the action.
			aGroup.AddEntry(new EditBooleanEntry(aContext, aName, aCurrent == null ? aAction : new SettingValueAction(aAction, aContext, aCurrent)) { Name = aName });
		}

		/// <summary>
		/// An editor setting that starts on: the action is set so, and its switch shows it.
		/// </summary>
		private static ValueAction<bool> On(ValueAction<bool> aAction)
		{
			// Runs once, while the constructor builds the menu; later openings do not set it
			// again.
			aAction.Value = true;
			return aAction;
		}

		private void HandleFillPaintPicked(EWPaint aPaint)
		{
			// Repaints the drawing view's foreground so the picked fill shows; the stroke handler
			// below does the same for strokes.
			drawingView.InvalidateForeground();
		}

		private void HandleStrokeColorPicked(EWPaint aPaint)
		{
			drawingView.InvalidateForeground();
		}

		private void AddCommonAttributes(StandardMenuGroup vCommonAttributes)
		{
			// Position and size show the first selected figure's values; a typed value goes to the
			// action with the drawing view as context.
			AddNumber(vCommonAttributes, "X", new SetXAction(), drawingView, Current<Figure>(_ => _.X));
			AddNumber(vCommonAttributes, "Y", new SetYAction(), drawingView, Current<Figure>(_ => _.Y));
			AddNumber(vCommonAttributes, "Width", new SetWidthAction(), drawingView, Current<Figure>(_ => _.Width));
			AddNumber(vCommonAttributes, "Height", new SetHeightAction(), drawingView, Current<Figure>(_ => _.Height));
			AddNumber(vCommonAttributes, "Center X", new SetCenterXAction(), drawingView, Current<Figure>(_ => _.Center.x));
			AddNumber(vCommonAttributes, "Center Y", new SetCenterYAction(), drawingView, Current<Figure>(_ => _.Center.y));
			// Reads only figures that implement Rotatable, so the field is blank when none is
			// selected.
			AddNumber(vCommonAttributes, "Rotation", new SetRotationAction(), drawingView, Current<Rotatable>(_ => _.Rotation));
			// Shows the adjustment context's ScaleByX rather than a figure value; ScaleValueAction
			// stores and applies what is typed.
			AddNumber(vCommonAttributes, "Scale", new ScaleValueAction(), drawingView, () => Convert.ToString(AdjustmentContext.ScaleByX, CultureInfo.InvariantCulture));
			AddToggle(vCommonAttributes, "Scale Size", new SetAdjustmentContextOptionAction(AdjustmentContextOptionType.ScaleSize), drawingView, () => AdjustmentContext.ScaleSize);
			AddNumber(vCommonAttributes, "Opacity", new SetOpacityAction(), drawingView, Current<Opaque>(_ => _.Opacity));
			vCommonAttributes.AddEntry(new PanelEntry("fill", "Fill", () => {
				// Each opening builds a new panel and subscribes the handler to that panel only.
				MTFillViewController vPanel = new MTFillViewController(drawingView);
				vPanel.ValueUpdated += HandleFillPaintPicked;
				return vPanel;
			}));
			vCommonAttributes.AddEntry(new PanelEntry("stroke", "Stroke", () => {
				MTStrokeViewController vPanel = new MTStrokeViewController(drawingView);
				vPanel.StrokeColorNotifier.ValueUpdated += HandleStrokeColorPicked;
				return vPanel;
			}));
		}

		private void AddRoundedRectangles(StandardMenuGroup vRoundedRectangles)
		{
			AddNumber(vRoundedRectangles, "Corner Radius", new SetRoundedCornerAction(), drawingView, Current<RoundedCorner>(_ => _.CornerRadius));
		}

		private void AddPolygons(StandardMenuGroup vPolygons)
		{
			// Typed text is converted to the action's number type; text that fails to convert
			// leaves the figures unchanged.
			AddNumber(vPolygons, "Sides", new SetPolygonSidesAction(), drawingView, Current<PolygonFigure>(_ => _.Sides));
		}

		private void AddStars(StandardMenuGroup vStars)
		{
			AddNumber(vStars, "Points", new SetStarPointsAction(), drawingView, Current<StarFigure>(_ => _.Points));
		}

		/// <summary>
		/// The start and end points of the selected lines.
		/// </summary>
		private void AddLines(StandardMenuGroup vLines)
		{
			// The flag is true for the X entries and false for the Y entries.
			AddNumber(vLines, "Start X", new SetLinePointAttributeAction(PointType.Start, true), drawingView, Current<AbstractLineFigure>(_ => _.Point1.x));
			AddNumber(vLines, "Start Y", new SetLinePointAttributeAction(PointType.Start, false), drawingView, Current<AbstractLineFigure>(_ => _.Point1.y));
			AddNumber(vLines, "End X", new SetLinePointAttributeAction(PointType.End, true), drawingView, Current<AbstractLineFigure>(_ => _.Point2.x));
			AddNumber(vLines, "End Y", new SetLinePointAttributeAction(PointType.End, false), drawingView, Current<AbstractLineFigure>(_ => _.Point2.y));
		}

		/// <summary>
		/// The page: its print size and margins, its grid and bounds, and its background colour,
		/// which can be see-through.
		/// </summary>
		private void AddCanvas(StandardMenuGroup vCanvas)
		{
			// With no page size the field shows 0.
			AddNumber(vCanvas, "Print Width", new PrintSizeAction(PrintSizeType.Width), drawingView, () => Convert.ToString(drawingView.Drawing.PageSize == null ? 0 : drawingView.Drawing.PageSize.Width, CultureInfo.InvariantCulture));
			AddNumber(vCanvas, "Print Height", new PrintSizeAction(PrintSizeType.Height), drawingView, () => Convert.ToString(drawingView.Drawing.PageSize == null ? 0 : drawingView.Drawing.PageSize.Height, CultureInfo.InvariantCulture));
			// One entry for each MarginType value, labelled with its name plus " Margin"; with no
			// reader these fields start blank.
			foreach (MarginType vMargin in Enum.GetValues(typeof(MarginType)))
			{
				AddNumber(vCanvas, vMargin + " Margin", new MarginAction(vMargin), drawingView, null);
			}
			// Each tap flips the grid on the TDDrawingViewDelegate; there is no switch state to
			// show.
			vCanvas.AddEntry(new StandardMenuEntry("grid", "Grid", () => {
				((TDDrawingViewDelegate) drawingView).ToggleGridVisibility();
				return true;
			}));
			AddToggle(vCanvas, "Page Bounds", new PageBoundsVisibilityAction(), drawingView, () => ((TDDrawingViewDelegate) drawingView).PageBoundsVisible);
			AddColor(vCanvas, "Background Color", new SetBackgroundColorAction());
			// Reads as transparent when the background colour's alpha is 0.
			AddToggle(vCanvas, "Transparent Background", new SetBackgroundColorTransparentAction(), drawingView, () => drawingView.Drawing.BackgroundColor.Color.A == 0);
		}

		private void AddShadow(StandardMenuGroup vShadow)
		{
			AddToggle(vShadow, "Shadow", new SetShadowVisibleAction(), drawingView);
			AddNumber(vShadow, "Blur", new SetShadowBlurAction(), drawingView, Current<Shadowed>(_ => _.ShadowBlur));
			// No reader: the offset fields start blank whatever is selected.
			AddNumber(vShadow, "X Offset", new SetShadowXOffsetAction(), drawingView, null);
			AddNumber(vShadow, "Y Offset", new SetShadowYOffsetAction(), drawingView, null);
			AddColor(vShadow, "Color", new SetShadowColorAction());
		}

		private void AddText(StandardMenuGroup vText)
		{
			AddNumber(vText, "Margin", new SetTextMarginAction(), drawingView, Current<Textual>(_ => _.Margin));
			AddColor(vText, "Font Color", new SetFontColorAction());
		}

		/// <summary>
		/// One entry a blend mode; choosing it sets it on the selection.
		/// </summary>
		private void AddBlendModes(StandardMenuGroup vBlendModes)
		{
			foreach (EWBlendMode vMode in Enum.GetValues(typeof(EWBlendMode)))
			{
				// Each pass has its own vMode, so each entry's closure sets its own mode, always
				// as a final change.
				vBlendModes.AddEntry(new StandardMenuEntry(vMode.ToString(), vMode.ToString(), () => {
					blendModesAction.SetValue(drawingView, vMode, true);
					return true;
				}));
			}
		}

		private void AddUnits(StandardMenuGroup vUnits)
		{
			// Units are read from the drawing, not from the selection.
			AddNumber(vUnits, "Major", unitsMajorAction, drawingView, () => Convert.ToString(drawingView.Drawing.Units.Major, CultureInfo.InvariantCulture));
			AddNumber(vUnits, "Subdivisions", unitsSubdivisionsAction, drawingView, () => Convert.ToString(drawingView.Drawing.Units.Subdivisions, CultureInfo.InvariantCulture));
			AddNumber(vUnits, "Pixels per Unit", unitsPPUAction, drawingView, () => Convert.ToString(drawingView.Drawing.Units.PixelsPerUnit, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The pen: palm rejection, calibration, and whether the calibration is kept.
		/// </summary>
		private void AddPen(StandardMenuGroup vGroup)
		{
			// The pen actions share the editor's pen adapter; palm rejection also gets the native
			// drawing view.
			AddToggle(vGroup, "Palm Rejection", new PalmRejectionAction(editor.PenAdapter, TouchDrawView), drawingView);
			vGroup.AddContextualEntry(drawingView, "Calibrate Pen", new CalibratePenAction(editor.PenAdapter));
			AddToggle(vGroup, "Remember Calibration", new RemembersCalibrationAction(editor.PenAdapter), drawingView);
		}

		private void AddLayout(StandardMenuGroup vGroup)
		{
			AddToggle(vGroup, "Right Handed", new RightHandedAction(editor), drawingView);
			// Use Layers, and the two display switches below, are set on through On.
			AddToggle(vGroup, "Use Layers", On(new UseLayersAction(editor)), drawingView);
		}

		private void AddDisplay(StandardMenuGroup vGroup)
		{
			AddToggle(vGroup, "Show Adjustment Overlays", On(new ShowOverlayAction(editor)), drawingView);
			AddToggle(vGroup, "Text While Panning", On(new ShowTextInPanAndZoomAction(TouchDrawView)), drawingView);
		}

		private void AddSnapping(StandardMenuGroup vGroup)
		{
			// Cast once and captured by the readers, which read each constrainer's live Enabled
			// flag.
			TDDrawingViewDelegate vView = (TDDrawingViewDelegate) drawingView;
			AddToggle(vGroup, "Snap to Points", new SnapToPointsAction(), drawingView, () => vView.LineConstrainer.Enabled);
			AddToggle(vGroup, "Snap to Pixels", new SnapToPixelsOrPointsAction(), drawingView, () => vView.PixelConstrainer.Enabled);
			AddToggle(vGroup, "Snap to Shapes", new SnapToShapesAction(), drawingView, () => vView.ShapeConstrainer.Enabled);
		}

		private void AddHandles(StandardMenuGroup vGroup)
		{
			TDDrawingViewDelegate vView = (TDDrawingViewDelegate) drawingView;
			AddToggle(vGroup, "Rotation Handles", new ShowRotationHandlesAction(), drawingView);
			// Two switches read one policy; each shows on only when the policy equals its own
			// value, so under any other policy both show off.
			AddToggle(vGroup, "Handles Only on Active Figure", new BoundsHandlePolicyAction(HandlePolicy.SHOW_ACTIVE), drawingView, () => vView.BoundsHandlePolicy == HandlePolicy.SHOW_ACTIVE);
			AddToggle(vGroup, "Handles Always", new BoundsHandlePolicyAction(HandlePolicy.SHOW_ALWAYS), drawingView, () => vView.BoundsHandlePolicy == HandlePolicy.SHOW_ALWAYS);
			AddToggle(vGroup, "Path Points Only on Active Figure", new PathSegmentHandlePolicyAction(HandlePolicy.SHOW_ACTIVE), drawingView, () => vView.PathSegmentHandlePolicy == HandlePolicy.SHOW_ACTIVE);
			AddToggle(vGroup, "Control Points Only on Active Figure", new PathControlPointsPolicyAction(HandlePolicy.SHOW_ACTIVE), drawingView, () => vView.PathControlPointHandlePolicy == HandlePolicy.SHOW_ACTIVE);
		}

		private TDDrawingView TouchDrawView
		{
			// Two casts: the drawing view must be a StandardDrawingViewDelegate whose native view
			// is a TDDrawingView.
			get { return (TDDrawingView) ((StandardDrawingViewDelegate) drawingView).NativeView; }
		}

		/// <summary>
		/// A number action edited as text: text that reads as a number sets the number on the
		/// action's context; the text shown is the value the selection has.
		/// </summary>
		private class TextValueAction<T> : ValueAction<string>
		{
			private readonly ValueAction<T> action;
			private readonly object context;
			private readonly Func<string> current;

			public TextValueAction(ValueAction<T> aAction, object aContext, Func<string> aCurrent)
			{
				action = aAction;
				context = aContext;
				current = aCurrent;
			}

			public Type ValueType
			{
				get { return typeof(string); }
			}

			public string Value
			{
				// Without a reader the field is blank.
				get { return current == null ? null : current(); }
				// Setting Value is always a final edit on the stored context.
				set { SetValue(context, value, true); }
			}

			/// <summary>
			/// Sets on the context given at construction, whatever aContext is passed.
			/// </summary>
			public void SetValue(object aContext, string aValue, bool aFinal)
			{
				T vValue;
				try
				{
					// Invariant parse: "1.5" gives 1.5 for a float action; "abc" or "" throws
					// FormatException, null throws InvalidCastException for a number type, and
					// "3000000000" for an int throws OverflowException.
					vValue = (T) Convert.ChangeType(aValue, typeof(T), CultureInfo.InvariantCulture);
				}
				catch (Exception vException) when (vException is FormatException || vException is OverflowException || vException is InvalidCastException)
				{
					// Unreadable text is dropped without calling the action; other exception types
					// still propagate.
					return;
				}
				action.SetValue(context, vValue, aFinal);
			}
		}

		/// <summary>
		/// A scale typed as the percentage the selection grows by: once typed, it is the
		/// adjustment's scale, and the selection is scaled by it as the adjustment's options say.
		/// </summary>
		private class ScaleValueAction : ValueAction<float>
		{
			private readonly SetAdjustmentContextValueAction scaleBy = new SetAdjustmentContextValueAction(AdjustmentContextValueType.ScaleByX);

			public Type ValueType
			{
				get { return typeof(float); }
			}

			public void SetValue(object aContext, float aValue, bool aFinal)
			{
				// Only a final value scales, so intermediate edits do not each scale the
				// selection.
				if (!aFinal)
					return;
				// Order matters: the scale is stored in the adjustment context first, then
				// ScaleByAction is invoked with the same context.
				scaleBy.SetValue(aContext, aValue, aFinal);
				ScaleByAction.INSTANCE.Invoke(aContext);
			}
		}

		/// <summary>
		/// A setting's switch action: the switch sets the setting through the action on the
		/// action's context, and shows the setting as it is.
		/// </summary>
		private class SettingValueAction : ValueAction<bool>
		{
			private readonly ValueAction<bool> action;
			private readonly object context;
			private readonly Func<bool> current;

			public SettingValueAction(ValueAction<bool> aAction, object aContext, Func<bool> aCurrent)
			{
				action = aAction;
				context = aContext;
				current = aCurrent;
			}

			public Type ValueType
			{
				get { return typeof(bool); }
			}

			public bool Value
			{
				// current is not null here, since AddToggle wraps only when a reader is given.
				get { return current(); }
				set { SetValue(context, value, true); }
			}

			public void SetValue(object aContext, bool aValue, bool aFinal)
			{
				// Passes the caller's context on; only the Value setter substitutes the stored
				// one.
				action.SetValue(aContext, aValue, aFinal);
			}
		}

		/// <summary>
		/// An entry that opens a panel.
		/// </summary>
		private class PanelEntry : MTCustomViewEntry
		{
			private readonly Func<UIViewController> panel;

			public PanelEntry(string aId, string aName, Func<UIViewController> aPanel)
				: base(aId, aName)
			{
				panel = aPanel;
			}

			public override UIViewController GetViewController(MTMenuViewController aParent, object aContext)
			{
				// Called on each opening, so every opening gets a fresh panel.
				return panel();
			}
		}
	}
}
