// Stand-in for the MonoTouch.UIKit controls the app builds: UIBarItem, UIBarButtonItem,
// UIToolbar, UIControl, UIButton, UILabel, UIImageView, UITextField and its delegate,
// UITextView, UISearchBar and its delegate, UISwitch, UIPageControl, UIScrollView, UIAlertView
// and its delegate. They keep what is set on them. A touch that ends inside an enabled control
// raises TouchUpInside (a switch also flips and raises ValueChanged); a tap on a toolbar hits the
// item under it, the items sharing the bar's width evenly (an item made with a view shows that
// view there, which takes the taps); a scroll view's content
// offset is its bounds' origin and raises Scrolled; a text field that becomes first responder
// tells its delegate and shows the keyboard; text inserted into a search bar, text field or text
// view is typed text, and a field or text view that resigns first responder ends its editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIBarItem : NSObject
	{
		public bool Enabled { get; set; } = true;
		public string Title { get; set; }
		public UIImage Image { get; set; }
	}

	public class UIBarButtonItem : UIBarItem
	{
		public UIBarButtonItem(UIBarButtonSystemItem aSystemItem) { Title = aSystemItem.ToString(); }

		public UIBarButtonItem(UIBarButtonSystemItem aSystemItem, EventHandler aHandler) : this(aSystemItem) { Clicked += aHandler; }

		public UIBarButtonItem(string aTitle, UIBarButtonItemStyle aStyle, EventHandler aHandler)
		{
			Title = aTitle;
			Style = aStyle;
			Clicked += aHandler;
		}

		public UIBarButtonItem(UIImage aImage, UIBarButtonItemStyle aStyle, EventHandler aHandler)
		{
			Image = aImage;
			Style = aStyle;
			Clicked += aHandler;
		}

		public UIBarButtonItem(UIView aCustomView) { CustomView = aCustomView; }

		/// <summary>The view the item shows in place of a title or image; it takes the taps.</summary>
		public UIView CustomView { get; private set; }

		public UIBarButtonItemStyle Style { get; set; }
		public float Width { get; set; }

		public event EventHandler Clicked;

		/// <summary>The user taps the item.</summary>
		internal void Tap()
		{
			var vHandler = Clicked;
			if (Enabled && vHandler != null)
				vHandler(this, EventArgs.Empty);
		}
	}

	public class UIToolbar : UIView
	{
		public UIToolbar(RectangleF aFrame) : base(aFrame) { }

		private UIBarButtonItem[] items;

		/// <summary>An item made with a view shows that view in the item's share of the bar.</summary>
		public UIBarButtonItem[] Items
		{
			get { return items; }
			set {
				items = value;
				for (int i = 0; i < value.Length; i++) {
					UIView vView = value[i].CustomView;
					if (vView == null)
						continue;
					vView.Frame = new RectangleF(i * Bounds.Width / value.Length, (Bounds.Height - vView.Frame.Height) / 2, vView.Frame.Width, vView.Frame.Height);
					AddSubview(vView);
				}
			}
		}

		public bool Translucent { get; set; }

		/// <summary>The items share the bar's width evenly: a tap hits the one under it.</summary>
		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			var vTouch = (UITouch)touches.AnyObject;
			if (Items == null || Items.Length == 0 || vTouch == null)
				return;
			int vIndex = (int)(vTouch.LocationInView(this).X / (Bounds.Width / Items.Length));
			if (vIndex >= 0 && vIndex < Items.Length)
				Items[vIndex].Tap();
		}

		internal override string ScreenText
		{
			get { return Items == null ? null : string.Join(" | ", Items.Select(vItem => vItem.Title ?? (vItem.Image != null ? "image" : ""))); }
		}
	}

	public class UIControl : UIView
	{
		private readonly List<KeyValuePair<UIControlEvent, EventHandler>> targets = new List<KeyValuePair<UIControlEvent, EventHandler>>();

		public UIControl() { }
		public UIControl(RectangleF aFrame) : base(aFrame) { }

		public bool Enabled { get; set; } = true;
		public bool Selected { get; set; }
		public UIControlContentHorizontalAlignment ContentHorizontalAlignment { get; set; }
		public UIControlContentVerticalAlignment VerticalAlignment { get; set; }

		public event EventHandler TouchUpInside;
		public event EventHandler ValueChanged;

		public void AddTarget(EventHandler aHandler, UIControlEvent aEvents)
		{
			targets.Add(new KeyValuePair<UIControlEvent, EventHandler>(aEvents, aHandler));
		}

		protected void SendActionForControlEvents(UIControlEvent aEvent)
		{
			EventHandler vHandler = aEvent == UIControlEvent.TouchUpInside ? TouchUpInside : aEvent == UIControlEvent.ValueChanged ? ValueChanged : null;
			if (vHandler != null)
				vHandler(this, EventArgs.Empty);
			foreach (var vTarget in targets.ToArray())
				if ((vTarget.Key & aEvent) != 0)
					vTarget.Value(this, EventArgs.Empty);
		}

		public override void TouchesBegan(NSSet touches, UIEvent evt) { }
		public override void TouchesMoved(NSSet touches, UIEvent evt) { }
		public override void TouchesCancelled(NSSet touches, UIEvent evt) { }

		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			var vTouch = (UITouch)touches.AnyObject;
			if (Enabled && vTouch != null && new RectangleF(PointF.Empty, Bounds.Size).Contains(vTouch.LocationInView(this)))
				ControlTapped();
		}

		internal virtual void ControlTapped()
		{
			SendActionForControlEvents(UIControlEvent.TouchUpInside);
		}
	}

	public class UIButton : UIControl
	{
		private readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string>();
		private readonly Dictionary<UIControlState, UIColor> titleColors = new Dictionary<UIControlState, UIColor>();
		private readonly Dictionary<UIControlState, UIImage> images = new Dictionary<UIControlState, UIImage>();

		public UIButton() { }
		public UIButton(RectangleF aFrame) : base(aFrame) { }

		public static UIButton FromType(UIButtonType aType) { return new UIButton(); }

		public UIFont Font { get; set; } = UIFont.SystemFontOfSize(15);

		public void SetTitle(string aTitle, UIControlState aState) { titles[aState] = aTitle; }
		public void SetTitleColor(UIColor aColor, UIControlState aState) { titleColors[aState] = aColor; }
		public void SetImage(UIImage aImage, UIControlState aState) { images[aState] = aImage; }

		public string Title(UIControlState aState) { return TitleFor(aState); }

		private string TitleFor(UIControlState aState)
		{
			string vTitle;
			return titles.TryGetValue(aState, out vTitle) || titles.TryGetValue(UIControlState.Normal, out vTitle) ? vTitle : null;
		}

		public override SizeF SizeThatFits(SizeF aSize)
		{
			string vTitle = TitleFor(UIControlState.Normal) ?? "";
			return new SizeF(new NSString(vTitle).StringSize(Font).Width + 20, Font.PointSize * 1.2f + 12);
		}

		internal override string ScreenText { get { return TitleFor(UIControlState.Normal); } }
	}

	public class UILabel : UIView
	{
		public UILabel() { }
		public UILabel(RectangleF aFrame) : base(aFrame) { }

		public string Text { get; set; }
		public UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
		public UIColor TextColor { get; set; }

		public override SizeF SizeThatFits(SizeF aSize) { return new NSString(Text ?? "").StringSize(Font); }

		internal override string ScreenText { get { return Text; } }
	}

	public class UIImageView : UIView
	{
		public UIImageView(UIImage aImage) : base(aImage == null ? RectangleF.Empty : new RectangleF(PointF.Empty, aImage.Size)) { Image = aImage; }

		public UIImage Image { get; set; }
	}

	public class UITextFieldDelegate : NSObject
	{
		public virtual void EditingStarted(UITextField textField) { }
		public virtual void EditingEnded(UITextField textField) { }
	}

	public class UITextField : UIControl
	{
		private bool firstResponder;

		public UITextField() { }
		public UITextField(RectangleF aFrame) : base(aFrame) { }

		public string Text { get; set; } = "";
		public string Placeholder { get; set; }
		public UIFont Font { get; set; } = UIFont.SystemFontOfSize(17);
		public UIColor TextColor { get; set; }
		public UITextBorderStyle BorderStyle { get; set; }
		public UIKeyboardType KeyboardType { get; set; }
		public UIKeyboardAppearance KeyboardAppearance { get; set; }
		public UIReturnKeyType ReturnKeyType { get; set; }
		public UITextAutocorrectionType AutocorrectionType { get; set; }
		public bool SecureTextEntry { get; set; }
		public UITextFieldDelegate Delegate { get; set; }

		/// <summary>Editing starts: the delegate hears of it and the keyboard shows.</summary>
		public override bool BecomeFirstResponder()
		{
			if (firstResponder)
				return true;
			firstResponder = true;
			if (Delegate != null)
				Delegate.EditingStarted(this);
			UIKeyboard.Notifications.Post(true);
			return true;
		}

		public override bool ResignFirstResponder()
		{
			if (!firstResponder)
				return true;
			firstResponder = false;
			if (Delegate != null)
				Delegate.EditingEnded(this);
			SendActionForControlEvents(UIControlEvent.EditingDidEnd);
			UIKeyboard.Notifications.Post(false);
			return true;
		}

		internal override void ControlTapped()
		{
			BecomeFirstResponder();
		}

		/// <summary>The user types aText at the end of the text.</summary>
		public void InsertText(string aText)
		{
			Text += aText;
			SendActionForControlEvents(UIControlEvent.EditingChanged);
		}

		internal override string ScreenText { get { return SecureTextEntry ? "****" : string.IsNullOrEmpty(Text) ? Placeholder : Text; } }
	}

	public class UITextView : UIScrollView
	{
		public UITextView(RectangleF aFrame) : base(aFrame) { }

		public string Text { get; set; } = "";
		public UIFont Font { get; set; } = UIFont.SystemFontOfSize(12);
		public bool Editable { get; set; } = true;
		public UIKeyboardType KeyboardType { get; set; }
		public UITextAutocorrectionType AutocorrectionType { get; set; }
		public bool SecureTextEntry { get; set; }

		/// <summary>Raised as the user types; Ended when the view stops being first responder.</summary>
		public event EventHandler Changed;
		public event EventHandler Ended;

		/// <summary>The user types aText at the end of the text.</summary>
		public void InsertText(string aText)
		{
			Text += aText;
			var vHandler = Changed;
			if (vHandler != null)
				vHandler(this, EventArgs.Empty);
		}

		public override bool ResignFirstResponder()
		{
			var vHandler = Ended;
			if (vHandler != null)
				vHandler(this, EventArgs.Empty);
			return true;
		}

		internal override string ScreenText { get { return Text; } }
	}

	public class UISearchBarTextChangedEventArgs : EventArgs
	{
		public UISearchBarTextChangedEventArgs(string aSearchText) { SearchText = aSearchText; }
		public string SearchText { get; private set; }
	}

	public class UISearchBarDelegate : NSObject
	{
		public virtual void SearchButtonClicked(UISearchBar searchBar) { }
		public virtual void TextChanged(UISearchBar searchBar, string searchText) { }
	}

	public class UISearchBar : UIView
	{
		public string Text { get; set; } = "";
		public bool ShowsCancelButton { get; set; }
		public UISearchBarDelegate Delegate { get; set; }

		public event EventHandler<UISearchBarTextChangedEventArgs> TextChanged;
		public event EventHandler CancelButtonClicked;
		public event EventHandler SearchButtonClicked;

		/// <summary>The user types aText at the end of the search text.</summary>
		public void InsertText(string aText)
		{
			Text += aText;
			if (Delegate != null)
				Delegate.TextChanged(this, Text);
			var vHandler = TextChanged;
			if (vHandler != null)
				vHandler(this, new UISearchBarTextChangedEventArgs(Text));
		}

		internal override string ScreenText { get { return Text; } }
	}

	public class UISwitch : UIControl
	{
		/// <summary>A switch has the size iOS 6 gives it.</summary>
		public UISwitch() : base(new RectangleF(0, 0, 79, 27)) { }

		public bool On { get; set; }

		internal override void ControlTapped()
		{
			On = !On;
			SendActionForControlEvents(UIControlEvent.ValueChanged);
		}
	}

	public class UIPageControl : UIControl
	{
		public int NumberOfPages { get; set; }
		public int CurrentPage { get; set; }
		public bool HidesForSinglePage { get; set; }

		/// <summary>One 16-point dot per page.</summary>
		public SizeF SizeForNumberOfPages(int aPages) { return new SizeF(aPages * 16, 36); }
	}

	public class UIScrollView : UIView
	{
		public static readonly float DecelerationRateNormal = 0.998f;

		public UIScrollView() { }
		public UIScrollView(RectangleF aFrame) : base(aFrame) { }

		public SizeF ContentSize { get; set; }
		public bool PagingEnabled { get; set; }
		public bool ScrollEnabled { get; set; } = true;
		public bool Bounces { get; set; } = true;
		public bool AlwaysBounceHorizontal { get; set; }
		public bool AlwaysBounceVertical { get; set; }
		public bool ShowsHorizontalScrollIndicator { get; set; } = true;
		public bool DelaysContentTouches { get; set; } = true;
		public float DecelerationRate { get; set; } = DecelerationRateNormal;
		public float MinimumZoomScale { get; set; } = 1;

		public event EventHandler Scrolled;

		public PointF ContentOffset
		{
			get { return Bounds.Location; }
			set {
				Bounds = new RectangleF(value, Bounds.Size);
				var vHandler = Scrolled;
				if (vHandler != null)
					vHandler(this, EventArgs.Empty);
			}
		}

		public void SetContentOffset(PointF aOffset, bool aAnimated) { ContentOffset = aOffset; }
	}

	public class UIAlertViewDelegate : NSObject
	{
		public virtual void Canceled(UIAlertView alertView) { }
		public virtual void Dismissed(UIAlertView alertView, int buttonIndex) { }
	}

	public class UIAlertView : UIView
	{
		public UIAlertView(string aTitle, string aMessage, UIAlertViewDelegate aDelegate, string aCancelButtonTitle, params string[] aOtherButtons)
			: base(new RectangleF(0, 0, 284, 140))
		{
			Title = aTitle;
			Message = aMessage;
			Delegate = aDelegate;
			ButtonTitles = new[] { aCancelButtonTitle }.Concat(aOtherButtons ?? new string[0]).Where(vTitle => vTitle != null).ToArray();
		}

		private string Title { get; set; }
		private string Message { get; set; }
		private UIAlertViewDelegate Delegate { get; set; }
		private string[] ButtonTitles { get; set; }

		/// <summary>Shows the alert in the middle of the key window.</summary>
		public void Show()
		{
			UIWindow vWindow = UIApplication.SharedApplication.KeyWindow;
			if (vWindow != null) {
				Center = new PointF(vWindow.Bounds.Width / 2, vWindow.Bounds.Height / 2);
				vWindow.AddSubview(this);
			}
		}

		/// <summary>As a tap on the button at aIndex does: the alert goes away and its delegate hears which button.</summary>
		public void DismissWithClickedButtonIndex(int aIndex, bool aAnimated)
		{
			RemoveFromSuperview();
			if (Delegate != null)
				Delegate.Dismissed(this, aIndex);
		}

		internal override string ScreenText { get { return Title + ": " + Message + " [" + string.Join(" | ", ButtonTitles) + "]"; } }
	}
}
