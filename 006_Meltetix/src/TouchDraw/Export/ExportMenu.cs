using System;
using System.IO;
using System.Threading.Tasks;
using Meltetix.Menus;
using Meltetix.TouchDraw.Export.Actions;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Export
{
    /// <summary>
    /// The export options menu the browser's and the editor's Export buttons show: the format, the
    /// image size and margin, what an image shows and how, the grid and Inkscape attributes, and
    /// the targets. Choosing a target exports with the options chosen.
    /// </summary>
    public static class ExportMenu
    {
        /// <summary>
        /// Made once, so the switches keep their values from one showing to the next.
        /// </summary>
        private static Section menu;

        /// <summary>
        /// Shows the menu at aButton; Email, Open In and Photos set the target and run aExport.
        /// </summary>
        public static void Show(UIBarButtonItem aButton, Func<Task> aExport)
        {
            PopoverMenu.Show(menu ?? (menu = Create()), aButton, aExport);
        }

        private static Section Create()
        {
            var vMenu = new Section("export") { Name = "Export" };
            foreach (ExportFormat vFormat in Enum.GetValues(typeof(ExportFormat)))
                vMenu.Add(new BooleanCheckmarkActionElement("format" + vFormat, new ExportFormatAction(vFormat)) { Name = vFormat.ToString() });
            foreach (ExportImageSize vSize in Enum.GetValues(typeof(ExportImageSize)))
                vMenu.Add(new BooleanCheckmarkActionElement("size" + vSize, new ExportSizeAction(vSize)) { Name = vSize + " Size" });
            var vMargin = new SetImageMarginAction();
            foreach (float vValue in new[] { 0f, 10f, 20f })
                vMenu.Add(new ActionElement("margin" + vValue, () => vMargin.SetValue(null, vValue, true), MenuAction.ClearSelectionAndRefresh) { Name = "Margin " + vValue });
            vMenu.Add(new BooleanCheckmarkActionElement("window", new ExportContentAction(ExportContent.Window)) { Name = "Page" });
            vMenu.Add(new BooleanCheckmarkActionElement("content", new ExportContentAction(ExportContent.Content)) { Name = "Figures" });
            vMenu.Add(new BooleanValueActionElement("zoom", new ZoomUpToFitAction()) { Name = "Zoom Up to Fit" });
            vMenu.Add(new BooleanValueActionElement("shift", new ShiftPixelsAction()) { Name = "Shift Pixels" });
            vMenu.Add(new BooleanValueActionElement("images", new AlwaysIncludeImages()) { Name = "Always Include Images" });
            vMenu.Add(new BooleanValueActionElement("grid", new IncludeGridAction()) { Name = "Grid and Inkscape Attributes" });
            vMenu.Add(new TargetElement(ExportTarget.Email) { Name = "Email" });
            vMenu.Add(new TargetElement(ExportTarget.App) { Name = "Open In" });
            vMenu.Add(new TargetElement(ExportTarget.Photos) { Name = "Photos" });
            return vMenu;
        }

        /// <summary>
        /// Exports to its target with the export the menu was shown for, its context.
        /// </summary>
        private class TargetElement : Element
        {
            private readonly ExportTarget target;

            public TargetElement(ExportTarget aTarget)
                : base(aTarget.ToString())
            {
                target = aTarget;
            }

            /// <summary>
            /// A format the target cannot take (SVG or PDF to Photos) is told to the user.
            /// </summary>
            public override async Task<MenuAction> HandleAsync()
            {
                ExportContext.Target = target;
                try
                {
                    await ((Func<Task>)parent.Context)();
                }
                catch (IOException vException)
                {
                    new UIAlertView("Export", vException.Message, null, "OK", null).Show();
                }
                return MenuAction.ClearSelectionAndDismiss;
            }
        }
    }
}
