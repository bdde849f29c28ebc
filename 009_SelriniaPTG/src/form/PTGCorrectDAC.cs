/*
 * Screen for stepping the DAC zero and span correction values one unit at a time. The user first
 * picks zero or span with topButton[0] or topButton[1]. After an OK answer, setOutMode sends an
 * output-mode value: 0.0 for the first button, 1.0 for the second. If the device accepts it,
 * designDisplay2 rebuilds the layout and writes the chosen caption into label[9]. fnc_inc and
 * fnc_dec then choose the zero or span command by comparing label[9] with those same captions.
 * While topButton[0] is not visible, leaving the screen asks for confirmation and clears the
 * output mode first.
 */
using System;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    public class PTGCorrectDAC : CorrectForm
    {
        /// <summary>
        /// Device resource table taken from the application attributes. Every caption, prompt and
        /// log text on this screen is looked up in it by numeric key.
        /// </summary>
        ResourceManager rm;
        LogOut log;
        /// <summary>
        /// Result of the last clrOutMode call made through prevMenu2. btnCommand_Click reads it
        /// right afterwards to decide between returning 1 and 0. It starts false.
        /// </summary>
        private bool outModeCleared;
        public PTGCorrectDAC() : base()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        private void DataSet()
        {
        }

        public override bool collectdata()
        {
            return false;
        }

        /// <summary>
        /// Opens this screen's section of the device manual, located through the path for the PTG
        /// device.
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(path, Constant.MANUAL_CORRDAC);
        }

        /// <summary>
        /// Initial layout: both selection buttons are built with the flag true, next to the back
        /// and non-volatile command buttons. topButton[4] and topButton[5] are not set here, only
        /// in designDisplay2.
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10138");

            topButton[0] = new ColControl(rm.GetString("10139"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10140"), "", 1, true, 0, null);
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;
        }

        /// <summary>
        /// Layout used once an output mode is set. topButton[0] and topButton[1] are rebuilt with
        /// the fourth argument false, and topButton[4] and topButton[5] are added. btnIndex chooses
        /// which correction label[9] names. Always returns false.
        /// </summary>
        private bool designDisplay2(int btnIndex)
        {
            title_ = rm.GetString("10138");

            topButton[0] = new ColControl(rm.GetString("10139"), "", 1, false, 0, null);
            topButton[1] = new ColControl(rm.GetString("10140"), "", 1, false, 0, null);
            topButton[4] = new ColControl(rm.GetString("10303"), "", 2, true, 0, null);
            topButton[5] = new ColControl(rm.GetString("10304"), "", 2, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            // label[9] must use exactly the resource strings 10139 and 10140, because fnc_inc and
            // fnc_dec compare its caption against them. Any other btnIndex leaves label[9]
            // unchanged.
            if (btnIndex == 1)
            {
                label[9] = new ColControl(rm.GetString("10139"), "", 1, true, 0, null);
            }
            else if (btnIndex == 2)
            {
                label[9] = new ColControl(rm.GetString("10140"), "", 1, true, 0, null);
            }
            return false;
        }

        /// <summary>
        /// Each mode button asks for OK, with Cancel as the default. The prompt is logged with one
        /// of two result texts, depending on the answer. Always returns 0.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            // フォーム固有ボタン処理
            switch (index)
            {
                case 1:
                    if (CommonCommand.QuestionMessage(rm.GetString("10338"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10232"));
                        // Example: button 1 sends 0.0 and, on success, label[9] gets caption
                        // 10139; button 2 sends 1.0 and gets 10140. If the device rejects the
                        // value, the layout stays as it was.
                        if (setOutMode(0.0))
                        {
                            designDisplay2(1);
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10175"));
                    }
                    break;
                case 2:
                    if (CommonCommand.QuestionMessage(rm.GetString("10339"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10232"));
                        if (setOutMode(1.0))
                        {
                            designDisplay2(2);
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10175"));
                    }
                    break;
                case 5:
                    // 上へボタン
                    fnc_inc();
                    break;
                case 6:
                    // 下へボタン
                    fnc_dec();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the screen is being left and 0 when it stays. Case 1 goes straight back
        /// while topButton[0] is visible. Otherwise the user must confirm, and the mode must be
        /// cleared. Case 4 calls nonVol.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            // フォーム固有ボタン処理
            switch (index)
            {
                case 1:
                    // 前画面（戻る）
                    if (topButton[0].Visible)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    else
                    {
                        if (CommonCommand.QuestionMessage(rm.GetString("10340"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
                            prevMenu2();
                            // If clearing failed, prevMenu2 set no next display, so 0 is returned
                            // and the user stays here with the mode still set.
                            if (outModeCleared)
                            {
                                ret = 1;
                            }
                        }
                        else
                        {
                            log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
                        }
                    }
                    break;
                case 4:
                    nonVol();
                    break;
            }
            return ret;
        }
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// Clears the fixed-output mode before navigating. The next screen is set only when
        /// clearing succeeds.
        /// </summary>
        protected void prevMenu2()
        {
            // The result is kept in the field so that btnCommand_Click can read it after this
            // method returns.
            outModeCleared = clrOutMode();
            if (!outModeCleared)
            {
                return;
            }
            SessionContext sctx = app_.getSession();
            // The function menu is stored in the session as the next screen.
            sctx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }

        /// <summary>
        /// Sends one increment for the correction that label[9] names, with the progress display
        /// open around the call. It logs and returns true only when the device reports success. If
        /// label[9] matches neither caption, nothing is sent and false is returned.
        /// </summary>
        private bool fnc_inc()
        {
            bool ret = false;
            if (label[9].Caption.Equals(rm.GetString("10139")))
            {
                // 0点補正値を増やす
                comStack_.showProgress(1);
                ulong err_code;
                if (comStack_.inc_dac_zero_corr(1, out err_code))
                    ret = true;
                comStack_.closeProgress();
                if (ret)
                {
                    log.write_log(Title, rm.GetString("10141"));
                }
            }
            else if (label[9].Caption.Equals(rm.GetString("10140")))
            {
                // スパン補正値を増やす
                comStack_.showProgress(1);
                ulong err_code;
                if (comStack_.inc_dac_span_corr(1, out err_code))
                    ret = true;
                comStack_.closeProgress();
                if (ret)
                {
                    log.write_log(Title, rm.GetString("10143"));
                }
            }
            return ret;
        }

        /// <summary>
        /// Mirror of fnc_inc that sends one decrement instead. It logs with keys 10142 (zero) and
        /// 10144 (span) on success.
        /// </summary>
        private bool fnc_dec()
        {
            bool ret = false;
            if (label[9].Caption.Equals(rm.GetString("10139")))
            {
                // 0点補正値を減らす
                comStack_.showProgress(1);
                ulong err_code;
                if (comStack_.decr_dac_zero_corr(1, out err_code))
                    ret = true;
                comStack_.closeProgress();
                if (ret)
                {
                    log.write_log(Title, rm.GetString("10142"));
                }
            }
            else if (label[9].Caption.Equals(rm.GetString("10140")))
            {
                // スパン補正値を減らす
                comStack_.showProgress(1);
                ulong err_code;
                if (comStack_.decr_dac_span_corr(1, out err_code))
                    ret = true;
                comStack_.closeProgress();
                if (ret)
                {
                    log.write_log(Title, rm.GetString("10144"));
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends the given output-mode value, with the progress display shown, and returns whether
        /// the device call succeeded.
        /// </summary>
        private bool setOutMode(double output)
        {
            bool ret = false;
            comStack_.showProgress(1);
            ulong err_code;
            if (comStack_.set_output_mode(1, output, out err_code))
                ret = true;
            comStack_.closeProgress();
            return ret;
        }

        /// <summary>
        /// Clears the output mode, with the progress display shown, and returns whether the device
        /// call succeeded.
        /// </summary>
        private bool clrOutMode()
        {
            bool ret = false;
            comStack_.showProgress(1);
            ulong err_code;
            if (comStack_.clr_output_mode(1, out err_code))
                ret = true;
            comStack_.closeProgress();
            return ret;
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// Only index 9 is handled, and only while topButton[0] is not visible. On OK the mode is
        /// cleared and 0 is returned, even if clearing fails. On Cancel, 2 is returned instead of
        /// 0.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int ret = 0;
            if (index == 9)
            {
                if (!topButton[0].Visible)
                {
                    if (CommonCommand.QuestionMessage(rm.GetString("10340"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
                        clrOutMode();
                    }
                    else
                    {
                        ret = 2;
                        log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
                    }
                }
            }
            return ret;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }
    }
}
