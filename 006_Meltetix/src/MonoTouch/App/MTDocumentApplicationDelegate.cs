/*
 * Application delegate for document apps that turns a launch URL into open parameters. A URL
 * carrying a cloud URI, a local file, or both yields key-value pairs naming the URI and its
 * service type; any user default saved for the same cloud location is removed, and the pairs go to
 * the current controller and to the document controller, which then opens the document.
 */
namespace Meltetix.MonoTouch.App {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using System.Collections.Generic;
	using Meltetix.MonoTouch.Util;
	using GalviZo.Cloud;

	public abstract class MTDocumentApplicationDelegate : MTApplicationDelegate {
		/// <summary>
		/// Name of the preference key for the file being edited at shutdown.
		/// </summary>
		public const string PREF_FILE_BEING_EDITED_AT_SHUTDOWN = "FileBeingEditedAtShutdown";

		private string launchFile;
		private string launchFileUrl;
		private string launchUrl;

		///<summary>
		///  The launch URL of the application.
		///</summary>
		public string LaunchUrl {
			// A null or empty value is ignored and the stored launch URL is kept.
			set {
				if ((value != null) && (value.Length > 0)) {
					launchUrl = value;
					List<KeyValuePair<string, string>> vParameters = new List<KeyValuePair<string, string>>();
					// Text after "CLOUDURI" plus one separator character is the cloud URI; for
					// "x?CLOUDURI=dav;#webdav" it is "dav;#webdav", whose service type is
					// "webdav".
					if (value.Contains("CLOUDURI")) {
						using (NSObject.CreateAutoreleasePool()) {
							try {
								string vCloudUri = value.Substring(value.IndexOf("CLOUDURI") + 9);
								object vCloudServiceType = CloudServiceTypeOf(vCloudUri);

								
								if (vCloudServiceType == null) {
									vCloudUri = Uri.UnescapeDataString(vCloudUri);
									vCloudUri = vCloudUri.Substring(vCloudUri.IndexOf("file:/") + 7);
									vCloudServiceType = LocalServices.LOCAL_SERVICE;
									Debug.WriteLine("Value: " + value);
								}
								
								
								vParameters.Add(new KeyValuePair<string, string>("CloudUri", vCloudUri));
								vParameters.Add(new KeyValuePair<string, string>("CloudServiceType", (string) vCloudServiceType));
								Debug.WriteLine("VCloudUri " + vCloudUri);
								// Looks for a string default whose text before ";#webdav" equals
								// the URI's text before ";#webdav"; both must contain the marker.
								// The first such default is removed and written out, and the
								// search stops there.
								foreach (NSObject vKey in NSUserDefaults.StandardUserDefaults.ToDictionary().Keys) {
									object vTestPref = NSUserDefaults.StandardUserDefaults.ToDictionary()[vKey];
									if (vTestPref is NSString) {
										NSString vNSTestPref = (NSString) vTestPref;
										string vTestString = vNSTestPref.ToString();
										Debug.WriteLine("Looking at: " + vTestString);
										int vUriMarker = vCloudUri.IndexOf(";#webdav");
										int vPrefMarker = vTestString.IndexOf(";#webdav");
										if (vUriMarker >= 0 && vPrefMarker >= 0 && vCloudUri.Substring(0, vUriMarker) == vTestString.Substring(0, vPrefMarker)) {
											Debug.WriteLine("Found pref: for " + vTestString);
											
											NSUserDefaults.StandardUserDefaults.RemoveObject(vKey.ToString());
											NSUserDefaults.StandardUserDefaults.Synchronize();
											
											Debug.WriteLine("Remaining: " + vKey);
											foreach (NSObject var in NSUserDefaults.StandardUserDefaults.ToDictionary().Keys) {
												Debug.WriteLine("key: " + var);
											}
											break;
										}
									}
								}
							} catch (Exception vException) {
								LogManager.EWLogging.warning(string.Format("Cannot handle launch url value {0}: {1}", value, vException));
							}
						}
					}

					// Runs whether or not a cloud URI was found, so a URL with both parts yields
					// two pairs of each key.
					if (value.Contains(";file")) {
						OpeningWithFile(value, vParameters);
					}

					// Without any pair, nothing is handed to a controller.
					if (vParameters.Count > 0) {
						// This instanceof should always be true
						MTDocumentViewController vDocumentViewController = CurrentController as MTDocumentViewController;
						if (vDocumentViewController != null) {
							vDocumentViewController.Parameters = vParameters;
						} else {
							Debug.WriteLine("Current Controller: " + CurrentController);
						}
						// Null unless a subclass overrides the property; when there is one, it is
						// marked a clean start and opens the document from the parameters.
						if (DocumentViewController != null) {
							DocumentViewController.Parameters = vParameters;
							DocumentViewController.IsCleanStart = true;
							DocumentViewController.OpenFromCloud();
						}
					}
				}
			}
		}

		public string LaunchFileUrl {
			set {
				launchFileUrl = value;
			}
		}

		public string LaunchFile {
			set {
				launchFile = value;
			}
		}

		protected MTDocumentApplicationDelegate() {}

		/// <summary>
		/// The controller a launch URL's document is opened in; none unless the application has one.
		/// </summary>
		protected virtual MTDocumentViewController DocumentViewController {
			// Subclasses override this to return their document controller.
			get { return null; }
		}

		/// <summary>
		/// The type of the cloud service a cloud URI names after ";#" (";#webdav"), or null for a URI
		/// that names none.
		/// </summary>
		private static object CloudServiceTypeOf(string aCloudUri) {
			// Uses the last ";#", so "a;#x;#webdav" gives "webdav".
			int vMarker = aCloudUri.LastIndexOf(";#");
			return (vMarker < 0) ? null : aCloudUri.Substring(vMarker + 2);
		}

		/// <summary>
		/// A launch URL with a ";file" part hands over the local file named after it, which is
		/// opened from the local service.
		/// </summary>
		private void OpeningWithFile(string aUrl, List<KeyValuePair<string, string>> aParameters) {
			// Takes the text after ";file" and strips any leading '=' or ':' characters, so
			// "app;file=/a/b.td" gives "/a/b.td", paired with the local service type.
			string vFile = aUrl.Substring(aUrl.IndexOf(";file") + 5).TrimStart('=', ':');
			aParameters.Add(new KeyValuePair<string, string>("CloudUri", vFile));
			aParameters.Add(new KeyValuePair<string, string>("CloudServiceType", LocalServices.LOCAL_SERVICE));
		}
	}
}
