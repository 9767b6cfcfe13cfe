/*
 * Export settings for the whole process, held in static fields. The option actions write them, and
 * the export actions read them at the moment a drawing is sent. Nothing here resets them, so a
 * choice lasts until it is changed. Each field starts at its type's default: false, zero, null or
 * the enum value zero.
 */
using GalviZo;
using IxdeRia.Graphics;
using IxdeRia.Core;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Export
{
    public static class ExportContext
    {
        private static ExportContent content;
        private static ExportFormat format;
        private static ExportImageSize size;
        private static ExportTarget target;
        /// <summary>
        /// Passed along with ImageSize to the PNG and JPEG renderers, and to the photo export.
        /// </summary>
        private static float margin;
        private static bool shiftPixels;
        private static bool includeInkscapeAttributes;

        /// <summary>
        /// IncludeGridAction sets this and includeInkscapeAttributes together. The SVG export uses
        /// it as the annotation flag.
        /// </summary>
        private static bool includeGrid;

        /// <summary>
        /// Written only through CloudDirectory, which has no getter.
        /// </summary>
        private static VFSDirectory uploadDirectory;
        private static bool zoomUpToFit;
        /// <summary>
        /// When true, the native exports turn off ImageFigure.DeferredLoading before storing.
        /// </summary>
        private static bool alwaysIncludeImages;


        public static bool IncludeGrid
        {
            get { return includeGrid; }
            set { includeGrid = value; }
        }

        public static bool IncludeInkscapeAttributes
        {
            get { return includeInkscapeAttributes; }
            set { includeInkscapeAttributes = value; }
        }

        public static bool ShiftPixels
        {
            get { return shiftPixels; }
            set { shiftPixels = value; }
        }

        public static VFSDirectory CloudDirectory
        {
            set { uploadDirectory = value; }
        }

        public static bool ZoomUpToFit
        {
            get { return zoomUpToFit; }
            set { zoomUpToFit = value; }
        }

        public static bool AlwaysIncludeImages
        {
            get { return alwaysIncludeImages; }
            set { alwaysIncludeImages = value; }
        }

        public static float Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        public static ExportContent Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// ExportAction chooses a branch by Format, then by Target. SendToPhotos reads Format again
        /// to pick PNG or JPEG.
        /// </summary>
        public static ExportFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public static ExportImageSize ImageSize
        {
            get { return size; }
            set { size = value; }
        }

        public static ExportTarget Target
        {
            get { return target; }
            set { target = value; }
        }

    }
}
