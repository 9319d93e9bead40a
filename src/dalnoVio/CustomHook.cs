using System;

namespace dalnoVio
{
    /// <summary>
    /// Win32 hook types, as SetWindowsHookEx takes them.
    /// </summary>
    public enum HookType
    {
        WH_CALLWNDPROC = 4,
    }

    /// <summary>
    /// A hook on the current thread; OnCallback sees each call, and the next hook gets it unless
    /// the handler sets handled.
    /// </summary>
    public class CustomHook : IDisposable
    {
        /// <summary>
        /// Kept referenced so that the delegate lives as long as the native hook.
        /// </summary>
        private readonly HookProc hookProc;
        private IntPtr hook;

        public event CustomHookHandler OnCallback;

        public CustomHook(HookType type)
        {
            this.hookProc = this.Callback;
            this.hook = WinAPI.SetWindowsHookEx(type, this.hookProc, IntPtr.Zero, WinAPI.GetCurrentThreadId());
        }

        private int Callback(int code, IntPtr wParam, IntPtr lParam)
        {
            bool handled = false;
            int result = 0;
            if (code >= 0 && this.OnCallback != null)
                result = this.OnCallback(wParam, lParam, ref handled);

            return handled ? result : WinAPI.CallNextHookEx(this.hook, code, wParam, lParam);
        }

        public void Dispose()
        {
            if (this.hook != IntPtr.Zero)
            {
                WinAPI.UnhookWindowsHookEx(this.hook);
                this.hook = IntPtr.Zero;
            }
        }
    }
}
