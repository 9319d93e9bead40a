/*
 * Browses the intranet's WebDAV tree in a modal dialog and returns one URL. Each public entry sets
 * the title and mode, then calls showFinder, which lists the start folder and shows the dialog.
 * listFolder fills the list from a PROPFIND answer. OK or a double click either descends into a
 * chosen folder or stores the result in documentURL and closes. Mode decides which files are
 * listed and what OK returns, and folderURL tracks the last folder listed successfully.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace dalnoVio
{
    /// <summary>
    /// Lists the intranet's WebDAV folders: open picks a document, insert a picture, save a folder
    /// and the file name to save under.
    /// </summary>
    public partial class FileFinder : Form
    {
        /// <summary>
        /// Open lists every file, Insert lists only files with a picture extension and Save lists
        /// no files; folders are listed in every mode.
        /// </summary>
        private enum Mode { Open, Insert, Save }

        /// <summary>
        /// These are compared with the lower-cased extension, so "Photo.JPG" matches ".jpg".
        /// </summary>
        private static readonly string[] PictureExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp" };

        private class Entry
        {
            public string Name;
            public string URL;
            public bool IsFolder;

            public override string ToString()
            {
                // The list box shows entries through ToString, so a folder "Reports" appears as
                // "[Reports]".
                return IsFolder ? "[" + Name + "]" : Name;
            }
        }

        private Mode mode;
        private string rootURL;
        /// <summary>
        /// This is set only after a listing succeeds, so after a failed request it still names the
        /// last good folder, or is null if none was ever listed.
        /// </summary>
        private string folderURL;
        private string documentURL = "";

        public FileFinder()
        {
            InitializeComponent();
        }

        public DialogResult openFile()
        {
            this.Text = "Von Intranet öffnen";
            return this.showFinder(Mode.Open, null);
        }

        public DialogResult insertFile()
        {
            this.Text = "Bild aus Intranet einfügen";
            return this.showFinder(Mode.Insert, null);
        }

        /// <summary>
        /// Picks a folder for fileName; an empty name picks the folder alone. A source already in
        /// the intranet starts in its folder.
        /// </summary>
        public DialogResult saveFile(string fileName, string sourceURL)
        {
            this.Text = "In Intranet speichern";
            this.txtFileName.Text = fileName;
            // When the name is empty the text box is hidden, and OK appends the escaped empty
            // name, which adds nothing to the folder URL.
            this.lblFileName.Visible = this.txtFileName.Visible = fileName != "";
            string root = SharedHelper.Instance.getConfig_Host() + Consts.DocumentInfoRequiredPath;
            // The source's folder is its URL up to the last '/', so root + "a/b.docx" starts in
            // root + "a/"; sources outside the root start at the root.
            return this.showFinder(Mode.Save, sourceURL.StartsWith(root) ? sourceURL.Substring(0, sourceURL.LastIndexOf('/') + 1) : null);
        }

        /// <summary>
        /// The chosen URL, or "" until a choice is made.
        /// </summary>
        public string getDocumentURL()
        {
            return this.documentURL;
        }

        private DialogResult showFinder(Mode mode, string startFolder)
        {
            this.mode = mode;
            // This is recomputed on each show, and listFolder compares URLs with it as plain
            // strings to decide whether to offer "..".
            this.rootURL = SharedHelper.Instance.getConfig_Host() + Consts.DocumentInfoRequiredPath;
            this.listFolder(startFolder ?? this.rootURL);
            return this.ShowDialog();
        }

        private void listFolder(string url)
        {
            // The list is cleared before the request, so a failed listing leaves it empty with
            // only the error in the label.
            this.lstEntries.Items.Clear();
            try
            {
                HttpWebRequest request = SharedHelper.Instance.getWebRequest(url);
                request.Method = "PROPFIND";
                // Depth 1 returns the folder's own entry and its direct children, not the whole
                // subtree.
                request.Headers.Add("Depth", "1");
                XmlDocument xml = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                    xml.Load(response.GetResponseStream());
                XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
                ns.AddNamespace("d", "DAV:");

                Uri folder = new Uri(url);
                this.folderURL = url;
                if (url != this.rootURL)
                    this.lstEntries.Items.Add(new Entry { Name = "..", URL = new Uri(folder, "..").AbsoluteUri, IsFolder = true });

                foreach (XmlNode node in xml.SelectNodes("/d:multistatus/d:response", ns))
                {
                    // An href may be a bare path, and resolving it against the folder gives an
                    // absolute URL.
                    Uri entry = new Uri(folder, node.SelectSingleNode("d:href", ns).InnerText);
                    bool isFolder = node.SelectSingleNode(".//d:resourcetype/d:collection", ns) != null;
                    // This is the last segment with its trailing '/' removed and its escapes
                    // decoded, so "My%20Docs/" becomes "My Docs".
                    string name = Uri.UnescapeDataString(entry.Segments.Last().TrimEnd('/'));
                    // This skips the folder's own entry, which the Depth 1 answer includes.
                    if (entry.AbsolutePath == folder.AbsolutePath)
                        continue;
                    if (isFolder || this.mode == Mode.Open || (this.mode == Mode.Insert && PictureExtensions.Contains(Path.GetExtension(name).ToLowerInvariant())))
                        this.lstEntries.Items.Add(new Entry { Name = name, URL = entry.AbsoluteUri, IsFolder = isFolder });
                }
                this.lblFolder.Text = Uri.UnescapeDataString(folder.AbsolutePath);
            }
            catch (Exception e)
            {
                this.lblFolder.Text = "Das Intranet ist nicht erreichbar: " + e.Message;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Entry entry = this.lstEntries.SelectedItem as Entry;
            // Choosing a folder, including "..", navigates into it and keeps the dialog open.
            if (entry != null && entry.IsFolder)
            {
                this.listFolder(entry.URL);
                return;
            }

            // Save needs a listed folder and appends the escaped name, so "Q3 Plan.docx" becomes
            // "Q3%20Plan.docx". Other modes need a selected file. Otherwise nothing happens and
            // the dialog stays open.
            if (this.mode == Mode.Save && this.folderURL != null)
                this.documentURL = this.folderURL + Uri.EscapeDataString(this.txtFileName.Text);
            else if (this.mode != Mode.Save && entry != null)
                this.documentURL = entry.URL;
            else
                return;

            // Setting DialogResult closes the modal dialog, and ShowDialog returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void lstEntries_DoubleClick(object sender, EventArgs e)
        {
            // A double click shares OK's logic: a folder opens, and a file is chosen at once.
            this.btnOK_Click(sender, e);
        }
    }
}
