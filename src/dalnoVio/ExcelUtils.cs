using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace dalnoVio
{
    /// <summary>
    /// Fetches Excel objects, hands them to the caller and releases what was fetched here.
    /// </summary>
    internal static class ExcelUtils
    {
        public static void GetActiveWorkbook(Excel._Application app, Action<Excel.Workbook> action)
        {
            Excel.Workbook book = app.ActiveWorkbook;
            if (book != null)
            {
                action(book);
                Utils.ReleaseComObject(book);
            }
        }

        /// <summary>
        /// The given workbook, or the active one when none is given.
        /// </summary>
        public static void GetWorkbook(Excel._Application app, Excel.Workbook book, Action<Excel.Workbook> action)
        {
            if (book != null)
                action(book);
            else
                GetActiveWorkbook(app, action);
        }

        public static void OpenWorkbook(Excel._Application app, string url, Action<Excel.Workbook> action)
        {
            Excel.Workbooks books = app.Workbooks;
            Excel.Workbook book = books.Open(url);
            if (action != null)
                action(book);
            Utils.ReleaseComObject(book);
            Utils.ReleaseComObject(books);
        }

        /// <summary>
        /// The active sheet, or null when no workbook is open.
        /// </summary>
        public static void GetActiveSheet(Excel._Application app, Action<Excel.Worksheet> action)
        {
            Excel.Worksheet sheet = app.ActiveSheet as Excel.Worksheet;
            action(sheet);
            Utils.ReleaseComObject(sheet);
        }
    }
}
