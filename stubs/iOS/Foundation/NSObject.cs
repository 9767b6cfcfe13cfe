// Stand-in for MonoTouch.Foundation.NSObject and the small Foundation value types the app uses
// (NSString, NSData and NSMutableData, NSError, NSUrl, NSIndexPath, NSSet, NSDictionary, NSBundle) and the
// [Register]/[Export] attributes: plain .NET objects, no Objective-C runtime.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using MonoTouch.UIKit;

namespace MonoTouch.Foundation
{
	public class NSObject : IDisposable
	{
		/// <summary>Posts the action onto the main-thread queue.</summary>
		public void InvokeOnMainThread(Action aAction)
		{
			// MonoTouch's InvokeOnMainThread waits until the action has run on the main thread;
			// this one hands the action to MainThreadQueue.Post and returns.
			MainThreadQueue.Post(aAction);
		}

		/// <summary>Objective-C reference counting: one reference at birth; the last Release disposes.</summary>
		public uint RetainCount { get; private set; } = 1;

		public void Release()
		{
			if (RetainCount > 0 && --RetainCount == 0)
				Dispose();
		}

		public static NSObject CreateAutoreleasePool()
		{
			return new NSObject();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string aName) { Name = aName; }
		public string Name { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute(string aSelector) { Selector = aSelector; }
		public string Selector { get; private set; }
	}

	public class NSString : NSObject
	{
		private readonly string value;

		public NSString(string aValue) { value = aValue; }

		/// <summary>No font metrics here: a glyph is 0.6 of the point size wide, a line 1.2 high.</summary>
		public SizeF StringSize(UIFont aFont)
		{
			return new SizeF(value.Length * aFont.PointSize * 0.6f, aFont.PointSize * 1.2f);
		}

		public override string ToString() { return value; }
		public override bool Equals(object aOther) { return aOther is NSString vOther && vOther.value == value; }
		public override int GetHashCode() { return value.GetHashCode(); }
	}

	public class NSData : NSObject
	{
		private byte[] bytes;

		internal NSData(byte[] aBytes) { bytes = aBytes; }

		public static NSData FromArray(byte[] aBytes) { return new NSData((byte[])aBytes.Clone()); }

		internal byte[] Bytes { get { return bytes; } set { bytes = value; } }

		/// <summary>A read-only stream over the bytes.</summary>
		public Stream AsStream() { return new MemoryStream(bytes, false); }

		public static NSData FromStream(Stream aStream)
		{
			if (aStream.CanSeek)
				aStream.Position = 0;
			var vCopy = new MemoryStream();
			aStream.CopyTo(vCopy);
			return new NSData(vCopy.ToArray());
		}

		/// <summary>
		/// aAtomically is ignored and the bytes go straight to the path, whereas Foundation, when
		/// it is true, writes a temporary file and then moves it into place.
		/// </summary>
		public bool Save(NSUrl aUrl, bool aAtomically, out NSError aError)
		{
			try {
				File.WriteAllBytes(aUrl.Path, bytes);
				aError = null;
				return true;
			} catch (Exception vException) {
				aError = new NSError(vException.Message);
				return false;
			}
		}
	}

	/// <summary>Bytes that a writer, such as a PDF context, fills later.</summary>
	public class NSMutableData : NSData
	{
		public NSMutableData() : base(new byte[0]) { }
	}

	public class NSError : NSObject
	{
		private readonly string description;

		public NSError(string aDescription) { description = aDescription; }
		public override string ToString() { return description; }
	}

	public class NSUrl : NSObject
	{
		private NSUrl(string aPath) { Path = aPath; }

		public static NSUrl FromFilename(string aPath) { return new NSUrl(aPath); }

		public string Path { get; private set; }

		/// <summary>
		/// aIsDirectory is ignored; Foundation adds a trailing slash when it is true, and a path
		/// made here never has one.
		/// </summary>
		public NSUrl Append(string aComponent, bool aIsDirectory)
		{
			return new NSUrl(System.IO.Path.Combine(Path, aComponent));
		}

		public override string ToString() { return "file://" + Path; }
	}

	public class NSIndexPath : NSObject
	{
		private NSIndexPath(int aRow, int aSection) { Row = aRow; Section = aSection; }

		public static NSIndexPath FromRowSection(int aRow, int aSection) { return new NSIndexPath(aRow, aSection); }

		public int Row { get; private set; }
		public int Section { get; private set; }

		public int Compare(NSIndexPath aOther)
		{
			int vResult = Section.CompareTo(aOther.Section);
			return vResult != 0 ? vResult : Row.CompareTo(aOther.Row);
		}

		public override bool Equals(object aOther) { return aOther is NSIndexPath vOther && Compare(vOther) == 0; }
		public override int GetHashCode() { return Section * 65536 + Row; }
		public override string ToString() { return Section + "." + Row; }
	}

	public class NSSet : NSObject
	{
		private readonly NSObject[] items;

		public NSSet(params NSObject[] aItems) { items = aItems.Distinct().ToArray(); }

		public NSObject AnyObject { get { return items.Length > 0 ? items[0] : null; } }

		public T[] ToArray<T>() where T : NSObject { return items.Cast<T>().ToArray(); }
	}

	public class NSDictionary : NSObject
	{
		protected readonly Dictionary<NSObject, NSObject> entries = new Dictionary<NSObject, NSObject>();

		public NSDictionary() { }

		public static NSDictionary FromObjectsAndKeys(NSObject[] aObjects, NSObject[] aKeys)
		{
			NSDictionary vDictionary = new NSDictionary();
			for (int i = 0; i < aKeys.Length; i++)
				vDictionary.entries[aKeys[i]] = aObjects[i];
			return vDictionary;
		}

		public NSObject[] Keys { get { return entries.Keys.ToArray(); } }

		public NSObject this[NSObject aKey]
		{
			get { NSObject vValue; return entries.TryGetValue(aKey, out vValue) ? vValue : null; }
		}
	}

	public class NSBundle : NSObject
	{
		private static readonly NSBundle main = new NSBundle();

		public static NSBundle MainBundle { get { return main; } }

		/// <summary>The folder of the running program stands for the bundle's resources.</summary>
		public NSUrl ResourceUrl { get { return NSUrl.FromFilename(AppContext.BaseDirectory); } }
	}
}
