/*
 * Supplies DPI-matched bitmaps for custom controls. DpiImage caches one image per ControlState on
 * first request, using overridable getters in which hover falls back to normal and clicked falls
 * back to hover. The cached images keep the DPI of that first request until Reset clears them.
 * CheckBoxImage picks one of five sprite sheets by DPI threshold and turns an image index and a
 * state into a cell rectangle within that sheet. CheckBox reads both through the shared static
 * instance.
 */
using System.Drawing;

namespace dalnoVio.CustomControls
{
    public static class DpiImages
    {
        /// <summary>
        /// The instance the CheckBox control reads its sheet and cell rectangles from.
        /// </summary>
        public static CheckBoxImage CheckBox = new CheckBoxImage();

        public class DpiImage : IDpiImage
        {
            /// <summary>
            /// Per-state caches; null means not loaded yet.
            /// </summary>
            private Image image = null;
            private Image imageHover = null;
            private Image imageClicked = null;

            /// <summary>
            /// Returns null here; subclasses override it to choose an image by DPI.
            /// </summary>
            public virtual Image GetImage(int dpi)
            {
                return null;
            }

            protected virtual Image GetImageHover(int dpi)
            {
                // With these defaults, a subclass that overrides only GetImage gets the same image
                // for all three states.
                return GetImage(dpi);
            }

            protected virtual Image GetImageClicked(int dpi)
            {
                return GetImageHover(dpi);
            }

            public Image GetImage(ControlState state, int dpi)
            {
                // isUp, and any value not listed, falls through to the normal image.
                switch (state)
                {
                    case ControlState.isFocused:
                        // dpi only matters on the first fill; later calls with another dpi still
                        // get the cached image until Reset.
                        if (imageHover == null)
                            imageHover = GetImageHover(dpi);
                        return imageHover;
                    case ControlState.isPressed:
                        if (imageClicked == null)
                            imageClicked = GetImageClicked(dpi);
                        return imageClicked;
                }

                if (image == null)
                    image = GetImage(dpi);
                return image;
            }

            /// <summary>
            /// Clears all three caches so the next GetImage(state, dpi) reloads them at the DPI
            /// given then.
            /// </summary>
            public void Reset()
            {
                this.imageHover = null;
                this.imageClicked = null;
                this.image = null;
            }
        }

        public class CheckBoxImage : DpiImage
        {
            public override Image GetImage(int dpi)
            {
                // Picks the largest sheet whose DPI doesn't exceed the requested one, e.g. 130
                // gives checkbox_120 and anything below 120 gives checkbox_96.
                if (dpi >= 192) // 200% dpi
                    return Images.checkbox_192;
                else if (dpi >= 168) // 175% dpi
                    return Images.checkbox_168;
                else if (dpi >= 144) // 150% dpi
                    return Images.checkbox_144;
                else if (dpi >= 120) // 125% dpi
                    return Images.checkbox_120;
                else // 100% dpi
                    return Images.checkbox_96;
            }

            /// <summary>
            /// The sheet is a grid of square cells with a one-pixel margin and one-pixel gaps: the
            /// columns are up, focused and pressed, and the rows are imageIndex. The cell size
            /// grows with DPI: 13, 16, 20, 23 or 26 pixels.
            /// </summary>
            public Rectangle GetImageRect(int imageIndex, ControlState state, int dpi)
            {
                Rectangle imageRect = Rectangle.Empty;

                int top = 0;

                if (dpi >= 192) // 200% dpi
                {
                    // Row top is 1 + (size + 1) * index; at 192 DPI index 2 gives 1 + 27 * 2 = 55.
                    top = 1 + (26 + 1) * imageIndex;

                    switch (state)
                    {
                        case ControlState.isFocused:
                            // Column x follows the same rule: focused is 1 + 27 = 28 and pressed
                            // is 1 + 54 = 55.
                            imageRect = new Rectangle(28, top, 26, 26);
                            break;
                        case ControlState.isPressed:
                            imageRect = new Rectangle(55, top, 26, 26);
                            break;
                        default:
                            // default covers isUp and puts it in the first column at x = 1.
                            imageRect = new Rectangle(1, top, 26, 26);
                            break;
                    }
                }
                else if (dpi >= 168) // 175% dpi
                {
                    top = 1 + (23 + 1) * imageIndex;

                    switch (state)
                    {
                        case ControlState.isFocused:
                            imageRect = new Rectangle(25, top, 23, 23);
                            break;
                        case ControlState.isPressed:
                            imageRect = new Rectangle(49, top, 23, 23);
                            break;
                        default:
                            imageRect = new Rectangle(1, top, 23, 23);
                            break;
                    }
                }
                else if (dpi >= 144) // 150% dpi
                {
                    top = 1 + (20 + 1) * imageIndex;

                    switch (state)
                    {
                        case ControlState.isFocused:
                            imageRect = new Rectangle(22, top, 20, 20);
                            break;
                        case ControlState.isPressed:
                            imageRect = new Rectangle(43, top, 20, 20);
                            break;
                        default:
                            imageRect = new Rectangle(1, top, 20, 20);
                            break;
                    }
                }
                else if (dpi >= 120) // 125% dpi
                {
                    top = 1 + (16 + 1) * imageIndex;

                    switch (state)
                    {
                        case ControlState.isFocused:
                            imageRect = new Rectangle(18, top, 16, 16);
                            break;
                        case ControlState.isPressed:
                            imageRect = new Rectangle(35, top, 16, 16);
                            break;
                        default:
                            imageRect = new Rectangle(1, top, 16, 16);
                            break;
                    }
                }
                else // 100% dpi
                {
                    // At 96 DPI, index 1 in the focused state gives the cell (15, 15, 13, 13).
                    top = 1 + (13 + 1) * imageIndex;

                    switch (state)
                    {
                        case ControlState.isFocused:
                            imageRect = new Rectangle(15, top, 13, 13);
                            break;
                        case ControlState.isPressed:
                            imageRect = new Rectangle(29, top, 13, 13);
                            break;
                        default:
                            imageRect = new Rectangle(1, top, 13, 13);
                            break;
                    }
                }

                return imageRect;
            }
        }

       

    }
}
