using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Extensions.Info;
using IxdeRia.Figures;
using IxdeRia.Tools;
using Meltetix.TouchDraw.Editor.Toolbar;
using Meltetix.TouchDraw.Library;

namespace Meltetix.TouchDraw.Editor
{
	// This is an abstract class and the base for full screen TouchDraw editors
	public abstract class TDCommonController
	{
		readonly Dictionary<string, Tool> tools;
		readonly Dictionary<Tool, FigureStyle> styles;
		readonly HashSet<Tool> sustainedTools;
		readonly TDDrawingViewDelegate drawingViewDelegate;
		CompoundConstrainer compoundConstrainer;
		ToolbarButton defaultButton;
		SelectionTool defaultTool;
		FigureFactory figureFactory;
		CreateFreePathTool freePathTool;
		GridConstrainer gridConstrainer;
		StandardInfoProvider infoProvider;
		LinePointsConstrainer lineConstrainer;
		SnappableShapeConstrainer shapeConstrainer;
		PixelConstrainer pixelConstrainer;
		ToolbarButtonGroup toolbarButtonGroup;

		/// <summary>
		/// With callInit false the subclass must call Init itself before any button or tool is
		/// used, or the toolbar group and tools stay null.
		/// </summary>
		protected TDCommonController(TDDrawingViewDelegate aDelegate,
			Dictionary<string, Type> aFigureDictionary, bool callInit = true)
		{
			tools = new Dictionary<string, Tool>();
			styles = new Dictionary<Tool, FigureStyle>();
			sustainedTools = new HashSet<Tool>();
			drawingViewDelegate = aDelegate;

			if (callInit) Init(aFigureDictionary);
		}

		/// <summary>
		/// Exposes the compound constrainer only through the point constrainer interface.
		/// </summary>
		public PointConstrainer Constrainer => compoundConstrainer;

		public InfoProvider InfoProvider => infoProvider;

		/// <summary>
		/// The default button is the one the selection tool belongs to.
		/// </summary>
		public void RegisterButton(ToolbarButton aButton)
		{
			if (aButton.IsDefault) defaultButton = aButton;
			toolbarButtonGroup.AddButton(aButton);
		}

		public void SelectDefaultButton()
		{
			toolbarButtonGroup.ActiveButton = defaultButton;
		}

