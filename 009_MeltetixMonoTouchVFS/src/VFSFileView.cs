/*
 * A tile that draws one file: its name in white on a black band, a white highlight when the file
 * matches the configured file, and its preview beyond the name. Setting the file recomputes the
 * highlight and asks the tile and its subviews to redraw. Draw reads the text position, height and
 * font size from the interface configuration, falling back to 70, 18 and 14. It fetches the
 * preview from the provider only while none is held.
 */
using System;
using GalviZo;
using MonoTouch.UIKit;
using System.Drawing;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;

namespace Meltetix.MonoTouch.VFS
{
	public class VFSFileView : UIView
	{
		readonly VFSFilePreviewProvider previewProvider;

		// instance vars	    
	    private static readonly float[] WHITE = {1.0f, 1.0f, 1.0f};
		private static readonly float[] BACKGROUND_COLOR = {0.0f, 0.0f, 0.0f};
		
		private bool deleteMode;
		private VFSFile file;
		private bool selected;
		private UIImage image;

		/// <summary>
		/// Without a provider argument, each tile gets its own DefaultPreviewProvider; built this
		/// way it has no preview folder, so it finds no previews.
		/// </summary>
		public VFSFileView (VFSFile aFile) : this(aFile, new DefaultPreviewProvider() ) { }

		public VFSFileView (VFSFile aFile, VFSFilePreviewProvider aPreviewProvider)
		{
			Initialize ();
			previewProvider = aPreviewProvider;
			File = aFile;
		}
		
		// Properties
		public bool DeleteMode { 
		    set { 
		        deleteMode = value;
				SetNeedsDisplay ();
			} 
		}

        public VFSFile File {
            get { return file; }
            set
            {
                file = value;
                try
                {
                    // Any exception, such as one from a null file, leaves the tile unhighlighted.
                    selected = Meltetix.Common.Config.File.Name.CompareTo (file.LocalFile.Name) == 0;
                }
                catch (Exception)
                {
                    selected = false;
                }

                SetNeedsDisplay();
                foreach (UIView v in Subviews) {
                    v.SetNeedsDisplay();
                }
            }
        }
		
		/// <summary>
		/// The preview shown on the tile.
		/// </summary>
		public UIImage Image {
			set {
				image = value;
				SetNeedsDisplay ();
			}
		}

		public bool Selected {
		    set
		    {
				selected = value;
				SetNeedsDisplay ();
			}
		}
		
		private void Initialize ()
		{
			BackgroundColor = UIColor.Clear;
		}
		
		public override void  Draw (RectangleF rect)
		{
			base.Draw (rect);
			
			Meltetix.Common.ReturnObject aReturnObject;
			Meltetix.Common.Config.MemberUserInterface.TryGetValue ("BrowserFileTextY", out aReturnObject);
            float aTextY = aReturnObject != null ? Convert.ToSingle(aReturnObject.Object) : 70f;
			Meltetix.Common.Config.MemberUserInterface.TryGetValue ("BrowserFileTextHeight", out aReturnObject);
            float aTextHeight = aReturnObject != null ? Convert.ToSingle(aReturnObject.Object) : 18f;
			Meltetix.Common.Config.MemberUserInterface.TryGetValue ("BrowserFileTextFontSize", out aReturnObject);
            float aTextFontSize = aReturnObject != null ? Convert.ToSingle(aReturnObject.Object) : 14f;
			
			// draw the label centered on the top of the box...
			CGContext gContext = UIGraphics.GetCurrentContext();
			// Flips the context so y grows upward from the bottom; the bands and text point below
			// are in these flipped coordinates, and the last ScaleCTM reverses only the scale, not
			// the translation.
			gContext.TranslateCTM(0, Bounds.Height);
			gContext.ScaleCTM (1.0f, -1.0f);

			if (selected) {
				gContext.SetFillColor (WHITE);
				gContext.FillRect (new RectangleF (0, aTextY, Bounds.Width, aTextHeight));
			}
			
			// blank out the backdrop...
			gContext.SetFillColor (BACKGROUND_COLOR);
			// Inset 4 points on each side, so a highlight shows only as a white edge around the
			// black band.
			gContext.FillRect (new RectangleF (4.0f, aTextY, Bounds.Width - 8.0f, aTextHeight));
			
			gContext.SetFillColor (BACKGROUND_COLOR);
			gContext.FillRect (new RectangleF (0, aTextY + aTextHeight, Bounds.Width, Bounds.Height - aTextY - aTextHeight));

			gContext.SetFillColor (WHITE);
			
			if ((file != null) && (file.LocalFile.Name != null)) {
				UIFont font = UIFont.SystemFontOfSize (aTextFontSize);

				// center the text...
				float textSize = new NSString(file.LocalFile.Name).StringSize (font).Width;
				
				// Puts the text baseline 3 points into the name band, which is 73 with the
				// defaults.
				float yOffset = (aTextY - 2 * 0) + 3;
				// With a 99-point-wide tile and a 59-point name, xOffset is floor(40 / 2) = 20.
				float xOffset = (float)Math.Floor ((Frame.Size.Width - textSize) / 2);
				gContext.ShowTextAtPoint (	xOffset,
											yOffset,
				                            file.LocalFile.Name);
			}
			
			// The preview fills the tile above the name.
			if (image == null && file != null && previewProvider != null)
				image = previewProvider.LoadPreviewImage (file, Bounds, this);
			// Inset 9 points from the sides and from the far edge.
			if (image != null)
				image.Draw (new RectangleF (9.0f, aTextY + aTextHeight, Bounds.Width - 18.0f, Bounds.Height - aTextY - aTextHeight - 9.0f));

			gContext.ScaleCTM (1.0f, -1.0f);
		}
	}
}
