using Meltetix.Actions;
using GalviZo;
using Meltetix.TouchDraw.Browser;

namespace Meltetix.TouchDraw.Chooser.Actions
{
    public class RemoveFromFavoritesAction : ContextualAction, ContextSensitive
    {
        private readonly StarredDrawingsManager manager;
        
        /// <summary>
        /// Unstars from the app's starred list.
        /// </summary>
        public RemoveFromFavoritesAction() 
            : base()
        {
            manager = VFSManager.Instance.Service.StarredDrawings;
        }

        #region ContextualAction

        /// <summary>
        /// The context is the file.
        /// </summary>
        public void Invoke(object context)
        {
            manager.RemoveFile((VFSFile) context);
        }

        #endregion
    }
}
