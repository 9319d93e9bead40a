/*
 * Builds one shared content control into the task pane of each Office host. The Word, Excel and
 * PowerPoint pane classes each create an InfoPanelContent on themselves and forward updateContent
 * to it. The content splits an escaped path into a bold file name and the folder part shown below
 * it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dalnoVio
{
    /// <summary>
    /// What each info pane shows: the document's name and its intranet folder.
    /// </summary>
    internal class InfoPanelContent : UserControl
    {
        private readonly Label lblName = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label lblFolder = new Label { Dock = DockStyle.Fill };

        /// <summary>
        /// Fills the pane with its content.
        /// </summary>
        public InfoPanelContent(Form pane)
        {
            this.Dock = DockStyle.Fill;
            // The folder label is added before the name label so that docking places the name
            // strip first and the fill label takes the rest. In the other order the fill label
            // would lie under the name strip.
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.lblName);
            // The pane is the hosting form, and here it gets its title, a 320 by 90 client area, a
            // sizable tool-window border and no taskbar button.
            pane.Text = "QUATETRA Intranet";
            pane.ClientSize = new Size(320, 90);
            pane.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            pane.ShowInTaskbar = false;
            pane.Controls.Add(this);
        }

        public void updateContent(string filePath)
        {
            // "/webdav/a/My%20File.docx" gives the name "My File.docx" and the folder
            // "/webdav/a/"; the folder keeps its trailing '/' because only the name's length is
            // cut off.
            string path = Uri.UnescapeDataString(filePath);
            this.lblName.Text = Path.GetFileName(path);
            // For a path ending in '/', the name is empty and the whole path shows as the folder.
            this.lblFolder.Text = path.Substring(0, path.Length - this.lblName.Text.Length);
        }
    }

    public class InfoPanelWord : AddinExpress.WD.ADXWordTaskPane, InfoPanel.IInfoPanel
    {
        public static bool AllowInstanceCreate = false;

        private readonly InfoPanelContent content;

        public InfoPanelWord()
        {
            // The content docks into this pane and sets its title and size, the same way as in the
            // Excel and PowerPoint panes.
            this.content = new InfoPanelContent(this);
        }

        public void updateContent(string filePath)
        {
            this.content.updateContent(filePath);
        }
    }

    public class InfoPanelExcel : AddinExpress.XL.ADXExcelTaskPane, InfoPanel.IInfoPanel
    {
        public static bool AllowInstanceCreate = false;

        private readonly InfoPanelContent content;

        public InfoPanelExcel()
        {
            this.content = new InfoPanelContent(this);
        }

        public void updateContent(string filePath)
        {
            this.content.updateContent(filePath);
        }
    }

    public class InfoPanelPowerPoint : AddinExpress.PP.ADXPowerPointTaskPane, InfoPanel.IInfoPanel
    {
        public static bool AllowInstanceCreate = false;

        private readonly InfoPanelContent content;

        public InfoPanelPowerPoint()
        {
            this.content = new InfoPanelContent(this);
        }

        public void updateContent(string filePath)
        {
            this.content.updateContent(filePath);
        }
    }

    /// <summary>
    /// Outlook form of the add-in; created only while AllowInstanceCreate is on.
    /// </summary>
    public class PanelCRM : AddinExpress.OL.ADXOlForm
    {
        public static bool AllowInstanceCreate = false;
    }
}
