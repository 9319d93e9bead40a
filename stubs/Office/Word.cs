// Stand-in for Microsoft.Office.Interop.Word: documents held in memory, each in a Word window ("OpusApp" frame, "_WwG" child).
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class _Application
    {
        internal _Application()
        {
            Documents = new Documents(new FileSet("Dokument", ".docx", "OpusApp", "_WwG", () => new Document())
            {
                Opened = document => DocumentOpen?.Invoke((Document)document),
                Changed = () => DocumentChange?.Invoke()
            });
        }

        public Documents Documents { get; }

        public Document ActiveDocument => (Document)Documents.Set.Active
            ?? throw new COMException("Dieser Befehl ist nicht verfügbar, weil kein Dokument geöffnet ist.", unchecked((int)0x800A1098));

        public Window ActiveWindow => ((Document)Documents.Set.Active)?.ActiveWindow;

        public event Action<Document> DocumentOpen;

        public event Action DocumentChange;
    }

    public class Application : _Application
    {
    }

    public class Documents : HostDocuments<Document>
    {
        internal Documents(FileSet set) : base(set)
        {
        }

        public Document Open(string FileName) => (Document)Set.Open(FileName);
    }

    public class Document : HostDocument
    {
        internal Document()
        {
            ActiveWindow = new Window(this);
        }

        public InlineShapes InlineShapes { get; } = new InlineShapes();

        public Window ActiveWindow { get; }

        /// <summary>
        /// Only the file name is taken; Word's SaveAs also accepts a format and other options.
        /// </summary>
        public void SaveAs(object FileName) => Save(FileName);

        public void Activate() => MakeActive();
    }

    public class Window
    {
        readonly HostDocument document;

        internal Window(HostDocument document)
        {
            this.document = document;
        }

        public int Hwnd => document.HostWindow.Frame;
    }

    public class InlineShapes : HostPictures
    {
        internal InlineShapes()
        {
        }

        /// <summary>
        /// Returns nothing, whereas Word's AddPicture also takes link, save and range arguments and
        /// returns the new InlineShape.
        /// </summary>
        public void AddPicture(string FileName) => Add(FileName);
    }
}
