/*
 * Runs the editor screen for one drawing document. LoadView makes the TDDrawingEditor view, wires
 * its side toolbar to a TouchDraw tool controller and shows the document's drawing. The editor
 * view calls back here for its buttons, and after each batch of changes calls DrawingEventHandler,
 * which writes an autosave copy while the drawing is dirty. SaveAsync writes the drawing to its
 * file, or to a new file for save as new, and deletes the autosave copy. Discarding changes or
 * deleting the drawing also deletes the copy, and leaving the editor raises ReadyForClose. Panels
 * show in popovers kept one per name, and opening one panel closes the others.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;
using MonoTouch.MessageUI;

using GalviZo;
using IxdeRia;
using IxdeRia.Actions.Fill;
using IxdeRia.Actions.Stroke;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using IxdeRia.Actions;
using IxdeRia.Actions.Adjustment;
using IxdeRia.Actions.Arrangement;
using IxdeRia.Clipboard;
using Meltetix.Actions;
using Meltetix.Document;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.TouchDraw.Editor.Actions;
using Meltetix.TouchDraw.Export;
using Meltetix.MonoTouch.Views;
using Meltetix.Menus;
using Meltetix.MonoTouch.Drawing;
using Meltetix.MonoTouch.Menus;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.Editor.Layers;
using Meltetix.TouchDraw.Editor.Popovers;
using Meltetix.TouchDraw.Editor.Toolbar;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.Util;

namespace Meltetix.TouchDraw.Editor
{
	public class TDDrawingEditorController : MTOrientationAwareViewController
	{
		/// <summary>
		/// Raised by DoBack after PrepForBack has run.
		/// </summary>
		public event NotifyReadyForClose ReadyForClose;

		/// <summary>
		/// The editor's own TouchDraw controller: the side toolbar's buttons choose its tools.
		/// </summary>
		private class CommonController : TDCommonController
		{
			public CommonController(TDDrawingViewDelegate aDelegate) : base(aDelegate, new Dictionary<string, Type>())
			{
			}
		}

		/// <summary>
		/// The side toolbar: the button ids are the tools' ids, the selection button first.
		/// </summary>
		private static readonly string[] TOOL_IDS = { "select", "rectangle", "roundedrectangle", "ellipse", "circle", "polygon", "star", "line", "auto", "point", "freehand", "text", "zoomrectangle", "moveandzoom" };

		/// <summary>
		/// The document given to the constructor; LoadView opens it, and its storage gives the
		/// file.
		/// </summary>
		private readonly DrawingDocument document;

		/// <summary>
		/// Writes the drawing in its file's format: binary for .tdb, else XML.
		/// </summary>
		private readonly PersistenceManager<Figure> rootPM;

		/// <summary>
		/// Where the drawing is saved: its file, or the new one it was saved as.
		/// </summary>
		private VFSDocumentStorage storage;

		/// <summary>
		/// Made in LoadView over the editor's drawing view; null before that.
		/// </summary>
		private ActionState state;

		/// <summary>
		/// Shares rootPM, so autosave copies are written in the same format as the file a restore
		/// would replace.
		/// </summary>
		private readonly AutosaveUtil autosave;

		/// <summary>
		/// One popover per panel name, made on first use and reused after that; only PopoverFor
		/// adds to it.
		/// </summary>
		private readonly Dictionary<string, UIPopoverController> popoverControllers;

		private UIButton discardChanges;

		private bool drawingOpen;

		/// <summary>
		/// Set by LoadView; members that use it need the view to be loaded first, for example
		/// through DrawingEditor.
		/// </summary>
		private TDDrawingEditor editor;

		private bool first;

		private bool firstView;

		private UILongPressGestureRecognizer gestureRecognizer;

		private UIImagePickerController imagePickerController;

		private bool inActivate = false;

		private InfoMenu infoMenu;

		private LayersViewController layersViewController;

		private LibraryViewController libraryController;

		private NSObject obs1;

		private NSObject obs2;

		private UIButton save;

		private UIButton saveAsNewDrawing;

		private MTToolbarButton selectionButton;

		private TextEditorViewController textEditorController;

		private MTToolbarButton libraryButton;

		private bool willBeSticky;

		/// <summary>
		/// True while SaveAsync writes; the finally block resets it even when the write throws.
		/// </summary>
		private bool writingInBackground;

		private TDCommonController commonController;

		private bool startInLandscape = false;

		private MTGroupButton selectionGroupButton;

		private MTGroupButton ovalGroupButton;

		private MTGroupButton polygonGroupButton;

		private readonly SetFillPaintAction fillPaintAction;

		private readonly SetStrokeColorAction strokeColorAction;

		/// <summary>
		/// The stroke, fill and font panels are each made once by their Initialize method and then
		/// kept.
		/// </summary>
		private MTStrokeViewController svc;

		private MTFillViewController fvc;

		private MTTextViewController tvc;

		/// <summary>
		/// A one-shot flag: SaveAsync reads it, clears it and then saves into a new file.
		/// </summary>
		private bool saveAsNew;

		/// <summary>
		/// An editor for the document's drawing, saved back to the document's file.
		/// </summary>
		public TDDrawingEditorController(DrawingDocument aDocument) {
			popoverControllers = new Dictionary<string, UIPopoverController>();
			document = aDocument;
			// Throws InvalidCastException unless the document's storage is a FigureDocumentStorage
			// over a VFSDocumentStorage.
			storage = (VFSDocumentStorage)((FigureDocumentStorage)aDocument.Storage).Storage;
			// The extension is compared exactly, so drawing.tdb is written as binary, while
			// drawing.xml or drawing.TDB is written as XML.
			rootPM = storage.File.Extension == ".tdb" ? (PersistenceManager<Figure>)new StreamingBinaryPersistenceManager(null) : new StreamingXmlPersistenceManager(null);
			autosave = new AutosaveUtil(rootPM);
		}

		/// <summary>
		/// The editor's view; asking for it makes it.
		/// </summary>
		public TDDrawingEditor DrawingEditor {
			get { return (TDDrawingEditor)View; }
		}

		public CreateFigureFromLibraryTool LibraryTool {
			get;
			private set;
		}

		public bool NeedsToSave {
			// Reads the editor's Dirty flag, so the view must be loaded first.
			get { return editor.Dirty; }
		}

		/// <summary>
		/// The values the editor's value actions were last given on its drawing view.
		/// </summary>
		public ActionState State {
			get { return state; }
		}

		/// <summary>
		/// The editor's view with its toolbars; the side toolbar's buttons choose the tools of the
		/// TouchDraw controller, and the drawing is shown.
		/// </summary>
		public override void LoadView()
		{
			editor = new TDDrawingEditor(UIScreen.MainScreen.Bounds, this);
			View = editor;
			TDDrawingViewDelegate vDrawingView = editor.TouchDrawView.DrawingView;
			// The editor's overlays keep their values in this state, so it is made before the
			// drawing is opened.
			state = new ActionState(vDrawingView);
			vDrawingView.SelectionChanged += HandleSelectionChanged;
			commonController = new CommonController(vDrawingView);
			LibraryTool = new CreateFigureFromLibraryTool(vDrawingView);
			// The icons match TOOL_IDS by index, so both lists must keep the same length and
			// order.
			ToolbarButtonImage[] vIcons = { new SelectIcon(), new RectangleIcon(), new RoundedRectangleIcon(), new OvalIcon(), new CircleIcon(), new PolygonIcon(), new StarIcon(),
				new LineIcon(), new LineConnectionIcon(), new PenIcon(), new DrawingIcon(), new TextIcon(), new ZoomRectangleIcon(), new MoveAndZoomIcon() };
			for (int i = 0; i < TOOL_IDS.Length; i++) {
				// Only the first button, the selection tool, is made with true.
				MTToolbarButton vButton = new MTToolbarButton(TOOL_IDS[i], vIcons[i], i == 0);
				editor.SideToolbar.AddButton(vButton);
				commonController.RegisterButton(vButton);
			}
			// The first button added, which is the selection tool.
			selectionButton = (MTToolbarButton)editor.SideToolbar.Buttons.First();
			// Not registered with the tool controller: this button opens the library popover
			// instead of choosing a tool.
			libraryButton = new MTToolbarButton("library", new PushpinIcon());
			libraryButton.TouchUpInside += (aSender, aArgs) => HandleLibraryButtonPressed(libraryButton);
			editor.SideToolbar.AddButton(libraryButton);
			// The drawing opens only after the toolbars and the tool controller exist, and the
			// default tool is picked after every button is registered.
			OpenDrawing(document);
			commonController.SelectDefaultButton();
		}

		/// <summary>
		/// Copies the selection to the app's clipboard and the system pasteboard.
		/// </summary>
		private object HandleCreateClip(DrawingView aDrawingView)
		{
			new SaveClipboard().Invoke(aDrawingView);
			// The actions get back what the clipboard holds now, which is the clip just saved.
			return TDClipboard.PasteFromClipboard();
		}

		public bool StartInLandscape {
			set { this.startInLandscape = value; }
		}

		public override void DidReceiveMemoryWarning()
		{
			base.DidReceiveMemoryWarning();
		}

		/// <summary>
		/// Delete works on a selection only.
		/// </summary>
		private void HandleSelectionChanged(DrawingView obj)
		{
			editor.DeleteShapeButton.Enabled = obj.SelectionCount > 0;
		}

		public void HandleStrokeTouched(object sender, EventArgs e)
		{
			// Made on first use and then kept.
			InitializeStrokeChooser();
			// On a navigation bar, as the panel's visibility switch and width sit on its navigation item.
			ShowPopover("stroke", svc.NavigationController ?? new UINavigationController(svc), (UIBarButtonItem)sender);
		}

		public void HandleFillTouched(object sender, EventArgs e)
		{
			InitializeFillChooser();
			// The first call wraps the panel in a navigation controller; later calls find it
			// through NavigationController and reuse it.
			ShowPopover("fill", fvc.NavigationController ?? new UINavigationController(fvc), (UIBarButtonItem)sender);
		}

		internal void HandleFontButtonPressed(ToolbarButton aButton)
		{
			ShowFontChooser();
		}

		private void ShowFontChooser()
		{
			InitializeFontChooser();
			// The font panel shows without a navigation controller, anchored at the Font button.
			ShowPopover("font", tvc, editor.FontButton);
		}

		private void InitializeStrokeChooser()
		{
			if (svc == null)
				svc = new MTStrokeViewController(editor.TouchDrawView.DrawingView);
		}

		private void InitializeFillChooser()
		{
			if (fvc == null)
				fvc = new MTFillViewController(editor.TouchDrawView.DrawingView);
		}

		private void InitializeFontChooser()
		{
			if (tvc == null)
				tvc = new MTTextViewController(editor.TouchDrawView.DrawingView);
		}

		/// <summary>
		/// The text editor shows in a navigation controller, which shows its Done and Cancel.
		/// </summary>
		internal void HandleEditButtonPressed(ToolbarButton aButton)
		{
			if (textEditorController == null)
				textEditorController = new TextEditorViewController(editor.TouchDrawView.DrawingView);
			// The popover is handed to the text editor on every press, in addition to the hand-off
			// PopoverFor makes when it first creates the popover.
			UIPopoverController vPopover = PopoverFor("text", textEditorController.NavigationController ?? new UINavigationController(textEditorController));
			textEditorController.PopoverController = vPopover;
			vPopover.PresentFromBarButtonItem(editor.TextButton, true);
		}

		/// <summary>
		/// The next touch on the drawing drops the library tool's prototype there.
		/// </summary>
		public void ActivateLibraryTool() {
			// Every popover closes, the library's included, so the next touch reaches the drawing.
			DismissAllPopovers(true);
			editor.TouchDrawView.DrawingView.ActiveTool = LibraryTool;
		}

		private void HandleLibraryButtonPressed(ToolbarButton aButton) {
			if (libraryController == null)
				libraryController = new LibraryViewController(this);
			UIPopoverController vPopover = PopoverFor("library", libraryController);
			// Anchored at the button's frame, given in the side toolbar's coordinates.
			vPopover.PresentFromRect(libraryButton.Frame, editor.SideToolbar, true);
		}

		internal void InsertImageButtonPressed(ToolbarButton aButton)
		{
			imagePickerController = new UIImagePickerController();
			UIPopoverController vPopover = PopoverFor("image", imagePickerController);
			// The delegate gets the popover so it can dismiss it after an image is picked.
			imagePickerController.Delegate = new ImagePickerDelegate(vPopover, editor.TouchDrawView.DrawingView);
			vPopover.PresentFromBarButtonItem(editor.ImageButton, true);
		}

		/// <summary>
		/// The popover kept under aName for the controller, made once.
		/// </summary>
		private UIPopoverController PopoverFor(string aName, UIViewController aController)
		{
			// Opening a panel closes every other one; the named one is left alone, so showing it
			// again keeps it open.
			DismissAllPopoversExcluding(aName, true);
			UIPopoverController vPopover;
			// Keyed by name only: once a popover exists for a name, a controller passed later
			// under that name is not used.
			if (!popoverControllers.TryGetValue(aName, out vPopover)) {
				vPopover = new UIPopoverController(aController);
				popoverControllers[aName] = vPopover;
				// A panel on a navigation controller is told of its popover too.
				PopoverAware vAware = (aController is UINavigationController ? ((UINavigationController)aController).TopViewController : aController) as PopoverAware;
				if (vAware != null)
					vAware.PopoverController = vPopover;
			}
			return vPopover;
		}

		private void ShowPopover(string aName, UIViewController aController, UIBarButtonItem aButton)
		{
			PopoverFor(aName, aController).PresentFromBarButtonItem(aButton, true);
		}

		private void DismissAllPopovers(bool aAnimated)
		{
			foreach (UIPopoverController vPopover in popoverControllers.Values)
				vPopover.Dismiss(aAnimated);
		}

		private void DismissAllPopoversExcluding(string aName, bool aAnimated)
		{
			foreach (string vName in popoverControllers.Keys)
				if (vName != aName)
					popoverControllers[vName].Dismiss(aAnimated);
		}

		public async void HandleDeleteDrawing()
		{
			// The autosave copy goes first; otherwise the next start's restore would move it to
			// the deleted file's path and bring the drawing back.
			StopAndClearAutosave();
			await storage.File.DeleteAsync();
			// Leaves the editor once the file is deleted.
			DoBack();
		}

		/// <summary>
		/// With changes not saved, asks first whether to save them, give them up or stay.
		/// </summary>
		public void HandleBack(object sender, EventArgs args)
		{
			if (NeedsToSave) {
				// Button indexes are Cancel 0, Save 1, Save as New Drawing 2 and Discard Changes
				// 3; ConfirmBackAlertCallback acts on them.
				new UIAlertView("Unsaved Changes", "Save the changes to this drawing?", new ConfirmBackDelegate(this), "Cancel", "Save", "Save as New Drawing", "Discard Changes").Show();
			} else {
				DoBack();
			}
		}

		private class ConfirmBackDelegate : UIAlertViewDelegate
		{
			private readonly TDDrawingEditorController controller;

			public ConfirmBackDelegate(TDDrawingEditorController aController)
			{
				controller = aController;
			}

			public override void Dismissed(UIAlertView alertView, int buttonIndex)
			{
				controller.ConfirmBackAlertCallback(buttonIndex);
			}
		}

		public void ConfirmBackAlertCallback(int buttonIndex)
		{
			// Index 0, Cancel, matches no case, so the editor stays open with its changes.
			switch (buttonIndex) {
			case 1:
				SaveAndGoBack();
				break;
			case 2:
				// The flag is read by the SaveAsync that SaveAndGoBack runs.
				saveAsNew = true;
				SaveAndGoBack();
				break;
			case 3:
				// Discarding also drops the autosave copy before leaving.
				HandleDiscardChanges(this, EventArgs.Empty);
				break;
			}
		}

		/// <summary>
		/// Leaves the editor: whoever opened it closes it.
		/// </summary>
		public void DoBack()
		{
			// Popovers close and the pen adapter is disposed before the owner is told.
			PrepForBack();
			if (ReadyForClose != null)
				ReadyForClose();
		}

		private async void SaveAndGoBack()
		{
			// Leaves the editor only after the write has finished.
			await SaveAsync();
			DoBack();
		}

		private async void SaveInBackground()
		{
			await SaveAsync();
		}

		/// <summary>
		/// Writes the drawing, as it is now, over its file or into a new file beside it, which it
		/// is saved to from then on; its autosave copy goes.
		/// </summary>
		public async Task SaveAsync()
		{
			// The drawing is copied now, on the calling thread, so the file holds it as it was at
			// this call even if it changes during the write.
			InMemoryRepresentation vCopy = new InMemoryPersistenceManager().Write((Figure)editor.TouchDrawView.DrawingView.Drawing);
			// Cleared before the write, so a change made during the write marks the drawing dirty
			// again rather than being lost.
			editor.DrawingSaved();
			writingInBackground = true;
			try {
				if (saveAsNew) {
					saveAsNew = false;
					// The old file's copy goes, since later autosaves are keyed on the new path.
					StopAndClearAutosave();
					// The new file sits in the old file's folder under the old name, with a suffix
					// added when the name clashes.
					storage = new VFSDocumentStorage(storage.File.Parent.CreateChildFileFromFileName(storage.File.Name, ConflictOption.CreateNewWithSuffix));
						}
				using (System.IO.Stream vStream = await storage.OpenOutStreamAsync())
					await Task.Run(() => rootPM.Write(vCopy, vStream));
				// The copy at the saved path goes, so the next start doesn't put it back over the
				// file just written.
				autosave.DeleteAutosaveCopy(storage.Path);
				// Example: after a save as new, the drawing takes the new file's short name, and
				// the toolbar title follows.
				RenameDrawing(storage.ShortName);
			} finally {
				writingInBackground = false;
			}
		}

		/// <summary>
		/// A drawing takes the name of the file it is saved in.
		/// </summary>
		private void RenameDrawing(string aName)
		{
			// A drawing that is a plain figure is renamed through Figure.Name.
			TDDrawing vDrawing = editor.TouchDrawView.DrawingView.Drawing as TDDrawing;
			if (vDrawing != null)
				vDrawing.Name = aName;
			else
				((Figure)editor.TouchDrawView.DrawingView.Drawing).Name = aName;
		}

		public void HandleLayers(object sender, EventArgs args)
		{
			if (layersViewController == null)
				layersViewController = new LayersViewController(editor.TouchDrawView.DrawingView);
			// Made once for the drawing view and then kept.
			ShowPopover("layers", layersViewController, editor.LayersButton);
		}

		public void HandleInfo(object sender, EventArgs args)
		{
			if (infoMenu == null)
				infoMenu = new InfoMenu(editor, editor.TouchDrawView.DrawingView);
			// Its fill and stroke rows push their panels.
			ShowPopover("info", infoMenu.NavigationController ?? new UINavigationController(infoMenu), editor.InfoButton);
		}

		/// <summary>
		/// The adjustments of the selection: flip, rotate and the path commands.
		/// </summary>
		public void HandleAdjustment(object sender, EventArgs args)
		{
			// A new menu is built on each press, and each entry gets a lambda that makes its
			// action.
			Section vMenu = new Section("adjustment") { Name = "Adjust" };
			vMenu.Add(new ComplexContextualActionElement("fliphorizontal", () => new FlipAction(true)) { Name = "Flip Horizontal" });
			vMenu.Add(new ComplexContextualActionElement("flipvertical", () => new FlipAction(false)) { Name = "Flip Vertical" });
			vMenu.Add(new ComplexContextualActionElement("rotateleft", () => new RotateAction(-90)) { Name = "Rotate Left" });
			vMenu.Add(new ComplexContextualActionElement("rotateright", () => new RotateAction(90)) { Name = "Rotate Right" });
			vMenu.Add(new ComplexContextualActionElement("converttopath", () => new ConvertToPathAction()) { Name = "Convert to Path" });
			vMenu.Add(new ComplexContextualActionElement("closepath", () => new ClosePathAction()) { Name = "Close Path" });
			vMenu.Add(new ComplexContextualActionElement("openpath", () => new OpenPathAction()) { Name = "Open Path" });
			vMenu.Add(new ComplexContextualActionElement("joinpaths", () => new JoinPathsAction()) { Name = "Join Paths" });
			vMenu.Add(new ComplexContextualActionElement("separatepath", () => new SeperatePathAction()) { Name = "Separate Path" });
			vMenu.Add(new ComplexContextualActionElement("splitsegments", () => new SplitAllSegmentsAction()) { Name = "Split All Segments" });
			vMenu.Add(new ComplexContextualActionElement("compoundpath", () => new MakeCompoundPathAction()) { Name = "Make Compound Path" });
			vMenu.Add(new ComplexContextualActionElement("add", () => new BooleanPathAction(PathActionType.Add)) { Name = "Add" });
			vMenu.Add(new ComplexContextualActionElement("subtract", () => new BooleanPathAction(PathActionType.Subtract)) { Name = "Subtract" });
			vMenu.Add(new ComplexContextualActionElement("intersect", () => new BooleanPathAction(PathActionType.Intersect)) { Name = "Intersect" });
			vMenu.Add(new ComplexContextualActionElement("xor", () => new BooleanPathAction(PathActionType.XOr)) { Name = "Exclusive Or" });
			vMenu.Add(new ComplexContextualActionElement("trimpaths", () => new TrimPathsAction()) { Name = "Trim Paths" });
			vMenu.Add(new ComplexContextualActionElement("fitcurve", () => new FitCurve()) { Name = "Fit Curve" });
			vMenu.Add(new ComplexContextualActionElement("texttopaths", () => new TextToPathsAction()) { Name = "Text to Paths" });
			// The menu is shown at the Adjust button, for the drawing view.
			PopoverMenu.Show(vMenu, editor.AdjustmentButton, editor.TouchDrawView.DrawingView);
		}

		/// <summary>
		/// The arrangement of the selection: align, distribute, pack, order, group and lock.
		/// </summary>
		public void HandleArrangement(object sender, EventArgs args)
		{
			// Built anew on each press, like the Adjust menu.
			Section vMenu = new Section("arrangement") { Name = "Arrange" };
			vMenu.Add(new ComplexContextualActionElement("alignleft", () => new AlignLeftAction()) { Name = "Align Left" });
			vMenu.Add(new ComplexContextualActionElement("alignhorizontalcenter", () => new AlignHorizontalCenterAction()) { Name = "Align Horizontal Center" });
			vMenu.Add(new ComplexContextualActionElement("alignright", () => new AlignRightAction()) { Name = "Align Right" });
			vMenu.Add(new ComplexContextualActionElement("aligntop", () => new AlignTopAction()) { Name = "Align Top" });
			vMenu.Add(new ComplexContextualActionElement("alignverticalcenter", () => new AlignVerticalCenterAction()) { Name = "Align Vertical Center" });
			vMenu.Add(new ComplexContextualActionElement("alignbottom", () => new AlignBottomAction()) { Name = "Align Bottom" });
			vMenu.Add(new ComplexContextualActionElement("distributehorizontal", () => new DistributeAction(DistributionType.Horizontal)) { Name = "Distribute Horizontally" });
			vMenu.Add(new ComplexContextualActionElement("distributevertical", () => new DistributeAction(DistributionType.Vertical)) { Name = "Distribute Vertically" });
			vMenu.Add(new ComplexContextualActionElement("pack", () => new PackAction()) { Name = "Pack" });
			vMenu.Add(new ComplexContextualActionElement("front", () => new MoveToFrontAction()) { Name = "Bring to Front" });
			vMenu.Add(new ComplexContextualActionElement("back", () => new MoveToBackAction()) { Name = "Send to Back" });
			vMenu.Add(new ComplexContextualActionElement("forward", () => new MoveForwardAction()) { Name = "Bring Forward" });
			vMenu.Add(new ComplexContextualActionElement("backward", () => new MoveBackwardAction()) { Name = "Send Backward" });
			vMenu.Add(new ComplexContextualActionElement("group", () => new GroupAction()) { Name = "Group" });
			vMenu.Add(new ComplexContextualActionElement("ungroup", () => new UngroupAction()) { Name = "Ungroup" });
			vMenu.Add(new ComplexContextualActionElement("lock", () => new LockAction()) { Name = "Lock" });
			vMenu.Add(new ComplexContextualActionElement("unlock", () => new UnlockAction()) { Name = "Unlock" });
			PopoverMenu.Show(vMenu, editor.ArrangementButton, editor.TouchDrawView.DrawingView);
		}

		public void HandleUndo(object sender, EventArgs args)
		{
			// The buttons are updated right away rather than waiting for a drawing event.
			new UndoAction().Invoke(editor.TouchDrawView.DrawingView);
			editor.UpdateUndoStatus();
		}

		public void HandleRedo(object sender, EventArgs args)
		{
			new RedoAction().Invoke(editor.TouchDrawView.DrawingView);
			editor.UpdateUndoStatus();
		}

		/// <summary>
		/// The selected figures leave the drawing in one undo step.
		/// </summary>
		public void HandleDeleteSelection(object sender, EventArgs args)
		{
			DrawingView vView = editor.TouchDrawView.DrawingView;
			// The selection is copied before it is cleared, and the removal uses that copy.
			List<Figure> vFigures = vView.SelectedFigures.ToList();
			vView.ClearSelection();
			// Removing all of the figures is one undo step.
			UndoAwareSelectionAction.InOneStep(vView, () => vView.Drawing.RemoveAll(vFigures));
		}

		/// <summary>
		/// The clipboard commands on the selection, through the app's clipboard and the system
		/// pasteboard, and the drawing's file commands.
		/// </summary>
		public void HandleTools(object sender, EventArgs args)
		{
			// Cut, Copy and both duplicate commands save the selection through HandleCreateClip.
			CreateClip vCreateClip = HandleCreateClip;
			PasteDelegate vPaste = TDMTClipboardUtils.PasteImpl;
			// Paste is offered when the app clipboard has content or the pasteboard holds an image
			// or text.
			PasteEnabled vPasteEnabled = aView => TDClipboard.PasteFromClipboard().ContentCount > 0 || TDClipboard.HasImageType() || TDClipboard.HasStringType();
			// Paste Style needs the clipboard's first item to be a TDDrawing; that drawing's
			// figures are then copied one by one into a ClipboardFigure.
			ClipboardContainsLocalType vHasFigures = () => TDClipboard.PasteFromClipboard().ContentCount > 0 && TDClipboard.PasteFromClipboard().GetContentAt(0) is TDDrawing;
			ClipboardContentsAsLocalType vFigures = () => {
				ClipboardFigure vClip = new ClipboardFigure();
				foreach (Figure vFigure in ((TDDrawing)TDClipboard.PasteFromClipboard().GetContentAt(0)).AllFigures)
					vClip.AddFigure(TDDrawing.Copy(vFigure));
				return vClip;
			};
			Section vMenu = new Section("tools") { Name = "Tools" };
			vMenu.Add(new ComplexContextualActionElement("cut", () => new CutAction(vCreateClip)) { Name = "Cut" });
			vMenu.Add(new ComplexContextualActionElement("copy", () => new CopyAction(vCreateClip)) { Name = "Copy" });
			vMenu.Add(new ComplexContextualActionElement("paste", () => new PasteAction(vPaste, vPasteEnabled)) { Name = "Paste" });
			vMenu.Add(new ComplexContextualActionElement("pastemultiple", () => new PasteMultipleAction(vPaste, vPasteEnabled)) { Name = "Paste Multiple" });
			vMenu.Add(new ComplexContextualActionElement("pastestyle", () => new PasteStyleAction(vHasFigures, vFigures)) { Name = "Paste Style" });
			vMenu.Add(new ComplexContextualActionElement("duplicate", () => new DuplicateAction(vCreateClip, vPaste)) { Name = "Duplicate" });
			vMenu.Add(new ComplexContextualActionElement("duplicateinplace", () => new DuplicateInPlaceAction(vCreateClip, vPaste)) { Name = "Duplicate in Place" });
			// These file commands run the same handlers as the Back alert's buttons.
			vMenu.Add(new ActionElement("save", () => HandleSave(this, EventArgs.Empty)) { Name = "Save" });
			vMenu.Add(new ActionElement("saveasnew", () => HandleSaveAsNewDrawing(this, EventArgs.Empty)) { Name = "Save as New Drawing" });
			vMenu.Add(new ActionElement("discard", () => HandleDiscardChanges(this, EventArgs.Empty)) { Name = "Discard Changes" });
			// Delete Drawing removes the file and leaves the editor, with no question asked first.
			vMenu.Add(new ActionElement("delete", HandleDeleteDrawing) { Name = "Delete Drawing" });
			PopoverMenu.Show(vMenu, editor.ToolsButton, editor.TouchDrawView.DrawingView);
		}

		/// <summary>
		/// The export options; a target exports the drawing as it is now.
		/// </summary>
		public void HandleExport(object sender, EventArgs args)
		{
			// The lambda reads the drawing and the storage file when the export runs, so the
			// export shows the current state.
			ExportMenu.Show(editor.ExportButton, () => new ExportAction(editor.ExportButton).InvokeAsync(null, storage.File, (Figure)editor.TouchDrawView.DrawingView.Drawing));
		}

		/// <summary>
		/// Each change of the drawing is autosaved.
		/// </summary>
		public void DrawingEventHandler(TDDrawing aDrawing, TDDrawingEvent aEvent)
		{
			// Nothing is written while there are no unsaved changes.
			if (NeedsToSave)
				AutosaveInBackground();
		}

		public void OpenDrawing(DrawingDocument aDocument)
		{
			// Showing the document also resets the editor's dirty flag.
			editor.Document = aDocument;
			drawingOpen = true;
		}

		private void AutosaveInBackground()
		{
			// The drawing is copied on this thread; the write runs after any earlier write or
			// deletion of copies.
			autosave.CreateFinal(storage.Path, editor.TouchDrawView.DrawingView.Drawing);
		}

		public void StopAndClearAutosave()
		{
			// Queued behind pending writes, so a copy still being written is deleted once that
			// write is done.
			autosave.DeleteAutosaveCopy(storage.Path);
		}

		public async void HandleTitleDoubleClick(RectangleF aBounds)
		{
		}

		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
		}

		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);
		}

		[Export("HandleGesture")]
		public void HandleGesture()
		{
		}

		/// <summary>
		/// Before the editor closes: its popovers go and the pen lets go of the view.
		/// </summary>
		public void PrepForBack()
		{
			DismissAllPopovers(false);
			editor.PenAdapter.Dispose();
			drawingOpen = false;
		}

		/// <summary>
		/// Leaves the editor without saving; the drawing's file stays as it was last saved.
		/// </summary>
		public void HandleDiscardChanges(object aSender, EventArgs aEventArgs)
		{
			// With the copy gone, the next start's restore has nothing to put back, so the file
			// keeps its last save.
			StopAndClearAutosave();
			DoBack();
		}

		public async void HandleSaveAsNewDrawing(object aSender, EventArgs aEventArgs)
		{
			// SaveAsync reads the flag and clears it.
			saveAsNew = true;
			await SaveAsync();
		}

		public void HandleSave(object aSender, EventArgs aEventArgs)
		{
			// Starts the save and returns at once; the editor stays open.
			SaveInBackground();
		}

		public async void OnActivate()
		{
		}

		public async override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
		}

		public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
		{
			base.DidRotate(fromInterfaceOrientation);
		}
	}
}
