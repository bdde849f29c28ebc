/*
 * Provides a page that puts the device into output mode with one of two values and then steps a
 * correction up or down while that mode is set. The first two menu entries confirm, call
 * set_output_mode with 0 or 1 and, on success, rebuild the page through designDisplay2. That
 * rebuild puts the chosen caption on label 9, which fnc_inc and fnc_dec compare to pick zero or
 * span commands. The back handlers read topButton[0].Visible to decide whether output mode must be
 * cleared before leaving. prevMenu2 stores that clear's outcome in outModeCleared for
 * btnCommand_Click.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

using Selrinia.Comm.SFCabst.com;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// 帳票名称：出力診断画面
    /// 帳票ファイル名：ATTCorrectDAC.cs
    /// </summary>
    public class ATTCorrectDAC : CorrectForm
    {
        #region プリイベント処理
        private System.Resources.ResourceManager rm;
        private Selrinia.Comm.SFCabst.LogOut log;
        /// <summary>
        /// Result of the last clear attempt made by prevMenu2; btnCommand_Click reads it straight
        /// after calling prevMenu2 to decide whether to report navigation.
        /// </summary>
        private bool outModeCleared;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ATTCorrectDAC()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// 画面情報の設定。
        /// </summary>
        /// <returns>true:正常  false:異常</returns>
        public override bool show()
        {
            // Neither show nor collectdata reads anything from the device on this page.
            return false;
        }

        /// <summary>
        /// データセットを行う
        /// </summary>
        private void DataSet()
        {
        }

        /// <summary>
        /// データ収集を行う。
        /// </summary>
        public override bool collectdata()
        {
            return false;

        }

        /// <summary>
        /// 取説手順書の呼び出し。
        /// </summary>
        public override void dispManual()
        {
            string file = getFilePath(Constant.DEVICE_ATT);
            manualShow(file, Constant.MANUAL_CORRDAC);
        }

        /// <summary>
        /// 画面情報の設定。
        /// </summary>
        /// <returns>true:正常  false:異常</returns>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10138");
            // The initial layout creates only top buttons 0 and 1 and command buttons 0 and 3.
            topButton[0] = new ColControl(rm.GetString("10139"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10140"), "", 1, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;

        }

        /// <summary>
        /// 画面情報の設定。
        /// </summary>
        /// <returns>true:正常  false:異常</returns>
        private bool designDisplay2(int btnIndex)
        {
            title_ = rm.GetString("10138");
            // Top buttons 0 and 1 are rebuilt with false where designDisplay passed true, and that
            // difference is what the back handlers test through topButton[0].Visible; buttons 4
            // and 5 are added for stepping.
            topButton[0] = new ColControl(rm.GetString("10139"), "", 1, false, 0, null);
            topButton[1] = new ColControl(rm.GetString("10140"), "", 1, false, 0, null);

            topButton[4] = new ColControl(rm.GetString("10303"), "", 2, true, 0, null);
            topButton[5] = new ColControl(rm.GetString("10304"), "", 2, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            // Label 9 gets the same resource text as the chosen mode button, so fnc_inc and
            // fnc_dec can tell the mode apart by string comparison; any other btnIndex leaves
            // label 9 as it was.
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
        /// 機能メニュー押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int btnMenu_Click(int index)
        {

            int ret = 0;
            switch (index)
            {
                case 1:
                    // Nothing is sent unless the prompt is answered OK. Menu 1 pairs value 0 with
                    // caption 10139, which the step methods map to the zero commands; menu 2 pairs
                    // value 1 with caption 10140 and the span commands.
                    if (CommonCommand.QuestionMessage(rm.GetString("20102"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(this.Title, rm.GetString("20102") + ", " + rm.GetString("10232"));
                        if (setOutMode(0))
                        {
                            // The page switches to the stepping layout only when the mode command
                            // succeeded; on failure it stays in the initial layout.
                            designDisplay2(1);
                        }
                    }
                    else
                        log.write_log(this.Title, rm.GetString("20102") + ", " + rm.GetString("10175"));
                    break;
                case 2:
                    if (CommonCommand.QuestionMessage(rm.GetString("20103"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(this.Title, rm.GetString("20103") + ", " + rm.GetString("10232"));
                        if (setOutMode(1))
                        {
                            designDisplay2(2);
                        }
                    }
                    else
                        log.write_log(this.Title, rm.GetString("20103") + ", " + rm.GetString("10175"));
                    break;
                case 5:
                    // Increment and decrement act on whichever correction label 9 names; if
                    // neither caption matches, nothing is sent.
                    fnc_inc();
                    break;
                case 6:
                    fnc_dec();
                    break;
            }

            return ret;

        }

        /// <summary>
        /// コマンドボタン押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            switch (index)
            {
                case 1: // 戻る
                    // A visible topButton[0] means the initial layout is showing, so no output
                    // mode was set from here and the page can leave directly.
                    if (topButton[0].Visible)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    else
                    {
                        if (CommonCommand.QuestionMessage(rm.GetString("20104"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                                              MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            log.write_log(this.Title, rm.GetString("20104") + ", " + rm.GetString("10232"));
                            // prevMenu2 clears output mode before returning to the correction
                            // menu. A failed clear keeps the page open.
                            prevMenu2();
                            // ret stays 0 when the clear failed, so the caller keeps this page
                            // open.
                            if (outModeCleared)
                            {
                                ret = 1;
                            }
                        }
                        else
                            log.write_log(this.Title, rm.GetString("20104") + ", " + rm.GetString("10175"));
                    }
                    break;


                case 4:
                    nonVol();
                    break;

            }
            return ret;

        }


        /// <summary>
        /// 選択変更時の処理
        /// </summary>
        public override int selectChange()
        {
            return 0;
        }


        /// <summary>
        /// 前のページに戻る
        /// </summary>
        protected void prevMenu2()
        {
            // The next display is set to the function menu only after output mode has been
            // cleared; a failed clear returns early and leaves the session attribute unchanged.
            outModeCleared = clrOutMode();
            if (!outModeCleared)
            {
                return;
            }
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);

        }


        /// <summary>
        /// fnc_inc
        /// </summary>
        /// <returns> true:正常 false:異常 </returns>
        private bool fnc_inc()
        {
            bool ret = false;

            // Caption 10139 selects the zero command and 10140 the span command; a log line is
            // written only when the step succeeded.
            if (label[9].Caption.Equals(rm.GetString("10139")))
            {

                this.comStack_.showProgress(1);
                ulong err;

                if (comStack_.inc_dac_zero_corr(1, out err))
                {
                    ret = true;
                }
                this.comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(this.Title, rm.GetString("10141"));
                }
            }
            else if (label[9].Caption.Equals(rm.GetString("10140")))
            {
                this.comStack_.showProgress(1);
                ulong err;

                if (comStack_.inc_dac_span_corr(1, out err))
                {
                    ret = true;
                }
                this.comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(this.Title, rm.GetString("10143"));
                }

            }

            return ret;
        }

        /// <summary>
        /// fnc_dec
        /// </summary>
        /// <returns> true:正常 false:異常 </returns>
        private bool fnc_dec()
        {
            bool ret = false;

            // Mirror of fnc_inc using the decrement commands and their own log texts.
            if (label[9].Caption.Equals(rm.GetString("10139")))
            {

                comStack_.showProgress(1);
                ulong err;


                if (comStack_.decr_dac_zero_corr(1, out err))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(this.Title, rm.GetString("10142"));
                }
            }
            else if (label[9].Caption.Equals(rm.GetString("10140")))
            {

                this.comStack_.showProgress(1);
                ulong err;

                if (comStack_.decr_dac_span_corr(1, out err))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    log.write_log(this.Title, rm.GetString("10144"));
                }
            }

            return ret;
        }

        /// <summary>
        /// 出力モードを設定する。
        /// </summary>
        private bool setOutMode(double output)
        {
            bool ret = false;

            // The progress window is closed whether or not the command succeeds, and err is not
            // passed on; only the success flag reaches the caller.
            this.comStack_.showProgress(1);
            ulong err;

            if (this.comStack_.set_output_mode(1, output, out err))
            {
                ret = true;
            }

            this.comStack_.closeProgress();

            return ret;

        }

        /// <summary>
        /// 出力モードを解除する。
        /// </summary>
        private bool clrOutMode()
        {
            bool ret = false;

            this.comStack_.showProgress(1);
            ulong err;

            // Same wrapping as setOutMode; prevMenu2 and btnHome_Click both rely on this return
            // value to know whether the clear went through.
            if (this.comStack_.clr_output_mode(1, out err))
            {
                ret = true;
            }

            this.comStack_.closeProgress();

            return ret;

        }

        #endregion

        /// <summary>
        /// ／トップランク押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0:正常</returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// ミニボタンの[機種選択]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnHome_Click(int index)
        {
            int ret = 0;

            // Only index 9 in the stepping layout asks anything; OK clears output mode and returns
            // 0, Cancel returns 2 and leaves output mode set. Every other case returns 0 without a
            // prompt.
            if (index == 9 && !topButton[0].Visible)
            {
                if (CommonCommand.QuestionMessage(rm.GetString("20104"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    log.write_log(this.Title, rm.GetString("20104") + ", " + rm.GetString("10232"));
                    clrOutMode();
                }
                else
                {
                    ret = 2;
                    log.write_log(this.Title, rm.GetString("20104") + ", " + rm.GetString("10175"));
                }
            }
            return ret;
        }

        /// <summary>
        /// ミニボタンの[設定]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnSetting_Click(int index)
        {
            int ret = 0;

            return ret;
        }

        /// <summary>
        /// ミニボタンの[サマリー]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnSummary_Click(int index)
        {
            int ret = 0;

            return ret;
        }

        /// <summary>
        /// ミニボタンの[描画]押下時の処理
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0：正常</returns>
        public override int btnView_Click(int index)
        {
            int ret = 0;


            return ret;
        }
    }
}
