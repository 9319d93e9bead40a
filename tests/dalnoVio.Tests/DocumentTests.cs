using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Xunit;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace dalnoVio.Tests
{
    /// <summary>
    /// Word, Excel and PowerPoint: open, save, insert a picture, the info pane and the window hook.
    /// </summary>
    public class DocumentTests : HostTest
    {
        public DocumentTests(Intranet intranet) : base(intranet)
        {
            // Every test begins pointed at the shared intranet's address.
            // UnreachableIntranetIsSaidInThePicker calls Configure again before Start and relies
            // on that later address taking effect.
            Configure(intranet.Address);
        }

        Word._Application Word
        {
            get { return (Word._Application)app; }
        }

        /// <summary>
        /// Plain concatenation with no escaping: "Projekte/Notizen.docx" gives Address +
        /// "/webdav/Projekte/Notizen.docx". Callers escape names themselves where needed, as the
        /// default-name test does.
        /// </summary>
        string Url(string path)
        {
            return intranet.Address + "/webdav/" + path;
        }

        object Open(string host, string url)
        {
            switch (host)
            {
                case "word": return Word.Documents.Open(url);
                case "excel": return ((Excel._Application)app).Workbooks.Open(url);
                default: return ((PowerPoint._Application)app).Presentations.Open(url);
            }
        }

        void NewDocument(string host)
        {
            switch (host)
            {
                case "word": Word.Documents.Add(); break;
                case "excel": ((Excel._Application)app).Workbooks.Add(); break;
                default: ((PowerPoint._Application)app).Presentations.Add(); break;
            }
        }

        /// <summary>
        /// Returns the stubs' picture collections as file names. For PowerPoint only the first
        /// slide is read, which is the only slide the stub has.
        /// </summary>
        IEnumerable<string> Pictures(string host)
        {
            switch (host)
            {
                case "word": return Word.ActiveDocument.InlineShapes;
                case "excel": return ((Excel._Application)app).ActiveSheet.Shapes;
                default: return ((PowerPoint._Application)app).ActivePresentation.Slides.First().Shapes;
            }
        }

        [Fact]
        public void WordOpensAnIntranetDocumentFromTheRibbon()
        {
            Start("word");
            // The choices enter Projekte and leave it again through [..], so the picked file is
            // expected at the intranet root, as Url("Bericht.docx") in the assertion shows.
            Choose("[Projekte]", "[..]", "Bericht.docx");

            ((ADXRibbonButton)Control("Von Intranet öffnen")).Click();

            Assert.Equal(Url("Bericht.docx"), Word.ActiveDocument.FullName);
        }

        [Fact]
        public void ExcelOpensAnIntranetWorkbookByKey()
        {
            Start("excel");
            Choose("Tabelle.xlsx");

            // Ctrl+Alt+O must be reported as handled. Afterwards exactly one workbook is open: the
            // chosen file, with no extra empty one beside it.
            Assert.True(module.ProcessShortcut(Keys.Control | Keys.Alt | Keys.O));

            Excel._Application excel = (Excel._Application)app;
            Assert.Equal(Url("Tabelle.xlsx"), excel.ActiveWorkbook.FullName);
            Assert.Equal(1, excel.Workbooks.Count);
        }

        [Fact]
        public void PowerPointOpensAnIntranetPresentationFromTheBackstage()
        {
            Start("powerpoint");
            Choose("[Projekte]", "[..]", "Vortrag.pptx");

            // Single throws unless exactly one backstage button is captioned Öffnen.
            module.GetContainer().Components.OfType<ADXBackstageRegularButton>().Single(b => b.Caption == "Öffnen").Click();

            Assert.Equal(Url("Vortrag.pptx"), ((PowerPoint._Application)app).ActivePresentation.FullName);
        }

        [Theory]
        [InlineData("Gone.docx", "Von Intranet öffnen", "Das Dokument konnte leider nicht geöffnet werden.")]
        [InlineData("Gone.png", "Bild aus Intranet einfügen", "Die gewählte Datei konnte leider nicht bereitgestellt werden!")]
        public void FileGoneFromTheServerIsReported(string name, string button, string message)
        {
            Start("word");
            NewDocument("word");
            // The file exists while the picker lists it, and the answer deletes it just before OK.
            // The add-in thus meets a file that vanished between listing and opening; its message
            // box is expected in messages through AnswerMessage.
            File.WriteAllText(Path.Combine(intranet.Documents, name), "weg");
            List<string> messages = new List<string>();
            Answer<FileFinder>(finder =>
            {
                File.Delete(Path.Combine(intranet.Documents, name));
                // The list entry is found by comparing its ToString with the file name.
                Field<ListBox>(finder, "lstEntries").SelectedItem = Field<ListBox>(finder, "lstEntries").Items.Cast<object>().First(i => i.ToString() == name);
                AnswerMessage(messages);
                Field<Button>(finder, "btnOK").PerformClick();
            });

            ((ADXRibbonButton)Control(button)).Click();

            // Exactly the one message named in the row, and no other.
            Assert.Equal(new[] { message }, messages);
        }

        [Fact]
        public void UnreachableIntranetIsSaidInThePicker()
        {
            // Loopback port 1 gives an address with no intranet server behind it; it is configured
            // before Start.
            Configure("http://127.0.0.1:1");
            Start("word");
            string said = null;
            // The answer only reads the folder label and closes the picker without a choice.
            Answer<FileFinder>(finder => { said = Field<Label>(finder, "lblFolder").Text; finder.Close(); });

            ((ADXRibbonButton)Control("Von Intranet öffnen")).Click();

            Assert.StartsWith("Das Intranet ist nicht erreichbar", said);
        }

        [Theory]
        [InlineData("word", "Dokument1.docx")]
        [InlineData("excel", "Mappe1.xlsx")]
        [InlineData("powerpoint", "Präsentation1.pptx")]
        public void NewDocumentIsSavedToTheIntranetUnderItsDefaultName(string host, string name)
        {
            Start(host);
            NewDocument(host);
            string offered = null;
            // Records the file name the picker offers, to compare with the expected default name
            // below.
            Answer<FileFinder>(finder => offered = Field<TextBox>(finder, "txtFileName").Text);
            Choose("[Projekte]", null);

            // Each host reaches saving another way: Word by ribbon button, Excel by Ctrl+Alt+S,
            // PowerPoint by the backstage Speichern button.
            if (host == "word")
                ((ADXRibbonButton)Control("In Intranet speichern")).Click();
            else if (host == "excel")
                module.ProcessShortcut(Keys.Control | Keys.Alt | Keys.S);
            else
                module.GetContainer().Components.OfType<ADXBackstageRegularButton>().Single(b => b.Caption == "Speichern").Click();
            Pump(() => Panes.Length > 0);

            // The expected names are the prefix and extension each stub passes to FileSet,
            // numbered 1 for the first new document of a fresh host.
            Assert.Equal(name, offered);
            Assert.True(File.Exists(Path.Combine(intranet.Documents, "Projekte", name)));
            // Called by reflection with one null argument, and expected to give the escaped URL.
            // For Präsentation1.pptx the ä is percent-encoded, while Panes below carries the name
            // unescaped.
            Assert.Equal(Url("Projekte/" + System.Uri.EscapeDataString(name)), Call(module, "getCurrentDocumentURL", new object[] { null }));
            // Each pane entry is the folder URL, a bar, then the file name.
            Assert.Equal(new[] { intranet.Address + "/webdav/Projekte/|" + name }, Panes);
        }

        [Fact]
        public void CancelledSaveSavesNothing()
        {
            Start("word");
            NewDocument("word");
            Choose();

            ((ADXRibbonButton)Control("In Intranet speichern")).Click();

            // The unsaved document keeps its name without extension, and nothing is written to the
            // intranet.
            Assert.Equal("Dokument1", Word.ActiveDocument.FullName);
            Assert.False(File.Exists(Path.Combine(intranet.Documents, "Dokument1.docx")));
        }

        [Theory]
        [InlineData("word")]
        [InlineData("excel")]
        [InlineData("powerpoint")]
        public void PictureFromTheIntranetIsInserted(string host)
        {
            Start(host);
            NewDocument(host);
            string[] listed = null;
            Answer<FileFinder>(finder => listed = Field<ListBox>(finder, "lstEntries").Items.Cast<object>().Select(i => i.ToString()).ToArray());
            Choose("Logo.png");

            ((ADXRibbonButton)Control("Bild aus Intranet einfügen")).Click();

            // Leaving out the bracketed navigation entries such as [Projekte], the picture picker
            // is expected to list only Logo.png.
            Assert.Equal(new[] { "Logo.png" }, listed.Where(e => !e.StartsWith("[")));
            // Exactly that one picture ends up in the active document.
            Assert.Equal(new[] { "Logo.png" }, Pictures(host));
        }

        [Theory]
        [InlineData("word", "Bericht.docx")]
        [InlineData("excel", "Tabelle.xlsx")]
        [InlineData("powerpoint", "Vortrag.pptx")]
        public void PaneShowsBesideIntranetDocumentAndHidesWithItsWindow(string host, string name)
        {
            Start(host);
            object document = Open(host, Url(name));
            Pump(() => Panes.Length > 0);
            Assert.Equal(new[] { intranet.Address + "/webdav/|" + name }, Panes);

            ((Microsoft.Office.Core.HostDocument)document).Close();
            Pump(() => Panes.Length == 0);

            Assert.Empty(Panes);
        }

        [Fact]
        public void WordPaneHidesBesideLocalDocumentAndShowsOnSwitchingBack()
        {
            string local = Path.Combine(Path.GetTempPath(), "Lokal.docx");
            File.WriteAllText(local, "lokal");
            Start("word");
            Word.Document intranetDocument = Word.Documents.Open(Url("Projekte/Notizen.docx"));
            Pump(() => Panes.Length > 0);
            // Single requires exactly one InfoPanelWord form to be open at this point.
            Application.OpenForms.OfType<InfoPanelWord>().Single().Hide();

            Word.Documents.Open(local);
            Pump();
            // With the local document active, the Word task pane item is expected to hold no pane
            // instance.
            Assert.Null(Field<ADXTaskPanesCollectionItem>(module, "adxWordTaskPanesCollectionItem1").TaskPaneInstance);

            // Switching back to the intranet document must bring the pane back, showing that
            // document's folder and name.
            intranetDocument.Activate();
            Pump(() => Panes.Length > 0);
            Assert.Equal(new[] { intranet.Address + "/webdav/Projekte/|Notizen.docx" }, Panes);
        }

        [Fact]
        public void PaneIsMadeOnlyWhileTheAddinAllowsIt()
        {
            Start("word");
            NewDocument("word");
            ADXTaskPanesCollectionItem panes = Field<ADXTaskPanesCollectionItem>(module, "adxWordTaskPanesCollectionItem1");

            // Before showTaskPane is called, the collection item makes no instance; after
            // showTaskPane(false), one exists.
            Assert.Null(panes.CreateTaskPaneInstance());
            module.showTaskPane(false);
            Assert.NotNull(panes.TaskPaneInstance);
        }

        [Theory]
        [InlineData(true, "/webdav/Bericht.docx", true)]
        [InlineData(true, "/andere/Bericht.docx", false)]
        [InlineData(false, "/webdav/Bericht.docx", false)]
        public void OnlyDocumentsUnderTheIntranetsDocumentPathCount(bool onIntranet, string path, bool saved)
        {
            // The rows say: the intranet host with /webdav/ counts, the intranet host with another
            // path does not, and another host with /webdav/ does not. A fresh AddinModule is
            // called by reflection, with no host started.
            Assert.Equal(saved, Call(new AddinModule(), "documentIsSavedInQuatetra", (onIntranet ? intranet.Address : "http://elsewhere") + path));
        }

        [Fact]
        public void SavePickerStartsInTheSourcesFolder()
        {
            string started = null;
            Answer<FileFinder>(finder => { started = Field<Label>(finder, "lblFolder").Text; finder.Close(); });
            // No host is started here; the answer closes the picker as soon as it has read the
            // folder label. That label holds only the source's folder path, without the server
            // address.
            using (FileFinder finder = new FileFinder())
                finder.saveFile("Neu.docx", Url("Projekte/Notizen.docx"));

            Assert.Equal("/webdav/Projekte/", started);
        }
    }
}
