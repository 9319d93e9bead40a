/*
 * Defines the visual states a control can draw and a contract for DPI-scaled images cached per
 * state.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace dalnoVio.CustomControls
{
    public enum ControlState { isUp, isFocused, isPressed }

    [ComVisibleAttribute(false)]
    public interface IDpiImage
    {
        Image GetImage(int dpi);

        Image GetImage(ControlState state, int dpi);

        void Reset();
    }
}
