/*
 * Holds the cloud connection form's values in static fields shared by the whole app. The SetCloud
 * actions write the title, user name and password one at a time as they are edited.
 * CreateCloudConnectionAction reads all of them later.
 */
using Meltetix.Services.Cloud;

namespace Meltetix.TouchDraw.Browser.Actions
{
    public static class CloudContext
    {
        private static CloudService service;
        private static string url;
        private static string title;
        private static string user;
        private static string password;

        public static string URL
        {
            get { return url; }
            set { url = value; }
        }

        public static string Title
        {
            get { return title; }
            set { title = value; }
        }

        public static string User
        {
            get { return user; }
            set { user = value; }
        }

        public static string Password
        {
            get { return password; }
            set { password = value; }
        }

        public static CloudService Service
        {
            set { service = value; }
        }

        public static string ServiceName
        {
            // Service can only be written. ServiceName reads it back through ToString, so Service
            // must be set before this is read.
            get { return service.ToString(); }
        }
    }
}
