/*
 * Starts the CloudServer process with a list of controller serials, then builds the program's main
 * and monitor windows on a dedicated STA thread and waits until the main window is shown. Tests
 * reach those windows only through UI, which marshals each call onto that thread, and through
 * reflection on the forms' fields. A 50 ms timer on the same thread answers message boxes and the
 * rename dialog from a queue that Click fills, so a click that opens modal boxes returns only
 * after they are closed. Rpc talks JSON-RPC to the process directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WindowsFormsApp1webapi;
using Xunit;

namespace WindowsFormsApp1webapi.Tests
{
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App>
    {
    }

    /// <summary>
    /// The stand-in on its default ports with the controllers below, and the program's two windows
    /// built by Program.CreateMainForm on a UI thread of their own. Message boxes and the input
    /// dialog are answered by a timer on that thread, with the answers a test gives.
    /// </summary>
    public class App : IDisposable
    {
        /// <summary>
        /// The monitor lists serials First to First+29 in the order they are passed to the process.
        /// </summary>
        public const int First = 223000101;   // the first controller the monitor lists
        public const int Offline = 225000999;
        public const int FourDoors = 423000456;
        public Form1webapi Main;
        public Form4查看版本_websocket Monitor;
        public readonly List<string> Boxes = new List<string>();
        private readonly Queue<string> answers = new Queue<string>();
        private readonly Process stub;
        private readonly Thread ui;

        public App()
        {
            // Climbs five directories from the test assembly's folder; the process is started
            // there, so the relative DLL path resolves against that directory.
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "../../../../.."));
            // With First = 223000101 this gives "223000101 … 223000130 423000456
            // 225000999:offline", so 32 serials, with the ":offline" suffix attached to Offline
            // only.
            string sns = string.Join(" ", Enumerable.Range(0, 30).Select(i => (First + i).ToString())) + " " + FourDoors + " " + Offline + ":offline";
            stub = Process.Start(new ProcessStartInfo("dotnet", "stubs/CloudServer/bin/Debug/net10.0/CloudServer.dll " + sns)
            {
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // tests/run ends the stand-in by this id, however the runner ends
            string pids = Environment.GetEnvironmentVariable("STUB_PIDS");
            if (pids != null) File.AppendAllText(pids, stub.Id + "\n");
            // Blocks until the process prints its first line; null means its output closed before
            // any line, so the constructor fails instead of waiting on a server that never came
            // up.
            if (stub.StandardOutput.ReadLine() == null) throw new InvalidOperationException("the stand-in did not start: are its ports taken?");
            ManualResetEvent ready = new ManualResetEvent(false);
            // Forms, the answering timer and the message loop all live on this thread, so the
            // timer keeps firing inside the nested loops of modal boxes.
            ui = new Thread(() =>
            {
                Main = Program.CreateMainForm();
                Monitor = Main.frm实时监控;
                System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 50 };
                answerer.Tick += (s, e) => Answer();
                answerer.Start();
                // Setting the event only once the window is shown keeps tests from invoking on
                // Main before its handle exists.
                Main.Shown += (s, e) => ready.Set();
                Application.Run(Main);
                // Application.Run returns once Main closes; the monitor is disposed here on its
                // own thread.
                Monitor.Dispose();
                Main.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if the message loop hangs.
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
        }

        public void Dispose()
        {
            try
            {
                // Closing Main ends Application.Run, which lets the thread finish; Join gives it
                // at most five seconds.
                UI(() =>
                {
                    Monitor.Close();
                    Main.Close();
                });
                ui.Join(5000);
            }
            finally
            {
                // Runs even if UI fails its 30-second assertion, so the process is killed whenever
                // it is still running.
                if (!stub.HasExited) stub.Kill();
            }
        }

        private void Answer()
        {
            // Copied to a list first, because clicking a button closes a box and changes OpenForms
            // during the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                bool input = box is WGController32_CSharp.dfrmInputNewName;
                // Message boxes are recognised by type name and the rename dialog by type; hidden
                // forms and all other windows are skipped.
                if (!box.Visible || (box.GetType().Name != "MessageBoxForm" && !input)) continue;
                string answer;
                // An empty queue answers "OK", so boxes a test did not plan for are still closed.
                lock (answers) answer = answers.Count > 0 ? answers.Dequeue() : "OK";
                if (input)
                {
                    lock (Boxes) Boxes.Add(box.Text);
                    box.Controls.OfType<TextBox>().First().Text = answer;
                    // "Cancel" clicks the 取消 button and any other answer clicks 确定 after typing
                    // that answer into the first text box.
                    box.Controls.OfType<Button>().First(b => b.Text == (answer == "Cancel" ? "取消" : "确定")).PerformClick();
                    continue;
                }
                // The box's text comes from its private msgbox_text field.
                lock (Boxes) Boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons.First()).PerformClick();
            }
        }

        public void UI(Action action)
        {
            // Wraps the action as a function returning 0 so both overloads share the same timeout.
            UI(() => { action(); return 0; });
        }

        /// <summary>Runs on the UI thread; fails, rather than hangs, once that thread no longer answers.</summary>
        public T UI<T>(Func<T> func)
        {
            // EndInvoke is reached only after the wait succeeds, so a blocked UI thread surfaces
            // as a failed assertion after 30 seconds.
            IAsyncResult call = Main.BeginInvoke(func);
            Assert.True(call.AsyncWaitHandle.WaitOne(30000), "the UI thread does not answer");
            return (T)Main.EndInvoke(call);
        }

        public T Control<T>(Form form, string name)
        {
            // Reads designer fields, private ones included; a wrong name makes GetField return
            // null and the call throw NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        public string Text(Form form, string name)
        {
            // Goes through UI because control properties are read on the thread that owns the
            // control.
            return UI(() => Control<Control>(form, name).Text);
        }

        public void Set(Form form, string name, string text)
        {
            UI(() => { Control<Control>(form, name).Text = text; });
        }

        /// <summary>Clicks a button or menu item; answers the boxes it opens in turn; returns their texts.</summary>
        public List<string> Click(Form form, string name, params string[] boxAnswers)
        {
            // Box texts recorded before this count belong to earlier clicks and are left out of
            // the result.
            int seen;
            lock (Boxes) seen = Boxes.Count;
            lock (answers)
            {
                // Clearing first keeps answers left over from an earlier click from being used for
                // this one.
                answers.Clear();
                foreach (string a in boxAnswers) answers.Enqueue(a);
            }
            UI(() =>
            {
                object c = Control<object>(form, name);
                // Anything that is not a Button is cast to ToolStripItem, so other control types
                // throw here.
                if (c is Button) ((Button)c).PerformClick(); else ((ToolStripItem)c).PerformClick();
            });
            // Because PerformClick runs inside UI and modal boxes block it, every box shown
            // modally during the click is already recorded here.
            lock (Boxes) return Boxes.Skip(seen).ToList();
        }

        public static void WaitFor(Func<bool> condition, int ms = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // The condition is checked before the clock, so one already true passes at once;
            // otherwise it is polled every 50 ms until ms elapses.
            while (!condition())
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>Asks the stand-in directly, as a card or QR reader would, or to check its state.</summary>
        public static JObject Rpc(string method, JObject param)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                // Params is a one-element array holding param, and the id is always 1.
                JObject req = new JObject(new JProperty("jsonrpc", "2.0"), new JProperty("method", method), new JProperty("params", new JArray(param)), new JProperty("id", 1));
                // Only the "result" member is returned, cast to JObject.
                return (JObject)JObject.Parse(client.UploadString("http://127.0.0.1:61080/", req.ToString()))["result"];
            }
        }
    }
}
