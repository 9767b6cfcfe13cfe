using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Extensions.Info;
using IxdeRia.Figures;
using IxdeRia.Tools;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	// This is an abstract class and the base for full screen TouchDraw editors
	public abstract class TDCommonController
	{
		readonly Dictionary<string, Tool> tools;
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

			if (callInit) Init(aFigureDictionary);
		}

		/// <summary>
		/// Exposes the compound constrainer only through the point constrainer interface.
		/// </summary>
		public PointConstrainer Constrainer => compoundConstrainer;

		public InfoProvider InfoProvider => infoProvider;

		public void RegisterButton(ToolbarButton aButton)
		{
			toolbarButtonGroup.AddButton(aButton);
		}

		public void SelectDefaultButton()
		{
			toolbarButtonGroup.ActiveButton = defaultButton;
		}

		/// <summary>
		/// Builds the tools, constrainers, info provider and toolbar group; calling it twice
		/// throws, since tool ids are added to a dictionary.
		/// </summary>
		protected void Init(Dictionary<string, Type> aFigureDictionary)
		{
			defaultTool = new SelectionTool();
			freePathTool = new CreateFreePathTool();

			// All contollers need a factory to avoid creating code at
			// run time
			figureFactory = new FigureFactory(aFigureDictionary);

			// Tool ids must match toolbar button names, because button activation looks tools up
			// by name.
			tools.Add("point", new CreatePointTool(defaultTool, figureFactory));
			tools.Add("text", new CreateTextTool(defaultTool, figureFactory));
			tools.Add("freehand", freePathTool);
			tools.Add("freelasso", new FreeLassoTool());
			tools.Add("freeembed", new FreeEmbedTool());
			tools.Add("freepicture", new CreatePictureTool(defaultTool, figureFactory));
			tools.Add("line", new CreateLineTool(defaultTool, figureFactory));
			tools.Add("polygon", new CreateShapeTool(defaultTool, figureFactory));
			tools.Add("ellipse", new CreateShapeTool(defaultTool, figureFactory));
			// Each curve entry combines the selection tool with two separate tool instances of the
			// same kind.
			tools.Add("lcurve", new CreateMultiTool(defaultTool, new CreateArcTool(), new CreateArcTool()));
			tools.Add("bcurve",
				new CreateMultiTool(defaultTool, new CreateCurveTool(), new CreateCurveTool()));
			tools.Add("auto", new AutoTool());

			pixelConstrainer = new PixelConstrainer();

			gridConstrainer = new GridConstrainer();

			lineConstrainer = new LinePointsConstrainer();
			shapeConstrainer = new SnappableShapeConstrainer();

			// All controllers needs an info provider for graphic rulers
			infoProvider = new StandardInfoProvider();

			compoundConstrainer = new HybridConstrainer();

			toolbarButtonGroup = new ToolbarButtonGroup();
			// Wired last so that every tool exists before any button change is handled.
			toolbarButtonGroup.ActiveButtonChanged += HandleSideToolbarEvent;
		}

		void HandleDrawingViewEvent(DrawingView aFigure, DrawingViewEvent aEventArgs)
		{
			// Returns to the default button when a tool change reports the attached event.
			if (aEventArgs.Type == DrawingViewEventType.ToolChanged &&
			    aEventArgs.EventId == DrawingViewEventIds.Attached)
				SelectDefaultButton();
		}

		void HandleCreateFigureToolEvent(Tool tool, ToolEvent eventArgs)
		{
			if (eventArgs.Type == ToolEventType.Finished)
			{
				// Only a finished sustained-manual creation goes back to the default button.
				if (eventArgs.EventId == ToolEventIds.SustainedManual)
					SelectDefaultButton();
			}
		}

		void HandleSideToolbarEvent(ToolbarButtonGroup buttonGroup, ToolbarButton? button)
		{
			// This is a safe guard -> if a file opens and the tool bar button is in a selected state
			// when the controller is attached we must not re-create the default tool
			if (button == defaultButton) return;

			if (button != null)
			{
				var name = button.Name;

				// Buttons with no matching tool change nothing.
				if (tools.TryGetValue(name, out var tool))
				{
					tool.Sustained = button.Sustained;

					// Set the styles according to the button kind
					var style = (FigureStyle) tool.Style!;

					style.StrokeColor = button.StrokeColor;
					style.FillColor = button.FillColor;
				}
			}
		}

		void AddCreateFigureTool(string aId, Tool aTool)
		{
			aTool.Style =
				new FigureStyle(); // This is necessary so that the aTool's style is the one for our settings
			// Reusing an id throws, because ids are added with Add.
			tools.Add(aId, aTool);

			aTool.ToolEvent += HandleCreateFigureToolEvent;
		}
	}
}