		/// <summary>
		/// Builds the constrainers, tools, info provider and toolbar group; calling it twice
		/// throws, since tool ids are added to a dictionary.
		/// </summary>
		protected void Init(Dictionary<string, Type> aFigureDictionary)
		{
			DrawingView vView = drawingViewDelegate;

			// The constrainers come first, since the tools keep the one they are made with.
			pixelConstrainer = new PixelConstrainer(vView);

			gridConstrainer = new GridConstrainer(vView);

			lineConstrainer = new LinePointsConstrainer(vView);
			shapeConstrainer = new SnappableShapeConstrainer(vView);

			// Each constrainer takes the point the one before it gave.
			compoundConstrainer = new CompoundConstrainer(new PointConstrainer[] { pixelConstrainer, gridConstrainer, lineConstrainer, shapeConstrainer });

			// The view keeps them too, so that the settings can switch each on and off.
			drawingViewDelegate.PixelConstrainer = pixelConstrainer;
			drawingViewDelegate.GridConstrainer = gridConstrainer;
			drawingViewDelegate.LineConstrainer = lineConstrainer;
			drawingViewDelegate.ShapeConstrainer = shapeConstrainer;
			drawingViewDelegate.CompoundConstrainer = compoundConstrainer;

			defaultTool = new SelectionTool(vView, compoundConstrainer);
			freePathTool = new CreateFreePathTool(vView, compoundConstrainer);

			// All contollers need a factory to avoid creating code at
			// run time; the creating tools make their figures through it
			figureFactory = new DefaultFigureFactory(aFigureDictionary);
			DrawingFactories.Figures = figureFactory;

			// Tool ids must match toolbar button names, because button activation looks tools up
			// by name.
			AddCreateFigureTool("point", new CreatePathTool(vView, typeof(PathShapeFigure), compoundConstrainer));
			AddCreateFigureTool("text", new CreateFigureFromBoundsTool(vView, typeof(RectangleFigure), compoundConstrainer));
			AddCreateFigureTool("freehand", freePathTool);
			AddCreateFigureTool("freelasso", new SelectAreaTool(vView, compoundConstrainer));
			AddCreateFigureTool("freeembed", new CreateFigureFromLibraryTool(vView));
			AddCreateFigureTool("freepicture", new CreateFigureFromBoundsTool(vView, typeof(ImageFigure), compoundConstrainer));
			AddCreateFigureTool("line", new CreateLineTool(vView, typeof(LineFigure), compoundConstrainer));
			AddCreateFigureTool("polygon", new CreatePolygonTool(vView, typeof(PolygonFigure), compoundConstrainer));
			AddCreateFigureTool("ellipse", new CreateFigureFromBoundsTool(vView, typeof(OvalFigure), compoundConstrainer));
			// Each curve entry is a pen of its own, which draws its curves over several touches.
			AddCreateFigureTool("lcurve", new CreatePathTool(vView, typeof(PathLineFigure), compoundConstrainer));
			AddCreateFigureTool("bcurve", new CreatePathTool(vView, typeof(PathLineFigure), compoundConstrainer));
			AddCreateFigureTool("auto", new CreateConnectionTool(vView, ConnectionType.ELBOW, compoundConstrainer));
			// The shapes and view tools of the tablet's toolbar.
			AddCreateFigureTool("rectangle", new CreateFigureFromBoundsTool(vView, typeof(RectangleFigure), compoundConstrainer));
			AddCreateFigureTool("roundedrectangle", new CreateFigureFromBoundsTool(vView, typeof(RoundedRectangleFigure), compoundConstrainer));
			AddCreateFigureTool("circle", new CreateFigureFromCenterTool(vView, typeof(CircleFigure), compoundConstrainer));
			AddCreateFigureTool("star", new CreatePolygonTool(vView, typeof(StarFigure), compoundConstrainer));
			AddCreateFigureTool("zoomrectangle", new ZoomRectTool(vView, compoundConstrainer));
			AddCreateFigureTool("moveandzoom", new MoveAndZoomTool(vView));

			// All controllers needs an info provider for graphic rulers
			infoProvider = new StandardInfoProvider();

			toolbarButtonGroup = new ToolbarButtonGroup();
			// Wired last so that every tool exists before any button change is handled.
			toolbarButtonGroup.ActiveButtonChanged += HandleSideToolbarEvent;
			drawingViewDelegate.ToolActivated += HandleToolActivated;
		}

		void HandleToolActivated(Tool aTool)
		{
			// Returns to the default button when the view goes back to the default tool.
			if (aTool == defaultTool)
				SelectDefaultButton();
		}

		void HandleCreateFigureToolEvent(Tool tool, ToolEvent eventArgs)
		{
			if (eventArgs.EventType == ToolEventType.DONE)
			{
				// The figure takes the tool's colours; only a tool whose button is not sticky
				// goes back to the default button.
				var figureEvent = eventArgs as CreateFigureToolEvent;
				if (figureEvent != null)
					styles[tool].ApplyTo(figureEvent.Figure);
				if (!sustainedTools.Contains(tool))
					SelectDefaultButton();
			}
		}

		void HandleSideToolbarEvent(ToolbarButtonGroup buttonGroup, ToolbarButton? button)
		{
			// This is a safe guard -> if a file opens and the tool bar button is in a selected state
			// when the controller is attached we must not re-create the default tool; it is
			// only made active again
			if (button == defaultButton)
			{
				drawingViewDelegate.ActiveTool = defaultTool;
				return;
			}

			if (button != null)
			{
				var name = button.ButtonId;

				// Buttons with no matching tool change nothing.
				if (tools.TryGetValue(name, out var tool))
				{
					// A sticky button keeps its tool after each figure.
					if (button.State == ToolbarButtonState.Sticky)
						sustainedTools.Add(tool);
					else
						sustainedTools.Remove(tool);

					// Set the styles according to the button kind
					var style = styles[tool];

					style.StrokeColor = button.StrokeColor;
					style.FillColor = button.FillColor;

					drawingViewDelegate.ActiveTool = tool;
				}
			}
		}

		void AddCreateFigureTool(string aId, Tool aTool)
		{
			styles[aTool] =
				new FigureStyle(); // This is necessary so that the aTool's style is the one for our settings
			// Reusing an id throws, because ids are added with Add.
			tools.Add(aId, aTool);

			aTool.ToolEventHandlers += HandleCreateFigureToolEvent;
		}
	}
}
