// Stand-in for Microsoft.Office.Interop.Outlook: one explorer over an inbox, mails with their attachments in memory, inspectors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public class _Application
    {
        readonly Explorer explorer = new Explorer();
        internal readonly List<Inspector> Inspectors = new List<Inspector>();

        internal _Application()
        {
        }

        public Explorer ActiveExplorer() => explorer;

        public Inspector ActiveInspector() => Inspectors.Count > 0 ? Inspectors[Inspectors.Count - 1] : null;

        public object ActiveWindow() => (object)ActiveInspector() ?? explorer;

        /// <summary>
        /// Always gives a MailItem, whatever ItemType asks for; Outlook creates an item of the
        /// requested type.
        /// </summary>
        public object CreateItem(OlItemType ItemType) => new MailItem(this);
    }

    public class Application : _Application
    {
    }

    public class Explorer
    {
        internal Explorer()
        {
        }

        public Selection Selection { get; private set; } = new Selection();

        public object ActiveInlineResponse { get; set; }

        public List<MailItem> Inbox { get; } = new List<MailItem>();

        public void Select(MailItem item)
        {
            Selection = new Selection(item);
            SelectionChange?.Invoke();
        }

        public event Action SelectionChange;
    }

    public class Selection : IEnumerable<object>
    {
        readonly object[] items;

        internal Selection(params object[] items)
        {
            this.items = items;
        }

        public int Count => items.Length;

        public object this[int index] => items[index - 1];

        public IEnumerator<object> GetEnumerator() => ((IEnumerable<object>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Inspector
    {
        readonly _Application application;

        internal Inspector(_Application application, object item)
        {
            this.application = application;
            CurrentItem = item;
        }

        public object CurrentItem { get; }

        /// <summary>
        /// Takes no save mode, unlike Outlook's Inspector.Close, and only drops the inspector from
        /// the list.
        /// </summary>
        public void Close() => application.Inspectors.Remove(this);
    }

    public class MailItem
    {
        readonly _Application application;

        internal MailItem(_Application application)
        {
            this.application = application;
        }

        public string Subject { get; set; } = "";

        public Attachments Attachments { get; } = new Attachments();

        public void Display() => application.Inspectors.Add(new Inspector(application, this));

        /// <summary>
        /// Only the subject carries over, with a fixed "AW: " prefix; recipients and body do not,
        /// unlike Outlook's Reply.
        /// </summary>
        public MailItem Reply() => new MailItem(application) { Subject = "AW: " + Subject };
    }

    public class Attachments : IEnumerable<Attachment>
    {
        readonly List<Attachment> items = new List<Attachment>();

        internal Attachments()
        {
        }

        public int Count => items.Count;

        public Attachment this[int index] => items[index - 1];

        // Outlook copies the file in at once.
        public Attachment Add(object Source)
        {
            string file = (string)Source;
            Attachment attachment = new Attachment(Path.GetFileName(file), File.ReadAllBytes(file));
            items.Add(attachment);
            return attachment;
        }

        public IEnumerator<Attachment> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Attachment
    {
        readonly byte[] data;

        internal Attachment(string fileName, byte[] data)
        {
            FileName = fileName;
            this.data = data;
        }

        public string FileName { get; }

        public void SaveAsFile(string Path) => File.WriteAllBytes(Path, data);
    }
}
