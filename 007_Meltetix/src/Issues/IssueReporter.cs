namespace Meltetix.Issues
{
    /// <summary>
    /// Sends a report of a problem, with a title and a message, to wherever issues are tracked.
    /// </summary>
    public interface IssueReporter
    {
        void ReportIssue(string aTitle, string aMessage);
    }
}
