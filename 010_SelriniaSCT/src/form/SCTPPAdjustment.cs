/*
 * Drives an adjustment screen for a device range (lower value and span) and its unit, talking to
 * the device through SCTCommunication and keeping values in SCTDatabase. designDisplay lays out
 * the labels, two text boxes, a unit pull-down and four command buttons, and collectdata puts the
 * device into calibration mode and reads its output. User actions then read the range back
 * (reRead), set the lower or upper point on the device (readLRV, readURV), write edited values and
 * unit (sendData), or convert the shown values when the unit changes (selectChange). Each
 * successful device path ends in setData, which refills the screen from the database and brings
 * curPPUnitIndex_, beforeUnit and the work values back in step, followed by writeLog. Leaving the
 * screen goes through checkChange, which compares screen and database before asking, and the
 * cancel, summary and setting exits also call clearCalibMode.
 */
using System;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// SCTPPAdjustment の概要の説明です。
    /// </summary>
    public class SCTPPAdjustment : SCTPPAdjustmentForm
    {
        //リソースマネージャー
        System.Resources.ResourceManager rm_ = null;

        //ログ出力
        Selrinia.Comm.SFCabst.LogOut log_ = null;

        //データ
        SCTDatabase db_ = null;

        //コントロール
        SCTForm.ScreenControl sc_ = null;

        //通信
        SCTCommunication com_ = null;

        //出力
        protected float ot_ = 0.0F;

        //単位
        protected int beforeUnit = 0;

        //作業単位
        private int curPPUnitIndex_ = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTPPAdjustment() : base()
        {
            //リソースの取得
            rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // The logger is a shared instance, while the resource manager comes from an
            // application attribute; both must be ready before any message or log text is built.
            log_ = Selrinia.Comm.SFCabst.LogOut.GetInstance();

            //コントロール
            sc_ = GetInstance();
        }

        /// <summary>
        /// 画面生成
        /// </summary>
        /// <returns>生成結果</returns>
        public override bool designDisplay()
        {
            // The database is taken from comStack_ here because getSessionPressUnitList and
            // Unit_PP below need it; several other methods re-read it the same way before use.
            db_ = (SCTDatabase)comStack_.db;

            title_ = rm_.GetString("20003");

            System.Collections.ArrayList al = new System.Collections.ArrayList();

            // These ColControl rows fill slots of the ScreenControl built in the constructor;
            // labels 3 and 4 start with empty text and get the output and the unit name from
            // setData.
            sc_.ButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20022"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20023"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20024"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20025"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20152"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[3] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[4] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[5] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10013"), 0, null, false, "0", "", "", "", "", 0);
            // The two text boxes differ from the other controls in their type argument 2 and their
            // extra string arguments, which include the label texts 20024 and 20025; their
            // input-pad limits are set separately by setInputPadInfo.
            sc_.TextBoxList[0] = new SCTForm.ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20024"), "0", "19999", "", 0);
            sc_.TextBoxList[1] = new SCTForm.ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20025"), "0", "19999", "", 0);
            // 作業単位設定
            string[] strSession = db_.getSessionPressUnitList(SCTConstant.APPLICATION_UNITS_PP);
            // The pull-down starts at the stored unit index with the session's unit names as
            // items, and curPPUnitIndex_ takes the same index so that setData, sendData and the
            // unit conversions agree with the selection from the start.
            sc_.PullDownList[0] = new SCTForm.ColControl(true, true, 0, "", db_.Unit_PP, strSession, false, "0", "", "", "", "", 0);
            curPPUnitIndex_ = db_.Unit_PP;
            sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);

            // Only one ScreenControl is added, so page 0 is the only page.
            al.Add(sc_);

            alScreenObject = al;
            page = 0;
            screenControl = (SCTForm.ScreenControl)alScreenObject[page];

            return false;
        }
        /// <summary>
        /// 画面生成(マニュアル情報)
        /// </summary>
        public override void dispManual()
        {
            // The manual is opened from the device's run directory.
            string rundir = getFilePath(SCTConstant.DEVICE_SCT);
            base.manualShow(rundir, SCTConstant.MANUAL_PP_ADJUSTMENT);
        }
        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns>収集結果</returns>
        public override bool collectdata()
        {
            bool blRet = false;
            float work = 0.0F;
            ulong resultCode = 0;

            com_ = (SCTCommunication)comStack_;

            // The progress indicator is opened before the three device calls and closed once after
            // them, whichever call fails.
            comStack_.showProgress(3);
            // 調整モード設定
            if (com_.set_calibration_mode(1, 2, out resultCode))
            {
                // This entry is written only once the calibration-mode command has succeeded.
                log_.write_log(Title, rm_.GetString("20070"));
                // 出力値取得
                if (com_.readOutput(1, out resultCode, out work))
                {
                    // 第２ステータス取得
                    if (com_.read_second_status(true, 1, out resultCode))
                    {
                        // ot_ changes only when both the output and the second status were read; a
                        // failed read keeps the previous output value.
                        ot_ = work;
                        blRet = true;
                    }
                }
            }
            comStack_.closeProgress();

            // On success the screen is refilled from the database and logged; on failure only a
            // message is shown and logged, and false goes back to the caller.
            if (blRet)
            {
                setData();
                writeLog();
            }
            else
            {
                backHome();
            }

            return blRet;
        }
        /// <summary>
        /// 画面表示
        /// </summary>
        /// <returns>表示結果</returns>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// 画面の表示内容に関するパラメータのチェック(ボタンクリック)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public override int btnCommand_Click(int index)
        {
            int nRet = 0;
            // The index selects one of the four CmdButtonList entries in the order they were
            // created in designDisplay.
            switch (index)
            {
                // キャンセル(戻る)
                case 0:
                    // If the screen differs from the database and the user refuses to discard, 1
                    // is returned at once without touching calibration mode. Otherwise prevMenu
                    // runs only when clearCalibMode returned 0, and its 1 (cancelled or failed) or
                    // 2 (mode still set) is returned instead.
                    if (checkChange(rm_.GetString("10165")))
                    {
                        nRet = clearCalibMode();
                        if (nRet == 0)
                        {
                            prevMenu();
                        }
                    }
                    else
                    {
                        return 1;
                    }
                    break;
                // 読込
                case 1:
                    // Reading back overwrites the screen, so unsaved edits are confirmed first;
                    // the return value stays 0 either way.
                    if (checkChange(rm_.GetString("10341")))
                    {
                        reRead();
                    }
                    break;
                // 設定
                case 2:
                    // The results of sendData and nonVol are not passed on; these buttons always
                    // return 0.
                    sendData();
                    break;
                // 設定(EEPに反映)
                case 3:
                    nonVol();
                    break;
            }
            return nRet;
        }
        /// <summary>
        /// (３ボタン画面用)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public override int btnMenu_Click(int index)
        {
            // The bool results of readLRV and readURV are discarded and 0 is returned for every
            // index.
            int nRet = index;
            // コマンドボタン押下に対する処理
            switch (nRet)
            {
                // 励磁作用領域最小値の読込
                case 0:
                    readLRV();
                    break;
                // 励磁作用領域最大値の読込
                case 1:
                    readURV();
                    break;
            }

            // 正常終了の場合は、０を返してください。
            return 0;
        }
        /// <summary>
        /// 作業圧力励磁作用領域下限値を読込む
        /// </summary>
        private bool readLRV()
        {
            bool isRet = true;
            float outVal = 0.0F;
            ulong resultCode = 0;

            com_ = (SCTCommunication)comStack_;

            // Nothing is sent unless the user answers Yes; No is only logged and the method
            // returns true.
            if (CommonCommand.QuestionMessage(rm_.GetString("20057"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(Title, rm_.GetString("20057") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                // The lower-point command goes out before any output read; if it fails, the output
                // question is skipped and the screen is not refreshed.
                if (!com_.set_pp_lrv(1, out resultCode))
                {
                    isRet = false;
                }
                else
                {
                    log_.write_log(Title, rm_.GetString("20059"));
                }
                comStack_.closeProgress();
                if (isRet)
                {
                    // 出力値を読込みますか？
                    if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        // 出力値取得
                        if (!com_.readOutput(1, out resultCode, out outVal))
                        {
                            isRet = false;
                        }
                        else
                        {
                            // Declining the output read still refreshes the screen below, using
                            // the previous ot_.
                            ot_ = outVal;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }

                    if (isRet)
                    {
                        // setData rewrites the text boxes from the database, so any values typed
                        // into them are replaced.
                        setData();
                        writeLog();
                    }

                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20057") + ", " + rm_.GetString("10080"));
            }
            return isRet;
        }
        /// <summary>
        /// 作業圧力励磁作用領域上限値を読込む
        /// </summary>
        private bool readURV()
        {
            bool isRet = true;
            float outVal = 0.0F;
            ulong resultCode = 0;
            com_ = (SCTCommunication)comStack_;
            // Same sequence as readLRV, with set_pp_span as the device command and 20060 and 20061
            // as its messages.
            if (CommonCommand.QuestionMessage(rm_.GetString("20060"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(Title, rm_.GetString("20060") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (!com_.set_pp_span(1, out resultCode))
                {
                    isRet = false;
                }
                else
                {
                    log_.write_log(Title, rm_.GetString("20061"));
                }
                comStack_.closeProgress();
                if (isRet)
                {
                    if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!com_.readOutput(1, out resultCode, out outVal))
                        {
                            isRet = false;
                        }
                        else
                        {
                            ot_ = outVal;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }
                    if (isRet)
                    {
                        setData();
                        writeLog();
                    }
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20060") + ", " + rm_.GetString("10080"));
            }
            return isRet;
        }
        /// <summary>
        /// 作業圧力単位設定値を読込む（comboBoxの値が変わった時）
        /// </summary>
        public override int selectChange(int index)
        {
            db_ = (SCTDatabase)comStack_.db;
            // The selection is read from the pull-down itself rather than from the index argument.
            curPPUnitIndex_ = sc_.PullDownList[0].Listindex;
            // Conversion runs only when the unit really changes. beforeUnit, kept by setData and
            // below, is the unit the text boxes are currently in, and setLocalData converts from
            // it. Example: switching from index 0 to 2 converts from unit 0 to unit 2, then
            // beforeUnit becomes 2.
            if (beforeUnit != curPPUnitIndex_)
            {
                setLocalData();
                writeLog();
            }
            beforeUnit = curPPUnitIndex_;

            return 0;
        }
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ホームボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public override int btnHome_Click(int index)
        {
            int nRet = 0;
            // Home and view only check for unsaved changes and do not call clearCalibMode; 1 means
            // the user chose to stay.
            if (!checkChange(rm_.GetString("10165")))
            {
                nRet = 1;
            }
            return nRet;
        }
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public override int btnSummary_Click(int index)
        {
            int nRet = 0;
            // Once changes are accepted, calibration mode is cleared and clearCalibMode's 0, 1 or
            // 2 is returned unchanged.
            if (checkChange(rm_.GetString("10165")))
            {
                nRet = clearCalibMode();
            }
            else
            {
                nRet = 1;
            }
            return nRet;
        }
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public override int btnSetting_Click(int index)
        {
            int nRet = 0;
            // Same handling as btnSummary_Click: accepted changes lead to clearCalibMode, refusal
            // returns 1.
            if (checkChange(rm_.GetString("10165")))
            {
                nRet = clearCalibMode();
            }
            else
            {
                nRet = 1;
            }
            return nRet;
        }
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public override int btnView_Click(int index)
        {
            int nRet = 0;
            // Same check as btnHome_Click, without clearing calibration mode.
            if (!checkChange(rm_.GetString("10165")))
            {
                nRet = 1;
            }
            return nRet;
        }
        #region ユーザー定義メソッド
        /// <summary>
        /// 前画面へ
        /// </summary>
        protected void prevMenu()
        {
            // Only the session attributes naming the adjustment menu as the next display are set
            // here; no screen change is made in this method.
            Selrinia.Comm.SFCabst.SessionContext ssn = app_.getSession();
            ssn.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAdjustment);
            ssn.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAdjustment);
        }
        /// <summary>
        /// 調整モード解除
        /// </summary>
        /// <returns>解除結果</returns>
        public override int clearCalibMode()
        {
            int nRet = 0;
            ulong resultCode = 0;
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            // The dialog offers OK and Cancel with Cancel as default; Cancel logs and returns 1
            // without contacting the device.
            if (CommonCommand.QuestionMessage(rm_.GetString("20062"), "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
            {
                log_.write_log(Title, rm_.GetString("20062") + ", " + rm_.GetString("10232"));
                comStack_.showProgress(2);
                // エラーチェック対応
                com_.JudgeErrFlg = true;
                // Error judging is switched on with a state list holding 1024 before the clear
                // command, so the outcome of a failing call can be checked through ThrowErrFlg
                // below.
                com_.ThrowState = new long[] { 1024L };
                if (!com_.clr_calibration_mode(1, 2, out resultCode))
                {
                    // 現在処理中エラー　だったら
                    if (com_.ThrowErrFlg)
                    {
                        // When ThrowErrFlg is set, nRet stays 0, so the status check below runs as
                        // if the clear had gone through; the flags are reset in that branch.
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        // Any other failure resets the flags here and ends with 1, skipping the
                        // status check.
                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;
                        nRet = 1;
                    }

                }
                if (nRet == 0)
                {
                    com_.JudgeErrFlg = false;
                    com_.ThrowState = null;

                    // A failed status read leaves nRet at 0.
                    if (com_.read_second_status(true, 1, out resultCode))
                    {
                        // Bit 1 of the second status byte still being set gives result 2. Example:
                        // status2[1] = 0x06 gives (6 & 2) >> 1 = 1, so the message is shown and 2
                        // returned; 0x05 gives 0 and the result stays 0.
                        byte work = db_.status2[1];
                        // ビット演算
                        if (((work & 2) >> 1) == 1)
                        {
                            CommonCommand.InformationMessage(rm_.GetString("20148"), "");
                            log_.write_log(Title, rm_.GetString("20148") + ", " + rm_.GetString("10232"));
                            nRet = 2;   // 調整モードが解除できていない場合
                        }
                    }
                }
                comStack_.closeProgress();
                if (nRet == 0)
                {
                    // The success entry is logged only after the progress indicator closes and
                    // only for result 0.
                    log_.write_log(Title, rm_.GetString("20266"));
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20062") + ", " + rm_.GetString("10175"));
                nRet = 1;
            }
            return nRet;
        }
        /// <summary>
        /// リード
        /// </summary>
        /// <returns>リード結果</returns>
        private bool reRead()
        {
            bool isRet = false;
            float val = 0.0F;
            ulong resultCode = 0;

            com_ = (SCTCommunication)comStack_;
            comStack_.showProgress(4);
            // The range, output, unit and status are read in this order. The unit index is stored
            // only after the status read, so a failed read leaves db_.Unit_PP and curPPUnitIndex_
            // in step with the screen, which is not refreshed.
            if (com_.read_pp_lrvspan(true, 1, out resultCode))
            { 
                if (com_.readOutput(1, out resultCode, out val))
                {
                    if (com_.read_pp_unit(true, 1, out resultCode))
                    {
                        if (com_.read_second_status(true, 1, out resultCode))
                        {
                            // getCodeToIndex_PP supplies the index now stored in both db_.Unit_PP
                            // and curPPUnitIndex_, so setData shows range and output in that unit.
                            db_.Unit_PP = db_.getCodeToIndex_PP();
                            curPPUnitIndex_ = db_.Unit_PP;
                            ot_ = val;
                            isRet = true;
                        }
                    }
                }
            }
            comStack_.closeProgress();

            // A failed re-read shows no message; the screen keeps its content and false is
            // returned.
            if (isRet)
            {
                setData();
                writeLog();
            }
            return isRet;
        }
        /// <summary>
        /// 埋め込みデータ送信
        /// </summary>
        /// <returns>送信結果</returns>
        private bool sendData()
        {
            bool isRet = true;
            double sensorLRV = 0.0;
            double sensorURV = 0.0;
            byte _unit;
            ulong resultCode = 0;

            float outVal = 0.0F;

            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            // Declining logs the answer and returns true with nothing written.
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(2);
                // Work1 and Work2 are taken in the unit of curPPUnitIndex_; getValue_SPANPP
                // derives the span from the upper value and the already converted lower value, so
                // the lower value must be computed first.
                sensorLRV = db_.getValue_LRVPP(curPPUnitIndex_, Work1);
                sensorURV = db_.getValue_SPANPP(curPPUnitIndex_, Work2, sensorLRV);
                // The range is written before the unit; if the range write fails, the unit is not
                // sent and db_.Unit_PP keeps its old index.
                if (!com_.write_pp_lrvspan(1, sensorLRV, sensorURV, out resultCode))
                {
                    isRet = false;
                    comStack_.closeProgress();
                }
                else
                {
                    // The unit code comes from the pull-down's own index, which selectChange and
                    // setData keep equal to curPPUnitIndex_.
                    _unit = db_.getIndexToCode_PP(sc_.PullDownList[0].Listindex);
                    if (!com_.write_pp_unit(1, _unit, out resultCode))
                    {
                        isRet = false;
                        comStack_.closeProgress();
                    }
                    else
                    {
                        // db_.Unit_PP follows the device only after both writes succeeded;
                        // preCheck compares the screen against it.
                        db_.Unit_PP = sc_.PullDownList[0].Listindex;
                        comStack_.closeProgress();
                        if (isRet)
                        {
                            // 出力値を読込みますか？
                            if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                            {
                                log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                                comStack_.showProgress(1);
                                // 出力値取得
                                if (!com_.readOutput(1, out resultCode, out outVal))
                                {
                                    isRet = false;
                                }
                                else
                                {
                                    ot_ = outVal;
                                }
                                comStack_.closeProgress();
                            }
                            else
                            {
                                log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                            }

                            if (isRet)
                            {
                                // As in readLRV, the screen is refilled from the database even
                                // when the output read was declined.
                                setData();
                                writeLog();
                            }
                        }
                    }
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }

            return isRet;
        }

        /// <summary>
        /// 作業圧力下限値＋間隔
        /// 作業圧力上限値設定値
        /// 出力値設定
        /// </summary>
        private void setData()
        {
            // setData puts screen, curPPUnitIndex_, the work values and beforeUnit back in step;
            // each successful device path calls it before writeLog.
            db_ = (SCTDatabase)comStack_.db;
            sc_.LabelList[3].Value = db_.getOutput(ot_);
            // The unit label uses the pull-down item at curPPUnitIndex_, so that index must lie
            // within the pull-down's items.
            sc_.LabelList[4].Value = sc_.PullDownList[0].ListItem[curPPUnitIndex_];
            sc_.TextBoxList[0].Value = db_.getLRV_PP(curPPUnitIndex_);
            sc_.TextBoxList[1].Value = db_.getURV_PP(curPPUnitIndex_);
            sc_.PullDownList[0].Listindex = curPPUnitIndex_;
            // work1, work2 and work3 are refreshed together with the text boxes, so later
            // conversions and input limits start from the values just shown.
            work1 = db_.getLRVPPDoulbe(curPPUnitIndex_);
            work2 = db_.getURVPPDouble(curPPUnitIndex_);
            work3 = db_.getURLPPDoule(curPPUnitIndex_);
            // beforeUnit is reset so the next selectChange converts from the unit now shown.
            beforeUnit = curPPUnitIndex_;
        }

        /// <summary>
        /// 出力値設定
        /// </summary>
        private void setOutputData()
        {
            // Only the output label is refreshed, formatting ot_ through the database.
            sc_.LabelList[3].Value = db_.getOutput(ot_);
        }

        /// <summary>
        /// 作業圧力下限値＋間隔と作業圧力上限値設定を現場単位に変換して表示
        /// </summary>
        private void setLocalData()
        {
            // The locals work1 and work2 hide the members of the same names inside this method;
            // results go back through Work1, Work2 and Work3.
            FLP flp = new FLP();
            double work1;
            double work2;
            double local_LRV;
            double local_URV;

            // The shown values, held in the old unit beforeUnit, are first converted with
            // getValue_LRVPP and getValue_SPANPP, then expressed in the new unit by getLocalLRV_PP
            // and getLocalURV_PP.
            work1 = db_.getValue_LRVPP(beforeUnit, Work1);
            work2 = db_.getValue_SPANPP(beforeUnit, Work2, work1);
            local_LRV = getLocalLRV_PP(curPPUnitIndex_, work1);
            local_URV = getLocalURV_PP(curPPUnitIndex_, work1, work2);

            // Only the text boxes get the FLP string form of the converted values; the database is
            // not written, so preCheck reports a change until sendData or a read runs.
            sc_.TextBoxList[0].Value = flp.Convert2SFNString(local_LRV);
            sc_.TextBoxList[1].Value = flp.Convert2SFNString(local_URV);
            sc_.LabelList[4].Value = sc_.PullDownList[0].ListItem[curPPUnitIndex_];
            Work1 = local_LRV;
            Work2 = local_URV;
            // Work3 is taken from the database for the new unit because it feeds the lower box's
            // upper limit in setInputPadInfo.
            Work3 = db_.getURLPPDoule(curPPUnitIndex_);
        }

        /// <summary>
        /// ホーム画面に戻る
        /// </summary>
        private void backHome()
        {
            // Only a message is shown and logged; no screen change is made here.
            CommonCommand.InformationMessage(rm_.GetString("20204"), "");
            log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
        }

        /// <summary>
        /// ログ採取
        /// </summary>
        private void writeLog()
        {
            string messages = "";
            string PressureLRV;
            string PressureURV;
            string PressureUnit;

            // The LRV part uses the pull-down item name as its unit and the URV part the unit
            // label, while the output part uses labels 2, 3 and 5, so these must be filled by
            // setData or setLocalData before logging.
            PressureLRV = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            PressureURV = ", " + sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[4].Value;
            PressureUnit = ", " + sc_.LabelList[2].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[5].Value;

            messages = PressureLRV;
            messages += PressureURV;
            messages += PressureUnit;

            log_.write_log(Title, messages);
        }

        /// <summary>
        /// ログ採取
        /// </summary>
        private void writeLrvUrvLog()
        {
            string messages = "";
            string PressureLRV;
            string PressureURV;

            // The text matches the first two parts of writeLog, without the output part.
            PressureLRV = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            PressureURV = ", " + sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[4].Value;

            messages = PressureLRV;
            messages += PressureURV;

            log_.write_log(Title, messages);
        }

        /// <summary>
        /// ログ採取
        /// </summary>
        private void writeOutputLog()
        {
            string messages;
            string PressureUnit;

            // Only the output part is logged, without the leading comma used in writeLog.
            PressureUnit = sc_.LabelList[2].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[5].Value;

            messages = PressureUnit;

            log_.write_log(Title, messages);
        }

        /// <summary>
        /// インプットパッド初期値表示
        /// </summary>
        public override void setInputPadInfo(int index)
        {
            string lowerlimit = "";
            string upperlimit = "";

            db_ = (SCTDatabase)comStack_.db;

            // For the lower box the upper bound depends on Work3, for the upper box on Work1, so
            // the allowed upper value follows the lower value entered; any other index leaves the
            // pad limits unchanged.
            switch (index)
            {
                case 0:
                    // checkInputLimit receives the two numeric bounds and returns the string
                    // limits assigned to the pad.
                    db_.checkInputLimit(db_.getLowerPP_LRV(curPPUnitIndex_), db_.getUpperPP_LRV(Work3, curPPUnitIndex_), out lowerlimit, out upperlimit);
                    sc_.TextBoxList[0].InputPadMin = lowerlimit;
                    sc_.TextBoxList[0].InputPadMax = upperlimit;
                    break;
                case 1:
                    db_.checkInputLimit(db_.getLowerPP_URV(curPPUnitIndex_), db_.getUpperPP_URV(Work1, curPPUnitIndex_), out lowerlimit, out upperlimit);
                    sc_.TextBoxList[1].InputPadMin = lowerlimit;
                    sc_.TextBoxList[1].InputPadMax = upperlimit;
                    break;
            }
        }

        /// <summary>
        /// 保存確認処理(メッセージ出力とログ採取)
        /// </summary>
        /// <param name="msg">問い合わせメッセージ</param>
        /// <returns>リターン値</returns>
        private bool checkChange(string msg)
        {
            // Returns true when nothing differs or the user answers Yes; only No gives false, and
            // both answers are logged.
            if (!preCheck())
            {
                if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    log_.write_log(Title, msg + ", " + rm_.GetString("10079"));
                }
                else
                {
                    log_.write_log(Title, msg + ", " + rm_.GetString("10080"));
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 画面表示と内部データの比較
        /// </summary>
        /// <returns>一致しない場合は False / 一致した場合は True</returns>
        private bool preCheck()
        {
            bool ret = false;

            db_ = (SCTDatabase)comStack_.db;

            // The comparison is textual: the database value formatted for db_.Unit_PP must equal
            // the box text exactly, and the pull-down index must match. Example: after
            // selectChange to another unit the index differs, so a change is reported even if the
            // boxes hold equivalent values.
            if (db_.getLRV_PP(db_.Unit_PP).Equals(sc_.TextBoxList[0].Value) &&
                db_.getURV_PP(db_.Unit_PP).Equals(sc_.TextBoxList[1].Value) &&
                db_.Unit_PP.Equals(sc_.PullDownList[0].Listindex))
            {
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// 入力値より下限値＋間隔を計算
        /// </summary>
        /// <param name="val">作業圧下限値</param>
        private double getLocalLRV_PP(int unit, double val)
        {
            db_ = (SCTDatabase)comStack_.db;

            double LRV2030 = 0.0;
            int unitGage = 0;

            // The threshold between the two formulas depends on the OS language: UNIT_ABS when it
            // equals PRM_LANG_JP, UNIT_GAGE otherwise.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                unitGage = SCTConstant.UNIT_ABS;
            }
            else
            {
                unitGage = SCTConstant.UNIT_GAGE;
            }

            // Units below the threshold use val * pp_url * coefficient; units at or above it
            // subtract GAGE_VALUE before applying the coefficient. Example: val 0.2, pp_url 500,
            // coefficient 1 gives 100 below the threshold and 100 - GAGE_VALUE above it.
            if (unit < unitGage)
            {
                LRV2030 = val * db_.pp_url.FLP2Double() * (db_.getCoefficient_PP(unit));
            }
            else
            {
                LRV2030 = ((val * db_.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * (db_.getCoefficient_PP(unit));
            }
            
            return LRV2030;
        }
        /// <summary>
        /// 入力値より上限値＋間隔を計算
        /// </summary>
        /// <param name="val">作業圧下限値＋間隔</param>
        private double getLocalURV_PP(int unit, double val, double span)
        {
            db_ = (SCTDatabase)comStack_.db;

            double URV2030 = 0.0;
            int unitGage = 0;

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                unitGage = SCTConstant.UNIT_ABS;
            }
            else
            {
                unitGage = SCTConstant.UNIT_GAGE;
            }

            // The upper value scales val + span the same way. Example: val 0.2, span 0.6, pp_url
            // 500, coefficient 1 gives 400 below the threshold and 400 - GAGE_VALUE above it.
            if (unit < unitGage)
            {
                URV2030 = (val + span) * db_.pp_url.FLP2Double() * (db_.getCoefficient_PP(unit));
            }
            else
            {
                URV2030 = (((val + span) * db_.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * (db_.getCoefficient_PP(unit));
            }

            return URV2030;
        }
        #endregion
    }
}
