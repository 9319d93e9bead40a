// Stand-in for Add-in Express task panes (AddinExpress.WD, .XL, .PP) and Outlook forms
// (AddinExpress.OL): a manager makes one pane per host window from TaskPaneClassName in the
// module's assembly, once ADXBeforeTaskPaneInstanceCreate lets it. A pane is a window of its own.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace AddinExpress.MSO
{
    public abstract class ADXTaskPanesManager : Component
    {
        protected ADXTaskPanesManager(IContainer container)
        {
            container.Add(this);
            Items = new ADXTaskPanesCollection(this);
        }

        internal ADXAddinModule Owner { get; private set; }
        public ADXTaskPanesCollection Items { get; private set; }

        public void SetOwner(ADXAddinModule owner)
        {
            Owner = owner;
        }

        /// <summary>Raises ADXBeforeTaskPaneInstanceCreate; true when the pane may be made.</summary>
        internal abstract bool AllowCreate();

        protected bool Allow<T>(Action<T> raise) where T : CancelEventArgs, new()
        {
            T e = new T();
            ADXAddinModule.Run(() => raise(e));
            return !e.Cancel;
        }

        /// <summary>The frame of the host's active document window, or zero.</summary>
        internal IntPtr ActiveFrame()
        {
            object app = Owner.HostApplication;
            if (app is Word._Application)
                return new IntPtr(((Word._Application)app).ActiveWindow?.Hwnd ?? 0);
            if (app is Excel._Application)
                return new IntPtr(((Excel._Application)app).ActiveWindow?.Hwnd ?? 0);
            if (app is PowerPoint._Application && ((PowerPoint._Application)app).Windows.Count > 0)
                return new IntPtr(((PowerPoint._Application)app).ActiveWindow.HWND);
            return IntPtr.Zero;
        }
    }

    public class ADXTaskPanesCollection : Collection<ADXTaskPanesCollectionItem>
    {
        readonly ADXTaskPanesManager manager;

        internal ADXTaskPanesCollection(ADXTaskPanesManager manager)
        {
            this.manager = manager;
        }

        protected override void InsertItem(int index, ADXTaskPanesCollectionItem item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }

    public abstract class ADXTaskPanesCollectionItem : Component
    {
        readonly Dictionary<IntPtr, Form> panes = new Dictionary<IntPtr, Form>();

        protected ADXTaskPanesCollectionItem(IContainer container)
        {
            container.Add(this);
        }

        internal ADXTaskPanesManager Manager { get; set; }
        public bool AlwaysShowHeader { get; set; }
        public string TaskPaneClassName { get; set; }

        /// <summary>The pane of the active host window, or null.</summary>
        public Form TaskPaneInstance
        {
            get { return GetTaskPaneInstance(Manager.ActiveFrame()); }
        }

        /// <summary>The pane of the host window whose frame is handle, or null.</summary>
        public Form GetTaskPaneInstance(IntPtr handle)
        {
            Form pane;
            return panes.TryGetValue(handle, out pane) && !pane.IsDisposed ? pane : null;
        }

        /// <summary>Makes the pane of the active host window, unless the manager's event cancels it.</summary>
        public Form CreateTaskPaneInstance()
        {
            IntPtr frame = Manager.ActiveFrame();
            if (frame == IntPtr.Zero || !Manager.AllowCreate())
                return null;
            Form pane = (Form)Activator.CreateInstance(Manager.Owner.GetType().Assembly.GetType(TaskPaneClassName, true));
            panes[frame] = pane;
            return pane;
        }
    }
}

namespace AddinExpress.WD
{
    public enum ADXWordTaskPanePosition { Left, Right, Top, Bottom }

    public class ADXBeforeTaskPaneInstanceCreateEventArgs : CancelEventArgs
    {
    }

    public delegate void ADXBeforeTaskPaneInstanceCreateEventHandler(object sender, ADXBeforeTaskPaneInstanceCreateEventArgs e);

    public class ADXWordTaskPane : Form
    {
    }

    public class ADXWordTaskPanesManager : ADXTaskPanesManager
    {
        public ADXWordTaskPanesManager(IContainer container) : base(container) { }

        public event ADXBeforeTaskPaneInstanceCreateEventHandler ADXBeforeTaskPaneInstanceCreate;

        internal override bool AllowCreate()
        {
            return Allow<ADXBeforeTaskPaneInstanceCreateEventArgs>(e => ADXBeforeTaskPaneInstanceCreate?.Invoke(this, e));
        }
    }

    public class ADXWordTaskPanesCollectionItem : ADXTaskPanesCollectionItem
    {
        public ADXWordTaskPanesCollectionItem(IContainer container) : base(container) { }

        public ADXWordTaskPanePosition Position { get; set; }
    }
}

namespace AddinExpress.XL
{
    public enum ADXExcelTaskPanePosition { Left, Right, Top, Bottom }

    public class ADXBeforeTaskPaneInstanceCreateEventArgs : CancelEventArgs
    {
    }

    public delegate void ADXBeforeTaskPaneInstanceCreateEventHandler(object sender, ADXBeforeTaskPaneInstanceCreateEventArgs e);

    public class ADXExcelTaskPane : Form
    {
    }

    public class ADXExcelTaskPanesManager : ADXTaskPanesManager
    {
        public ADXExcelTaskPanesManager(IContainer container) : base(container) { }

        public event ADXBeforeTaskPaneInstanceCreateEventHandler ADXBeforeTaskPaneInstanceCreate;

        internal override bool AllowCreate()
        {
            return Allow<ADXBeforeTaskPaneInstanceCreateEventArgs>(e => ADXBeforeTaskPaneInstanceCreate?.Invoke(this, e));
        }
    }

    public class ADXExcelTaskPanesCollectionItem : ADXTaskPanesCollectionItem
    {
        public ADXExcelTaskPanesCollectionItem(IContainer container) : base(container) { }

        public ADXExcelTaskPanePosition Position { get; set; }
    }
}

namespace AddinExpress.PP
{
    public enum ADXPowerPointTaskPanePosition { Left, Right, Top, Bottom }

    public class ADXBeforeTaskPaneInstanceCreateEventArgs : CancelEventArgs
    {
    }

    public delegate void ADXBeforeTaskPaneInstanceCreateEventHandler(object sender, ADXBeforeTaskPaneInstanceCreateEventArgs e);

    public class ADXPowerPointTaskPane : Form
    {
    }

    public class ADXPowerPointTaskPanesManager : ADXTaskPanesManager
    {
        public ADXPowerPointTaskPanesManager(IContainer container) : base(container) { }

        public event ADXBeforeTaskPaneInstanceCreateEventHandler ADXBeforeTaskPaneInstanceCreate;

        internal override bool AllowCreate()
        {
            return Allow<ADXBeforeTaskPaneInstanceCreateEventArgs>(e => ADXBeforeTaskPaneInstanceCreate?.Invoke(this, e));
        }
    }

    public class ADXPowerPointTaskPanesCollectionItem : ADXTaskPanesCollectionItem
    {
        public ADXPowerPointTaskPanesCollectionItem(IContainer container) : base(container) { }

        public ADXPowerPointTaskPanePosition Position { get; set; }
    }
}

namespace AddinExpress.OL
{
    [Flags]
    public enum ADXOlExplorerAllowedDropRegions { TopNavigationPane = 1, BottomNavigationPane = 2, TopTodoBar = 4, BottomTodoBar = 8 }

    [Flags]
    public enum ADXOlExplorerItemTypes { olMailItem = 1, olContactItem = 2 }

    public enum ADXOlExplorerLayout { Unknown, TopNavigationPane }

    public class BeforeFormInstanceCreateEventArgs : CancelEventArgs
    {
    }

    public class ADXOlForm : Form
    {
    }

    public class ADXOlFormsCollectionItem : Component
    {
        public ADXOlFormsCollectionItem(IContainer container)
        {
            container.Add(this);
        }

        public bool AlwaysShowHeader { get; set; }
        public ADXOlExplorerAllowedDropRegions ExplorerAllowedDropRegions { get; set; }
        public ADXOlExplorerItemTypes ExplorerItemTypes { get; set; }
        public ADXOlExplorerLayout ExplorerLayout { get; set; }
        public string FormClassName { get; set; }
    }

    public class ADXOlFormsManager : Component
    {
        public delegate void BeforeFormInstanceCreate_EventHandler(object sender, BeforeFormInstanceCreateEventArgs e);

        ADXAddinModule owner;

        public ADXOlFormsManager(IContainer container)
        {
            container.Add(this);
            Items = new List<ADXOlFormsCollectionItem>();
        }

        public List<ADXOlFormsCollectionItem> Items { get; private set; }
        public event BeforeFormInstanceCreate_EventHandler ADXBeforeFormInstanceCreate;

        public void SetOwner(ADXAddinModule owner)
        {
            this.owner = owner;
        }

        /// <summary>Shows each item's form in the explorer, once ADXBeforeFormInstanceCreate lets it.</summary>
        internal void CreateForms()
        {
            foreach (ADXOlFormsCollectionItem item in Items)
            {
                BeforeFormInstanceCreateEventArgs e = new BeforeFormInstanceCreateEventArgs();
                ADXBeforeFormInstanceCreate?.Invoke(this, e);
                if (!e.Cancel)
                    ((Form)Activator.CreateInstance(owner.GetType().Assembly.GetType(item.FormClassName, true))).Show();
            }
        }
    }
}
