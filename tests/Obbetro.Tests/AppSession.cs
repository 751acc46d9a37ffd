using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.Tests
{
    /// <summary>
    /// The running program for the tests: a UI thread with a real message loop, and one Main window
    /// opened through BackendLogin's own login button as SUPER1, against the fixture's server.
    /// </summary>
    public static class AppSession
    {
        private static readonly object Gate = new object();
        private static Form _host;
        private static Main _main;

        public static Main Start(ServerFixture server)
        {
            lock (Gate)
            {
                if (_main != null)
                    return _main;
                foreach (var setting in server.Settings)
                    Global.SettingsDictionary[setting.Key] = setting.Value;
                Global.SettingsDictionary["Host"] = "127.0.0.1:" + server.Port;
                Global.SettingsDictionary["WebSocketScheme"] = "ws";
                Global.SettingsDictionary["new_contract"] = "http://127.0.0.1:" + server.Port + "/contracts/";
                Global.SettingsDictionary["update_server"] = "127.0.0.1:" + server.Port;
                Global.SettingsDictionary["feed_port"] = "0";
                Global.SettingsDictionary["bridge"] = "FALSE";
                // The program keeps its files beside its start-up path (here the test host's): give it
                // the shipped user settings and index baskets and no workspace or layout left by an earlier run.
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Res", "Stocks"));
                foreach (var file in new[] { "userSettings.xml" }.Concat(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Res", "Stocks")).Select(f => Path.Combine("Stocks", Path.GetFileName(f)))))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Res", file), Path.Combine(Application.StartupPath, "Res", file), true);
                foreach (var folder in new[] { Application.StartupPath, Environment.CurrentDirectory })
                    foreach (var file in Directory.GetFiles(folder, "*.workspace*").Concat(Directory.GetFiles(folder, "Layout")))
                        File.Delete(file);
                StartUiThread();
                Ui(() =>
                {
                    var login = new BackendLogin();
                    login.Show();
                    login.Controls.Find("txtUserId", true)[0].Text = "SUPER1";
                    login.Controls.Find("txtPassword", true)[0].Text = "super@123";
                    ((Button)login.Controls.Find("btnLogin", true)[0]).PerformClick();
                });
                if (!WaitUntil(() => Application.OpenForms.OfType<Main>().Any(), 60000))
                    throw new InvalidOperationException("The login did not open the main window.");
                _main = Ui(() => Application.OpenForms.OfType<Main>().First());
                return _main;
            }
        }

        /// <summary>Closes the program as the user would after its lock screen's exit, so no question is left open.</summary>
        public static void Stop()
        {
            lock (Gate)
            {
                if (_main == null)
                    return;
                Ui(() =>
                {
                    _main.AppLockExit = true;
                    Application.Exit();
                });
                _main = null;
            }
        }

        public static void Ui(Action action)
        {
            Ui<object>(() => { action(); return null; });
        }

        /// <summary>
        /// Runs the function on the UI thread. A call still blocked after a minute (a message box no
        /// test answers) has its message boxes closed and fails, so one test can't hang the run.
        /// </summary>
        public static T Ui<T>(Func<T> function)
        {
            var call = _host.BeginInvoke(function);
            if (!call.AsyncWaitHandle.WaitOne(60000))
            {
                var texts = new List<string>();
                while (!call.AsyncWaitHandle.WaitOne(200) && texts.Count < 20)
                    _host.Invoke(new Action(() => Answer(texts, null)));
                throw new TimeoutException("The program's UI did not return: " + string.Join(" | ", texts));
            }
            return (T)_host.EndInvoke(call);
        }

        /// <summary>
        /// Runs the action on the UI thread while answering what it opens: a message box is answered
        /// with the button of that text (the first button when absent), a modal dialog is handed to
        /// fill (which clicks its button). The message boxes' texts are returned.
        /// </summary>
        public static List<string> Answering(Action action, string answer = "OK", Action<Form> fill = null)
        {
            var texts = new List<string>();
            var filled = new HashSet<Form>();
            var run = Task.Run(() => Ui(action));
            while (!run.Wait(100))
                Ui(() =>
                {
                    if (Answer(texts, answer))
                        return;
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name != "MessageBoxForm" && !filled.Contains(f));
                    if (dialog != null && fill != null && filled.Add(dialog))
                        fill(dialog);
                });
            run.Wait();
            return texts;
        }

        /// <summary>Answers an open message box with the button of that text (the first when absent), keeping its text.</summary>
        private static bool Answer(List<string> texts, string answer)
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null)
                return false;
            texts.Add(box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string ?? box.Text);
            (box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer) ?? box.Controls.OfType<Button>().First()).PerformClick();
            return true;
        }

        public static bool WaitUntil(Func<bool> condition, int milliseconds = 10000)
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                if (Ui(condition))
                    return true;
                Thread.Sleep(100);
            }
            return Ui(condition);
        }

        private static void StartUiThread()
        {
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                _host = new Form();
                _host.CreateControl();
                var handle = _host.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }
    }
}
