/*
 * Runs a device calibration screen: it lays out the screen's captions, switches the device into
 * calibration mode, and offers four correction actions, a re-read and a calibration-mode clear.
 * Each device step goes through comStack_ cast to SCTCommunication, between showProgress and
 * closeProgress calls, and every prompt answer and result is logged through log_ under Title. The
 * shared field ot_ passes the last output reading from the device calls to setData, which fills
 * the value labels from the communication database; writeLog then logs those labels. designDisplay
 * has to run first, because it fills the sc_ lists that setData and writeLog index into.
 */
using System;
using System.Text;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// Summary description for SCTPPCalibration.
    /// </summary>
    public class SCTPPCalibration : SCTPPCalibrationForm
    {
        /// <summary>
        /// Resource lookup taken from the application attributes; every caption, prompt and log
        /// text in this class is fetched from it by numeric key.
        /// </summary>
        private ResourceManager rm_;
        /// <summary>
        /// Shared log writer from LogOut.GetInstance; each user answer and each device result is
        /// written under the screen Title.
        /// </summary>
        private LogOut log_;

        /// <summary>
        /// db_ and com_ are re-cast from comStack_ at the start of the methods that use them rather
        /// than kept from an earlier call.
        /// </summary>
        private SCTDatabase db_;
        /// <summary>
        /// Screen description: designDisplay fills its lists, and setData writes values into
        /// LabelList entries 3 to 7.
        /// </summary>
        private SCTForm.ScreenControl sc_;
        private SCTCommunication com_;
        /// <summary>
        /// Last output value read from the device. It is written only after a successful readOutput
        /// and is shown by setData through db_.getOutput, so a declined or failed read leaves the
        /// earlier value on screen.
        /// </summary>
        protected float ot_ = 0.0f;

        /// <summary>
        /// Constructor
        /// </summary>
        public SCTPPCalibration()
        {
            // The cast requires the attribute to hold a ResourceManager; any other type throws
            // InvalidCastException during construction.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            // 画面制御アクセスのインスタンスを取得
            sc_ = GetInstance();

        }

        #region SCTForm abstract methode

        /// <summary>
        /// 定義内容
        ///			１．画面オブジェクトの定義
        /// </summary>
        /// <returns>
        ///  true  ： 正常終了
        ///  false ： 異常終了(ダイアログ表示終了）
        /// </returns>
        public override bool designDisplay()
        {
            title_ = rm_.GetString("20007");

            // ArrayListのインスタンスを生成
            System.Collections.ArrayList alTmp = new System.Collections.ArrayList();

            // VIEW表示、デザイン定義
            sc_.ButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20082"), 0, null, false, "0", "", "", "", "", 0.0f);	// Atmospheric Pressure Correction
            // ButtonList indices 0 to 3, set here and on the lines around it, are the indices that
            // btnMenu_Click maps to the atmospheric, lower, upper and reset corrections.
            sc_.ButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20083"), 0, null, false, "0", "", "", "", "", 0.0f);	// Lower Calibration Correction
            sc_.ButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20084"), 0, null, false, "0", "", "", "", "", 0.0f);	// Upper Calibration Correction
            sc_.ButtonList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20081"), 0, null, false, "0", "", "", "", "", 0.0f);	// Reset Correction

            // Labels 0 to 2 carry fixed captions and labels 3 to 7 start empty. setData fills 3 to
            // 7, and writeLog joins caption, value and unit by these positions, so moving an entry
            // changes both the screen and the log.
            sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20024"), 0, null, false, "0", "", "", "", "", 0.0f);	// LRV
            sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20025"), 0, null, false, "0", "", "", "", "", 0.0f);	// URV
            sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20152"), 0, null, false, "0", "", "", "", "", 0.0f);	// Output %
            sc_.LabelList[3] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0.0f);						// LRV
            sc_.LabelList[4] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0.0f);						// URV
            sc_.LabelList[5] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0.0f);						// Output %
            sc_.LabelList[6] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0.0f);						// Unit Name
            sc_.LabelList[7] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0.0f);						// Unit Name
            // Unit caption that writeLog appends after the output value.
            sc_.LabelList[8] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10013"), 0, null, false, "0", "", "", "", "", 0.0f);	// Unit

            // btnCommand_Click dispatches on these positions by index.
            sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0.0f);	// Previous
            sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0.0f);	// Re-Read
            sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0.0f);	// Cancel cali mode

            // The single ScreenControl becomes the only page, so the page 0 lookup below selects
            // it.
            alTmp.Add(sc_);

            alScreenObject = alTmp;

            // VIEW情報
            page = 0;
            screenControl = (SCTForm.ScreenControl)alScreenObject[page];

            return false;
        }

        /// <summary>
        /// ヘルプ表示
        /// </summary>
        public override void dispManual()
        {
            string sPath = getFilePath(SCTConstant.DEVICE_SCT);
            base.manualShow(sPath, SCTConstant.MANUAL_PP_CALIBRATION);
        }

        /// <summary>
        /// データ収集   
        /// </summary>
        /// <returns>
        ///  true  ： 正常終了
        ///  false ： 異常終了(ダイアログ表示終了）
        /// </returns>  
        public override bool collectdata()
        {
            // Becomes true only when all three device calls below succeed in this order; the first
            // failure skips the rest.
            bool bRet = false;
            float fOt = 0;
            ulong ulErr = 0;

            // 通信スタック取得・再設定
            com_ = (SCTCommunication)comStack_;

            // プログレスバー
            comStack_.showProgress(3);
            
            // 校正モード（自動）書き込み
            if (com_.set_calibration_mode(1, 2, out ulErr))
            {
                log_.write_log(Title, rm_.GetString("20070"));

                // 出力信号（mA・%）読み込み
                if (comStack_.readOutput(1, out ulErr, out fOt))
                {
                    // セカンドステータス読み込み
                    if (com_.read_second_status(true, 1, out ulErr))
                    {
                        // ot_ changes only after the status read also succeeds, so a partial
                        // failure keeps the old output value.
                        ot_ = fOt;
                        bRet = true;
                    }

                }
            }

            // プログレスバー
            comStack_.closeProgress();

            // セット
            if (bRet)
            {
                // setData must run before writeLog, because writeLog reads the label values that
                // setData has just written.
                setData();
                writeLog();
            }
            else
            {
                // On any failure an information message is shown and logged, and the labels keep
                // their previous contents.
                backHome();
            }
            return bRet;
        }

        /// <summary>
        /// 情報表示   
        /// </summary>
        /// <returns>
        ///  true  ： 正常終了
        ///  false ： 異常終了(ダイアログ表示終了）
        /// </returns>  
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// クリック処理(コマンドボタン）
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>
        /// 表示状態
        ///		正常：0	異常：-1	
        /// </returns>
        public override int btnCommand_Click(int index)
        {
            int iRet = 0;

            switch (index)
            {
                // Index 0 first tries to clear calibration mode. Only a result of 0 (cleared, and
                // the status shows calibration off) moves to the calibration menu; 1 or 2 keeps
                // this screen and is returned to the caller.
                case 0:
                    // Cancel cali mode
                    iRet = clearCalibMode();
                    if (iRet == 0)
                    {
                        prevMenu();
                    }
                    break;
                // The bool from reRead is not used, so this case returns 0 even when the re-read
                // fails.
                case 1:
                    // reRead
                    reRead();
                    break;
                case 3:
                    // 不揮発性メモリ手線
                    nonVol();
                    break;
                // Indices without a case do nothing and return 0.
                default:
                    break;
            }

            return iRet;
        }

        /// <summary>
        /// クリック処理(メニューボタン）
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>
        /// 表示状態
        ///		正常：0	異常：-1	
        /// </returns>
        public override int btnMenu_Click(int index)
        {
            int iClick = index;

            switch (iClick)
            {
                case 0:
                    // Atmospheric Pressure Correction
                    corrAtmPress();
                    break;
                case 1:
                    // Lower Calibration Correction
                    corrLRV();
                    break;
                case 2:
                    // Upper Calibration Correction
                    corrURV();
                    break;
                case 3:
                    // Reset Correction
                    resetCorr();
                    break;
                default:
                    break;
            }

            // The correction methods' results are discarded; the menu handler reports 0 in every
            // case.
            return 0;			// エラー情報・・・正常
        }

        #region Menu Process
        /// <summary>
        /// Atmospheric Pressure Correction
        /// </summary>
        private bool corrAtmPress()
        {
            // Starts true and is cleared only by a failed device call, so a No answer at any later
            // prompt still returns true.
            bool bRet = true;

            // 出力信号（mA・%）
            float fOt = 0;

            // 静圧
            float fPpInput = 0;

            // 差圧
            double fAbs = 0;

            // フラグ
            bool bFlg = false;

            ulong ulErr = 0;

            // 通信スタック取得・再設定
            com_ = (SCTCommunication)comStack_;
            // 通信データベース取得・再設定
            db_ = (SCTDatabase)comStack_.db;

            // Every prompt in this class passes Button2 as the default button. Logs add key 10079
            // after a Yes and key 10080 after a No.
            if (CommonCommand.QuestionMessage(rm_.GetString("20103"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // 静圧入力値（校正圧力）読み込み
                log_.write_log(Title, rm_.GetString("20103") + ", " + rm_.GetString("10079"));
                // The two progress steps are the input read and the zero correction.
                comStack_.showProgress(2);
                if (!com_.read_pp_input(true, 1, out ulErr, out fPpInput))
                {
                    bRet = false;
                }
                else
                {
                    // Deviation of the measured input from GAGE_VALUE divided by the upper range
                    // value in db_. For example, a target of 0.20 and a reading of 0.23 gives
                    // 0.03, which is within 0.05 and is corrected at once; a reading of 0.28 gives
                    // 0.08 and goes to the confirmation prompt below.
                    fAbs = Math.Abs(fPpInput - (SCTConstant.GAGE_VALUE / (double)db_.pp_url.FLP2Double()));

                    if (0.05 >= fAbs)
                    {
                        // 静圧入力値（校正圧力）ゼロ点調整
                        if (!com_.correct_pp_input_zero(1, out ulErr))
                        {
                            bRet = false;
                        }
                        else
                        {
                            log_.write_log(Title, rm_.GetString("20104"));
                            bFlg = true;
                        }
                    }
                    else
                    {
                        // When the correction step is skipped, setProgressValue is called in its
                        // place before the bar is closed.
                        comStack_.setProgressValue();
                    }
                }
                comStack_.closeProgress();

                // 差圧入力値（校正圧力）が±0.05（URV）を超える場合、確認表示実施
                if (bRet && 0.05 < fAbs)
                {
                    // Reached only when the read succeeded and the deviation was over 0.05. fAbs
                    // stays 0 after a failed read, and bRet being false blocks this branch as
                    // well.
                    if (CommonCommand.QuestionMessage(rm_.GetString("10122"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // 静圧入力値（校正圧力）ゼロ点調整
                        log_.write_log(Title, rm_.GetString("10122") + ", " + rm_.GetString("10079"));
                        // A new one-step progress bar covers the confirmed correction.
                        comStack_.showProgress(1);
                        if (!com_.correct_pp_input_zero(1, out ulErr))
                        {
                            bRet = false;
                        }
                        else
                        {
                            log_.write_log(Title, rm_.GetString("20104"));
                            bFlg = true;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("10122") + ", " + rm_.GetString("10080"));
                    }
                }

                // 出力信号（mA・%）ボタンが押下された場合
                if (bFlg)
                {
                    // bFlg is set only by a successful zero correction, so this output prompt
                    // never appears after a failed or declined correction.
                    if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // 出力信号（mA・%）読み込み
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!comStack_.readOutput(1, out ulErr, out fOt))
                        {
                            bRet = false;
                        }
                        else
                        {
                            ot_ = fOt;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }
                }

                // 正常終了
                if (bRet)
                {
                    // Labels and log are refreshed even when the output read was declined; they
                    // then show the earlier ot_.
                    setData();
                    writeLog();
                }
            }
            else
            {
                // A No at the first prompt only logs the refusal and returns true, with no device
                // call.
                log_.write_log(Title, rm_.GetString("20103") + ", " + rm_.GetString("10080"));
            }

            return bRet;
        }

        /// <summary>
        /// Lower Calibration Correction
        /// </summary>
        private bool corrLRV()
        {
            // Follows the same prompt, read, tolerance and confirm sequence as corrAtmPress, but
            // corrects the lower range value.
            bool bRet = true;

            // mA・%
            float fOt = 0;

            // 差圧入力信号
            float fPpInput = 0;

            double fAbs = 0;

            // フラグ
            bool bFlg1 = false;

            ulong ulErr = 0;

            // 通信スタック取得・再設定
            com_ = (SCTCommunication)comStack_;
            // 通信データベース取得・再設定
            db_ = (SCTDatabase)comStack_.db;

            // 確認メッセージ表示
            if (CommonCommand.QuestionMessage(rm_.GetString("20273"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // 差圧入力値読み込み
                log_.write_log(Title, rm_.GetString("20273") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(2);
                if (!com_.read_pp_input(true, 1, out ulErr, out fPpInput))
                {
                    bRet = false;
                }
                else
                {
                    // Deviation between the LRV stored in db_ and the measured input. For example,
                    // an LRV of 0.00 with a reading of 0.04 gives 0.04, which is corrected
                    // directly; a reading of 0.07 gives 0.07 and needs the extra confirmation.
                    fAbs = Math.Abs((double)db_.pp_lrv.FLP2Double() - fPpInput);

                    if (0.05 >= fAbs)
                    {
                        // LRV調整
                        if (!com_.correct_pp_lrv(1, out ulErr))
                        {
                            bRet = false;
                        }
                        else
                        {
                            log_.write_log(Title, rm_.GetString("20099"));
                            bFlg1 = true;
                        }
                    }
                    else
                    {
                        // Stands in for the skipped correction step on the two-step progress bar.
                        comStack_.setProgressValue();
                    }
                }
                comStack_.closeProgress();

                // 差圧入力値（校正圧力）が±0.05（URV）を超える場合、確認表示実施
                if (bRet && 0.05 < fAbs)
                {
                    // Shown only after a successful read whose deviation was over 0.05; a No here
                    // logs the refusal and leaves bRet true.
                    if (CommonCommand.QuestionMessage(rm_.GetString("10122"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log_.write_log(Title, rm_.GetString("10122") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!com_.correct_pp_lrv(1, out ulErr))
                        {
                            bRet = false;
                        }
                        else
                        {
                            log_.write_log(Title, rm_.GetString("20099"));
                            bFlg1 = true;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("10122") + ", " + rm_.GetString("10080"));
                    }
                }

                // 出力信号（mA・%）読込
                if (bFlg1)
                {
                    // bFlg1 is true only after correct_pp_lrv succeeded on one of the two paths
                    // above.
                    if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!comStack_.readOutput(1, out ulErr, out fOt))
                        {
                            bRet = false;
                        }
                        else
                        {
                            ot_ = fOt;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }
                }

                // 正常終了
                if (bRet)
                {
                    // Display and log refresh after success; setData re-reads db_ from comStack_
                    // itself.
                    setData();
                    writeLog();
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20273") + ", " + rm_.GetString("10080"));
            }

            return bRet;
        }

        /// <summary>
        /// Upper Calibration Correction
        /// </summary>
        private bool corrURV()
        {
            // Unlike the lower correction, there is no read or tolerance check: after the first
            // Yes the correction is sent directly.
            bool bRet = true;

            float fOt = 0;

            ulong ulErr = 0;

            com_ = (SCTCommunication)comStack_;

            if (CommonCommand.QuestionMessage(rm_.GetString("20092"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                //  SPANをゼロ点にする
                log_.write_log(Title, rm_.GetString("20092") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (!com_.correct_pp_span(1, out ulErr))
                {
                    bRet = false;
                }
                comStack_.closeProgress();

                // The output prompt and the display refresh are offered only after a successful
                // span correction; a failure returns false and leaves the labels as they were.
                if (bRet)
                {
                    log_.write_log(Title, rm_.GetString("20095"));

                    if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // 出力信号（mA・%）読み込み
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!comStack_.readOutput(1, out ulErr, out fOt))
                        {
                            bRet = false;
                        }
                        else
                        {
                            ot_ = fOt;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }

                    // 正常終了
                    if (bRet)
                    {
                        // db_ is not refreshed in this method because setData fetches it from
                        // comStack_ itself.
                        setData();
                        writeLog();
                    }
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20092") + ", " + rm_.GetString("10080"));
            }

            return bRet;
        }

        /// <summary>
        /// Reset Correction
        /// </summary>
        private bool resetCorr()
        {
            // Same flow as corrURV: one confirmation, one device call, then an optional output
            // read and a refresh.
            bool bRet = true;

            float fOt = 0;

            ulong ulErr = 0;

            com_ = (SCTCommunication)comStack_;

            if (CommonCommand.QuestionMessage(rm_.GetString("20087"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // 差圧調整モードをリセットする
                log_.write_log(Title, rm_.GetString("20087") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (!com_.correct_pp_reset(1, out ulErr))
                {
                    bRet = false;
                }
                comStack_.closeProgress();

                // After a failed reset, false is returned with no output prompt and no label
                // update.
                if (bRet)
                {
                    log_.write_log(Title, rm_.GetString("20089"));

                    if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // 出力信号（mA・%）読込
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!comStack_.readOutput(1, out ulErr, out fOt))
                        {
                            bRet = false;
                        }
                        else
                        {
                            ot_ = fOt;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }

                    // 正常終了
                    if (bRet)
                    {
                        setData();
                        writeLog();
                    }
                }

                comStack_.closeProgress();
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20087") + ", " + rm_.GetString("10080"));
            }

            return bRet;
        }
        #endregion

        /// <summary>
        /// プルダウン時の動作   
        /// </summary>
        /// <returns>返り値</returns> 
        public override int selectChange(int index)
        {
            // Nothing on this screen reacts to a pulldown change.
            return 0;			// エラー情報・・・正常
        }

        #endregion

        #region 定型処理

        #region Click Event

        /// <summary>
        /// クリック処理(Homeボタン）   
        /// </summary>
        /// <returns>
        /// 表示状態
        ///		正常：0	異常：-1	
        /// </returns>
        public override int btnHome_Click(int index)
        {
            // Home needs no device step here and reports 0.
            return 0;			// エラー情報・・・正常
        }

        /// <summary>
        /// クリック処理(Summaryボタン）   
        /// </summary>
        /// <returns>
        /// 表示状態
        ///		正常：0	異常：-1	
        /// </returns>
        public override int btnSummary_Click(int index)
        {
            // Leaving through Summary first asks to clear calibration mode, and the caller
            // receives 0, 1 or 2 from clearCalibMode.
            return clearCalibMode();
        }

        /// <summary>
        /// クリック処理（Settingボタン）   
        /// </summary>
        /// <returns>
        /// 表示状態
        ///		正常：0	異常：-1	
        /// </returns>
        public override int btnSetting_Click(int index)
        {
            // Same exit handling as Summary.
            return clearCalibMode();
        }

        /// <summary>
        /// クリック処理(Viewボタン）   
        /// </summary>
        /// <returns>
        /// 表示状態
        ///		正常：0	異常：-1	
        /// </returns>
        public override int btnView_Click(int index)
        {
            // View needs no device step here and reports 0.
            return 0;			// エラー情報・・・正常
        }
        #endregion

        #region Private Function

        /// <summary>
        /// メニュー画面へ遷移
        /// </summary>
        protected void prevMenu()
        {
            // セッションの取得
            Selrinia.Comm.SFCabst.SessionContext sc = app_.getSession();
            // 校正モード表示
            sc.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
            // メニュー表示へ
            sc.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCalibration);
        }

        /// <summary>
        /// クリアー 校正モード
        /// </summary>
        /// <returns>正常：0	異常：-1	</returns>
        public override int clearCalibMode()
        {
            // Returns 0 when the clear went through and the status shows calibration off; 1 when
            // the user declines or the clear fails without ThrowErrFlg; 2 when the status still
            // shows calibration active.
            int iRet = 0;			// Return値
            ulong ulErr = 0;

            com_ = (SCTCommunication)comStack_;
            // 通信データベース取得・再設定
            db_ = (SCTDatabase)comStack_.db;

            if (CommonCommand.QuestionMessage(rm_.GetString("20062"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(Title, rm_.GetString("20062") + ", " + rm_.GetString("10232"));

                // プログレスバー
                comStack_.showProgress(2);

                // 校正モード（手動）書込み
                com_.JudgeErrFlg = true;  //エラー判定
                // JudgeErrFlg and ThrowState set how com_ judges errors during the clear call.
                // Every path after the call resets both, so later device calls from other methods
                // run without them.
                long[] lArray = { 0x0400 };
                com_.ThrowState = lArray;
                if (!com_.clr_calibration_mode(1, 2, out ulErr))
                {
                    // With ThrowErrFlg set, the failure does not end the method: iRet stays 0, the
                    // progress bar is advanced and the status check below still runs.
                    if (com_.ThrowErrFlg)
                    {
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        com_.JudgeErrFlg = false;  //エラー判定
                        com_.ThrowState = null;
                        iRet = 1;
                    }
                }
                if (iRet == 0)
                {
                    com_.JudgeErrFlg = false;  //エラー判定
                    com_.ThrowState = null;
                    // セカンドステータス読み込み
                    if (com_.read_second_status(true, 1, out ulErr))
                    {
                        // 校正モードの判定
                        // 校正中の場合
                        byte status2 = db_.status2[1];
                        // Tests bit 1 of the second status byte. For example, 0x03 masks to 0x02
                        // and shifts to 1, so calibration is still active and the result is 2;
                        // 0x01 gives 0 and keeps the result 0. A failed status read skips this
                        // test and leaves the result 0.
                        if ((((status2) & (byte)0x02) >> 1) == 1)
                        {
                            CommonCommand.InformationMessage(rm_.GetString("20148"), "");
                            log_.write_log(Title, rm_.GetString("20148") + ", " + rm_.GetString("10232"));
                            iRet = 2;
                        }
                    }
                }

                // プログレスバー
                comStack_.closeProgress();

                // Success is logged only when the user accepted, the clear did not end with result
                // 1, and the status did not show calibration active.
                if (iRet == 0)
                {
                    log_.write_log(Title, rm_.GetString("20266"));
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20062") + ", " + rm_.GetString("10232"));

                // A No returns 1, so btnCommand_Click stays on this screen instead of going to the
                // menu.
                iRet = 1;
            }
            return iRet;
        }

        #region Data Process

        /// <summary>
        /// 出力信号（mA・%）及び校正モード読み込み
        /// </summary>
        private bool reRead()
        {
            // Becomes true only when the LRV/span read, the output read and the status read all
            // succeed, in that order.
            bool bRet = false;

            // 出力信号（mA・%）
            float fOt = 0;

            ulong ulErr = 0;

            // 通信スタック取得・再設定
            com_ = (SCTCommunication)comStack_;

            // プログレスバー
            comStack_.showProgress(3);

            // 校正モードの読込
            if (com_.read_pp_lrvspan(true, 1, out ulErr))
            {
                // 出力信号（mA・%）読み込み
                if (comStack_.readOutput(1, out ulErr, out fOt))
                {
                    // セカンドステータス読み込み
                    if (com_.read_second_status(true, 1, out ulErr))
                    {
                        // ot_ is updated only when all three reads succeed.
                        ot_ = fOt;
                        bRet = true;
                    }
                }
            }
            // プログレスバー
            comStack_.closeProgress();

            // セット
            if (bRet)
            {
                // Same refresh and log as after a correction.
                setData();
                writeLog();
            }

            // Unlike collectdata, a failure here shows no message and only returns false.
            return bRet;
        }

        /// <summary>
        /// 画面情報をセット
        /// </summary>
        private void setData()
        {
            // 通信データベース取得・再設定
            db_ = (SCTDatabase)comStack_.db;

            // LRV
            sc_.LabelList[3].Value = db_.getLRV_PP(db_.Unit_PP);
            // URV
            sc_.LabelList[4].Value = db_.getURV_PP(db_.Unit_PP);
            // Output %
            sc_.LabelList[5].Value = db_.getOutput(ot_);
            // LRv UnitName
            sc_.LabelList[6].Value = db_.getUnitName_PP(db_.Unit_PP);
            // URv UnitName
            sc_.LabelList[7].Value = sc_.LabelList[6].Value;

        }

        #endregion

        /// <summary>
        /// 設備情報取得出来ない場合、情報表示
        /// </summary>
        private void backHome()
        {
            // Used by collectdata when the initial device reads fail; it informs the user and logs
            // the message, but it does not change screens.
            CommonCommand.InformationMessage(rm_.GetString("20204"), "");
            log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        private void writeLog()
        {
            string strMsg = "";

            // Each segment is caption, value and unit taken from matching label positions: 0, 3
            // and 6 for LRV; 1, 4 and 7 for URV; 2, 5 and 8 for output. The segments are joined by
            // ", " into one log line.
            strMsg = sc_.LabelList[0].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value;			//LRV , unit
            strMsg = strMsg + ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[4].Value + " " + sc_.LabelList[7].Value;	//URV , unit
            strMsg = strMsg + ", " + sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[8].Value;	//Out , %
            log_.write_log(Title, strMsg);
        }

        #endregion

        #endregion
    }
}
