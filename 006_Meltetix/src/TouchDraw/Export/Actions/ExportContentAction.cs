/*
 * A checkable menu value for one export content choice. Setting it makes its content type the one
 * stored in ExportContext. Reading it reports whether that type is the one chosen.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Editor.Views;

namespace Meltetix.TouchDraw.Export.Actions
{
    public class ExportContentAction : ValueAction<bool>
    {
        private readonly ExportContent contentType;

        public Type ValueType {get;}

        public ExportContentAction(ExportContent aContentType)
        {
            this.contentType = aContentType;
        }

        /// <summary>
        /// aValue is ignored, so even setting false selects this content. A content type other than
        /// Content or Window leaves ExportContext unchanged.
        /// </summary>
        public void SetValue(object aContext, bool aValue, bool aFinal)
        {
            switch (this.contentType)
            {
                case ExportContent.Content:
                    {
                        ExportContext.Content = ExportContent.Content;
                        break;
                    }
                case ExportContent.Window:
                    {
                        ExportContext.Content = ExportContent.Window;
                        break;
                    }
            }
        }

        /// <summary>
        /// True while its content is the chosen one.
        /// </summary>
        bool ValueAction<bool>.Value
        {
            get { return ExportContext.Content == this.contentType; }
            set { SetValue(null, value, true); }
        }
    }
}
