/*
 * Wraps PowerPoint COM access in callbacks. Each method fetches the objects it needs, passes them
 * to the action and releases them after the action returns, so the action must not keep them.
 * Objects the caller passes in are handed through and are not released here.
 */
using System;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace dalnoVio
{
    /// <summary>
    /// Fetches PowerPoint objects, hands them to the caller and releases what was fetched here.
    /// </summary>
    internal static class PowerPointUtils
    {
        public static void GetActivePresentation(PowerPoint._Application app, Action<PowerPoint.Presentation> action)
        {
            PowerPoint.Presentations presentations = app.Presentations;
            // ActivePresentation is read only when a presentation is open; with none, the action
            // is not called.
            if (presentations.Count > 0)
            {
                PowerPoint.Presentation presentation = app.ActivePresentation;
                action(presentation);
                Utils.ReleaseComObject(presentation);
            }
            Utils.ReleaseComObject(presentations);
        }

        /// <summary>
        /// The given presentation, or the active one when none is given.
        /// </summary>
        public static void GetPresentation(PowerPoint._Application app, PowerPoint.Presentation presentation, Action<PowerPoint.Presentation> action)
        {
            // A presentation passed in belongs to the caller and is not released here.
            if (presentation != null)
                action(presentation);
            else
                GetActivePresentation(app, action);
        }

        public static void OpenPresentation(PowerPoint._Application app, string url, Action<PowerPoint.Presentation> action)
        {
            PowerPoint.Presentations presentations = app.Presentations;
            PowerPoint.Presentation presentation = presentations.Open(url);
            // A null action only opens the presentation, and it stays open after the references
            // are released.
            if (action != null)
                action(presentation);
            Utils.ReleaseComObject(presentation);
            Utils.ReleaseComObject(presentations);
        }

        public static void GetActiveWindow(PowerPoint._Application app, Action<PowerPoint.DocumentWindow> action)
        {
            PowerPoint.DocumentWindows windows = app.Windows;
            // This uses the same guard as for presentations: with no window open, the action is
            // not called.
            if (windows.Count > 0)
            {
                PowerPoint.DocumentWindow window = app.ActiveWindow;
                action(window);
                Utils.ReleaseComObject(window);
            }
            Utils.ReleaseComObject(windows);
        }

        /// <summary>
        /// The window's view and the slide it shows.
        /// </summary>
        public static void GetViewSlide(PowerPoint.DocumentWindow window, Action<PowerPoint.View, PowerPoint.Slide> action)
        {
            PowerPoint.View view = window.View;
            // The view may show no slide; the cast then yields null, and the action gets null for
            // the slide.
            PowerPoint.Slide slide = view.Slide as PowerPoint.Slide;
            action(view, slide);
            // Objects are released in reverse order of fetching: the slide first, then the view it
            // came from.
            Utils.ReleaseComObject(slide);
            Utils.ReleaseComObject(view);
        }
    }
}
