/*
 * Lists a mail's attachments, all of them checked, counts the checked ones and uploads those to an
 * intranet folder. setAttachments must run first, since saveSelectedAttachments reads the stored
 * collection. Outlook numbers attachments from 1 while the list counts from 0, so list index i is
 * attachment i + 1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace dalnoVio
{
    /// <summary>
    /// Lets the user choose which attachments of a mail go to the intranet.
    /// </summary>
    public partial class SelectAttachment : Form
    {
        private Outlook.Attachments attachments;

        public SelectAttachment()
        {
            InitializeComponent();
        }

        public void setAttachments(Outlook.Attachments attachments)
        {
            this.attachments = attachments;
            this.lstAttachments.Items.Clear();
            for (int i = 1; i <= attachments.Count; i++)
                this.lstAttachments.Items.Add(attachments[i].FileName, true);
        }

        public int getSelectionCount()
        {
            return this.lstAttachments.CheckedIndices.Count;
        }

        /// <summary>
        /// Uploads each chosen attachment into folderURL under its own file name.
        /// </summary>
        public void saveSelectedAttachments(string folderURL)
        {
            // Each call gets a new folder named by a GUID in 32 hex digits, so equal file names
            // from different calls don't clash.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (int index in this.lstAttachments.CheckedIndices)
            {
                Outlook.Attachment attachment = this.attachments[index + 1];
                string tmpLocalFile = Path.Combine(folder, attachment.FileName);
                attachment.SaveAsFile(tmpLocalFile);
                // folderURL must end with '/', and a name such as "a b.pdf" is appended as
                // "a%20b.pdf".
                SharedHelper.Instance.uploadFile(folderURL + Uri.EscapeDataString(attachment.FileName), tmpLocalFile);
                File.Delete(tmpLocalFile);
            }
        }
    }
}
