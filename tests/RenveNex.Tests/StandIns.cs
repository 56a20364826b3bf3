using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenveNex;
using RenveNexStubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenveNex.Tests
{
    /// <summary>
    /// The stand-ins the program talks to: a fresh store, the web API stand-in on 127.0.0.1:443,
    /// and a listener on the sync service's pipe. The idevsutil stand-in lies beside the program.
    /// </summary>
    internal sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Every message read from the service pipe, in arrival order. Tests remember Count before
        /// acting and then look at the entries added after that point.
        /// </summary>
        public static readonly List<string> ServiceMessages = new List<string>();
        private readonly Process webApi;
        private readonly Thread serviceThread;

        public StandIns()
        {
            string store = Path.Combine(Path.GetTempPath(), "renvenex-test-store-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(store);
            Environment.SetEnvironmentVariable("RENVENEX_STORE", store);
            Environment.SetEnvironmentVariable("RENVENEX_NET_CHECK_HOST", "127.0.0.1");
            if (Listening()) throw new InvalidOperationException("Something already listens on 127.0.0.1:443; stop it before the tests.");
            webApi = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webapi.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Both output streams are read asynchronously and their lines dropped, so the child
            // process never blocks on a full output pipe.
            webApi.OutputDataReceived += (sender, e) => { };
            webApi.BeginOutputReadLine();
            webApi.BeginErrorReadLine();
            for (DateTime end = DateTime.Now.AddSeconds(60); !Listening() && DateTime.Now < end;) Thread.Sleep(200);
            // A background thread does not keep the test process alive after the run ends, even
            // though ListenAsService never returns.
            serviceThread = new Thread(ListenAsService) { IsBackground = true };
            serviceThread.Start();
        }

        private static bool Listening()
        {
            try
            {
                // A TCP connect that succeeds means a listener is up. Refused connections surface
                // as SocketException.
                using (new TcpClient("127.0.0.1", 443)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>Collects what the program sends on the sync service's pipe.</summary>
        private static void ListenAsService()
        {
            // Each loop makes one single-instance, inbound pipe and waits for one client.
            // ReadToEnd returns when that client closes its end, so each connection gives exactly
            // one message. A new pipe is then made for the next client.
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream(ClassEntry.ServicePipeName, PipeDirection.In, 1))
                {
                    pipe.WaitForConnection();
                    using (StreamReader reader = new StreamReader(pipe, Encoding.UTF8))
                    {
                        string message = reader.ReadToEnd();
                        lock (ServiceMessages) ServiceMessages.Add(message);
                    }
                }
            }
        }

        public void Dispose()
        {
            try
            {
                // Kill throws InvalidOperationException when the process has already exited, and
                // that case is ignored.
                webApi.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>A new account in the store, with a name of its own.</summary>
        public static StubStore Account(string password, string enctype, string pvtkey = null)
        {
            // The user name is "u" plus ten hex characters of a new GUID, so each test gets its
            // own account.
            StubStore store = new StubStore("u" + Guid.NewGuid().ToString("N").Substring(0, 10));
            Directory.CreateDirectory(store.FilesFolder);
            // account.txt holds one key=value per line. The pvtkey line is written only when a key
            // is given.
            File.WriteAllText(Path.Combine(store.UserFolder, "account.txt"),
                "password=" + password + "\nenctype=" + enctype + "\nstatus=active\nplan=F\ntotalquota=1073741824\n" + (pvtkey == null ? "" : "pvtkey=" + pvtkey + "\n"));
            return store;
        }

        /// <summary>Puts a file (and its older versions, oldest first) in the store.</summary>
        public static void ServerFile(StubStore store, string serverPath, string content, params string[] olderVersions)
        {
            string local = store.Local(serverPath);
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllText(local, content);
            // Older versions are written to files named 1, 2, … in argument order. For example,
            // ServerFile(s, "/docs/plan.txt", "third draft", "first draft", "second draft") makes
            // the current file "third draft", version 1 "first draft" and version 2 "second
            // draft". With no older versions, no versions folder is created.
            for (int i = 0; i < olderVersions.Length; i++)
            {
                Directory.CreateDirectory(store.VersionsFolder(serverPath));
                File.WriteAllText(Path.Combine(store.VersionsFolder(serverPath), (i + 1).ToString()), olderVersions[i]);
            }
        }

        /// <summary>A typed sign-in, as the login dialog runs it, for an account whose key is set.</summary>
        public static int SignIn(StubStore account)
        {
            // These flags are set as a typed sign-in from the login dialog would set them, before
            // LoginFunction reads them.
            Credentials.bLoginFormClose = false;
            ClassEntry.bManualLogin = true;
            int result = new EVSAPI().LoginFunction(account.User, account.Get("password"), "");
            // Only a positive result stores the user and password in the Credentials statics that
            // later program code reads. The raw result is returned either way.
            if (result > 0)
            {
                Credentials.userID = account.User;
                Credentials.password = account.Get("password");
            }
            return result;
        }

        /// <summary>Pumps messages until the condition holds, or fails after the timeout.</summary>
        public static void PumpUntil(Func<bool> condition, string what, int seconds = 30)
        {
            // The condition is checked before each pump. The assertion fails only once the
            // deadline has passed. DoEvents lets this thread's timers, invokes and pipe-driven UI
            // updates run between checks every 20 ms.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !condition();)
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Acts on the first open form of the type once it shows (dialogs pump this thread's timer).</summary>
        public static void WhenShown<TForm>(Action<TForm> act) where TForm : Form
        {
            // The WinForms timer ticks on this thread's message loop, so it must be set up before
            // the call that shows a modal dialog. That dialog's own loop then runs the tick.
            // Stopping at the first visible form of the type makes the action run once.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is TForm && form.Visible)
                    {
                        timer.Stop();
                        act((TForm)form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>A click on a control, as the mouse gives it.</summary>
        public static void Click(Control control)
        {
            // Calling the protected OnClick through reflection raises the control's Click handlers
            // directly, with no mouse input and no form focus needed.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all nested child controls. The first match is returned, and the
            // cast throws if it is of another type.
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found");
            return (T)found[0];
        }

        public static string ReadText(string programPath)
        {
            // The program builds paths with backslashes. Turning them into forward slashes lets
            // the file open where '/' is the separator.
            return File.ReadAllText(programPath.Replace('\\', '/'));
        }
    }

    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
