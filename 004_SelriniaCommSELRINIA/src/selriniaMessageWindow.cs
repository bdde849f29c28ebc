/*
 * A hidden message window receives WM_HOTKEY and passes the hotkey id from WParam to the owning
 * form's ButtonPressed; all other messages go to the base handler.
 */
using Microsoft.WindowsCE.Forms;

namespace Selrinia.Comm.SELRINIA {
    public class selriniaMessageWindow : MessageWindow
    {
        public const int WM_HOTKEY = 0x0312;
        private frmHome frm;
        public selriniaMessageWindow(frmHome frm)
        {
            this.frm = frm;
        }

        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
        {
            switch (msg.Msg)
            {
                case WM_HOTKEY:
                    frm.ButtonPressed(msg.WParam.ToInt32());  
                break;
                default:
                base.WndProc(ref msg);
                break;
            }
        }
    }
}
