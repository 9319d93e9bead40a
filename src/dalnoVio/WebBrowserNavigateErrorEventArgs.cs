using System;

namespace dalnoVio
{
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
    }
}
