using Meltetix.MonoTouch.Overlays;

namespace Meltetix.TouchDraw.Editor.Overlays
{
    /// <summary>
    /// Overlay for adjusting a line's points.
    /// </summary>
    public class AdjustLineOverlay : AbstractOverlayView
    {
    }

    /// <summary>
    /// Overlay for adjusting a figure's centre of rotation.
    /// </summary>
    public class AdjustCenterOverlay : AbstractOverlayView
    {
    }

    /// <summary>
    /// Overlay for adjusting a figure's radius.
    /// </summary>
    public class AdjustRadiusOverlay : AbstractOverlayView
    {
    }

    /// <summary>
    /// Overlay for adjusting the selection's position and size.
    /// </summary>
    public class AdjustmentOverlay : AbstractOverlayView
    {
    }

    /// <summary>
    /// Overlay for a pushpin.
    /// </summary>
    public class PushpinOverlay : AbstractOverlayView
    {
    }

    /// <summary>
    /// Overlay for choosing a connection line's type.
    /// </summary>
    public class ConnectorTypeOverlay : AbstractOverlayView
    {
    }
}
