/*
 * One radio-style choice of export image size, backed by ExportContext.ImageSize, which the image
 * exports render at.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Editor.Views;

namespace Meltetix.TouchDraw.Export.Actions
{
    public class ExportSizeAction : ValueAction<bool>
    {
        private readonly ExportImageSize size;

        public Type ValueType {get;}

        public ExportSizeAction(ExportImageSize aSize)
        {
            size = aSize;
        }

        /// <summary>
        /// Only true selects this size. False does nothing, so unchecking keeps the current size
        /// until another size's action is set.
        /// </summary>
        public void SetValue(object aContext, bool aValue, bool aFinal)
        {
            if (aValue)
            {
                ExportContext.ImageSize = this.size;
            }
        }

        /// <summary>
        /// True while its size is the chosen one.
        /// </summary>
        bool ValueAction<bool>.Value
        {
            get { return ExportContext.ImageSize == this.size; }
            set { SetValue(null, value, true); }
        }
    }
}
