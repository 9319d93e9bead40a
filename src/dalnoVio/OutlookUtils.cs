using System;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace dalnoVio
{
    /// <summary>
    /// Fetches Outlook objects, hands them to the caller and releases what was fetched here.
    /// </summary>
    internal static class OutlookUtils
    {
        /// <summary>
        /// The explorer's selection and its first item, when anything is selected.
        /// </summary>
        public static void GetSelectionItem(Outlook.Explorer explorer, Action<Outlook.Selection, object> action)
        {
            Outlook.Selection selection = explorer.Selection;
            if (selection.Count > 0)
            {
                object item = selection[1];
                action(selection, item);
                Utils.ReleaseComObject(item);
            }
            Utils.ReleaseComObject(selection);
        }

        /// <summary>
        /// The explorer's first selected item, or null; the caller releases it.
        /// </summary>
        public static object GetSelectionItem(Outlook.Explorer explorer)
        {
            object item = null;
            Outlook.Selection selection = explorer.Selection;
            if (selection.Count > 0)
                item = selection[1];
            Utils.ReleaseComObject(selection);
            return item;
        }

        /// <summary>
        /// The attachments of a mail; other items have none to give.
        /// </summary>
        public static void GetAttachments(object item, Action<Outlook.Attachments> action)
        {
            Outlook.MailItem mail = item as Outlook.MailItem;
            if (mail != null)
            {
                Outlook.Attachments attachments = mail.Attachments;
                action(attachments);
                Utils.ReleaseComObject(attachments);
            }
        }

        /// <summary>
        /// The mail of the open inspector, or null; the caller releases it.
        /// </summary>
        public static Outlook.MailItem GetActiveInspectorItem(Outlook._Application app)
        {
            Outlook.Inspector inspector = app.ActiveInspector();
            if (inspector == null)
                return null;
            Outlook.MailItem item = GetCurrentItem(inspector) as Outlook.MailItem;
            Utils.ReleaseComObject(inspector);
            return item;
        }

        /// <summary>
        /// The reply being written inline in the explorer, or null; the caller releases it.
        /// </summary>
        public static Outlook.MailItem GetInlineResponseItem(Outlook._Application app)
        {
            Outlook.Explorer explorer = app.ActiveExplorer();
            Outlook.MailItem item = explorer.ActiveInlineResponse as Outlook.MailItem;
            Utils.ReleaseComObject(explorer);
            return item;
        }

        public static void GetActiveWindow(Outlook._Application app, Action<object> action)
        {
            object window = app.ActiveWindow();
            action(window);
            Utils.ReleaseComObject(window);
        }

        public static object GetCurrentItem(Outlook.Inspector inspector)
        {
            return inspector.CurrentItem;
        }
    }
}
