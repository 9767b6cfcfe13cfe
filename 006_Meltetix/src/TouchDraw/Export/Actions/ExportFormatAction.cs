using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Editor.Views;

namespace Meltetix.TouchDraw.Export.Actions
{
    /// <summary>
    /// Applies its fixed format whenever it is invoked, whatever aValue is.
    /// </summary>
    public class ExportFormatAction : ValueAction<bool>
    {
        private readonly ExportFormat formatType;

        public Type ValueType {get;}

        public ExportFormatAction(ExportFormat aFormatType)
        {
            this.formatType = aFormatType;
        }

        public void SetValue(object aContext, bool aValue, bool aFinal)
        {
            ExportContext.Format = this.formatType;
        }

        /// <summary>
        /// True while its format is the chosen one, so a menu shows one format checked.
        /// </summary>
        bool ValueAction<bool>.Value
        {
            get { return ExportContext.Format == this.formatType; }
            set { SetValue(null, value, true); }
        }
    }
}
