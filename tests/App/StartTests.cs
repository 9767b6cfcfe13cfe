/*
 * Tests start-up end to end. A helper launches the built program as a separate process under a
 * throwaway home folder and returns its exit code and printed text. The tests seed that home with
 * leftover temp files or a crash log, start the program, then inspect the files it leaves behind.
 * The crash test also runs a local stub service and points the program at it through environment
 * variables. The last test stays in process: it registers the document handlers, writes one
 * drawing in three formats and opens each file through the document service.
 */
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Persistence;
using Meltetix.Document;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.Actions.Startup;
using Newtonsoft.Json.Linq;
using Stubs.Servers;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>The program starts, shows the drawings browser, runs its start-up steps and saves at shutdown.</summary>
    public class StartTests
    {
        /// <summary>Runs the program through Application's entry in a process of its own whose home is aHome, with the environment
        /// variables given as NAME=value; gives its exit code and printed screen.</summary>
        private static (int, string) Start(string aHome, params string[] aVariables)
        {
            string vProgram = typeof(Application).Assembly.Location;
            var vStart = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            // The program's assembly is run with dotnet exec using the test assembly's
            // runtimeconfig.json, so it gets the runtime settings of the test build.
            foreach (string vArgument in new[] { "exec", "--runtimeconfig", Path.ChangeExtension(typeof(StartTests).Assembly.Location, "runtimeconfig.json"), vProgram })
                vStart.ArgumentList.Add(vArgument);
            // HOME points at the temporary folder, so the per-user paths the tests check
            // (.local/share, Documents, Library/Preferences) all land inside it.
            vStart.Environment["HOME"] = aHome;
            // The name is everything before the first '=' and the value everything after it, so
            // values may contain '=': "K=a=b" sets K to "a=b".
            foreach (string vVariable in aVariables)
                vStart.Environment[vVariable.Split('=')[0]] = vVariable.Substring(vVariable.IndexOf('=') + 1);
            // The XDG variables are removed after the caller's variables are applied, so they
            // can't move data, config or documents away from HOME even if passed in.
            foreach (string vXdg in new[] { "XDG_DATA_HOME", "XDG_CONFIG_HOME", "XDG_DOCUMENTS_DIR" })
                vStart.Environment.Remove(vXdg);
            using (Process vProcess = Process.Start(vStart))
            {
                // Reading all output before waiting for exit keeps the child from blocking on a
                // full output pipe while this thread waits for it.
                string vScreen = vProcess.StandardOutput.ReadToEnd();
                vProcess.WaitForExit();
                return (vProcess.ExitCode, vScreen);
            }
        }

        [Fact]
        public void StartShowsTheBrowserCleansTempInstallsDocumentsOnceAndSavesTheDefaults()
        {
            using (var vHome = new TempFolder())
            {
                // A folder and a file are left in the temp folder as if by an earlier run; the
                // start must remove both.
                string vTemp = vHome.Combine(".local", "share", "Temp");
                Directory.CreateDirectory(Path.Combine(vTemp, "Left"));
                File.WriteAllText(Path.Combine(vTemp, "left.txt"), "from the last run");

                var (vCode, vScreen) = Start(vHome.Path);

                Assert.Equal(0, vCode);
                // The printed screen names the views shown, so finding both names shows the
                // drawings browser came up.
                Assert.Contains("DetailView", vScreen);
                Assert.Contains("VFSBrowserView", vScreen);
                // No cloud service is configured: the start says so and goes on.
                Assert.Contains("Cloud Connection Failed", vScreen);
                Assert.Empty(Directory.GetFileSystemEntries(vTemp));
                string vWelcome = vHome.Combine("Documents", "Drawings", "Welcome.json");
                Assert.True(File.Exists(vWelcome));
                Assert.Contains("\"InitialDocumentsInstalled\":\"True\"", File.ReadAllText(vHome.Combine("Library", "Preferences", "NSUserDefaults.json")));

                // With the welcome drawing deleted, a second start must not bring it back, because
                // the InitialDocumentsInstalled flag saved above stops a second install.
                File.Delete(vWelcome);
                Assert.Equal(0, Start(vHome.Path).Item1);
                Assert.False(File.Exists(vWelcome));
            }
        }

        [Fact]
        public void ACrashReportIsSentAsACrashIssueAtTheNextStartAndKeptWhileTheServiceRefusesIt()
        {
            // The stub server keeps accepted reports as files in the second temporary folder,
            // which is where the issue is read back from.
            using (var vHome = new TempFolder())
            using (var vFolder = new TempFolder())
            using (var vServer = new ServiceServer(vFolder.Path))
            {
                // What the watchdog wrote when the last run ended in an exception.
                string vCrash = vHome.Combine(".local", "share", "Crash.log");
                Directory.CreateDirectory(Path.GetDirectoryName(vCrash));
                File.WriteAllText(vCrash, "System.InvalidOperationException: boom");

                // Without a key the service refuses the report: it stays for the next start.
                Assert.Equal(0, Start(vHome.Path, "JIRA_URL=" + vServer.Url + "jira", "JIRA_PROJECT=TD").Item1);
                Assert.True(File.Exists(vCrash));

                // With the key the report is accepted: the stub stores it as issue TD-1 and the
                // program removes the log, so it is not sent twice.
                Assert.Equal(0, Start(vHome.Path, "JIRA_URL=" + vServer.Url + "jira", "JIRA_PROJECT=TD", "JIRA_KEY=secret").Item1);
                JObject vIssue = JObject.Parse(File.ReadAllText(vFolder.Combine("issues", "TD-1.json")));
                Assert.True((bool)vIssue["isCrash"]);
                Assert.Equal("System.InvalidOperationException: boom", (string)vIssue["description"]);
                Assert.False(File.Exists(vCrash));
            }
        }

        [Fact]
        public async Task DocumentHandlersOpenXmlBinaryAndSvgDrawings()
        {
            using (var vFolder = new TempFolder())
            {
                // The handlers are registered first; every file in the folder, whatever its
                // extension, is then expected to open as a DrawingDocument.
                new RegisterDocumentHandlers().Invoke(new MainWindowController());
                // Both persistence managers name types through this map, so it must hold every
                // type the drawing writes: the drawing, its layer and the rectangle.
                var vMappings = new Meltetix.Collections.BiDirectionalOneToOneDictionary<string, System.Type>();
                foreach (var vType in new[] { typeof(StandardDrawing), typeof(Layer), typeof(RectangleFigure) })
                    vMappings.Add(vType.Name, vType);
                var vDrawing = new StandardDrawing();
                vDrawing.AddFigure(new RectangleFigure(10, 10, 20, 20));
                using (var vStream = File.Create(vFolder.Combine("a.tdd")))
                    new StreamingXmlPersistenceManager(vMappings).Write(vDrawing, vStream);
                using (var vStream = File.Create(vFolder.Combine("b.tdb")))
                    new StreamingBinaryPersistenceManager(vMappings).Write(vDrawing, vStream);
                File.WriteAllText(vFolder.Combine("c.svg"), "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"100\" height=\"100\"><rect x=\"1\" y=\"2\" width=\"30\" height=\"40\"/></svg>");

                var vDirectory = new LocalDirectory(new DirectoryInfo(vFolder.Path));
                foreach (var vFile in await vDirectory.GetFilesAsync())
                    Assert.IsType<DrawingDocument>(await new DocumentService().Open(vFile));
            }
        }
    }
}
