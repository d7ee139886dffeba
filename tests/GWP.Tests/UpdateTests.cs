/*
 * Tests the update path end to end: a local HTTP server serves a folder, a stub writes a patch
 * into it, the test edits the patch index to add a delete entry, and Check Update must end the
 * app, write the files, remove the old one and run the script that the ExePath setting names. Two
 * more tests call the updater's Main directly, once with one argument and once with no patch
 * folder, and redirect the console around each call. Restart scripts are shell scripts made
 * executable with chmod.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using X.Framework;
using Xunit;

namespace GWP.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Serves a folder on this machine, as the update server does.
        /// </summary>
        private sealed class Server : IDisposable
        {
            /// <summary>
            /// Shared by the serving thread and Dispose; closing it makes GetContext throw, which
            /// ends the thread's loop.
            /// </summary>
            private readonly HttpListener _Listener = new HttpListener();

            public Server(string folder)
            {
                // Next's upper bound is exclusive, so the port falls between 20000 and 39999; if
                // that port is taken, Start throws and nothing retries.
                Url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
                _Listener.Prefixes.Add(Url);
                _Listener.Start();
                // A background thread will not keep the test process alive, and it answers
                // requests one at a time.
                new Thread(() =>
                {
                    while (_Listener.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = _Listener.GetContext(); }
                        catch (HttpListenerException) { return; }
                        catch (ObjectDisposedException) { return; }

                        // Maps the unescaped request path, without its leading slash, under the
                        // served folder; for example "/GWP~idx.patch" becomes
                        // served/GWP~idx.patch.
                        string file = Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/')));
                        if (File.Exists(file))
                        {
                            byte[] data = File.ReadAllBytes(file);
                            context.Response.OutputStream.Write(data, 0, data.Length);
                        }
                        else
                        {
                            // The test's first Check Update runs against an empty folder, so every
                            // request it makes ends here.
                            context.Response.StatusCode = 404;
                        }
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public string Url { get; private set; }

            public void Dispose()
            {
                _Listener.Close();
            }
        }

        /// <summary>
        /// A script for the updater to start again in GWP's place; it makes the marker file.
        /// </summary>
        private static string RestartScript(string marker)
        {
            // The script sits in App.Root and is named after the marker; for example a marker
            // named restarted gives restarted.sh.
            string restart = Path.Combine(App.Root, Path.GetFileName(marker) + ".sh");
            File.WriteAllText(restart, "#!/bin/sh\ntouch \"" + marker + "\"\n");
            App.Run("chmod", "+x \"" + restart + "\"");
            return restart;
        }

        [Fact]
        public void CheckUpdateFetchesThePatchAndTheUpdaterWritesItAndStartsGWPAgain()
        {
            string served = Path.Combine(App.Root, "served");
            string target = Path.Combine(App.Root, "patched");
            string restarted = Path.Combine(App.Root, "restarted");
            string restart = RestartScript(restarted);
            string old = Path.Combine(target, "old.txt");
            Directory.CreateDirectory(served);
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(App.Root, "a.txt"), "first file");
            File.WriteAllText(Path.Combine(App.Root, "b.txt"), "second file");
            File.WriteAllText(old, "no longer shipped");

            using (App app = new App())
            using (Server server = new Server(served))
            {
                Central.SetSetting("UpdateUrl", server.Url);
                // What the updater starts again once it is done.
                Central.SetSetting("ExePath", restart);

                // Nothing published: Check Update says there are no updates.
                App.ClickToDialog(() => App.Field<ToolStripMenuItem>(App.Client, "checkUpdateToolStripMenuItem").PerformClick(), "MessageBoxForm", dialog => dialog.Close());

                // Passes the served folder, then target=source pairs; sub/b.txt checks that a
                // nested target folder gets written.
                App.Run(Path.Combine(App.Stubs, "make-patch"), string.Format("\"{0}\" \"{1}={2}\" \"{3}={4}\"", served,
                    Path.Combine(target, "a.txt"), Path.Combine(App.Root, "a.txt"), Path.Combine(target, "sub", "b.txt"), Path.Combine(App.Root, "b.txt")));
                // A delete entry, its attributes 1 and the path, for a file the patch removes.
                string indexFile = Path.Combine(served, "GWP~idx.patch");
                byte[] index = File.ReadAllBytes(indexFile);
                using (BinaryWriter writer = new BinaryWriter(File.Create(indexFile)))
                {
                    // The index begins with an Int32 entry count. The new entry goes after the
                    // existing ones, so a count of n is rewritten as n+1 and the rest of the old
                    // bytes follow unchanged.
                    writer.Write(BitConverter.ToInt32(index, 0) + 1);
                    writer.Write(index, 4, index.Length - 4);
                    writer.Write((byte)1);
                    // BinaryWriter writes a string with a length prefix before its UTF-8 bytes.
                    writer.Write(old);
                }

                App.Click("checkUpdateToolStripMenuItem");
                // The app has to end before the updater replaces its files.
                Assert.True(app.Ended());
                // The marker file appears only once the restart script has run.
                App.Wait(() => File.Exists(restarted));

                Assert.Equal("first file", File.ReadAllText(Path.Combine(target, "a.txt")));
                Assert.Equal("second file", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
                Assert.False(File.Exists(old));
                // After a successful update, the patch folder holds no files.
                Assert.Empty(Directory.GetFiles(Path.Combine(App.DataPath, "~_Core", "~_Patches")));
                Assert.Equal(0, Central.RunPatch(true));
            }
        }

        [Fact]
        public void UpdaterWithoutItsTwoArgumentsPrintsItsUsage()
        {
            TextWriter output = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            // An empty reader makes any read from input return end of input at once, so it cannot
            // wait for a key.
            Console.SetIn(new StringReader(""));
            try
            {
                X.Updater.Program.Main(new[] { "GWP" });
            }
            finally
            {
                // Restoring Console.Out in finally keeps later tests from writing into this
                // buffer, even if Main throws.
                Console.SetOut(output);
            }

            Assert.StartsWith("Invalid Argument Length.", console.ToString());
        }

        [Fact]
        public void UpdaterWithoutAPatchFolderStillStartsGWPAgain()
        {
            string restarted = Path.Combine(App.Root, "restarted-without-patches");
            Central.SetSetting("ExePath", RestartScript(restarted));
            string patches = Path.Combine(App.DataPath, "~_Core", "~_Patches");
            // The folder is deleted with its contents so that the updater runs with no patch
            // folder at all.
            if (Directory.Exists(patches))
                Directory.Delete(patches, true);

            TextWriter output = Console.Out;
            Console.SetOut(new StringWriter());
            Console.SetIn(new StringReader(""));
            try
            {
                X.Updater.Program.Main(new[] { "GWP-not-running", Central.Project.Name });
            }
            finally
            {
                Console.SetOut(output);
            }

            // This test's only check is that the restart script still runs.
            App.Wait(() => File.Exists(restarted));
        }
    }
}
