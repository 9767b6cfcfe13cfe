/*
 * Declares a SetFillImage extension on EWCanvas that takes an EWImage.
 */
namespace IxdeRia.Graphics
{
    public static class EWImageExtensions
    {
        public static void SetFillImage(this EWCanvas canvas, EWImage image)
        {
        }
    }
}
