using System;
using System.IO;
using System.Net;
using System.Threading;
using X.Framework;
using X.Framework.IO;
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
            private readonly HttpListener _Listener = new HttpListener();

            public Server(string folder)
            {
                Url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
                _Listener.Prefixes.Add(Url);
                _Listener.Start();
                new Thread(() =>
                {
                    while (_Listener.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = _Listener.GetContext(); }
                        catch (HttpListenerException) { return; }
                        catch (ObjectDisposedException) { return; }

                        string file = Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/')));
                        if (File.Exists(file))
                        {
                            byte[] data = File.ReadAllBytes(file);
                            context.Response.OutputStream.Write(data, 0, data.Length);
                        }
                        else
                        {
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

        [Fact]
        public void RunPatchFetchesAPatchOnceAndTheUpdaterWritesItsFiles()
        {
            string served = Path.Combine(App.Root, "served");
            string target = Path.Combine(App.Root, "patched");
            Directory.CreateDirectory(served);
            File.WriteAllText(Path.Combine(App.Root, "a.txt"), "first file");
            File.WriteAllText(Path.Combine(App.Root, "b.txt"), "second file");

            using (new App())
            using (Server server = new Server(served))
            {
                Central.SetSetting("UpdateUrl", server.Url);
                Assert.Equal(0, Central.RunPatch(true));

                App.Run(Path.Combine(App.Stubs, "make-patch"), string.Format("\"{0}\" \"{1}={2}\" \"{3}={4}\"", served,
                    Path.Combine(target, "a.txt"), Path.Combine(App.Root, "a.txt"), Path.Combine(target, "sub", "b.txt"), Path.Combine(App.Root, "b.txt")));

                Assert.Equal(1, Central.RunPatch(true));
                string patches = Path.Combine(App.DataPath, "~_Core", "~_Patches");
                Assert.Equal(3, Directory.GetFiles(patches).Length);
                Assert.Equal(0, Central.RunPatch(true));
            }

            // The updater as GWP starts it, for a process that is not running, then GWP's start
            // again: here a program that does nothing.
            Central.SetSetting("ExePath", "/bin/true");
            TextWriter output = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            Console.SetIn(new StringReader(""));
            try
            {
                X.Updater.Program.Main(new[] { "GWPNotRunning", Central.Project.Name });
            }
            finally
            {
                Console.SetOut(output);
            }

            Assert.Contains("Done.", console.ToString());
            Assert.Equal("first file", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("second file", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Assert.Empty(Directory.GetFiles(Path.Combine(App.DataPath, "~_Core", "~_Patches")));
        }

        [Fact]
        public void UpdaterWithoutItsTwoArgumentsPrintsItsUsage()
        {
            TextWriter output = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            Console.SetIn(new StringReader(""));
            try
            {
                X.Updater.Program.Main(new[] { "GWP" });
            }
            finally
            {
                Console.SetOut(output);
            }

            Assert.StartsWith("Invalid Argument Length.", console.ToString());
        }
    }
}
