/*
 * Tests the Help menu's update check and feedback commands against a local HTTP server run as a
 * Python script. The program reaches that server because WebRequest.DefaultWebProxy is pointed at
 * it. Each check runs a menu handler on a shown main window through Help and inspects the texts of
 * the dialogs it showed. A check made after the server has been disposed exercises the
 * unreachable-server messages, because the proxy setting still points at the dead port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using static ScanNTagApplication.Utilities;

namespace ScanNTagApplication.Tests
{
    public class ServerTests
    {
        /// <summary>
        /// The web-server stand-in on a free loopback port, offering the given latest version; the
        /// program's requests go to it by the proxy setting, as http_proxy does. Disposing stops it.
        /// </summary>
        sealed class WebServer : IDisposable
        {
            /// <summary>
            /// Each server instance gets its own fresh folder for the feedback log.
            /// </summary>
            public readonly string Feedback = Path.Combine(ExportMailTests.NewFolder("server"), "feedback.log");
            private readonly Process process;

            public WebServer(string latest)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                // Binding to port 0 lets the system assign a free loopback port. The port is then
                // released so the server process can bind it.
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                // The script is found four directories above the test binaries' folder.
                string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "webserver", "server.py");
                process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} --port {2} --feedback \"{3}\"", script, latest, port, Feedback))
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the server writes its first output line, so requests made
                // afterwards follow its start-up.
                process.StandardOutput.ReadLine();
                // Every later WebRequest without its own proxy goes through this address, and the
                // setting is not reset when the server is disposed.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            }

            public void Dispose()
            {
                // Waiting for exit ensures the process has ended before the caller goes on.
                process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>Runs a Help menu command on a shown main window and gives the texts of the dialogs it showed.</summary>
        static string Help(string handler, Func<DialogAnswerer> answering = null)
        {
            // Declared outside the lambda so its Seen list can still be read after RunUI returns.
            // When no answerer is given, dialogs are answered No.
            DialogAnswerer answerer = null;
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (answerer = answering == null ? new DialogAnswerer(DialogResult.No) : answering())
                    TestSupport.Call(frm, handler, null, EventArgs.Empty);
            });
            return string.Join("\n", answerer.Seen);
        }

        [Fact]
        public void CheckForUpdatesSaysUpToDateOffersTheNewerVersionOrCannotReachTheServer()
        {
            TestSupport.FreshData();
            string version = TestSupport.ProgramVersion;
            using (new WebServer(version))
                Assert.Contains(string.Format(GRN("CheckUpdatesAlreadyLatest"), version), Help("mnuHelpCheckForUpdates_Click"));
            using (new WebServer("99.1.0"))
                Assert.Contains(string.Format(GRN("CheckUpdatesGotNewer"), version, "99.1.0"), Help("mnuHelpCheckForUpdates_Click"));
            // The newer version that was offered is kept in the configuration.
            Assert.Equal("99.1.0", OperationsMgrSingleton.Instance.Configuration.Updates.lastOfferedUpdateVersion);
            Assert.Contains(GRN("ServerCannotBeReached"), Help("mnuHelpCheckForUpdates_Click"));
        }

        [Fact]
        public void FeedbackIsRecordedByTheServerOrCannotBeSent()
        {
            TestSupport.FreshData();
            // Each run opens the feedback form, fills both fields and clicks Send from inside the
            // dialog callback.
            Func<DialogAnswerer> send = () => DialogTests.Acting<FormFeedback>(f =>
            {
                DialogTests.Get<TextBox>(f, "txtFeedback").Text = "Nice tags";
                DialogTests.Get<TextBox>(f, "txtEmail").Text = "me@example.org";
                DialogTests.Click(f, "butSend");
            });
            string record;
            using (WebServer server = new WebServer("1.0"))
            {
                Assert.Contains(GRN("Thanks"), Help("feedbackToolStripMenuItem_Click", send));
                // The log is read while the server is still running, before Dispose kills it.
                record = File.ReadAllText(server.Feedback);
            }
            // The server records the feedback as JSON with text and email keys.
            Assert.Contains("\"text\": \"Nice tags\"", record);
            Assert.Contains("\"email\": \"me@example.org\"", record);
            Assert.Contains(GRN("ErrorSendingFeedback"), Help("feedbackToolStripMenuItem_Click", send));
        }
    }
}
