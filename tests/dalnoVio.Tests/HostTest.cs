using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;

namespace dalnoVio.Tests
{
    /// <summary>
    /// The intranet stand-in (Apache httpd), started once for all tests.
    /// </summary>
    public sealed class Intranet : IDisposable
    {
        public readonly string Data;
        public readonly string Address;

        public Intranet()
        {
            int port = 18000 + Process.GetCurrentProcess().Id % 1000;
            Address = "http://127.0.0.1:" + port;
            Data = Path.Combine(Path.GetTempPath(), "intranet-" + port);
            if (Directory.Exists(Data))
                Directory.Delete(Data, true);
            Script("start.sh", port + " " + Data);
        }

        public string Documents
        {
            get { return Path.Combine(Data, "webdav"); }
        }

        public string[] AccessLog
        {
            get { return File.ReadAllLines(Path.Combine(Data, "run", "access.log")); }
        }

        public void Dispose()
        {
            Script("stop.sh", Data);
        }

        static void Script(string name, string arguments)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "intranet", name);
            using (Process p = Process.Start(new ProcessStartInfo("bash", script + " " + arguments) { UseShellExecute = false }))
                p.WaitForExit();
        }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<Intranet>
    {
    }

    /// <summary>
    /// A test drives the add-in as its host does: registered, loaded into a host application
    /// stand-in, its controls clicked, its dialogs answered as a user would.
    /// </summary>
    [Collection("host")]
    public abstract class HostTest : IDisposable
    {
        protected const string SettingsKey = @"Software\QUATETRA\Office Integration";
        protected readonly Intranet intranet;
        protected AddinModule module;
        protected object app;

        protected HostTest(Intranet intranet)
        {
            this.intranet = intranet;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                foreach (string name in key.GetValueNames())
                    key.DeleteValue(name);
        }

        protected static string AddinPath
        {
            get { return typeof(AddinModule).Assembly.Location; }
        }

        protected void Configure(string address, bool ntlm = false)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                key.SetValue("Host", address);
                key.SetValue("UseNTLM", ntlm.ToString());
            }
        }

        /// <summary>
        /// A setting as stored. The key is opened writable: Mono mixes up read-only keys that two
        /// threads hold at once, and the add-in's worker thread holds read-only ones.
        /// </summary>
        protected string Setting(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey, true))
                return key == null ? null : key.GetValue(name) as string;
        }

        /// <summary>
        /// Starts the host with the add-in registered and loaded, as OfficeHost does.
        /// </summary>
        protected AddinModule Start(string host)
        {
            OfficeHost.Host.Register(AddinPath, true);
            app = OfficeHost.Host.CreateApplication(host);
            module = (AddinModule)OfficeHost.Host.LoadAddins(host, app).Single();
            Pump();
            return module;
        }

        public virtual void Dispose()
        {
            Pump();
            if (module != null)
                module.Disconnect();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        /// <summary>
        /// Lets the posted messages run, until the condition holds or the time is up.
        /// </summary>
        protected static void Pump(Func<bool> until = null, int seconds = 5)
        {
            DateTime end = DateTime.Now.AddSeconds(until == null ? 0.3 : seconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            while (DateTime.Now < end && (until == null || !until()));
        }

        /// <summary>
        /// Answers the next dialog of type T when it shows.
        /// </summary>
        protected static void Answer<T>(Action<T> answer, string typeName = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes the next message box and hands its text to the list.
        /// </summary>
        protected static void AnswerMessage(List<string> messages)
        {
            Answer<Form>(form =>
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                messages.Add((string)text.GetValue(form));
                form.Close();
            }, "MessageBoxForm");
        }

        /// <summary>
        /// Answers the next file picker: each entry (a folder as "[name]", null for none) is
        /// selected and OK pressed; a picker still open then is cancelled.
        /// </summary>
        protected static void Choose(params string[] entries)
        {
            Answer<FileFinder>(finder =>
            {
                ListBox list = Field<ListBox>(finder, "lstEntries");
                foreach (string entry in entries)
                {
                    list.SelectedItem = list.Items.Cast<object>().FirstOrDefault(i => i.ToString() == entry);
                    Field<Button>(finder, "btnOK").PerformClick();
                }
                if (finder.DialogResult == DialogResult.None)
                    finder.Close();
            });
        }

        /// <summary>
        /// The visible info panes, each as its shown texts.
        /// </summary>
        protected static string[] Panes
        {
            get { return Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name.StartsWith("InfoPanel")).Select(f => string.Join("|", f.Controls[0].Controls.Cast<Control>().Select(c => c.Text))).ToArray(); }
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        protected ADXRibbonControl Control(string caption)
        {
            return module.GetContainer().Components.OfType<ADXRibbonControl>().Single(c => c.Caption == caption);
        }
    }
}
