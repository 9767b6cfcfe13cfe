using System;
using System.Drawing;
using System.Collections.Generic;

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
using IxdeRia.Graphics.Drawing;
using IxdeRia.Serialization.Format;
using Meltetix.MonoTouch.Actions;
using Meltetix.MonoTouch.Drawing;
using Meltetix.MonoTouch.Menus;
using Meltetix.MonoTouch.Menus.MTActions;
using Meltetix.MonoTouch.SaveAs;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.App;
using Meltetix.TouchDraw.App.Browser.Actions;
using Meltetix.TouchDraw.App.Browser.Shutdown;
using Meltetix.TouchDraw.App.Browser.Startup;
using Meltetix.TouchDraw.Editor.Layers;
using Meltetix.TouchDraw.Editor.Popovers;
using Meltetix.TouchDraw.Editor.Prefs;
using Meltetix.TouchDraw.Editor.Toolbar;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.StencilLibrary;
using Meltetix.TouchDraw.Storage;
using Meltetix.TouchDraw.Util;
using Meltetix.TouchDraw.Views.TouchDraw;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// Controller for the drawing editor. It owns autosave, the popovers, the pickers and the save
	/// and back flows.
	/// </summary>
	public class TDDrawingEditorController : MTOrientationAwareViewController
	{
		/// <summary>
		/// Callback used to report that the editor is ready to close.
		/// </summary>
		private readonly NotifyReadyForClose ReadyToCloseHandler;

		private readonly AutosaveUtil autosave;

		/// <summary>
		/// Open popovers keyed by name, which allows all but one named popover to be dismissed.
		/// </summary>
		private readonly Dictionary<string, UIPopoverController> popoverControllers;

		private UIButton discardChanges;

		/// <summary>
		/// Drawing state flags; each starts false unless set.
		/// </summary>
		private bool drawingOpen;

		private TDDrawingEditor editor;

		private bool first;

		private bool firstView;

		private UILongPressGestureRecognizer gestureRecognizer;

		private UIImagePickerController imagePickerController;

		/// <summary>
		/// Starts false.
		/// </summary>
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

		private MTToolbarButton vLibraryButton;

		private bool willBeSticky;

		/// <summary>
		/// Set while a save is writing in the background.
		/// </summary>
		private bool writingInBackground;

		private TDCommonController commonController;

		/// <summary>
		/// Default is portrait; set through StartInLandscape before the view appears.
		/// </summary>
		private bool startInLandscape = false;

		private MTGroupButton selectionGroupButton;

		private MTGroupButton ovalGroupButton;

		private MTGroupButton polygonGroupButton;

		private readonly SetFillPaintAction fillPaintAction;

		private readonly SetStrokeColorAction strokeColorAction;

		private MTStrokeViewController svc;

		private MTFillViewController fvc;

		private MTTextViewController tvc;

		/// <summary>
		/// Chooses between saving over the drawing and saving it as a new drawing.
		/// </summary>
		private bool saveAsNew;

		public TDDrawingEditorController(NotifyReadyForClose aNotify) {
		}

		public TDDrawingEditor DrawingEditor {
			get;
		}

		public CreateFigureFromLibraryTool LibraryTool {
			get;
		}

		/// <summary>
		/// Read-only: tells callers whether unsaved changes exist.
		/// </summary>
		public bool NeedsToSave {
			get;
		}

		public bool StartInLandscape {
			set { this.startInLandscape = value; }
		}

		public override void DidReceiveMemoryWarning()
		{
		}

		private void HandleSelectionChanged(DrawingView obj)
		{
		}

		private void HandleStrokeTouched(object sender, EventArgs e)
		{
		}

		private void HandleFillTouched(object sender, EventArgs e)
		{
		}

		private void HandleFontButtonPressed(ToolbarButton aButton)
		{
		}

		private void ShowFontChooser()
		{
		}

		private void InitializeStrokeChooser()
		{
		}

		private void InitializeFillChooser()
		{
		}

		private void InitializeFontChooser()
		{
		}

		private void HandleEditButtonPressed(ToolbarButton aButton)
		{
		}

		public void ActivateLibraryTool() {
		}

		private void HandleLibraryButtonPressed(ToolbarButton aButton) {
		}

		private void InsertImageButtonPressed(ToolbarButton aButton)
		{
		}

		/// <summary>
		/// Closes every popover in the popover dictionary.
		/// </summary>
		private void DismissAllPopovers(bool aAnimated)
		{
		}

		/// <summary>
		/// Same as above, but leaves the popover with the given name open.
		/// </summary>
		private void DismissAllPopoversExcluding(string aName, bool aAnimated)
		{
		}

		/// <summary>
		/// Async void; the caller cannot await completion.
		/// </summary>
		public async void HandleDeleteDrawing()
		{
		}

		public void HandleBack(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// Receives the index of the button the user tapped in the back-confirmation alert.
		/// </summary>
		public void ConfirmBackAlertCallback(int buttonIndex)
		{
		}

		public void DoBack()
		{
		}

		/// <summary>
		/// Async void: exceptions thrown after an await are not seen by the caller.
		/// </summary>
		private async void SaveInNewThread()
		{
		}

		private async void SaveOnlyInNewThread()
		{
		}

		public void HandleLayers(object sender, EventArgs args)
		{
		}

		public void HandleInfo(object sender, EventArgs args)
		{
		}

		public void HandleAdjustment(object sender, EventArgs args)
		{
		}

		public void HandleArrangement(object sender, EventArgs args)
		{
		}

		public void HandleUndo(object sender, EventArgs args)
		{
		}

		public void HandleRedo(object sender, EventArgs args)
		{
		}

		public void HandleDeleteSelection(object sender, EventArgs args)
		{
		}

		public void HandleTools(object sender, EventArgs args)
		{
		}

		public void HandleExport(object sender, EventArgs args)
		{
		}

		public void DrawingEventHandler(TDDrawing aDrawing, TDDrawingEvent aEvent)
		{
		}

		public void OpenDrawing(DrawingDocument aDocument)
		{
		}

		/// <summary>
		/// Writes the autosave copy without blocking the UI.
		/// </summary>
		private void AutosaveInBackground()
		{
		}

		public void StopAndClearAutosave()
		{
		}

		public async void HandleTitleDoubleClick(RectangleF aBounds)
		{
		}

		public override void ViewDidAppear(bool animated)
		{
		}

		public override void ViewDidDisappear(bool animated)
		{
		}

		/// <summary>
		/// Exported to Objective-C under this selector so a gesture recognizer can call it by name.
		/// Renaming the selector breaks that link.
		/// </summary>
		[Export("HandleGesture")]
		public void HandleGesture()
		{
		}

		public void PrepForBack()
		{
		}

		public void HandleDiscardChanges(object aSender, EventArgs aEventArgs)
		{
		}

		public async void HandleSaveAsNewDrawing(object aSender, EventArgs aEventArgs)
		{
		}

		public void HandleSave(object aSender, EventArgs aEventArgs)
		{
		}

		/// <summary>
		/// Async void; the caller cannot await activation.
		/// </summary>
		public async void OnActivate()
		{
		}

		/// <summary>
		/// Async void override: UIKit does not wait for awaited work started here.
		/// </summary>
		public async override void ViewWillAppear(bool animated)
		{
		}

		public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
		{
		}
	}
}
