/*
 * Runs a two-view DAC correction screen. The first view offers zero and span correction;
 * confirming one asks the communication stack to set an output mode and, only if that succeeds,
 * switches to a second view with increase and decrease buttons. The handlers recognise the second
 * view by topButton[0].Visible being false. label[9] carries the caption of the chosen correction
 * so that fnc_inc and fnc_dec know which device command to send. Leaving the second view through
 * the close command or home button 9 asks for confirmation and clears the output mode. prevMenu2
 * stores the result in outModeCleared, which btnCommand_Click reads right after the call.
 */
using System;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form
{
    public class STEAMcubeCorrectDAC : CorrectForm
    {
        private ResourceManager rm;      // 文字列取得用
        LogOut log;                     // ログ出力用
        /// <summary>
        /// Written only by prevMenu2 and read by btnCommand_Click immediately after that call; it
        /// starts false and keeps its last value between calls.
        /// </summary>
        private bool outModeCleared;

        public STEAMcubeCorrectDAC()
        {
            // Every caption and log string below is read through this manager, so it has to be
            // present in the application attributes.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }


        public override bool show()
        {
            return false;
        }

       
        /// <summary>
        /// 画面情報からモデルへ反映
        /// </summary>
        private void DataSet()
        {
        }


        public override bool collectdata()
        {
            return false;
        }

        /// <summary>
        /// 取扱説明書
        /// </summary>
        /// <returns></returns>
        public override void dispManual()
        {
            string filePath = this.getFilePath(Constant.DEVICE_STEAMcube);
            // The path is resolved for the STEAMcube device, while the manual key is the shared
            // Constant.MANUAL_CORRDAC.
            this.manualShow(filePath, Constant.MANUAL_CORRDAC);
        }

        public override bool designDisplay()
        {
            // Builds the first view: the two correction choices and the close and write commands,
            // all passing true as the fourth ColControl argument. The method returns false
            // whatever happens.
            title_ = rm.GetString("10138");

            topButton[0] = new CorrectForm.ColControl(rm.GetString("10139"), "", 1, true, 0, null);             // ゼロ点補正
            topButton[1] = new CorrectForm.ColControl(rm.GetString("10140"), "", 1, true, 0, null);             // スパンﾟ補正

            commandButton[0] = new CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);         // 閉じる
            commandButton[3] = new CorrectForm.ColControl(rm.GetString("10041"), "", 1, true, 0, null);         // 書込み

            return false;
        }


        /// <summary>
        /// Rebuilds the controls once an output mode is active. The two correction choices get
        /// false where designDisplay passes true, and the handlers treat topButton[0].Visible being
        /// false as this view. Slots 4 and 5 add the increase and decrease buttons.
        /// </summary>
        private bool designDisplay2(int btnIndex)
        {
            title_ = rm.GetString("10138");

            topButton[0] = new CorrectForm.ColControl(rm.GetString("10139"), "", 1, false, 0, null);             // ゼロ点補正
            topButton[1] = new CorrectForm.ColControl(rm.GetString("10140"), "", 1, false, 0, null);             // スパンﾟ補正
            topButton[4] = new CorrectForm.ColControl(rm.GetString("10303"), "", 2, true, 0, null);              // 増める
            topButton[5] = new CorrectForm.ColControl(rm.GetString("10304"), "", 2, true, 0, null);              // 減らす

            commandButton[0] = new CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);          // 閉じる
            commandButton[3] = new CorrectForm.ColControl(rm.GetString("10041"), "", 1, true, 0, null);          // 書込み

            // btnIndex 1 writes the zero-correction caption into label[9] and 2 writes the span
            // caption. Any other value leaves label[9] unchanged, and fnc_inc and fnc_dec compare
            // against exactly these strings.
            if (btnIndex == 1)
            {
                this.label[9] = new CorrectForm.ColControl(rm.GetString("10139"), "", 1, true, 0, null);        // 調整箇所
            }
            else if (btnIndex == 2)
            {
                this.label[9] = new CorrectForm.ColControl(rm.GetString("10140"), "", 1, true, 0, null);        // 調整箇所
            }

            return false;
        }


        public override int btnMenu_Click(int index)
        {
            // Case numbers are one more than the topButton slots filled in designDisplay and
            // designDisplay2: slot 0 maps to case 1 and slot 4 to case 5. The method returns 0 on
            // every path, and the results of fnc_inc and fnc_dec are dropped.
            int ret = index;

            switch (ret)
            {
                case 1:             // ゼロ点補正
                    // The confirmation defaults to its second button, and Cancel only writes a log
                    // line. The view changes only if setOutMode also succeeds, so a failed device
                    // call leaves the first view in place.
                    if (CommonCommand.QuestionMessage(rm.GetString("10338"), "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                    {
                        log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10232"));
                        // Output value 0 is sent for zero correction here and 1 for span
                        // correction below.
                        if (setOutMode(0))
                        {
                            designDisplay2(1);
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10175"));
                    }
                    break;
                case 2:             // スパン補正
                    if (CommonCommand.QuestionMessage(rm.GetString("10339"), "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                    {
                        log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10232"));
                        if (setOutMode(1))
                        {
                            designDisplay2(2);
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10175"));
                    }
                    break;
                case 5:             // ＋ボタン
                    fnc_inc();
                    break;
                case 6:             // −ボタン
                    fnc_dec();
                    break;
            }
            return 0;
        }

        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            // Cases 1 and 4 are one more than commandButton slots 0 and 3, which both views fill.
            switch (index)
            {
                case 1:
                    // While topButton[0] is visible, prevMenu runs directly and 1 is returned.
                    // Otherwise the user must confirm, and 1 is returned only if prevMenu2 managed
                    // to clear the output mode.
                    if (topButton[0].Visible)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    else if (CommonCommand.QuestionMessage(rm.GetString("10340"), "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                    {
                        log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
                        prevMenu2();
                        // outModeCleared holds the value prevMenu2 just wrote; after a failed
                        // clear ret stays 0 and no next display is stored.
                        if (outModeCleared)
                        {
                            ret = 1;
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
                    }
                    break;
                case 4:               // 不揮発性メモリに書き込む

                    // nonVol is inherited; ret stays 0 whatever it does.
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
        /// フォームの戻る
        /// </summary>
        protected void prevMenu2()
        {
            // The output mode is cleared before the next form is set, and only when clearing
            // succeeds.
            outModeCleared = clrOutMode();
            if (!outModeCleared)
            {
                return;
            }

            SessionContext sCnt = app_.getSession();
            // This writes SESSION_NEXT_DISPLAY, a different session key from the
            // SESSION_DISPLAYFORM key that STEAMcubeCorrect uses.
            sCnt.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }
        /// <summary>
        /// Sends one increment for whichever correction label[9] names, comparing its caption with
        /// the same resource strings designDisplay2 used. If neither caption matches, no command is
        /// sent and false is returned. The progress display is closed whether or not the command
        /// succeeds, and only a success is logged.
        /// </summary>
        private bool fnc_inc()
        {
            bool ret = false;

            if (label[9].Caption.Equals(rm.GetString("10139")))                 // ゼロ点補正
            {
                comStack_.showProgress(1);
                ulong status;
                // The status out value is not examined; only the boolean result sets ret.
                if (comStack_.inc_dac_zero_corr(1, out status))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(Title, rm.GetString("10141"));
                }
            }
            else if (label[9].Caption.Equals(rm.GetString("10140")))            // スパン補正
            {
                comStack_.showProgress(1);
                ulong status;
                if (comStack_.inc_dac_span_corr(1, out status))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(Title, rm.GetString("10143"));
                }
            }

            return ret;
        }

        /// <summary>
        /// Same structure as fnc_inc, but it sends the decrement commands and logs its own resource
        /// strings.
        /// </summary>
        private bool fnc_dec()
        {
            bool ret = false;

            if (label[9].Caption.Equals(rm.GetString("10139")))                 // ゼロ点補正
            {
                comStack_.showProgress(1);
                ulong status;
                if (comStack_.decr_dac_zero_corr(1, out status))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(Title, rm.GetString("10142"));
                }
            }
            else if (label[9].Caption.Equals(rm.GetString("10140")))            // スパン補正
            {
                comStack_.showProgress(1);
                ulong status;
                if (comStack_.decr_dac_span_corr(1, out status))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(Title, rm.GetString("10144"));
                }
            }

            return ret;
        }



        /// <summary>
        /// 調整モード設定
        /// </summary>
        /// <param name="output">調整モード</param>
        /// <returns></returns>
        private bool setOutMode(double output)
        {
            // The cast is needed because read_status2 is called on the STEAMcube-specific type,
            // while set_output_mode is reached through comStack_.
            STEAMcubeCommunication comStack = (STEAMcubeCommunication)comStack_;

            bool ret = false;

            comStack_.showProgress(2);
            ulong status;
            // && short-circuits, so read_status2 runs only after set_output_mode succeeds. Both
            // calls write the same status variable and neither value is examined. For example,
            // output 1 with a failing read_status2 returns false, and btnMenu_Click then keeps the
            // first view.
            if (comStack_.set_output_mode(1, output, out status) &&
                comStack.read_status2(true, 1, out status))
            {
                ret = true;
            }
            // closeProgress runs on every path, pairing with showProgress(2) above.
            comStack_.closeProgress();

            return ret;
        }



        /// <summary>
        /// 調整モード解除
        /// </summary>
        /// <returns></returns>
        private bool clrOutMode()
        {
            // Same two-step pattern as setOutMode, with clr_output_mode in place of
            // set_output_mode; prevMenu2 and btnHome_Click both call it.
            STEAMcubeCommunication comStack = (STEAMcubeCommunication)comStack_;

            bool ret = false;

            comStack_.showProgress(2);
            ulong status;
            if (comStack_.clr_output_mode(1, out status) &&
                comStack.read_status2(true, 1, out status))
            {
                ret = true;
            }
            comStack_.closeProgress();

            return ret;
        }





        public override int selectChange(int index)
        {
            return 0;
        }

        public override int btnHome_Click(int index)
        {
            int ret = 0;

            // Only home index 9 in the second view asks for confirmation; any other index, or the
            // first view, returns 0 at once.
            if (index == 9 && !topButton[0].Visible)
            {
                // OK clears the output mode and returns 0 whether or not the clear succeeded;
                // Cancel returns 2.
                if (CommonCommand.QuestionMessage(rm.GetString("10340"), "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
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
