/*
 * A remote seal menu screen whose only working command is the first button, which returns to the
 * previous menu. Every other handler returns 0 or false without acting. The title and back caption
 * come from the device resource manager obtained in the constructor.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// リモートシールのメニュー画面です。
    /// </summary>
    public class SLXRemoteSealMenu : CorrectForm
    {
        ResourceManager rm;

        public SLXRemoteSealMenu()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// 画面構成
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10446");                 // リモートシール
            // Fourteen flags, all true, enable every button slot.
            ButtonEnabled = new bool[] {true, true, true, true,
                                        true, true, true, true,
                                        true, true, true, true, true, true};
            // commandButton[0] carries the back caption. Index 0 is the only index
            // btnCommand_Click handles.
            this.commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            return true;
        }

        /// <summary>
        /// コマンドボタン押下
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            if (index == 0)     // 戻る
            {
                this.prevMenu();
                // Returning 1 follows prevMenu; every other index falls through to 0.
                return 1;
            }
            return 0;
        }

        public override int btnMenu_Click(int index) { return 0; }
        public override bool collectdata() { return false; }
        public override bool show() { return false; }
        public override int selectChange() { return 0; }
        public override int selectChange(int index) { return 0; }
        public override int btnHome_Click(int index) { return 0; }
        public override int btnSetting_Click(int index) { return 0; }
        public override int btnSummary_Click(int index) { return 0; }
        public override int btnView_Click(int index) { return 0; }

        /// <summary>
        /// HELP表示
        /// </summary>
        public override void dispManual()
        {
            manualShow(getFilePath(Constant.DEVICE_SLX), Constant.MANUAL_REMOTE);
        }
    }
}
