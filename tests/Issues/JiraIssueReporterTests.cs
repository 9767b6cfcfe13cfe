/*
 * Checks that a reported issue reaches a local service server, which writes it to a JSON file
 * named after the project key and the issue number.
 */
using System;
using System.IO;
using System.Threading;
using Meltetix.Issues;
using Newtonsoft.Json.Linq;
using Stubs.Servers;
using Xunit;

namespace Program.Tests.Issues
{
    /// <summary>
    /// Each test runs its own server over a fresh temporary folder, so the first issue of project
    /// TD is numbered 1.
    /// </summary>
    public class JiraIssueReporterTests
    {
        [Fact]
        public void AReportBecomesAnIssueOfTheProject()
        {
            using (var folder = new TempFolder())
            using (var server = new ServiceServer(folder.Path))
            {
                IssueReporter reporter = new JiraIssueReporter(server.Url + "jira", "TD", "secret") { AppName = "Draw", Model = "iPad" };

                reporter.ReportIssue("Crash on save", "Steps: save twice");

                var issue = folder.Combine("issues", "TD-1.json");
                // Reporting does not wait for the server, so the test polls for the file up to 100
                // times at 50 ms, about five seconds, before reading it.
                for (int i = 0; i < 100 && !File.Exists(issue); i++)
                    Thread.Sleep(50);
                var fields = JObject.Parse(File.ReadAllText(issue));
                Assert.Equal("Crash on save", (string)fields["summary"]);
                Assert.Equal("Steps: save twice", (string)fields["description"]);
                Assert.Equal("Bug", (string)fields["issueType"]);
                Assert.Equal("iPad", (string)fields["deviceName"]);
                Assert.False((bool)fields["isCrash"]);
            }
        }
    }
}
