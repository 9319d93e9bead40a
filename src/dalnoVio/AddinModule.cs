using AddinExpress.MSO;
using AddinExpress.OL;
using AddinExpress.WD;
using AddinExpress.XL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace dalnoVio
{
    [GuidAttribute("DBE1D3EF-1745-4D7E-B4A9-BA6432B64D5D")]
    [ProgIdAttribute("dalnoVio.AddinModule")]
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// ANSI import, so the user agent string is marshalled as single-byte characters and its
        /// byte count equals client_name.Length as passed in ChangeUserAgent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);
        /// <summary>
        /// Option code that tells UrlMkSetSessionOption the buffer holds a new user agent string.
        /// </summary>
        const int URLMON_OPTION_USERAGENT = 0x10000001;

        /// <summary>
        /// Ribbon UI handed over in AddinModule_OnRibbonLoaded; it is only stored here.
        /// </summary>
        private IRibbonUI ribbon;

        /// <summary>
        /// Raw Set-Cookie header from the host, or null until a request succeeds. It is written by
        /// the background thread in preAuthenticate and read on the add-in thread once message code
        /// 1 arrives.
        /// </summary>
        string authCookie = null;
        /// <summary>
        /// Message id used with SendMessage; AddinModule_OnSendMessage reacts only to this id and
        /// reads the command from WParam.
        /// </summary>
        int asyncCommandMsg = 1077;

        /// <summary>
        /// Hook that exists only in non-Outlook hosts, between AddinModule_AddinInitialize and
        /// AddinModule_AddinFinalize.
        /// </summary>
        CustomHook wndProcHook = null;

        /// <summary>
        /// Yields null when the running module is not an AddinModule, because of the as cast.
        /// </summary>
        internal static AddinModule CurrentInstance
        {
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }

        /// <summary>
        /// Each host accessor returns null unless the add-in is loaded in that host, so callers
        /// pick the accessor that matches HostType.
        /// </summary>
        internal Excel._Application ExcelApp
        {
            get
            {
                return (HostApplication as Excel._Application);
            }
        }

        internal Word._Application WordApp
        {
            get
            {
                return (HostApplication as Word._Application);
            }
        }

        internal Microsoft.Office.Interop.Outlook._Application OutlookApp
        {
            get
            {
                return (HostApplication as Microsoft.Office.Interop.Outlook._Application);
            }
        }

        internal Microsoft.Office.Interop.PowerPoint._Application PowerPointApp
        {
            get
            {
                return (HostApplication as Microsoft.Office.Interop.PowerPoint._Application);
            }
        }

        public AddinModule()
        {
            // Visual styles are enabled before the designer code runs so that the dialogs shown
            // later use the themed look.
            Application.EnableVisualStyles();

            InitializeComponent();
        }

        /// <summary>
        /// Runs once the host exists. When a command-line argument names a file on the configured
        /// host, the cookie is fetched and set synchronously, so it is already in place by the time
        /// this method returns, without waiting for the background request started in
        /// AddinModule_AddinInitialize.
        /// </summary>
        protected override void OnHostApplicationInitialized()
        {
            base.OnHostApplicationInitialized();

            if (SharedHelper.Instance.isXOIConfigured())
            { // asynchronously get authCookie for httpsRedirect for startup file
                string[] args = Environment.GetCommandLineArgs();
                string quatetraHost = SharedHelper.Instance.getConfig_Host();
                int pos = quatetraHost.IndexOf("//");

                foreach (string arg in args)
                {
                    if (CheckIsXOI(arg, quatetraHost.Substring(pos + 2)))
                    {
                        // With NTLM in use no cookie is fetched; the loop still stops at the first
                        // matching argument.
                        if (!SharedHelper.Instance.isUsingNTLM())
                        {
                            // Skips the request when the initialization thread has already stored
                            // a cookie.
                            if (string.IsNullOrEmpty(this.authCookie))
                            {
                                this.authCookie = this.GetAuthCookieRequest();
                            }
                            this.preAuthenticate(false);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether an argument refers to the host: first by plain substring match, and
        /// failing that by resolving the drive the path lives on to its device target and matching
        /// the host there.
        /// </summary>
        private bool CheckIsXOI(string argument, string Host)
        {
            if (String.IsNullOrEmpty(argument))
                return false;

            bool isXOI = argument.Contains(Host);
            if (!isXOI)
            {
                string root = null;
                try
                {
                    // GetPathRoot can throw for arguments that are not valid paths, such as
                    // switches with odd characters; the error is logged and root stays null, so
                    // the argument counts as not matching.
                    root = System.IO.Path.GetPathRoot(argument);
                }
                catch (Exception e)
                {
                    SharedHelper.Instance.log(e.Message + ": " + argument);
                }
                if (!String.IsNullOrEmpty(root))
                {
                    // Only for an existing root is the drive resolved: a root such as "Z:\" is
                    // trimmed to "Z:" and QueryDosDevice returns the device target, which for a
                    // mapped network drive carries the server name that Host is matched against.
                    if (System.IO.Directory.Exists(root))
                        root = WinAPI.QueryDosDevice(root.Trim('\\'));

                    isXOI = root.Contains(Host);
                }
            }

            return isXOI;
        }

        /// <summary>
        /// With async true the cookie is fetched on a new thread, only if none is stored yet, and
        /// message code 1 then makes AddinModule_OnSendMessage call this method again with false.
        /// With false the stored cookie is applied at once.
        /// </summary>
        public void preAuthenticate(bool async = true)
        {
            if (async)
            {
                if (string.IsNullOrEmpty(this.authCookie))
                {
                    new Thread(() =>
                    {
                        this.authCookie = this.GetAuthCookieRequest();
                        // Hands the follow-up to the add-in thread instead of calling
                        // InternetSetCookie from the worker thread.
                        this.SendMessage(asyncCommandMsg, new IntPtr(1), IntPtr.Zero);
                    }).Start();
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.authCookie))
                {
                    // Only the first name=value pair of the header is kept: "sid=abc; path=/"
                    // gives separator 7 and the cookie "sid=abc"; a header without ';' is passed
                    // whole.
                    int separator = this.authCookie.IndexOf(';');
                    WinAPI.InternetSetCookie(SharedHelper.Instance.getConfig_Host(), null, separator >= 0 ? this.authCookie.Substring(0, separator) : this.authCookie);
                }
            }
        }

        /// <summary>
        /// Requests the info path on the host with a two-second timeout and returns the Set-Cookie
        /// header, which is null when the response sets no cookie. Any failure, including a timeout
        /// or an error status, is swallowed and also yields null.
        /// </summary>
        private string GetAuthCookieRequest()
        {
            string authCookie = null;

            SharedHelper sh = SharedHelper.Instance;
            try
            {
                HttpWebRequest request = sh.getWebRequest(sh.getConfig_Host() + Consts.quatetraOI_InfoPath);
                request.Timeout = 2000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    authCookie = response.Headers["Set-Cookie"];
            }
            catch (Exception) { }

            return authCookie;
        }

        private void btnDocumentOpen_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            openFromIntranet();
        }

        private void btnSaveDocumentClick(object sender, IRibbonControl control, bool pressed)
        {
            saveToIntranet();
        }

        /// <summary>
        /// Flow: ask FileFinder for a target with the current name and path, save the active
        /// document to the chosen URL inside LoadingInfo.DoAction, then request the info pane.
        /// Nothing happens when no document is open, because getCurrentDocumentURL then returns "".
        /// </summary>
        private void saveToIntranet()
        {
            FileFinder Finder = new FileFinder();

            if (this.getCurrentDocumentURL() != "")
            { // save as

                string fileName = Path.GetFileName(getCurrentDocumentURL());
                // Path.GetExtension returns "" for a name without a dot, so "Dokument1" becomes
                // "Dokument1.docx" in Word and "Mappe1.xlsx" in Excel.
                if (Path.GetExtension(fileName) == "")
                { // append default extension
                    fileName = fileName + "." + getDefaultFileExtension();
                }

                DialogResult saveResult = Finder.saveFile(fileName, getCurrentDocumentURL());
                if (saveResult == DialogResult.OK)
                {
                    // An OK result with an empty URL still saves nothing.
                    if (Finder.getDocumentURL() != "")
                    {
                        LoadingInfo.DoAction(() =>
                        {
                            try
                            {
                                // Each host saves through its own object model; the Excel call
                                // passes only the file name and leaves access mode unchanged, and
                                // the PowerPoint call uses the default format for the
                                // presentation.
                                switch (HostType)
                                {
                                    case ADXOfficeHostApp.ohaWord:
                                        WordUtils.GetActiveDocument(this.WordApp, doc =>
                                        {
                                            doc.SaveAs(Finder.getDocumentURL());
                                        });
                                        break;
                                    case ADXOfficeHostApp.ohaExcel:
                                        ExcelUtils.GetActiveWorkbook(this.ExcelApp, book =>
                                        {
                                            ((Excel._Workbook)book).SaveAs(Finder.getDocumentURL(), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, true);
                                        });
                                        break;
                                    case ADXOfficeHostApp.ohaPowerPoint:
                                        PowerPointUtils.GetActivePresentation(this.PowerPointApp, presentation =>
                                        {
                                            presentation.SaveAs(Finder.getDocumentURL(), Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                                        });
                                        break;
                                }
                            }
                            catch (Exception exc)
                            {
                                // Every exception from the save, COM errors included, ends in this
                                // message box and leaves the document where it was.
                                MessageBox.Show("Das Dokument konnte leider nicht gespeichert werden:\n" + exc.Message, "Fehler beim Speichern");
                            }
                        });
                    }
                }
                // Posted whether or not the dialog was confirmed, so the pane is shown, and its
                // content refreshed, even after a cancelled save.
                this.showTaskPane(true);
            }

            // The finder is disposed on every path except when an exception escapes above, since
            // there is no finally here.
            Finder.Dispose();
        }

        public void updateInfoPanelContent()
        {
            // The pane is looked up through TaskPanes, so in Outlook or before any pane exists
            // panel is null; a hidden pane is left untouched and refreshed when showTaskPane next
            // runs.
            InfoPanel.IInfoPanel panel = this.TaskPanes == null ? null : this.TaskPanes.TaskPaneInstance as InfoPanel.IInfoPanel;
            if (panel != null && ((Form)panel).Visible)
                panel.updateContent(this.getCurrentDocumentURL());
        }

        /// <summary>
        /// The info panes of the host, or null in Outlook.
        /// </summary>
        private ADXTaskPanesCollectionItem TaskPanes
        {
            get
            {
                switch (HostType)
                {
                    case ADXOfficeHostApp.ohaWord:
                        return this.adxWordTaskPanesCollectionItem1;
                    case ADXOfficeHostApp.ohaExcel:
                        return this.adxExcelTaskPanesCollectionItem1;
                    case ADXOfficeHostApp.ohaPowerPoint:
                        return this.adxPowerPointTaskPanesCollectionItem1;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Shows the info pane of the active window, made on first use; async posts the work to the
        /// UI thread.
        /// </summary>
        public void showTaskPane(bool async)
        {
            if (async)
            {
                this.SendMessage(asyncCommandMsg, new IntPtr(2), IntPtr.Zero);
            }
            else if (this.TaskPanes != null)
            {
                // The pane for the active window; null until showTaskPane has created one.
                Form pane = this.TaskPanes.TaskPaneInstance;
                if (pane == null)
                {
                    // Creation is allowed only for this single call: the flags are set before
                    // CreateTaskPaneInstance and cleared right after, so the
                    // BeforeTaskPaneInstanceCreate handlers cancel every instance the framework
                    // would make on its own. If CreateTaskPaneInstance throws, the flags stay
                    // true.
                    InfoPanelWord.AllowInstanceCreate = InfoPanelExcel.AllowInstanceCreate = InfoPanelPowerPoint.AllowInstanceCreate = true;
                    pane = this.TaskPanes.CreateTaskPaneInstance();
                    InfoPanelWord.AllowInstanceCreate = InfoPanelExcel.AllowInstanceCreate = InfoPanelPowerPoint.AllowInstanceCreate = false;
                }
                if (pane != null)
                {
                    pane.Show();
                    // Showing first matters, because updateInfoPanelContent skips panes that are
                    // not visible.
                    this.updateInfoPanelContent();
                }
            }
        }

        /// <summary>
        /// Hides the info pane of the frame handle, the active window's for IntPtr.Zero; async posts
        /// the work to the UI thread.
        /// </summary>
        public void hideTaskPane(IntPtr handle, bool async)
        {
            if (async)
            {
                this.SendMessage(asyncCommandMsg, new IntPtr(3), handle);
            }
            else if (this.TaskPanes != null)
            {
                // IntPtr.Zero stands for the active window; any other handle selects the pane
                // bound to that frame window, as passed in by DoWindowVisible.
                Form pane = handle == IntPtr.Zero ? this.TaskPanes.TaskPaneInstance : this.TaskPanes.GetTaskPaneInstance(handle);
                if (pane != null)
                    pane.Hide();
            }
        }

        /// <summary>
        /// Lets the user pick an intranet document and opens it by URL in the current host. Cancel
        /// or an empty URL does nothing, and any failure while opening shows one generic message.
        /// </summary>
        private void openFromIntranet()
        {
            FileFinder Finder = new FileFinder();
            DialogResult Result = Finder.openFile();
            if (Result == DialogResult.OK)
            {
                if (!String.IsNullOrEmpty(Finder.getDocumentURL()))
                { // open URL from Finder
                    LoadingInfo.DoAction(() =>
                    {
                        try
                        {
                            switch (this.HostType)
                            {
                                case ADXOfficeHostApp.ohaWord:
                                    WordUtils.OpenDocument(this.WordApp, Finder.getDocumentURL(), null, true);
                                    break;
                                case ADXOfficeHostApp.ohaExcel:
                                    ExcelUtils.OpenWorkbook(this.ExcelApp, Finder.getDocumentURL(), null);
                                    this.ExcelApp.Workbooks.Open(Finder.getDocumentURL());
                                    break;
                                case ADXOfficeHostApp.ohaPowerPoint:
                                    PowerPointUtils.OpenPresentation(this.PowerPointApp, Finder.getDocumentURL(), null);
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Das Dokument konnte leider nicht geöffnet werden.", "Fehler beim Öffnen");
                        }
                    });
                }
            }

            Finder.Dispose();
        }

        /// <summary>
        /// Returns the extension without its dot; hosts other than the four listed get "", which
        /// saveToIntranet would turn into a name ending in a bare dot.
        /// </summary>
        private string getDefaultFileExtension()
        {
            switch (HostType)
            {
                case ADXOfficeHostApp.ohaWord:
                    return "docx";
                case ADXOfficeHostApp.ohaExcel:
                    return "xlsx";
                case ADXOfficeHostApp.ohaPowerPoint:
                    return "pptx";
                case ADXOfficeHostApp.ohaOutlook:
                    return "msg";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Host tag passed to SharedHelper.getUAString when the user agent is built.
        /// </summary>
        private string getCurrentApp()
        {
            switch (HostType)
            {
                case ADXOfficeHostApp.ohaWord:
                    return "WORD";
                case ADXOfficeHostApp.ohaExcel:
                    return "EXCEL";
                case ADXOfficeHostApp.ohaPowerPoint:
                    return "POWERPOINT";
                case ADXOfficeHostApp.ohaOutlook:
                    return "OUTLOOK";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Checks, whether DocumentURL is Document from QUATETRA Intranet
        /// </summary>
        /// <param name="DocumentURL">Document URL</param>
        /// <returns></returns>
        private bool documentIsSavedInQuatetra(string DocumentURL)
        {
            // A URL counts as stored on the host only when it contains both the configured host
            // string and the required document path; the match is a case-sensitive substring test.
            string quatetraHost = SharedHelper.Instance.getConfig_Host();
            return DocumentURL.Contains(quatetraHost) && DocumentURL.Contains(Consts.DocumentInfoRequiredPath);
        }

        /// <summary>
        /// Gets the full path of the given or active document, workbook or presentation or
        /// returns its name with the default file extension if it has no path,
        /// or "" if there is no document open
        /// </summary>
        /// <returns>path of current document</returns>
        internal string getCurrentDocumentURL(object hostObj = null)
        {
            // Stays empty in Outlook and when the host helper finds no document, which is how
            // callers detect that no document is open.
            string result = string.Empty;

            switch (HostType)
            {
                case ADXOfficeHostApp.ohaWord:
                    WordUtils.GetDocument(this.WordApp, (hostObj as Word.Document), doc =>
                    {
                        result = doc.FullName;
                        // An unsaved document has no full name, so its window name plus the
                        // default extension is used instead, e.g. "Präsentation1.pptx".
                        if (String.IsNullOrEmpty(result))
                            result = doc.Name + "." + this.getDefaultFileExtension();
                    });
                    break;
                case ADXOfficeHostApp.ohaExcel:
                    ExcelUtils.GetWorkbook(this.ExcelApp, (hostObj as Excel.Workbook), book =>
                    {
                        result = book.FullName;
                        if (String.IsNullOrEmpty(result))
                            result = book.Name + "." + this.getDefaultFileExtension();
                    });
                    break;
                case ADXOfficeHostApp.ohaPowerPoint:
                    PowerPointUtils.GetPresentation(this.PowerPointApp, (hostObj as Microsoft.Office.Interop.PowerPoint.Presentation), presentation =>
                    {
                        result = presentation.FullName;
                        if (String.IsNullOrEmpty(result))
                            result = presentation.Name + "." + this.getDefaultFileExtension();
                    });
                    break;
            }
            return result;
        }

        private void btnShowSettings_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // The dialog gets this module through setMainApplication and is disposed after it
            // closes.
            SettingsDialog sD = new SettingsDialog();
            sD.setMainApplication(this);
            sD.ShowDialog();
            sD.Dispose();
        }

        private void KeyboardShortcutOpen_Action(object sender)
        {
            openFromIntranet();
        }

        private void KeyboardShortcutSave_Action(object sender)
        {
            saveToIntranet();
        }

        /// <summary>
        /// Enables the upload button only when the selected mail has attachments. The button is
        /// switched off first, so an empty selection or any exception, which is swallowed, leaves
        /// it disabled.
        /// </summary>
        private void adxOutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            try
            {
                btnUploadAttachments.Enabled = false;

                OutlookUtils.GetSelectionItem((Outlook.Explorer)explorer, (selection, item) =>
                {
                    OutlookUtils.GetAttachments(item, attachments => btnUploadAttachments.Enabled = attachments.Count > 0);
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Downloads the chosen intranet file to a temporary path, adds it to the mail being
        /// composed, either in an inspector or inline in the reading pane, and records its URL in
        /// the recently-attached list.
        /// </summary>
        private void btnAttachFromIntranet(object sender, IRibbonControl control, bool pressed)
        {
            if (this.OutlookApp != null)
            {
                FileFinder Finder = new FileFinder();
                if (Finder.openFile() == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(Finder.getDocumentURL()))
                    {
                        try
                        {
                            // no inspector, try get edit inline item
                            Outlook.MailItem item = OutlookUtils.GetActiveInspectorItem(this.OutlookApp) ?? OutlookUtils.GetInlineResponseItem(this.OutlookApp);
                            // Without a mail in edit nothing is downloaded and the click has no
                            // effect.
                            if (item != null)
                            {
                                string tmpLocalFile = SharedHelper.Instance.downloadFile(Finder.getDocumentURL());

                                if (tmpLocalFile != null)
                                {
                                    OutlookUtils.GetAttachments(item, attachments =>
                                    {
                                        attachments.Add(tmpLocalFile);
                                        // The attachment already holds the file's content once Add
                                        // returns, so the temporary download is removed straight
                                        // away.
                                        File.Delete(tmpLocalFile);

                                        // The recent list is stored as one string of URLs
                                        // separated by '|', newest first.
                                        string lastAttachmentsRawString = SharedHelper.Instance.getConfigValue("lastAttachedFiles");
                                        List<string> lastAttachments = new List<string>();
                                        if (!string.IsNullOrEmpty(lastAttachmentsRawString))
                                            lastAttachments.AddRange(lastAttachmentsRawString.Split('|'));

                                        // Moves the URL to the front and keeps at most ten
                                        // entries: with "a|b|c" stored and b attached, Remove
                                        // gives [a, c], Insert gives [b, a, c], and "b|a|c" is
                                        // saved; an eleventh entry falls off the end.
                                        lastAttachments.Remove(Finder.getDocumentURL());
                                        lastAttachments.Insert(0, Finder.getDocumentURL());
                                        SharedHelper.Instance.setConfigValue("lastAttachedFiles", string.Join("|", lastAttachments.GetRange(0, Math.Min(lastAttachments.Count, 10)).ToArray()));
                                    });
                                }
                                else
                                {
                                    MessageBox.Show("Das Dokument konnte leider nicht bereitgestellt werden!", "Datei anhängen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                // The mail item is released after the attachment callback has
                                // finished with it.
                                Marshal.ReleaseComObject(item);
                            }
                        }
                        catch (COMException exc)
                        {
                            // Outlook refused the mail or the attachment, so nothing was attached.
                            MessageBox.Show("Das Dokument konnte leider nicht angehängt werden:\n" + exc.Message, "Datei anhängen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                Finder.Dispose();
            }
        }

        /// <summary>
        /// Uploads attachments from the mail in the active inspector or, in an explorer, from the
        /// selected mail. The user picks attachments in SelectAttachment and a target folder in
        /// FileFinder, and the saving runs inside LoadingInfo.DoAction.
        /// </summary>
        private void btnUploadAttachments_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (this.OutlookApp != null)
            {
                OutlookUtils.GetActiveWindow(this.OutlookApp, activeWindow =>
                {
                    object item = null;
                    if (activeWindow is Outlook.Inspector)
                        item = OutlookUtils.GetCurrentItem(activeWindow as Outlook.Inspector);
                    else if (activeWindow is Outlook.Explorer)
                        item = OutlookUtils.GetSelectionItem(activeWindow as Outlook.Explorer);

                    if (item != null)
                    {
                        OutlookUtils.GetAttachments(item, attachments =>
                        {
                            if (attachments.Count == 0)
                            {
                                MessageBox.Show("Diese eMail besitzt keine Anhänge.");
                            }
                            else
                            {
                                SelectAttachment attachmentSelector = new SelectAttachment();
                                attachmentSelector.setAttachments(attachments);

                                if (attachmentSelector.ShowDialog() == DialogResult.OK)
                                {
                                    FileFinder Finder = new FileFinder();

                                    // No name or path is suggested, because the target is a folder
                                    // for possibly several attachments.
                                    DialogResult SaveResult = Finder.saveFile("", "");

                                    // Nothing is uploaded when the folder dialog is cancelled or
                                    // no attachment was ticked; the finder is disposed in both
                                    // cases.
                                    if (SaveResult == DialogResult.OK && attachmentSelector.getSelectionCount() > 0)
                                    {
                                        if (!String.IsNullOrEmpty(Finder.getDocumentURL()))
                                        {
                                            LoadingInfo.DoAction(() => attachmentSelector.saveSelectedAttachments(Finder.getDocumentURL()));
                                        }
                                    }

                                    Finder.Dispose();
                                }
                            }
                        });
                        // Released only after GetAttachments has run its callback, which has
                        // finished by then because the dialogs above are modal.
                        Marshal.ReleaseComObject(item);
                    }
                });
            }
        }

        private void ChangeUserAgent()
        {
            // The user agent is set for the whole process's URL moniker session, so later requests
            // made through it carry the host tag from getCurrentApp.
            string client_name = SharedHelper.Instance.getUAString(this.getCurrentApp(), "auto");
            UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, client_name, client_name.Length, 0);
        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // Without a configured host the settings dialog is shown first; unlike
            // btnShowSettings_OnClick it gets no main application and is not disposed here. The
            // user agent is changed either way.
            if (SharedHelper.Instance.getConfig_Host() == null)
            {
                SettingsDialog Editor = new SettingsDialog();
                Editor.ShowDialog();
            }
            ChangeUserAgent();
        }

        /// <summary>
        /// Fires whenever the active Word document changes; it only ever shows the pane for
        /// documents on the host and never hides it, leaving hiding to the open handler and the
        /// window hook.
        /// </summary>
        private void adxWordEvents_DocumentChange(object sender, EventArgs e)
        {
            try
            {
                if (SharedHelper.Instance.isXOIConfigured())
                    if (this.documentIsSavedInQuatetra(this.getCurrentDocumentURL()))
                        this.showTaskPane(true);
            }
            catch (Exception)
            {
            }
        }

        private void adxWordEvents_DocumentOpen(object sender, object hostObj)
        {
            try
            {
                // The document from the event is checked rather than the active one, so a document
                // opened in the background is judged by its own path. Both outcomes are posted, so
                // they run after the open event has returned.
                if (SharedHelper.Instance.isXOIConfigured() && this.documentIsSavedInQuatetra(this.getCurrentDocumentURL(hostObj)))
                    this.showTaskPane(true);
                else
                    this.hideTaskPane(IntPtr.Zero, true);
            }
            catch (Exception)
            {
            }
        }


        private void adxExcelEvents_WorkbookOpen(object sender, object hostObj)
        {
            try
            {
                if (SharedHelper.Instance.isXOIConfigured() && this.documentIsSavedInQuatetra(this.getCurrentDocumentURL(hostObj)))
                    this.showTaskPane(true);
                else
                    this.hideTaskPane(IntPtr.Zero, true);
            }
            catch (Exception)
            {
            }
        }

        private void adxPowerPointEvents_AfterPresentationOpen(object sender, object hostObj)
        {
            try
            {
                if (SharedHelper.Instance.isXOIConfigured() && this.documentIsSavedInQuatetra(this.getCurrentDocumentURL(hostObj)))
                    this.showTaskPane(true);
                else
                    this.hideTaskPane(IntPtr.Zero, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Downloads the chosen intranet picture to a temporary file and embeds it in the active
        /// Word document, Excel sheet or PowerPoint slide. A COM refusal is reported, other errors
        /// are swallowed, and the temporary file is deleted in every case.
        /// </summary>
        private void btn_InsertImage_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            FileFinder Finder = new FileFinder();
            string tmpLocalFile = null;
            try
            {
                DialogResult Result = Finder.insertFile();
                if (Result == DialogResult.OK)
                {
                    if (Finder.getDocumentURL() != "")
                    {
                        tmpLocalFile = SharedHelper.Instance.downloadFile(Finder.getDocumentURL());

                        if (tmpLocalFile != null)
                        {
                            switch (HostType)
                            {
                                case ADXOfficeHostApp.ohaWord:
                                    WordUtils.GetActiveDocument(this.WordApp, doc =>
                                    {
                                        // In Word the picture becomes an inline shape of the
                                        // document; where it lands is left to AddPicture's default
                                        // range.
                                        Word.InlineShapes shapes = doc.InlineShapes;
                                        if (shapes != null)
                                        { // neuer Dokumentainhalt
                                            shapes.AddPicture(tmpLocalFile);
                                            Marshal.ReleaseComObject(shapes);
                                        }
                                    });
                                    break;
                                case ADXOfficeHostApp.ohaExcel:
                                    ExcelUtils.GetActiveSheet(this.ExcelApp, sheet =>
                                    {
                                        if (sheet != null)
                                        { // neuer Dokumentainhalt
                                            Excel.Shapes shapes = sheet.Shapes;
                                            if (shapes != null)
                                            {
                                                // Embedded rather than linked (link false, save with
                                                // document true), at the sheet's top-left corner and
                                                // scaled to 640 by 480 points.
                                                shapes.AddPicture(tmpLocalFile, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, 640, 480);
                                                Marshal.ReleaseComObject(shapes);
                                            }
                                        }
                                    });
                                    break;
                                case ADXOfficeHostApp.ohaPowerPoint:
                                    PowerPointUtils.GetActiveWindow(this.PowerPointApp, window =>
                                    {
                                        PowerPointUtils.GetViewSlide(window, (view, slide) =>
                                        {
                                            if (slide != null)
                                            { // neuer Dokumentainhalt
                                                Microsoft.Office.Interop.PowerPoint.Shapes shapes = slide.Shapes;
                                                if (shapes != null)
                                                {
                                                    // Width and height of -1 keep the picture's native
                                                    // size on the slide shown in the active window's
                                                    // view.
                                                    shapes.AddPicture(tmpLocalFile, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, -1, -1);
                                                    Marshal.ReleaseComObject(shapes);
                                                }
                                            }
                                        });
                                    });
                                    break;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Die gewählte Datei konnte leider nicht bereitgestellt werden!");
                        }
                    }
                }
            }
            catch (COMException exc)
            {
                // The host refused the picture, so nothing was inserted.
                MessageBox.Show("Das Bild konnte leider nicht eingefügt werden:\n" + exc.Message, "Bild einfügen");
            }
            catch (Exception)
            {
            }
            finally
            {
                // Deleted after insertion, because the picture has been embedded in the document
                // by then, and after a failed one as well.
                if (tmpLocalFile != null)
                    File.Delete(tmpLocalFile);
                Finder.Dispose();
            }
        }

        /// <summary>
        /// Runs each time the dynamic menu opens. The buttons from the previous opening are
        /// disposed and removed, then one button per stored URL is built, its caption being the
        /// file name and its Description the full URL that lastAttachedFileClick reads back.
        /// </summary>
        private void adxLastAttachedList_OnCreate(object sender, ADXRibbonCreateMenuEventArgs e)
        {
            if (this.adxLastAttachedList.Controls.Count > 0)
            { // clear old content
                // Disposal goes from the last index down to zero so that the indexes still to be
                // visited do not shift while items go away.
                for (int i = this.adxLastAttachedList.Controls.Count - 1; i >= 0; i--)
                    this.adxLastAttachedList.Controls[i].Dispose();
                this.adxLastAttachedList.Controls.Clear();
            }

            try
            {
                String lastFilesString = SharedHelper.Instance.getConfigValue("lastAttachedFiles");
                if (!string.IsNullOrEmpty(lastFilesString))
                {
                    List<string> tooltips = new List<string>(lastFilesString.Split('|'));
                    foreach (string tooltip in tooltips)
                    {
                        SharedHelper.Instance.log("Last File Updating: " + tooltip);
                        // Empty entries, as from a string ending in '|', get no button.
                        if (tooltip != "")
                        {
                            ADXRibbonButton button = new ADXRibbonButton();
                            button.Caption = Path.GetFileName(tooltip);
                            button.Description = tooltip;
                            // A fresh id on every opening keeps the rebuilt buttons from clashing
                            // with the ids of the previously disposed ones; the "N" format gives
                            // 32 hex digits without hyphens.
                            button.Id = "lastFile" + Guid.NewGuid().ToString("N");
                            button.Visible = true;
                            button.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(lastAttachedFileClick);
                            this.adxLastAttachedList.Controls.Add(button);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Attaches a recently used file again, taking its URL from the Description of the clicked
        /// dynamic button. Only a mail in an inspector is used here, not an inline response, and
        /// the recent list is not reordered.
        /// </summary>
        private void lastAttachedFileClick(object sender, IRibbonControl control, bool pressed)
        {
            if (this.OutlookApp != null)
            {
                try
                {
                    Outlook.MailItem item = OutlookUtils.GetActiveInspectorItem(this.OutlookApp);

                    if (item != null)
                    {
                        string tooltip = ((ADXRibbonButton)sender).Description;
                        if (tooltip != "")
                        {
                            string tmpLocalFile = SharedHelper.Instance.downloadFile(tooltip);

                            if (tmpLocalFile != null)
                            {
                                OutlookUtils.GetAttachments(item, attachments => attachments.Add(tmpLocalFile));
                                // The temporary file is deleted as soon as the attachment callback
                                // returns.
                                File.Delete(tmpLocalFile);
                            }
                            else
                            {
                                MessageBox.Show("Das Dokument konnte leider nicht bereitgestellt werden!", "Datei anhängen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        Marshal.ReleaseComObject(item);
                    }
                }
                catch (COMException exc)
                {
                    MessageBox.Show("Das Dokument konnte leider nicht angehängt werden:\n" + exc.Message, "Datei anhängen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                }
            }
        }

        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // Outlook gets no hook, since its windows carry no info panes to hide.
            if (this.HostType != ADXOfficeHostApp.ohaOutlook)
            {
                wndProcHook = new CustomHook(HookType.WH_CALLWNDPROC);
                wndProcHook.OnCallback += WndProcHook_OnCallback;
            }

            // Starts the background cookie request during initialization when none is stored yet;
            // OnHostApplicationInitialized may still fetch one synchronously if this thread has
            // not finished.
            if (string.IsNullOrEmpty(this.authCookie))
            {
                if (SharedHelper.Instance.isXOIConfigured())
                {
                    if (!SharedHelper.Instance.isUsingNTLM())
                        this.preAuthenticate(true);
                }
            }
        }

        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            // Unsubscribes before disposing and clears the field, so a second finalize call does
            // nothing.
            if (this.wndProcHook != null)
            {
                this.wndProcHook.OnCallback -= WndProcHook_OnCallback;
                this.wndProcHook.Dispose();
                this.wndProcHook = null;
            }
        }

        private void AddinModule_OnRibbonBeforeLoad(object sender, ADXRibbonBeforeLoadEventArgs e)
        {
        }

        void AddinModule_OnSendMessage(object sender, ADXSendMessageEventArgs e)
        {
            // handle all events asynchronously
            if (e.Message == this.asyncCommandMsg)
            {
                // Commands carried in WParam: 1 applies the fetched cookie, 2 shows the active
                // pane, 3 hides the pane of the frame handle passed in LParam.
                switch (e.WParam.ToInt64())
                {
                    case 1:
                        this.preAuthenticate(false);
                        break;
                    case 2:
                        this.showTaskPane(false);
                        break;
                    case 3:
                        this.hideTaskPane(e.LParam, false);
                        break;
                }
            }
        }

        /// <summary>
        /// Called for messages sent to windows on this thread. lParam points to a CWPSTRUCT
        /// describing the message, and only position changes that show or hide a window and
        /// WM_SHOWWINDOW are acted on. Returning 0 leaves handled unset.
        /// </summary>
        private int WndProcHook_OnCallback(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            WinAPI.CWPSTRUCT s = (WinAPI.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(WinAPI.CWPSTRUCT));

            switch (s.message)
            {
                case (int)Messages.WM_WINDOWPOSCHANGING:
                    WinAPI.WINDOWPOS p = (WinAPI.WINDOWPOS)Marshal.PtrToStructure(s.lParam, typeof(WinAPI.WINDOWPOS));
                    // The hide and show bits of WINDOWPOS.flags are tested independently, so a
                    // change carrying both calls DoWindowVisible twice.
                    bool isHidden = (p.flags & 0x0040) > 0; // SWP_HIDEWINDOW
                    bool isShown = (p.flags & 0x0080) > 0; // SWP_SHOWWINDOW

                    if (isHidden)
                        this.DoWindowVisible(s.hWnd, false);
                    if (isShown)
                        this.DoWindowVisible(s.hWnd, true);
                    break;
                case (int)Messages.WM_SHOWWINDOW:
                    // For WM_SHOWWINDOW a nonzero wParam means the window is being shown.
                    this.DoWindowVisible(s.hWnd, s.wParam != System.IntPtr.Zero);
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Only document windows matter: windows of other classes return at once. For the rest the
        /// pane of the window's top-level frame is hidden through the posted path, outside the hook
        /// callback.
        /// </summary>
        private void DoWindowVisible(IntPtr handle, bool visible)
        {
            string className = WinAPI.GetWindowClassName(handle);
            switch (className)
            {
                case "_WwG": // WinWord
                case "mdiClass": // WinPowerpoint
                case "EXCEL7": // WinExcel
                    break;
                default:
                    return;
            }

            // GetRoot walks up to the top-level frame, which is the handle hideTaskPane passes to
            // GetTaskPaneInstance.
            this.hideTaskPane(WinAPI.GetAncestor(handle, GetAncestorFlags.GetRoot), true);
        }

        private void adxBackstageRegularButton1_OnClick(object sender, IRibbonControl control)
        {
            this.saveToIntranet();
        }

        private void AddinModule_OnRibbonLoaded(object sender, IRibbonUI ribbon)
        {
            this.ribbon = ribbon;
        }

        private void adxBackstageRegularButton2_OnClick(object sender, IRibbonControl control)
        {
            this.openFromIntranet();
        }

        /// <summary>
        /// Creation is cancelled unless showTaskPane has raised the flag, so panes exist only when
        /// the add-in asks for them.
        /// </summary>
        private void adxWordTaskPanesManager1_ADXBeforeTaskPaneInstanceCreate(object sender, AddinExpress.WD.ADXBeforeTaskPaneInstanceCreateEventArgs e)
        {
            // creates instance but does not show window
            e.Cancel = !InfoPanelWord.AllowInstanceCreate;
        }

        private void adxExcelTaskPanesManager1_ADXBeforeTaskPaneInstanceCreate(object sender, AddinExpress.XL.ADXBeforeTaskPaneInstanceCreateEventArgs e)
        {
            // creates instance but does not show window
            e.Cancel = !InfoPanelExcel.AllowInstanceCreate;
        }

        /// <summary>
        /// Outlook forms follow the same rule through PanelCRM's flag; nothing in this class sets
        /// that flag.
        /// </summary>
        private void adxOlFormsManager1_ADXBeforeFormInstanceCreate(object sender, AddinExpress.OL.BeforeFormInstanceCreateEventArgs e)
        {
            // creates instance but does not show window
            e.Cancel = !PanelCRM.AllowInstanceCreate;
        }

        private void adxPowerPointTaskPanesManager1_ADXBeforeTaskPaneInstanceCreate(object sender, AddinExpress.PP.ADXBeforeTaskPaneInstanceCreateEventArgs e)
        {
            // creates instance but does not show window
            e.Cancel = !InfoPanelPowerPoint.AllowInstanceCreate;
        }
    }
}
