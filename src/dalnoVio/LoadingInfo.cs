/*
 * Shows a small wait window, runs an action synchronously and then closes the window. The private
 * constructor leaves DoAction as the only way to get one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoVio
{
    /// <summary>
    /// Small wait window shown while a long action runs on the UI thread.
    /// </summary>
    internal class LoadingInfo : Form
    {
        private LoadingInfo()
        {
            this.Text = "QUATETRA Intranet";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(240, 60);
            this.ShowInTaskbar = false;
            this.Controls.Add(new Label { Text = "Bitte warten ...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public static void DoAction(Action action)
        {
            // The using block closes and disposes the window even when the action throws.
            using (LoadingInfo info = new LoadingInfo())
            {
                info.Show();
                // Refresh paints the window now, since the action keeps the message loop from
                // painting it while it runs.
                info.Refresh();
                action();
            }
        }
    }
}
