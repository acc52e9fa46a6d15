using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanNTagApplication.Tests
{
    /// <summary>
    /// A data root of the tests' own in a temp folder, the program's objects loaded over it, and
    /// the program's forms run on a thread of their own.
    /// </summary>
    static class TestSupport
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "dravaVexTests" + System.Diagnostics.Process.GetCurrentProcess().Id);

        public static string ConfigurationPath { get { return Path.Combine(Root, "Configuration"); } }

        static TestSupport()
        {
            // Program.Main draws text as the program does; the test host would otherwise keep the compatible rendering.
            Application.SetCompatibleTextRenderingDefault(false);
            // frmMain_Shown writes this override file beside the running program when the data's
            // appVersion differs; the tests' data root must not outlive them there.
            File.Delete(Constants.ExePath + "\\dravaVex.xml");
        }

        /// <summary>Application.ProductVersion as the program's own code reads it (in the test host the tests' reads another).</summary>
        public static readonly string ProgramVersion = typeof(frmMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        /// <summary>
        /// Lays the shipped first-run set into an empty data root and initialises the program over
        /// it. Unless asShipped, the set is the one of a later start (no first run, no help boxes,
        /// no update check, no settings before a scan).
        /// </summary>
        public static void FreshData(bool asShipped = false)
        {
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
            FormBackup.CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FirstRunData"), Root);
            if (!asShipped)
            {
                string path = Path.Combine(ConfigurationPath, "Configuration.xml");
                string xml = File.ReadAllText(path)
                    .Replace("firstRun=\"True\"", "firstRun=\"False\" appVersion=\"" + ProgramVersion + "\"")
                    .Replace("showOnNextScan=\"True\"", "showOnNextScan=\"False\"")
                    .Replace("</Search>", "</Search><FirstUseHelp disableAllFirstUseHelp=\"True\" /><Updates autoCheckForUpdates=\"False\" lastCheckForUpdates=\"01/01/2010\" />");
                File.WriteAllText(path, xml);
            }
            Initialize();
        }

        /// <summary>Loads the data root again into a new OperationsMgr, as a new start does.</summary>
        public static void Initialize()
        {
            typeof(OperationsMgrSingleton).GetField("_OperationsMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ConstantsSignleton.Instance.DataAndConfigurationRoot = Root;
            ConstantsSignleton.Instance.SetDataAndConfigurationPaths();
            Utilities.EnsureEmptyTempDirectories();
            Assert.True(OperationsMgrSingleton.Instance.Initialize());
        }

        /// <summary>Runs the body on a thread of its own, as the program's UI thread, and rethrows what it throws.</summary>
        public static void RunUI(Action body)
        {
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { failure = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// A shown main window over the loaded data: Load and Shown have run. Disposing it closes its
        /// named events, which the process would otherwise keep till its end. Not for the data as
        /// shipped, whose first run writes the override file beside the test host.
        /// </summary>
        public static frmMain ShowMainForm()
        {
            frmMain frm = new frmMain();
            frm.Disposed += delegate
            {
                Field<EventWaitHandle>(frm, "waitAnotherInstanceEvent").Close();
                Field<EventWaitHandle>(frm, "waitForInstallerEvent").Close();
            };
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>Calls a method of the program by name, private ones too.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Reads a field of the program by name, private ones too.</summary>
        public static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)field.GetValue(target);
        }
    }

    /// <summary>
    /// Answers every modal dialog that opens while it lives, as a user would, and keeps the caption
    /// and texts (a message box's too) of each one it answers; an answer of None leaves the dialog open for now.
    /// </summary>
    sealed class DialogAnswerer : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly Func<Form, DialogResult> answer;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public DialogAnswerer(DialogResult result) : this(f => result) { }

        public DialogAnswerer(Func<Form, DialogResult> answer)
        {
            this.answer = answer;
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible)
                        continue;
                    FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    string texts = f.Text + ": " + (message == null ? "" : message.GetValue(f) + " ") + Texts(f);
                    DialogResult result = this.answer(f);
                    if (result == DialogResult.None)
                        continue;
                    Seen.Add(texts);
                    f.DialogResult = result;
                }
            };
            timer.Start();
        }

        private static string Texts(Control c)
        {
            return string.Join(" ", c.Controls.Cast<Control>().Select(x => x.Text + " " + Texts(x)).Where(s => s.Trim().Length > 0));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
