// Stand-in for Microsoft.Office.Interop.Excel: workbooks held in memory, each in an Excel window ("XLMAIN" frame, "EXCEL7" child).
using System;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        xlNoChange = 1,
        xlShared = 2
    }

    public class _Application
    {
        internal _Application()
        {
            Workbooks = new Workbooks(new FileSet("Mappe", ".xlsx", "XLMAIN", "EXCEL7", () => new Workbook())
            {
                Opened = book => WorkbookOpen?.Invoke((Workbook)book)
            });
        }

        public Workbooks Workbooks { get; }

        public Workbook ActiveWorkbook => (Workbook)Workbooks.Set.Active;

        public Worksheet ActiveSheet => ActiveWorkbook?.ActiveSheet;

        public Window ActiveWindow => ActiveWorkbook?.Window;

        public event Action<Workbook> WorkbookOpen;
    }

    public class Application : _Application
    {
    }

    public class Workbooks : HostDocuments<Workbook>
    {
        internal Workbooks(FileSet set) : base(set)
        {
        }

        // Excel hands back a workbook that is already open, and only activates it.
        public Workbook Open(string Filename)
        {
            Workbook book = this.FirstOrDefault(open => open.FullName == Filename);
            if (book == null)
            {
                return (Workbook)Set.Open(Filename);
            }
            book.Activate();
            return book;
        }
    }

    public class _Workbook : HostDocument
    {
        internal readonly Window Window;

        internal _Workbook()
        {
            Window = new Window(this);
        }

        public Worksheet ActiveSheet { get; } = new Worksheet();

        /// <summary>
        /// Only the file name reaches Save; format, passwords, access mode and the other options
        /// are ignored, whereas Excel applies them.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage = null, object TextVisualLayout = null, object Local = null) => Save(Filename);

        public void Activate() => MakeActive();
    }

    public class Workbook : _Workbook
    {
        internal Workbook()
        {
        }
    }

    public class Worksheet
    {
        internal Worksheet()
        {
        }

        public Shapes Shapes { get; } = new Shapes();
    }

    public class Shapes : HostPictures
    {
        internal Shapes()
        {
        }

        /// <summary>
        /// Position, size and the link and embed flags are ignored and only the file name is
        /// recorded, unlike Excel.
        /// </summary>
        public void AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height) => Add(Filename);
    }

    public class Window
    {
        readonly HostDocument book;

        internal Window(HostDocument book)
        {
            this.book = book;
        }

        public int Hwnd => book.HostWindow.Frame;
    }
}
