// Stand-in for Add-in Express (AddinExpress.MSO): ribbon and backstage controls, keyboard shortcuts
// and the host application events. Controls keep their properties and raise their events when the
// host program clicks them (Click, Open).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXRibbons { msrWord = 1, msrExcel = 2, msrPowerPoint = 4, msrOutlookMailRead = 8, msrOutlookMailCompose = 16, msrOutlookExplorer = 32 }

    public enum ADXRibbonXControlSize { Regular, Large }

    public enum ADXBackstageAllowedTaskSizes { LargeMediumSmall, MediumSmall }

    public interface IRibbonControl
    {
    }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonOnClick_EventHandler(object sender, IRibbonControl control);
    public delegate void ADXRibbonCreateMenu_EventHandler(object sender, ADXRibbonCreateMenuEventArgs e);
    public delegate void ADXAction_EventHandler(object sender);
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);

    public class ADXRibbonCreateMenuEventArgs : EventArgs
    {
    }

    public class ADXRibbonControl : Component, IRibbonControl
    {
        public ADXRibbonControl()
        {
            Visible = true;
            Enabled = true;
            Controls = new List<ADXRibbonControl>();
        }

        public ADXRibbonControl(IContainer container) : this()
        {
            container.Add(this);
        }

        public string Caption { get; set; }
        public string Id { get; set; }
        public string Description { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public List<ADXRibbonControl> Controls { get; private set; }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton() { }
        public ADXRibbonButton(IContainer container) : base(container) { }

        public string KeyTip { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;

        public void Click()
        {
            ADXAddinModule.Run(() => OnClick?.Invoke(this, this, false));
        }
    }

    public class ADXRibbonMenu : ADXRibbonControl
    {
        public ADXRibbonMenu(IContainer container) : base(container) { }

        public bool Dynamic { get; set; }
        public event ADXRibbonCreateMenu_EventHandler OnCreate;

        /// <summary>The host opens the menu; a dynamic one is built anew each time.</summary>
        public List<ADXRibbonControl> Open()
        {
            if (Dynamic)
                ADXAddinModule.Run(() => OnCreate?.Invoke(this, new ADXRibbonCreateMenuEventArgs()));
            return Controls;
        }
    }

    public class ADXBackstageView : ADXRibbonControl
    {
        public ADXBackstageView(IContainer container) : base(container) { }
    }

    public class ADXBackstageTab : ADXRibbonControl
    {
        public ADXBackstageTab(IContainer container) : base(container) { FirstColumn = new List<ADXRibbonControl>(); }

        public string IdMso { get; set; }
        public List<ADXRibbonControl> FirstColumn { get; private set; }
    }

    public class ADXBackstageTaskFormGroup : ADXRibbonControl
    {
        public ADXBackstageTaskFormGroup(IContainer container) : base(container) { }

        public string IdMso { get; set; }
        public ADXBackstageAllowedTaskSizes AllowedTaskSizes { get; set; }
    }

    public class ADXBackstageTaskFormGroupCategory : ADXRibbonControl
    {
        public ADXBackstageTaskFormGroupCategory(IContainer container) : base(container) { }

        public string IdMso { get; set; }
    }

    public class ADXBackstageTaskFormGroupTask : ADXRibbonControl
    {
        public ADXBackstageTaskFormGroupTask(IContainer container) : base(container) { }

        public string InsertAfterIdMso { get; set; }
    }

    public class ADXBackstageGroup : ADXRibbonControl
    {
        public ADXBackstageGroup(IContainer container) : base(container) { PrimaryItem = new List<ADXRibbonControl>(); }

        public string HelperText { get; set; }
        public List<ADXRibbonControl> PrimaryItem { get; private set; }
    }

    public class ADXBackstageRegularButton : ADXRibbonControl
    {
        public ADXBackstageRegularButton(IContainer container) : base(container) { }

        public bool IsDefinitive { get; set; }
        public event ADXRibbonOnClick_EventHandler OnClick;

        public void Click()
        {
            ADXAddinModule.Run(() => OnClick?.Invoke(this, this));
        }
    }

    public class ADXKeyboardShortcut : Component
    {
        public ADXKeyboardShortcut(IContainer container)
        {
            container.Add(this);
        }

        public string ShortcutText { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public event ADXAction_EventHandler Action;

        /// <summary>ShortcutText such as "Ctrl+Alt+O" as WinForms key data.</summary>
        internal Keys Keys
        {
            get
            {
                return ShortcutText.Split('+').Select(k => k == "Ctrl" ? Keys.Control : (Keys)Enum.Parse(typeof(Keys), k)).Aggregate((a, b) => a | b);
            }
        }

        internal void RaiseAction()
        {
            Action?.Invoke(this);
        }
    }

    /// <summary>Application events of one host, joined to the host application on connect.</summary>
    public abstract class ADXHostEvents : Component
    {
        protected ADXHostEvents(IContainer container)
        {
            container.Add(this);
        }

        internal abstract void Attach(object application);

        protected void Raise(ADXHostActiveObject_EventHandler handler, object hostObj)
        {
            ADXAddinModule.Run(() => handler?.Invoke(this, hostObj));
        }
    }

    public class ADXWordAppEvents : ADXHostEvents
    {
        public ADXWordAppEvents(IContainer container) : base(container) { }

        public event EventHandler DocumentChange;
        public event ADXHostActiveObject_EventHandler DocumentOpen;

        internal override void Attach(object application)
        {
            Word._Application app = application as Word._Application;
            if (app == null)
                return;
            app.DocumentOpen += doc => Raise(DocumentOpen, doc);
            app.DocumentChange += () => ADXAddinModule.Run(() => DocumentChange?.Invoke(this, EventArgs.Empty));
        }
    }

    public class ADXExcelAppEvents : ADXHostEvents
    {
        public ADXExcelAppEvents(IContainer container) : base(container) { }

        public event ADXHostActiveObject_EventHandler WorkbookOpen;

        internal override void Attach(object application)
        {
            Excel._Application app = application as Excel._Application;
            if (app != null)
                app.WorkbookOpen += book => Raise(WorkbookOpen, book);
        }
    }

    public class ADXPowerPointAppEvents : ADXHostEvents
    {
        public ADXPowerPointAppEvents(IContainer container) : base(container) { }

        public event ADXHostActiveObject_EventHandler AfterPresentationOpen;

        internal override void Attach(object application)
        {
            PowerPoint._Application app = application as PowerPoint._Application;
            if (app != null)
                app.AfterPresentationOpen += presentation => Raise(AfterPresentationOpen, presentation);
        }
    }

    public class ADXOutlookAppEvents : ADXHostEvents
    {
        public ADXOutlookAppEvents(IContainer container) : base(container) { }

        public event ADXOlExplorer_EventHandler ExplorerSelectionChange;

        internal override void Attach(object application)
        {
            Outlook._Application app = application as Outlook._Application;
            if (app == null)
                return;
            Outlook.Explorer explorer = app.ActiveExplorer();
            explorer.SelectionChange += () => ADXAddinModule.Run(() => ExplorerSelectionChange?.Invoke(this, explorer));
        }
    }
}
