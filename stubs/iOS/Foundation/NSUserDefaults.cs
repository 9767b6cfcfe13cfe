// Stand-in for MonoTouch.Foundation.NSUserDefaults: the user's defaults as strings, kept in
// ~/Library/Preferences/NSUserDefaults.json under the user's home and written on Synchronize.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace MonoTouch.Foundation
{
	public class NSUserDefaults : NSObject
	{
		private static NSUserDefaults standard;
		private readonly string path;
		private readonly Dictionary<string, string> values;

		private NSUserDefaults(string aPath)
		{
			path = aPath;
			values = File.Exists(path)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		public static NSUserDefaults StandardUserDefaults
		{
			get {
				if (standard == null)
					standard = new NSUserDefaults(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
						"Library", "Preferences", "NSUserDefaults.json"));
				return standard;
			}
		}

		public string StringForKey(string aKey)
		{
			string vValue;
			lock (values) return values.TryGetValue(aKey, out vValue) ? vValue : null;
		}

		public void SetString(string aValue, string aKey)
		{
			lock (values) values[aKey] = aValue;
		}

		public void RemoveObject(string aKey)
		{
			lock (values) values.Remove(aKey);
		}

		public NSDictionary ToDictionary()
		{
			var vResult = new Entries();
			lock (values)
				foreach (var vPair in values)
					vResult.Add(new NSString(vPair.Key), new NSString(vPair.Value));
			return vResult;
		}

		/// <summary>
		/// Always returns true and lets a failed write throw, whereas Foundation reports a failure
		/// by returning false.
		/// </summary>
		public bool Synchronize()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			lock (values) File.WriteAllText(path, JsonSerializer.Serialize(values));
			return true;
		}

		private sealed class Entries : NSDictionary
		{
			public void Add(NSObject aKey, NSObject aValue) { entries[aKey] = aValue; }
		}
	}
}
