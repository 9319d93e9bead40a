/*
 * Tests for the intranet features inside Outlook: attaching an intranet file to a mail, the
 * recent-attachments list kept under the setting lastAttachedFiles, and saving a received mail's
 * attachments into an intranet folder. Each test builds mails with the local Mail helper, answers
 * the add-in's dialogs before it clicks a ribbon control, and then checks the mail's attachments,
 * the stored setting or the files under intranet.Documents. The constructor configures the add-in
 * for the test intranet before it starts the host, so every test runs against an Outlook that is
 * already loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace dalnoVio.Tests
{
    /// <summary>
    /// Outlook: attach from the intranet, recent attachments, save attachments to the intranet.
    /// </summary>
    public class OutlookTests : HostTest
    {
        public OutlookTests(Intranet intranet) : base(intranet)
        {
            // The add-in gets the intranet address before Outlook starts.
            Configure(intranet.Address);
            Start("outlook");
        }

        Outlook._Application Outlook
        {
            get { return (Outlook._Application)app; }
        }

        /// <summary>
        /// Builds the WebDAV URL form in which recent files are stored and compared, e.g.
        /// "Projekte/Notizen.docx" becomes Address + "/webdav/Projekte/Notizen.docx".
        /// </summary>
        string Url(string path)
        {
            return intranet.Address + "/webdav/" + path;
        }

        /// <summary>
        /// Creates an unsent mail with one attachment per given name, written first as a file of
        /// that name in the temp folder.
        /// </summary>
        Outlook.MailItem Mail(params string[] attachments)
        {
            Outlook.MailItem mail = (Outlook.MailItem)Outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            foreach (string name in attachments)
            {
                string file = Path.Combine(Path.GetTempPath(), name);
                // The file's content is its own name, so a test can tell a saved copy by reading
                // it back.
                File.WriteAllText(file, name);
                mail.Attachments.Add(file);
            }
            return mail;
        }

        /// <summary>
        /// Reads the recent list as the add-in stores it, joined with '|'. A missing setting
        /// becomes "" and splits into one empty entry, not into an empty array.
        /// </summary>
        string[] Recent
        {
            get { return (Setting("lastAttachedFiles") ?? "").Split('|'); }
        }

        [Theory]
        [InlineData("inspector")]
        [InlineData("inline")]
        [InlineData("none")]
        public void IntranetFileIsAttachedToTheMailBeingWritten(string writing)
        {
            // The writing case decides where the mail is open: in its own window, as an inline
            // reply in the explorer, or nowhere.
            Outlook.MailItem mail = Mail();
            if (writing == "inspector")
                mail.Display();
            else if (writing == "inline")
                Outlook.ActiveExplorer().ActiveInlineResponse = mail;
            Choose("[Projekte]", "Notizen.docx");

            ((ADXRibbonButton)Control("Aus Intranet anhängen")).Click();

            // With no mail being written, nothing is attached and the recent list stays unset,
            // which reads back as [""].
            Assert.Equal(writing == "none" ? new string[0] : new[] { "Notizen.docx" }, mail.Attachments.Select(a => a.FileName));
            Assert.Equal(writing == "none" ? new[] { "" } : new[] { Url("Projekte/Notizen.docx") }, Recent);
        }

        [Fact]
        public void FileThatCannotBeDownloadedIsReported()
        {
            // A mail window is open, so the attach command has a target.
            Mail().Display();
            File.WriteAllText(Path.Combine(intranet.Documents, "Weg.txt"), "weg");
            List<string> messages = new List<string>();
            Answer<FileFinder>(finder =>
            {
                // The file is deleted only after the finder has listed it, so the entry can still
                // be picked but not downloaded.
                File.Delete(Path.Combine(intranet.Documents, "Weg.txt"));
                Field<ListBox>(finder, "lstEntries").SelectedItem = Field<ListBox>(finder, "lstEntries").Items.Cast<object>().First(i => i.ToString() == "Weg.txt");
                AnswerMessage(messages);
                Field<Button>(finder, "btnOK").PerformClick();
            });

            ((ADXRibbonButton)Control("Aus Intranet anhängen")).Click();

            Assert.Equal(new[] { "Das Dokument konnte leider nicht bereitgestellt werden!" }, messages);
        }

        [Fact]
        public void RecentListKeepsTheNewestFirstOnceAndAtMostTen()
        {
            // Ten older entries fill the list to its limit before the test starts.
            string[] older = Enumerable.Range(1, 10).Select(i => Url("alt" + i + ".docx")).ToArray();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                key.SetValue("lastAttachedFiles", string.Join("|", older));
            Mail().Display();

            Choose("Bericht.docx");
            ((ADXRibbonButton)Control("Aus Intranet anhängen")).Click();
            Choose("Bericht.docx");
            ((ADXRibbonButton)Control("Aus Intranet anhängen")).Click();

            // Bericht.docx was chosen twice but appears once, at the front; eleven distinct files
            // would exceed ten, so the last older entry (alt10) is dropped.
            Assert.Equal(new[] { Url("Bericht.docx") }.Concat(older.Take(9)), Recent);
        }

        [Fact]
        public void RecentFileIsAttachedAgainFromTheMenu()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                key.SetValue("lastAttachedFiles", Url("Bericht.docx") + "|" + Url("Projekte/Notizen.docx"));
            Outlook.MailItem mail = Mail();
            mail.Display();

            List<ADXRibbonControl> menu = ((ADXRibbonMenu)Control("Zuletzt verwendet")).Open();
            // Menu captions are the file names only, in stored order, without the URL.
            Assert.Equal(new[] { "Bericht.docx", "Notizen.docx" }, menu.Select(b => b.Caption));
            ((ADXRibbonButton)menu[1]).Click();

            Assert.Equal(new[] { "Notizen.docx" }, mail.Attachments.Select(a => a.FileName));
        }

        [Fact]
        public void ChosenAttachmentsAreSavedIntoAnIntranetFolder()
        {
            // Only this mail has attachments; the bare Mail() selected next has none.
            Outlook.MailItem received = Mail("Angebot.txt", "Plan.txt");
            Outlook.ActiveExplorer().Inbox.Add(received);
            Outlook.ActiveExplorer().Select(Mail());
            // The save command is disabled while the selected mail has no attachments.
            Assert.False(Control("Anhänge in Intranet speichern").Enabled);
            Outlook.ActiveExplorer().Select(received);
            Assert.True(Control("Anhänge in Intranet speichern").Enabled);
            Answer<SelectAttachment>(select =>
            {
                // Index 1 is Plan.txt, so only Angebot.txt remains checked.
                Field<CheckedListBox>(select, "lstAttachments").SetItemChecked(1, false);
                Field<Button>(select, "btnOK").PerformClick();
            });
            // A folder is given without a file, since saving needs only a target folder.
            Choose("[Projekte]", null);

            ((ADXRibbonButton)Control("Anhänge in Intranet speichern")).Click();

            // The content matches the name written by Mail, which shows this is the attachment's
            // own data.
            Assert.Equal("Angebot.txt", File.ReadAllText(Path.Combine(intranet.Documents, "Projekte", "Angebot.txt")));
            Assert.False(File.Exists(Path.Combine(intranet.Documents, "Projekte", "Plan.txt")));
        }

        [Fact]
        public void MailWithoutAttachmentsHasNoneToSave()
        {
            Outlook.ActiveExplorer().Select(Mail());
            List<string> messages = new List<string>();
            AnswerMessage(messages);

            ((ADXRibbonButton)Control("Anhänge in Intranet speichern")).Click();

            Assert.Equal(new[] { "Diese eMail besitzt keine Anhänge." }, messages);
        }
    }
}
