// Stand-in for the Office host programs (Word, Excel, PowerPoint, Outlook) and for regasm:
//   OfficeHost.exe --register|--unregister <add-in dll>
//   OfficeHost.exe word|excel|powerpoint|outlook [file or URL ...]
// It creates the host's application stand-in, loads the add-ins registered for that host, opens
// the given files and shows one window: the add-ins' ribbon tab, a "Datei" menu, the documents.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OfficeHost
{
    public static class Host
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 2 && (args[0] == "--register" || args[0] == "--unregister"))
            {
                Register(args[1], args[0] == "--register");
                return 0;
            }
            if (args.Length == 0)
            {
                Console.Error.WriteLine("OfficeHost.exe --register|--unregister <add-in dll> | word|excel|powerpoint|outlook [file or URL ...]");
                return 2;
            }
            object app = CreateApplication(args[0]);
            List<ADXAddinModule> addins = LoadAddins(args[0], app);
            Application.Run(new HostWindow(args[0], app, addins, args.Skip(1)));
            return 0;
        }

        /// <summary>Calls the assembly's COM register (unregister) functions, as regasm does.</summary>
        public static void Register(string assemblyPath, bool register)
        {
            Type attribute = register ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
            foreach (Type type in Assembly.LoadFrom(assemblyPath).GetTypes())
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (method.IsDefined(attribute, false))
                        method.Invoke(null, new object[] { type });
        }

        public static object CreateApplication(string host)
        {
            switch (host)
            {
                case "word": return new Word.Application();
                case "excel": return new Excel.Application();
                case "powerpoint": return new PowerPoint.Application();
                case "outlook": return new Outlook.Application();
                default: throw new ArgumentException("unknown host: " + host);
            }
        }

        /// <summary>Loads and connects the add-ins registered for the host, as Office does at start.</summary>
        public static List<ADXAddinModule> LoadAddins(string host, object app)
        {
            List<ADXAddinModule> addins = new List<ADXAddinModule>();
            string hostName = host == "powerpoint" ? "PowerPoint" : char.ToUpper(host[0]) + host.Substring(1);
            // Only the current user's Addins key is read; Office also reads the machine-wide key
            // under HKEY_LOCAL_MACHINE.
            using (RegistryKey list = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + hostName + @"\Addins"))
            {
                foreach (string progId in list == null ? new string[0] : list.GetSubKeyNames())
                {
                    using (RegistryKey addin = list.OpenSubKey(progId))
                    {
                        // Only a LoadBehavior of exactly 3 loads here; Office also honours other
                        // values, such as loading on demand.
                        if (!(addin.GetValue("LoadBehavior") is int) || (int)addin.GetValue("LoadBehavior") != 3)
                            continue;
                    }
                    string clsid;
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + progId + @"\CLSID"))
                        clsid = (string)key.GetValue("");
                    using (RegistryKey server = Registry.CurrentUser.OpenSubKey(@"Software\Classes\CLSID\" + clsid + @"\InprocServer32"))
                    {
                        // The add-in assembly is loaded straight from the CodeBase path into this
                        // process, not through COM activation as in Office.
                        Assembly assembly = Assembly.LoadFrom(new Uri((string)server.GetValue("CodeBase")).LocalPath);
                        ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(assembly.GetType((string)server.GetValue("Class"), true));
                        module.Connect(app);
                        addins.Add(module);
                    }
                }
            }
            return addins;
        }
    }

    /// <summary>The host's one window: ribbon tab, "Datei" menu and the open documents.</summary>
    public class HostWindow : Form
    {
        readonly string host;
        readonly object app;
        readonly List<ADXAddinModule> addins;
        readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 96 };
        readonly ListBox documents = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        readonly Dictionary<Button, ADXRibbonControl> buttons = new Dictionary<Button, ADXRibbonControl>();
        readonly Timer refresh = new Timer { Interval = 500 };

        public HostWindow(string host, object app, List<ADXAddinModule> addins, IEnumerable<string> files)
        {
            this.host = host;
            this.app = app;
            this.addins = addins;
            Text = "OfficeHost - " + host;
            Size = new Size(760, 480);
            KeyPreview = true;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("Datei");
            file.DropDownItems.Add(host == "outlook" ? "Neue eMail" : "Neu", null, (s, e) => NewDocument());
            file.DropDownItems.Add("Schließen", null, (s, e) => CloseDocument());
            if (host == "outlook")
                file.DropDownItems.Add("Antworten", null, (s, e) => Reply());
            foreach (ADXAddinModule addin in addins)
            {
                ADXAddinModule module = addin;
                foreach (ADXBackstageRegularButton button in module.GetContainer().Components.OfType<ADXBackstageRegularButton>())
                    if ((button.Ribbons & module.HostRibbons) != 0)
                        file.DropDownItems.Add("QUATETRA Intranet: " + button.Caption, null, (s, e) => { button.Click(); UpdateView(); });
                foreach (ADXRibbonTab tab in module.GetContainer().Components.OfType<ADXRibbonTab>())
                    if ((tab.Ribbons & module.HostRibbons) != 0)
                        AddTab(module, tab);
            }
            menu.Items.Add(file);

            Controls.Add(documents);
            Controls.Add(ribbon);
            Controls.Add(menu);
            MainMenuStrip = menu;
            documents.SelectedIndexChanged += (s, e) => ActivateEntry(documents.SelectedItem as DocumentEntry);

            if (host == "outlook")
                ReceiveMail(files.ToArray());
            else
                foreach (string f in files)
                    Open(f);

            refresh.Tick += (s, e) => UpdateView();
            refresh.Start();
            UpdateView();
        }

        void AddTab(ADXAddinModule module, ADXRibbonTab tab)
        {
            ribbon.Controls.Add(new Label { Text = tab.Caption, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            foreach (ADXRibbonControl group in tab.Controls.Where(g => (g.Ribbons & module.HostRibbons) != 0))
            {
                GroupBox box = new GroupBox { Text = group.Caption, Height = 80 };
                FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (ADXRibbonControl control in group.Controls.Where(c => (c.Ribbons & module.HostRibbons) != 0))
                {
                    Button button = new Button { Text = control.Caption, AutoSize = true };
                    button.Click += (s, e) => ClickControl(button, control);
                    buttons[button] = control;
                    row.Controls.Add(button);
                }
                box.Width = row.PreferredSize.Width + 12;
                box.Controls.Add(row);
                ribbon.Controls.Add(box);
            }
        }

        void ClickControl(Button button, ADXRibbonControl control)
        {
            if (control is ADXRibbonMenu)
            {
                ContextMenuStrip list = new ContextMenuStrip();
                foreach (ADXRibbonButton item in ((ADXRibbonMenu)control).Open().OfType<ADXRibbonButton>().Where(b => b.Visible))
                    list.Items.Add(item.Caption, null, (s, e) => { item.Click(); UpdateView(); }).ToolTipText = item.Description;
                list.Show(button, 0, button.Height);
            }
            else
            {
                ((ADXRibbonButton)control).Click();
            }
            UpdateView();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            foreach (ADXAddinModule addin in addins)
                e.Handled |= addin.ProcessShortcut(e.KeyData);
            base.OnKeyDown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            refresh.Stop();
            foreach (ADXAddinModule addin in addins)
                addin.Disconnect();
            base.OnFormClosed(e);
        }

        class DocumentEntry
        {
            public object Item;
            public string Text;

            public override string ToString()
            {
                return Text;
            }
        }

        static string Pictures(IEnumerable<string> names)
        {
            return names.Any() ? "   Bilder: " + string.Join(", ", names) : "";
        }

        static string Attachments(Outlook.MailItem mail)
        {
            return mail.Attachments.Count > 0 ? "   Anhänge: " + string.Join(", ", mail.Attachments.Select(a => a.FileName)) : "";
        }

        /// <summary>The open documents with their pictures (Outlook: mails with their attachments).</summary>
        IEnumerable<DocumentEntry> Entries()
        {
            if (app is Word._Application)
                return ((Word._Application)app).Documents.Select(d => new DocumentEntry { Item = d, Text = d.FullName + Pictures(d.InlineShapes) });
            if (app is Excel._Application)
                return ((Excel._Application)app).Workbooks.Select(b => new DocumentEntry { Item = b, Text = b.FullName + Pictures(b.ActiveSheet.Shapes) });
            if (app is PowerPoint._Application)
                return ((PowerPoint._Application)app).Presentations.Select(p => new DocumentEntry { Item = p, Text = p.FullName + Pictures(p.Slides.SelectMany(s => s.Shapes)) });
            Outlook._Application outlook = (Outlook._Application)app;
            Outlook.Explorer explorer = outlook.ActiveExplorer();
            List<DocumentEntry> entries = explorer.Inbox.Select(m => new DocumentEntry { Item = m, Text = "Posteingang: " + m.Subject + Attachments(m) }).ToList();
            Outlook.MailItem reply = explorer.ActiveInlineResponse as Outlook.MailItem;
            if (reply != null)
                entries.Add(new DocumentEntry { Item = reply, Text = "Antwort: " + reply.Subject + Attachments(reply) });
            Outlook.Inspector inspector = outlook.ActiveInspector();
            if (inspector != null)
                entries.Add(new DocumentEntry { Item = inspector, Text = "Neue eMail: " + ((Outlook.MailItem)inspector.CurrentItem).Subject + Attachments((Outlook.MailItem)inspector.CurrentItem) });
            return entries;
        }

        void UpdateView()
        {
            foreach (KeyValuePair<Button, ADXRibbonControl> pair in buttons)
                pair.Key.Enabled = pair.Value.Enabled;
            string[] texts = Entries().Select(e => e.Text).ToArray();
            if (!texts.SequenceEqual(documents.Items.Cast<DocumentEntry>().Select(e => e.Text)))
            {
                documents.Items.Clear();
                documents.Items.AddRange(Entries().ToArray());
            }
        }

        void ActivateEntry(DocumentEntry entry)
        {
            object item = entry == null ? null : entry.Item;
            if (item is Word.Document)
                ((Word.Document)item).Activate();
            else if (item is Excel.Workbook)
                ((Excel.Workbook)item).Activate();
            else if (item is PowerPoint.Presentation)
                ((PowerPoint.Presentation)item).Windows[1].Activate();
            else if (item is Outlook.MailItem && ((Outlook._Application)app).ActiveExplorer().Inbox.Contains(item))
                ((Outlook._Application)app).ActiveExplorer().Select((Outlook.MailItem)item);
        }

        void Open(string file)
        {
            try
            {
                if (app is Word._Application)
                    ((Word._Application)app).Documents.Open(file);
                else if (app is Excel._Application)
                    ((Excel._Application)app).Workbooks.Open(file);
                else
                    ((PowerPoint._Application)app).Presentations.Open(file);
            }
            catch (Exception e)
            {
                MessageBox.Show(file + ": " + e.Message, Text);
            }
        }

        void NewDocument()
        {
            if (app is Word._Application)
                ((Word._Application)app).Documents.Add();
            else if (app is Excel._Application)
                ((Excel._Application)app).Workbooks.Add();
            else if (app is PowerPoint._Application)
                ((PowerPoint._Application)app).Presentations.Add();
            else
                ((Outlook.MailItem)((Outlook._Application)app).CreateItem(Outlook.OlItemType.olMailItem)).Display();
            UpdateView();
        }

        void CloseDocument()
        {
            if (app is Word._Application && ((Word._Application)app).Documents.Count > 0)
                ((Word._Application)app).ActiveDocument.Close();
            else if (app is Excel._Application && ((Excel._Application)app).ActiveWorkbook != null)
                ((Excel._Application)app).ActiveWorkbook.Close();
            else if (app is PowerPoint._Application && ((PowerPoint._Application)app).Presentations.Count > 0)
                ((PowerPoint._Application)app).ActivePresentation.Close();
            else if (app is Outlook._Application && ((Outlook._Application)app).ActiveInspector() != null)
                ((Outlook._Application)app).ActiveInspector().Close();
            UpdateView();
        }

        /// <summary>Starts an inline reply to the selected mail.</summary>
        void Reply()
        {
            Outlook.Explorer explorer = ((Outlook._Application)app).ActiveExplorer();
            if (explorer.Selection.Count > 0)
                explorer.ActiveInlineResponse = ((Outlook.MailItem)explorer.Selection[1]).Reply();
            UpdateView();
        }

        /// <summary>Outlook's inbox: a mail with the given files attached and one without.</summary>
        void ReceiveMail(string[] files)
        {
            Outlook.Explorer explorer = ((Outlook._Application)app).ActiveExplorer();
            Outlook.MailItem mail = (Outlook.MailItem)((Outlook._Application)app).CreateItem(Outlook.OlItemType.olMailItem);
            mail.Subject = "Unterlagen";
            foreach (string f in files)
                mail.Attachments.Add(Path.GetFullPath(f));
            Outlook.MailItem plain = (Outlook.MailItem)((Outlook._Application)app).CreateItem(Outlook.OlItemType.olMailItem);
            plain.Subject = "Ohne Anhang";
            explorer.Inbox.Add(mail);
            explorer.Inbox.Add(plain);
        }
    }
}
