/*
 * Drives the STEAMcube output mode screen. Menu buttons put the device output at a fixed fraction
 * (0, 0.25, 0.5, 0.75 or 1) or at a typed percentage, clear it, and show the resulting output
 * value. Each change asks for confirmation and logs the answer. It then runs the set or clear, a
 * status2 read and an output read inside one progress display. On success it stores the read value
 * in ot_, shows it through DataSet and logs it. Leaving through the back or top-menu buttons goes
 * through checkBack, which re-reads status2 when needed and, if a status bit is set, offers to
 * clear the output mode first. designDisplay has to run before the handlers, because it sets com_,
 * the cast used for every status2 read.
 */
using System;
using System.Resources;
using System.Windows.Forms; 
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.STEAMcube.form
{
    public class STEAMcubeOutputMode : TwoColumnsForm
    {
        private ResourceManager rm_;
        /// <summary>
        /// Last output value read from the device; DataSet formats it through the database and
        /// range-checks it.
        /// </summary>
        protected float ot_ = 0.0f;
        private LogOut log;
        /// <summary>
        /// Same object as comStack_, cast in designDisplay; null until that runs.
        /// </summary>
        private STEAMcubeCommunication com_;
        public STEAMcubeOutputMode()
        {
            SessionContext session_ = app_.getSession();
            // Reads the resource manager that STEAMcubeMonitor.designDisplay stores under
            // APPLICATION_DEVICE_RESMNG. Every caption and log text on this screen comes from it.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        public override bool show()
        {
            return false;
        }
        public override int btnMenu_Click(int index)
        {
            // Indexes 1 to 5 set fixed output fractions. The bool returned by setOutput and
            // clearOutput is not checked, and these indexes return APP_BTN_RESULT_DO_NONE.
            switch (index)
            {
                case 1:
                    setOutput(0, rm_.GetString("10328"));
                    break;
                case 2:
                    setOutput(.25, rm_.GetString("10329"));
                    break;
                case 3:
                    setOutput(.50, rm_.GetString("10330"));
                    break;
                case 4:
                    setOutput(.75, rm_.GetString("10331"));
                    break;
                case 5:
                    setOutput(1, rm_.GetString("10332"));
                    break;
                case 6:
                    // Index 6 applies the typed value. Only a successful set asks for
                    // APP_NEXTDO_TIMER; a failure has already called prevMenu inside setAnyValue.
                    if (setAnyValue())
                    {
                        return STEAMcubeConstant.APP_NEXTDO_TIMER;
                    }
                    else
                    {
                        return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
                    }
                    
                // Index 10 clears the output mode after its own confirmation.
                case 10:
                    clearOutput();
                    break;
                default:
                    return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            }
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }
        public override int btnCommand_Click(int index)
        {
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            switch (index)
            {
                case 2://<<
                    // Index 2 re-reads output and status without changing the mode.
                    collectdata1();
                    break;
                case 9://back
                    // checkBack result 0 leaves to the previous menu. Result 2 shows a message,
                    // logs it and asks for a redraw. Any other value asks for the timer.
                    int bs = checkBack();
                    if (bs == 0)
                    {
                        prevMenu();
                        ret = STEAMcubeConstant.APP_NEXTDO_PREVMENU;
                    }
                    else if (bs == 2)
                    {
                        CommonCommand.InformationMessage(rm_.GetString("10501"), "");
                        log.write_log(base.Title, rm_.GetString("10501") + ", " + rm_.GetString("10232"));
                        ret = STEAMcubeConstant.APP_NEXTDO_REWRITE;
                    }
                    else
                    {
                        ret = STEAMcubeConstant.APP_NEXTDO_TIMER;
                    }

                    break;
                case 1: break;
            }
            return ret;
        }

        /**
         * ホームボタン押下時の処理
         * @param index
         * @return
         */
        public override int btnHome_Click(int index)
        {
            // Only index 9 is handled; Setting, Summary and View use the same gate through
            // tapMenuButton.
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            switch (index)
            {
                case 9:
                    ret = tapMenuButton();
                    break;
            }
            return ret;
        }

        /**
         * 設定ボタン押下時の処理
         * @param index
         * @return
         */
        public override int btnSetting_Click(int index)
        {
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            switch (index)
            {
                case 9:
                    ret = tapMenuButton();
                    break;
            }
            return ret;
        }

        /**
         * 概要ボタン押下時の処理
         * @param index
         * @return
         */
        public override int btnSummary_Click(int index)
        {
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            switch (index)
            {
                case 9:
                    ret = tapMenuButton();
                    break;
            }
            return ret;
        }

        /**
         * 表示ボタン押下時の処理
         * @param index
         * @return
         */
        public override int btnView_Click(int index)
        {
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            switch (index)
            {
                case 9:
                    ret = tapMenuButton();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Maps the checkBack result for the top-menu buttons: 2 gives APP_NEXTDO_PREVMENU, 1 gives
        /// APP_NEXTDO_REWRITE, and anything else gives APP_BTN_RESULT_DO_NONE. This mapping differs
        /// from the one in btnCommand_Click.
        /// </summary>
        private int tapMenuButton()
        {
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            int mode = checkBack();
            if (mode == 2)
            {
                ret = STEAMcubeConstant.APP_NEXTDO_PREVMENU;
            }
            else if (mode == 1)
            {
                ret = STEAMcubeConstant.APP_NEXTDO_REWRITE;
            }
            return ret;
        }

        private bool setOutput(double mode, String msg)
        {
            bool flg = false;
            // The question defaults to the second button. Any answer other than Yes logs the
            // cancel and returns true, so only a failed device exchange returns false.
            if (CommonCommand.QuestionMessage(string.Format(rm_.GetString("10224"), msg).ToString() + "\n" + rm_.GetString("10161"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                // Three exchanges: set the mode, re-read status2, then read the output. && stops
                // at the first failure, so the later ones are skipped and flg stays false.
                comStack_.showProgress(3);
                ulong ref_k42;
                float _ot;
                if (comStack_.set_output_mode(1, mode, out ref_k42)
                    && com_.read_status2(true, 1, out ref_k42)
                    && comStack_.readOutput(1, out ref_k42, out _ot))
                {
                    ot_ = _ot;
                    DataSet();
                    flg = true;
                }
                // Progress is closed on both outcomes, before the result is logged.
                comStack_.closeProgress();
                if (flg)
                {
                    // mode is a fraction, so 0.75 is logged as 75 followed by the unit text.
                    log.write_log(base.Title, rm_.GetString("10225") + " " + (mode * 100).ToString() + rm_.GetString("10393"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                flg = true;
            }
            return flg;
        }

        /**
         * クリアボタンを押下したときの処理です。
         * @return ブール値<br>
         *      true：クリア成功<br>
         *      false：クリア失敗
         */
        private bool clearOutput()
        {
            bool flg = false;
            if (CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, rm_.GetString("10226") + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(3);
                // Error judging is switched on, with a one-entry state list, only around the clear
                // request. Both branches reset JudgeErrFlg and ThrowState before any further read,
                // so later exchanges run without them.
                comStack_.JudgeErrFlg = true;
                comStack_.ThrowState = new long[] {
                    512L
                };
                ulong ref_k42;
                float _ot;
                bool cleared = comStack_.clr_output_mode(1, out ref_k42);
                // A failed clear with ThrowErrFlg unset ends here with flg false. A successful
                // clear, or a failed one with ThrowErrFlg set, goes on to re-read status2 and the
                // output. On the failed path setProgressValue is called first.
                if (!cleared && !comStack_.ThrowErrFlg)
                {
                    comStack_.JudgeErrFlg = false;
                    comStack_.ThrowState = null;
                }
                else
                {
                    if (!cleared)
                    {
                        comStack_.setProgressValue();
                    }
                    comStack_.JudgeErrFlg = false;
                    comStack_.ThrowState = null;
                    if (com_.read_status2(true, 1, out ref_k42)
                        && comStack_.readOutput(1, out ref_k42, out _ot))
                    {
                        ot_ = _ot;
                        DataSet();
                        flg = true;
                    }
                }

                comStack_.closeProgress();
                
                if (flg)
                {
                    // Reached only when the re-reads after the clear succeeded.
                    log.write_log(base.Title, rm_.GetString("10227"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, rm_.GetString("10226") + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                flg = true;
            }
            return flg;
        }

        /**
         * コレクトするたびに実行される。
         * @return　成功・失敗
         */
        public override bool collectdata()
        {
            bool flg = false;
            // A single output read. Failure returns to the previous menu; success updates ot_, the
            // display and the log.
            comStack_.showProgress(1);
            ulong ref_k40;
            float _ot;
            if (comStack_.readOutput(1, out ref_k40, out _ot))
            {
                ot_ = _ot;
                DataSet();
                flg = true;
            }
            comStack_.closeProgress();
            if (!flg)
            {
                prevMenu();
            }
            else
            {
                writeLog();
            }
            return flg;
        }

        /**
         * << ボタン押下
         * データを読み出し、画面表示を変更する
         * @return 読み込み成否
         */
        protected bool collectdata1()
        {
            // Two exchanges, output first and then status2; ot_ and the display change only when
            // both succeed. Unlike collectdata, a failure stays on this screen.
            bool flg = false;
            comStack_.showProgress(2);
            ulong ref_k40;
            float _ot;
            if (comStack_.readOutput(1, out ref_k40, out _ot)
                && com_.read_status2(true, 1, out ref_k40))
            {
                ot_ = _ot;
                DataSet();
                flg = true;
            }
            comStack_.closeProgress();
            if (flg)
            {
                writeLog();
            }
            return flg;
        }

        /**
         * 出力モードオブジェクトにデータをセットする
         */
        private void DataSet()
        {
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            string value = db.getOutput(ot_);
            // The formatted output is parsed back with the current culture to range-check it.
            // Values from -199.97 to 199.97 inclusive are shown, so 150.00 is displayed while
            // 200.10 becomes Constant.OVER_FLOW.
            double work = System.Convert.ToDouble(value);

            if ((work >= -199.97) && (work <= 199.97))
            {
                base.label[1].Caption = db.getOutput(ot_);
            }
            else
            {
                base.label[1].Caption = Constant.OVER_FLOW;
            }
        }

        /**
         * 画面表示を行う。
         * @return なし
         */
        public override bool designDisplay()
        {
            // com_ is set here, so every handler that calls read_status2 through it relies on
            // designDisplay having run first.
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10066");

            base.txtCommandButton = new String[]
            {
                rm_.GetString("10038"),
                "",
                "",
            };

            // Top buttons 0 to 5 and 9 get captions; slots 6 to 8 are not assigned here.
            base.topButton[0] = new ColControl(rm_.GetString("10217"), "", 1);
            base.topButton[1] = new ColControl(rm_.GetString("10218"), "", 1);
            base.topButton[2] = new ColControl(rm_.GetString("10219"), "", 1);
            base.topButton[3] = new ColControl(rm_.GetString("10220"), "", 1);
            base.topButton[4] = new ColControl(rm_.GetString("10221"), "", 1);
            base.topButton[5] = new ColControl(rm_.GetString("10222"), "", 1);
            base.topButton[9] = new ColControl(rm_.GetString("10223"), "", 1);

            base.label[0] = new ColControl(rm_.GetString("10008"), "", 0);
            // label[1] is the value cell that DataSet writes and writeLog reads. label[0] and
            // label[2] hold the caption and unit text that writeLog also uses.
            base.label[1] = new ColControl("", "", 2);
            base.label[2] = new ColControl(rm_.GetString("10201"), "", 0);

            base.commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1);      // 反映
            base.commandButton[1] = new ColControl(rm_.GetString("10039"), "", 1);      // 戻る

            return false;
        }

        //* 説明書の表示を行う ***/
        public override void dispManual()
        {
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            // Opens the output mode section of the manual found under the device file path.
            base.manualShow(path, Constant.MANUAL_OUTPUTMODE);
        }

        /**
         * 出力モード画面を次に表示する画面として設定する
         */
        private void dispAny()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);        // 個別メニューを開く
        }

        /**
         * 押下時の前処理 出力モードが設定されている場合は解除を確認する<br>
         * @return 0：正常、1：再表示、2：異常
         */
        private int checkBack()
        {
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            ulong ref_k40;
            // res starts as CHECK_BACK_ERR_BACK, and that value is returned whenever a device
            // exchange here fails.
            int res = STEAMcubeConstant.CHECK_BACK_ERR_BACK;

            bool flg = true;
            // When bit 0 of db.gs is set, status2 is re-read first; otherwise the status2 already
            // held in the database is checked. A failed re-read skips the check and keeps
            // ERR_BACK.
            if ((db.gs & 1) == 1)
            {
                comStack_.showProgress(1);
                if (!com_.read_status2(true, 1, out ref_k40))
                {
                    flg = false;
                }
                comStack_.closeProgress();
            }

            if (flg)
            {
                byte[] status2 = db.status2;
                // Tests bit 4 (mask 16) of status2[2]. For example, 0x13 & 0x10 = 0x10 triggers
                // the prompt, while 0x03 gives CHECK_BACK_NOERR at once.
                byte x = status2[2];
                int xx = 16;

                if ((x & xx) == xx)
                {
                    // OK clears the output mode and re-reads status2, giving NOERR only if both
                    // succeed. Cancel is logged and returns CHECK_BACK_ERR_RETRY.
                    if (CommonCommand.QuestionMessage(rm_.GetString("10537"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(title_, rm_.GetString("10537") + ", " + rm_.GetString("10232"));
                        comStack_.showProgress(2);
                        if (comStack_.clr_output_mode(1, out ref_k40))
                        {
                            log.write_log(title_, rm_.GetString("10227"));
                            if (com_.read_status2(true, 1, out ref_k40))
                            {
                                res = STEAMcubeConstant.CHECK_BACK_NOERR;
                            }
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log.write_log(title_, rm_.GetString("10537") + ", " + rm_.GetString("10175"));
                        res = STEAMcubeConstant.CHECK_BACK_ERR_RETRY;
                    }
                }
                else
                {
                    res = STEAMcubeConstant.CHECK_BACK_NOERR;
                }
            }
            return res;
        }

        /**
         * 反映ボタン押下時、入力小窓の値を出力モードに設定する
         * @return　入力小窓の値が正常な場合：true / 異常：false
         *          <br/>
         *          異常時は前の画面に戻る
         */
        private bool setAnyValue()
        {
            bool flg = false;
            ulong ref_k40;
            float _ot;
            // label[3] holds the typed percentage and is divided by 100, so "37.5" is sent as
            // 0.375. That is the same scale as the fixed fractions in btnMenu_Click.
            double m = (System.Double.Parse(label[3].Caption)) / 100;

            comStack_.showProgress(3);
            if (comStack_.set_output_mode(1, m, out ref_k40)
            && com_.read_status2(true, 1, out ref_k40)
            && comStack_.readOutput(1, out ref_k40, out _ot))
            {
                ot_ = _ot;
                DataSet();
                flg = true;
            }
            comStack_.closeProgress();

            // A failed exchange leaves for the previous menu. On success, the typed caption is
            // logged as entered, with the same unit text setOutput uses.
            if (!flg)
            {
                prevMenu();
            }
            else
            {
                log.write_log(title_, rm_.GetString("10225") + " " + label[3].Caption + rm_.GetString("10393"));
                writeLog();
            }
            return flg;
        }

        /**
         * ログファイル出力を行う。
         * @return なし
         */
        private void writeLog()
        {
            // One line: the label[0] caption text, the shown value and the label[2] unit text.
            log.write_log(base.Title, rm_.GetString("10008") + " " + label[1].Caption + " " + rm_.GetString("10201"));
        }


    }
}
