// Stand-in for Microsoft.Office.Interop.PowerPoint: one-slide presentations held in memory, each in a PowerPoint window ("PPTFrameClass" frame, "mdiClass" child).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsDefault = 11
    }

    public class _Application
    {
        internal _Application()
        {
            Presentations = new Presentations(new FileSet("Präsentation", ".pptx", "PPTFrameClass", "mdiClass", () => new Presentation())
            {
                Opened = presentation => AfterPresentationOpen?.Invoke((Presentation)presentation)
            });
            Windows = new DocumentWindows(Presentations.Set.Items);
        }

        public Presentations Presentations { get; }

        public Presentation ActivePresentation => (Presentation)Presentations.Set.Active
            ?? throw new COMException("Ungültige Anforderung. Es ist keine Präsentation aktiv.", unchecked((int)0x80048240));

        public DocumentWindow ActiveWindow => ActivePresentation.Windows[1];

        public DocumentWindows Windows { get; }

        public event Action<Presentation> AfterPresentationOpen;
    }

    public class Application : _Application
    {
    }

    public class Presentations : HostDocuments<Presentation>
    {
        internal Presentations(FileSet set) : base(set)
        {
        }

        public Presentation Open(string FileName) => (Presentation)Set.Open(FileName);
    }

    public class Presentation : HostDocument
    {
        internal readonly DocumentWindow Window;

        internal Presentation()
        {
            Window = new DocumentWindow(this);
            Windows = new DocumentWindows(new HostDocument[] { this });
        }

        public Slides Slides { get; } = new Slides();

        /// <summary>
        /// Only the file name is used; FileFormat and EmbedTrueTypeFonts are ignored, unlike
        /// PowerPoint.
        /// </summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts) => Save(FileName);

        public DocumentWindows Windows { get; }
    }

    public class Slides : IEnumerable<Slide>
    {
        /// <summary>
        /// Every presentation holds exactly this one slide, and no slide can be added or removed,
        /// unlike PowerPoint.
        /// </summary>
        internal readonly Slide[] Items = { new Slide() };

        internal Slides()
        {
        }

        public int Count => Items.Length;

        public IEnumerator<Slide> GetEnumerator() => ((IEnumerable<Slide>)Items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // The windows of the application or of one presentation: one window per presentation.
    public class DocumentWindows
    {
        readonly IList<HostDocument> presentations;

        internal DocumentWindows(IList<HostDocument> presentations)
        {
            this.presentations = presentations;
        }

        public int Count => presentations.Count;

        public DocumentWindow this[int index] => ((Presentation)presentations[index - 1]).Window;
    }

    public class DocumentWindow
    {
        readonly Presentation presentation;

        internal DocumentWindow(Presentation presentation)
        {
            this.presentation = presentation;
            View = new View(presentation);
        }

        public int HWND => presentation.HostWindow.Frame;

        public View View { get; }

        public void Activate() => presentation.MakeActive();
    }

    public class View
    {
        readonly Presentation presentation;

        internal View(Presentation presentation)
        {
            this.presentation = presentation;
        }

        /// <summary>
        /// Always the first slide; in PowerPoint it is whichever slide the view shows.
        /// </summary>
        public object Slide => presentation.Slides.Items[0];
    }

    public class Slide
    {
        internal Slide()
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
        /// Position, size and the link flags are ignored; only the file name is recorded.
        /// </summary>
        public void AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1) => Add(FileName);
    }
}
