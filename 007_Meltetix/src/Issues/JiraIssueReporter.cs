namespace Meltetix.Issues
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using Meltetix.Jira.MobileConnect;

    public class JiraIssueReporter : IssueReporter
    {
        private readonly string apiKey;

        private readonly string projectId;

        private readonly string url;

        private string appName;

        private string appVersion;

        private string model;

        private string osName;

        private string osVersion;

        /// <summary>
        /// Stores the service address, project and key used for every report; the app and device
        /// details are set afterwards through the write-only properties.
        /// </summary>
        public JiraIssueReporter(string aUrl, string aProjectId, string aApiKey)
        {
            url = aUrl;
            projectId = aProjectId;
            apiKey = aApiKey;
        }

        public string AppVersion
        {
            set
            {
                appVersion = value;
            }
        }

        public string AppName
        {
            set
            {
                appName = value;
            }
        }

        public string OSName
        {
            set
            {
                osName = value;
            }
        }

        public string OSVersion
        {
            set
            {
                osVersion = value;
            }
        }

        public string Model
        {
            set
            {
                model = value;
            }
        }

        /// <summary>
        /// Sends the report in the background; see SubmitReport.
        /// </summary>
        public void ReportIssue(string aTitle, string aMessage)
        {
            SubmitReport(aTitle, aMessage, false);
        }

        /// <summary>
        /// Sends the report of a crash as a crash issue; the task fails when the service refuses
        /// it or cannot be reached.
        /// </summary>
        public Task ReportCrash(string aTitle, string aMessage)
        {
            return SubmitReport(aTitle, aMessage, true);
        }

        private Task SubmitReport(string aTitle, string aMessage, bool aIsCrash)
        {
            // The source cancels itself 60000 ms (one minute) after creation; the same token is
            // passed to StartNew and to Execute, so the limit covers waiting to start and the call
            // itself.
            var cancellationTokenSource = new System.Threading.CancellationTokenSource(60000);
            var token = cancellationTokenSource.Token;

            // DeviceName and Model both receive the model value; IssueType is always "Bug" for
            // reports sent from here.
            var context = new ReportIssueRequest
            {
                ApiKey = apiKey,
                AppName = appName,
                AppVersion = appVersion,
                LongDescription = aMessage,
                ShortDescription = aTitle,
                Model = model,
                IsCrash = aIsCrash,
                IssueType = "Bug",
                OperatingSystem = osName,
                OperatingSystemVersion = osVersion,
                Project = projectId,
                Url = url,
                DeviceName = model,
            };
            var request = context.BuildRequest();

            // The task is not awaited here: a caller that does not keep it never sees the
            // response or any exception thrown inside it.
            return Task.Factory.StartNew(() =>
            {
                request.Execute<ReportIssueResponse>(token);
            }, token);
        }
    }

    public static class DescriptionBuilder
    {
        /// <summary>
        /// A bare '\n' separates lines regardless of the platform's newline.
        /// </summary>
        private const char EOL = '\n';

        private static void AppendLine(StringBuilder sb, string title, string value)
        {
            // Null or empty values write nothing, so absent fields leave no blank "title:" line.
            if (String.IsNullOrEmpty(value) == false)
            {
                sb.Append(title);
                // Example: title "OS", value "Android" gives "OS:\tAndroid\n".
                sb.Append(":\t");
                sb.Append(value);
                sb.Append(EOL);
            }
        }

        private static void AppendDictionary(StringBuilder sb, Dictionary<string, string> value)
        {
            // Each entry becomes one line with a leading space and the value wrapped in <b> tags,
            // in the dictionary's enumeration order.
            foreach (var item in value)
            {
                sb.Append(" ");
                sb.Append(item.Key);
                sb.Append(":\t");
                sb.Append("<b>");
                sb.Append(item.Value);
                sb.Append("</b>");
                sb.Append(EOL);

            }
        }
    }
}
