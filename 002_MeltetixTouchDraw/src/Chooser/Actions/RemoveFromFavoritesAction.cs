using Meltetix.Actions;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Core;
using Meltetix.TouchDraw.Document;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Editor.Actions;
using Meltetix.TouchDraw.Library;
using Meltetix.WindowsPhone;
using Meltetix.WindowsPhone.Touch;
using GalviZo;

namespace Meltetix.TouchDraw.Chooser.Actions
{
    public class RemoveFromFavoritesAction : ContextualAction, ContextSensitive
    {
        private readonly StarredDrawingsManager manager;
        
        public RemoveFromFavoritesAction() 
            : base()
        {}

        #region ContextualAction

        public void Invoke(object context)
        {
        }

        #endregion
    }
}
