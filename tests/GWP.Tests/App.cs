using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using X.Framework;
using X.Projects.GWP;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GWP.Tests
{
    /// <summary>
    /// Runs GWP as its start command does, on a thread of its own, with the registry, the data
    /// root, the client files and the opener's log in a folder of the test run.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "gwp-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Stubs = FindStubs();
        public static readonly string OpenerLog = Path.Combine(Root, "xdg-open.log");
        public static readonly string DataPath = Path.Combine(Root, "data");

        private readonly Thread _Thread;

        static App()
        {
            // Mono keeps the machine's registry where MONO_REGISTRY_PATH says, read at first use.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", OpenerLog);
            Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Directory.CreateDirectory(Root);

            Central.SetSetting("DataPath", DataPath);
            Central.SetSetting("ClientPath", Path.Combine(Root, "client"));
            Run(Path.Combine(Stubs, "client-files"), "\"" + Path.Combine(Root, "client") + "\"");
        }

        public App()
        {
            _Thread = new Thread(() => X.Projects.GWP.Program.Main(new string[0]));
            _Thread.SetApartmentState(ApartmentState.STA);
            Core.Client = null;
            _Thread.Start();

            // The main window has loaded once its log shows the header.
            Wait(() => Core.Client != null && Core.Client.IsHandleCreated && Log.Length > 0);
        }

        public static Client Client
        {
            get { return Core.Client; }
        }

        /// <summary>
        /// Runs the action on the program's UI thread.
        /// </summary>
        public static void UI(Action action)
        {
            Core.Client.Invoke(action);
        }

        public static T UI<T>(Func<T> func)
        {
            return (T)Core.Client.Invoke(func);
        }

        /// <summary>
        /// A field of a form, such as one of its controls.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs a click that opens a modal dialog, waits for an open form of the given type name
        /// and hands it to close, which runs on the UI thread, then waits for the click to return.
        /// </summary>
        public static void ClickToDialog(Action click, string dialogType, Action<Form> close)
        {
            IAsyncResult clicked = Core.Client.BeginInvoke(click);

            Form dialog = null;
            Wait(() => (dialog = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == dialogType))) != null);
            UI(() => close(dialog));
            Wait(() => clicked.IsCompleted);
        }

        /// <summary>
        /// The log pane's page body.
        /// </summary>
        public static string Log
        {
            get
            {
                return UI(() =>
                {
                    // The page exists once the window's Load has opened it.
                    object document = Property(Field<object>(Core.Client, "_Logger"), "Document");
                    return document == null ? "" : (string)Property(Property(document, "Body"), "InnerHtml");
                });
            }
        }

        private static object Property(object owner, string name)
        {
            return owner.GetType().GetProperty(name).GetValue(owner, null);
        }

        /// <summary>
        /// Clicks a menu item of the main window.
        /// </summary>
        public static void Click(string menuItem)
        {
            UI(() => Field<ToolStripMenuItem>(Core.Client, menuItem).PerformClick());
        }

        public static void Wait(Func<bool> done, int seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Ends the program through a menu item, as the user does, and waits for its start to
        /// return.
        /// </summary>
        public bool Exit(string menuItem)
        {
            if (!_Thread.IsAlive)
                return true;

            Click(menuItem);
            return _Thread.Join(TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// Waits for the program to end by itself.
        /// </summary>
        public bool Ended()
        {
            return _Thread.Join(TimeSpan.FromSeconds(30));
        }

        public void Dispose()
        {
            Exit("exitToolStripMenuItem");
        }

        public static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        private static string FindStubs()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));

            return Path.Combine(dir, "stubs");
        }
    }
}
