namespace Meltetix.MonoTouch.Drawing {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using IxdeRia.Graphics;

	/// <summary>
	/// The drawing framework's graphics on iOS: image data is decoded as UIKit decodes it, one
	/// pixel to the point. Data UIKit cannot read gives a blank image.
	/// </summary>
	public class MTGraphicsPlatform : GraphicsPlatform {
		public EWImage CreateImage(byte[] aData) {
			UIImage vImage = UIImage.LoadFromData(NSData.FromArray(aData));
			return new EWImage(aData, (int) vImage.Size.Width, (int) vImage.Size.Height, 1);
		}
	}
}
