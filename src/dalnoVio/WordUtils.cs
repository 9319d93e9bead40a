using System;
using Word = Microsoft.Office.Interop.Word;

namespace dalnoVio
{
    /// <summary>
    /// Fetches Word objects, hands them to the caller and releases what was fetched here.
    /// </summary>
    internal static class WordUtils
    {
        public static void GetActiveDocument(Word._Application app, Action<Word.Document> action)
        {
            Word.Documents documents = app.Documents;
            if (documents.Count > 0)
            {
                Word.Document doc = app.ActiveDocument;
                action(doc);
                Utils.ReleaseComObject(doc);
            }
            Utils.ReleaseComObject(documents);
        }

        /// <summary>
        /// The given document, or the active one when none is given.
        /// </summary>
        public static void GetDocument(Word._Application app, Word.Document doc, Action<Word.Document> action)
        {
            if (doc != null)
                action(doc);
            else
                GetActiveDocument(app, action);
        }

        public static void OpenDocument(Word._Application app, string url, Action<Word.Document> action, bool activate)
        {
            Word.Documents documents = app.Documents;
            Word.Document doc = documents.Open(url);
            if (activate)
                doc.Activate();
            if (action != null)
                action(doc);
            Utils.ReleaseComObject(doc);
            Utils.ReleaseComObject(documents);
        }
    }
}
