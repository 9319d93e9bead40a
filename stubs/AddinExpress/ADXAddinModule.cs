// Stand-in for Add-in Express (AddinExpress.MSO): the add-in module, its registration and the way a
// host connects it. The host program (stubs/OfficeHost) and the tests call Connect / Disconnect /
// ProcessShortcut the way Office drives the real framework.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXOfficeHostApp { ohaWord = 1, ohaExcel = 2, ohaOutlook = 4, ohaPowerPoint = 8 }

    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXSendMessage_EventHandler(object sender, ADXSendMessageEventArgs e);
    public delegate void ADXRibbonBeforeLoad_EventHandler(object sender, ADXRibbonBeforeLoadEventArgs e);
    public delegate void ADXRibbonLoaded_EventHandler(object sender, IRibbonUI ribbon);

    public class ADXSendMessageEventArgs : EventArgs
    {
        public int Message;
        public IntPtr WParam;
        public IntPtr LParam;
    }

    public class ADXRibbonBeforeLoadEventArgs : EventArgs
    {
    }

    public interface IRibbonUI
    {
    }

    public class ADXAddinModule : Component, IRibbonUI
    {
        /// <summary>Office's key for each host under HKCU\Software\Microsoft\Office.</summary>
        static readonly string[] HostNames = { "Word", "Excel", "Outlook", "PowerPoint" };

        Control messageWindow;

        public string AddinName { get; set; }
        public string Description { get; set; }
        public bool HandleShortcuts { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public object HostApplication { get; private set; }
        public ADXOfficeHostApp HostType { get; private set; }
        public static ADXAddinModule CurrentInstance { get; private set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinFinalize;
        public event ADXSendMessage_EventHandler OnSendMessage;
        public event ADXRibbonBeforeLoad_EventHandler OnRibbonBeforeLoad;
        public event ADXRibbonLoaded_EventHandler OnRibbonLoaded;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
            foreach (IComponent c in GetContainer().Components.OfType<ADXRibbonControl>().ToList())
                c.Dispose();
        }

        protected virtual void OnHostApplicationInitialized()
        {
        }

        /// <summary>The ribbons that the connected host shows.</summary>
        public ADXRibbons HostRibbons
        {
            get
            {
                switch (HostType)
                {
                    case ADXOfficeHostApp.ohaWord: return ADXRibbons.msrWord;
                    case ADXOfficeHostApp.ohaExcel: return ADXRibbons.msrExcel;
                    case ADXOfficeHostApp.ohaPowerPoint: return ADXRibbons.msrPowerPoint;
                    default: return ADXRibbons.msrOutlookExplorer | ADXRibbons.msrOutlookMailRead | ADXRibbons.msrOutlookMailCompose;
                }
            }
        }

        /// <summary>What the host does when it loads the add-in, up to OnStartupComplete.</summary>
        public void Connect(object application)
        {
            HostApplication = application;
            HostType = application is Microsoft.Office.Interop.Word._Application ? ADXOfficeHostApp.ohaWord
                : application is Microsoft.Office.Interop.Excel._Application ? ADXOfficeHostApp.ohaExcel
                : application is Microsoft.Office.Interop.PowerPoint._Application ? ADXOfficeHostApp.ohaPowerPoint
                : ADXOfficeHostApp.ohaOutlook;
            CurrentInstance = this;
            messageWindow = new Control();
            messageWindow.CreateControl();
            IntPtr handle = messageWindow.Handle;

            Run(OnHostApplicationInitialized);
            Run(() => AddinInitialize?.Invoke(this, EventArgs.Empty));
            foreach (ADXHostEvents events in GetContainer().Components.OfType<ADXHostEvents>())
                events.Attach(application);
            Run(() => OnRibbonBeforeLoad?.Invoke(this, new ADXRibbonBeforeLoadEventArgs()));
            Run(() => OnRibbonLoaded?.Invoke(this, this));
            Run(() => AddinStartupComplete?.Invoke(this, EventArgs.Empty));
            foreach (AddinExpress.OL.ADXOlFormsManager forms in GetContainer().Components.OfType<AddinExpress.OL.ADXOlFormsManager>())
                if (HostType == ADXOfficeHostApp.ohaOutlook)
                    Run(forms.CreateForms);
        }

        public void Disconnect()
        {
            Run(() => AddinFinalize?.Invoke(this, EventArgs.Empty));
            UninstallControls();
            messageWindow.Dispose();
            if (CurrentInstance == this)
                CurrentInstance = null;
        }

        /// <summary>The host passes each key; returns true when a shortcut of this host took it.</summary>
        public bool ProcessShortcut(Keys keyData)
        {
            if (!HandleShortcuts)
                return false;
            foreach (ADXKeyboardShortcut shortcut in GetContainer().Components.OfType<ADXKeyboardShortcut>())
            {
                if ((shortcut.SupportedApps & HostType) != 0 && shortcut.Keys == keyData)
                {
                    Run(shortcut.RaiseAction);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Posts the message to the thread that connected the module; OnSendMessage runs there.</summary>
        public void SendMessage(int message, IntPtr wParam, IntPtr lParam)
        {
            ADXSendMessageEventArgs e = new ADXSendMessageEventArgs { Message = message, WParam = wParam, LParam = lParam };
            messageWindow.BeginInvoke(new Action(() => Run(() => OnSendMessage?.Invoke(this, e))));
        }

        /// <summary>An add-in handler's exception is reported, not passed on to Office.</summary>
        internal static void Run(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        static string AddinsKey(int host, string progId)
        {
            return @"Software\Microsoft\Office\" + HostNames[host] + @"\Addins\" + progId;
        }

        static string ProgId(Type t)
        {
            return ((ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute))).Value;
        }

        public static void ADXRegister(Type t)
        {
            ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t);
            string clsid = t.GUID.ToString("B").ToUpperInvariant();
            for (int i = 0; i < HostNames.Length; i++)
            {
                if (((int)module.SupportedApps & (1 << i)) == 0)
                    continue;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinsKey(i, ProgId(t))))
                {
                    key.SetValue("FriendlyName", module.AddinName);
                    key.SetValue("Description", module.Description);
                    key.SetValue("LoadBehavior", 3);
                }
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + ProgId(t) + @"\CLSID"))
                key.SetValue("", clsid);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\CLSID\" + clsid + @"\InprocServer32"))
            {
                key.SetValue("Class", t.FullName);
                key.SetValue("CodeBase", new Uri(t.Assembly.Location).AbsoluteUri);
            }
            module.Dispose();
        }

        public static void ADXUnregister(Type t)
        {
            for (int i = 0; i < HostNames.Length; i++)
                Registry.CurrentUser.DeleteSubKeyTree(AddinsKey(i, ProgId(t)), false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + ProgId(t), false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\CLSID\" + t.GUID.ToString("B").ToUpperInvariant(), false);
        }
    }
}
