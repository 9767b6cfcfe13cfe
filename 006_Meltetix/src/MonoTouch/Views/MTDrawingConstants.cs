/*
 * Static class exposing one shared read-only string field.
 */
namespace Meltetix.MonoTouch.Views
{
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    public static class MTDrawingConstants
    {
        public static readonly string BUNDLE;
    }
}
