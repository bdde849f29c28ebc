// Stand-in for the Windows CE Forms library: MessageWindow is a hidden window whose messages reach
// WndProc, and Message is what WndProc receives. Only the members the program calls are here.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;
    }

    public class MessageWindow : IDisposable
    {
        private readonly Window window_;

        public MessageWindow()
        {
            window_ = new Window(this);
            window_.CreateHandle(new CreateParams { Caption = "" });
        }

        /// <summary>The window's handle, for calls such as RegisterHotKey.</summary>
        public IntPtr Hwnd
        {
            get { return window_.Handle; }
        }

        protected virtual void WndProc(ref Message m)
        {
        }

        public void Dispose()
        {
            window_.DestroyHandle();
        }

        private class Window : NativeWindow
        {
            private readonly MessageWindow owner_;

            public Window(MessageWindow owner)
            {
                owner_ = owner;
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                Message msg = new Message { HWnd = m.HWnd, Msg = m.Msg, WParam = m.WParam, LParam = m.LParam };
                owner_.WndProc(ref msg);
                m.Result = msg.Result;
                base.WndProc(ref m);
            }
        }
    }
}
