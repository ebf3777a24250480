using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs window code on one thread of its own, and answers the modal windows it opens so that
    /// no test waits for a person.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.WaitOne();
            }
            if (error != null)
                throw new TargetInvocationException(error);
        }

        /// <summary>
        /// Runs the action while every message box that opens is answered with answer, and every
        /// other modal window is handed to other (or cancelled); returns the message boxes' texts.
        /// </summary>
        public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK, Action<Form> other = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Exception failure = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Visible || !form.Modal || !seen.Add(form))
                            continue;
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add((string)Get(form, "msgbox_text"));
                            form.DialogResult = answer;
                        }
                        else if (other != null)
                        {
                            // Handled after this tick, so that the timer answers the windows the
                            // handler opens in turn.
                            Form dialog = form;
                            dialog.BeginInvoke((MethodInvoker)(() =>
                            {
                                try { other(dialog); }
                                catch (Exception error) { failure = error; dialog.DialogResult = DialogResult.Cancel; }
                            }));
                        }
                        else
                            form.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                action();
            }
            if (failure != null)
                throw new TargetInvocationException(failure);
            return texts;
        }

        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The web stand-in (stubs/WebSite), started once for all tests on a free port: the proxy for
    /// the vendor's site and the terminals server on localhost. The tests that use it share this
    /// collection, whose fixture ends it when they are done.
    /// </summary>
    [Xunit.CollectionDefinition("WebSite")]
    public class WebSite : Xunit.ICollectionFixture<WebSite>, IDisposable
    {
        public static readonly string Folder = Temp.NewFolder();
        public static readonly string DevicesFile = Path.Combine(Folder, "devices.txt");
        public static readonly int Port;
        static readonly Process server;

        static WebSite()
        {
            File.WriteAllText(DevicesFile, "");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebSite.exe"), Port, Folder, DevicesFile)) { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            // The code's own addresses reach the stand-in through the proxy; localhost goes direct.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port, true);
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    static class Temp
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "alnotor-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
