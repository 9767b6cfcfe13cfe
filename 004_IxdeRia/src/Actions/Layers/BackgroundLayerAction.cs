using Meltetix.Actions;

namespace IxdeRia.Actions.Layers
{
    /// <summary>
    /// Layer command that acts on the drawing window passed as context.
    /// </summary>
    public class BackgroundLayerAction : ContextualAction, ContextSensitive
    {
        public BackgroundLayerAction()
        {
        }

        /// <summary>
        /// Virtual so subclasses can change how the background layer is handled. Makes the active
        /// layer a background layer, or a plain one again.
        /// </summary>
        public virtual void Invoke(object aContext)
        {
            AbstractLayerAction.SetOnActiveLayer(aContext, "Background Layer", _ => _.Background, (aLayer, aValue) => aLayer.Background = aValue, _ => !_);
        }
    }
}
