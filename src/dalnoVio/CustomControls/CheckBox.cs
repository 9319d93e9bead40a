/*
 * Draws a check box by hand: the box glyph comes from a DPI-specific sprite sheet and the text is
 * drawn with TextRenderer. Mouse and focus events move the control between up, hover and pressed
 * states, and the State setter repaints only when the state actually changes. OnPaint asks the
 * shared DpiImages.CheckBox instance for the sheet and the cell rectangles matching the current
 * state and DPI. The dpi field starts at the system DPI and is replaced by the window's own DPI
 * once the handle exists and again after DPI-change messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoVio.CustomControls
{
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        /// <summary>
        /// The window handle needed for per-window DPI doesn't exist yet, so this is only the
        /// starting value until OnHandleCreated.
        /// </summary>
        private int dpi = WinAPI.GetSystemDpi();

        /// <summary>
        /// Selects the column of the sprite cell that OnPaint draws.
        /// </summary>
        private ControlState state = ControlState.isUp;

        public CheckBox()
        {
            // Background, glyph, text and focus rectangle are drawn in separate steps, so double
            // buffering keeps them from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.AutoSize = true;
        }

        internal ControlState State
        {
            get
            {
                return state;
            }
            set
            {
                // Repeated mouse moves set the same state over and over; comparing first avoids a
                // repaint for each of them.
                if(state != value)
                {
                    state = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The control draws no background of its own, so the parent's background is painted
            // first to make it look transparent.
            CheckBoxRenderer.DrawParentBackground(pevent.Graphics, pevent.ClipRectangle, this);

            // CheckAlign is a flags value, so any of the three right-side alignments gives a
            // nonzero mask, e.g. MiddleRight puts the box at the right edge.
            bool checkAlignRight = (CheckAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) > 0;

            // Cell 0 is drawn under every check state, and its size also sizes the on-screen box.
            Rectangle iconRect = DpiImages.CheckBox.GetImageRect(0, this.State, dpi);            

            Rectangle imageRect;            
            // The box is vertically centred; on the right it keeps a gap of one DPI-scaled pixel
            // inside the right padding.
            if (checkAlignRight)
                imageRect = new Rectangle(this.Width - this.Padding.Right - iconRect.Width - GetDPISize(1), (this.Height - iconRect.Height) / 2, iconRect.Width, iconRect.Height);
            else
                imageRect = new Rectangle(this.Padding.Left, (this.Height - iconRect.Height) / 2, iconRect.Width, iconRect.Height);

            Image img = DpiImages.CheckBox.GetImage(dpi);

            // Copies only the chosen cell out of the sheet, at its own pixel size, into imageRect.
            pevent.Graphics.DrawImage(img, imageRect, iconRect.Left, iconRect.Top, iconRect.Width, iconRect.Height, GraphicsUnit.Pixel);

            Rectangle visualCheckRect = Rectangle.Empty;

            // Unchecked leaves visualCheckRect empty, so only cell 0 is drawn; Checked overlays
            // cell 1 and Indeterminate cell 2.
            switch(this.CheckState)
            {
                case CheckState.Checked:
                    visualCheckRect = DpiImages.CheckBox.GetImageRect(1, this.State, dpi);
                    break;
                case CheckState.Indeterminate:
                    visualCheckRect = DpiImages.CheckBox.GetImageRect(2, this.State, dpi);
                    break;
            }

            if (!visualCheckRect.IsEmpty)
                pevent.Graphics.DrawImage(img, imageRect, visualCheckRect.Left, visualCheckRect.Top, visualCheckRect.Width, visualCheckRect.Height, GraphicsUnit.Pixel);

            if (!string.IsNullOrEmpty(this.Text))
            {
                // imageRect is reused as the text area: the space on the other side of the box,
                // inside the padding, with a one-pixel scaled gap.
                if (checkAlignRight)
                    imageRect = Rectangle.FromLTRB(this.Padding.Left, this.Padding.Top, imageRect.Left - GetDPISize(1), this.Height - this.Padding.Bottom);
                else
                    imageRect = Rectangle.FromLTRB(this.Padding.Left + iconRect.Width + GetDPISize(1), this.Padding.Top, this.Width - this.Padding.Right, this.Height - this.Padding.Bottom);

                // NoPrefix makes an '&' in Text show literally instead of marking a mnemonic.
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding;

                if (this.AutoEllipsis)
                    flags |= TextFormatFlags.EndEllipsis;

                TextRenderer.DrawText(pevent.Graphics, this.Text, this.Font, imageRect, this.ForeColor, this.BackColor, flags);

                if(this.Focused)
                {
                    // The focus rectangle hugs the measured text rather than the whole text area;
                    // it is centred vertically and then shrunk by two scaled pixels on each side.
                    Size focusSize = TextRenderer.MeasureText(pevent.Graphics, this.Text, this.Font, new Size(imageRect.Width, imageRect.Height), flags);
                    imageRect = new Rectangle(imageRect.Left, imageRect.Top + (imageRect.Height - focusSize.Height) / 2, focusSize.Width, focusSize.Height);
                    imageRect.Inflate(-GetDPISize(2), 0);
                    ControlPaint.DrawFocusRectangle(pevent.Graphics, imageRect);
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Scales a 96-DPI pixel count to the current DPI, e.g. at 144 DPI, 2 becomes round(3.0) =
        /// 3.
        /// </summary>
        protected int GetDPISize(int source)
        {
            return (int)Math.Round(source * (dpi / 96f));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Switches from the system DPI to this window's DPI now that Handle is valid.
            dpi = DPIAwareAPI.GetDpiForWindow(this.Handle);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            this.State = ControlState.isUp;
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);

            this.State = ControlState.isUp;
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);

            // Hover is set only with no button held, so dragging with a button down keeps the
            // pressed look.
            if (mevent.Button == MouseButtons.None)
                this.State = ControlState.isFocused;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            this.State = ControlState.isPressed;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            // Releasing over the control returns to hover; releasing outside it returns to up.
            if (this.ClientRectangle.Contains(mevent.Location))
                this.State = ControlState.isFocused;
            else
                this.State = ControlState.isUp;
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, then the DPI is re-read and the control repainted at
            // the new size.
            base.WndProc(ref m);

            if (m.Msg == (int)Messages.WM_DPICHANGED_AFTERPARENT || m.Msg == Utils.CM_DPICHANGED)
            {
                dpi = DPIAwareAPI.GetDpiForWindow(this.Handle);
                this.Invalidate();
            }
        }
    }
}
