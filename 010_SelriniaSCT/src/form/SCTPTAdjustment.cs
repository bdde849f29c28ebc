/*
 * Runs a screen that adjusts the lower and upper range values of a PT100 input through the
 * communication stack. collectdata switches the target into calibration mode and reads its output.
 * The LRV/URV text boxes and the unit pull-down then feed sendData, while readLRV and readURV take
 * the currently read input as the new lower or span point. The fields curPTUnitIndex_, beforeUnit,
 * lower_, upper_ and ot_ carry state between these steps, and setData or setLocalData must run
 * before the range check or the input pad reads lower_ and upper_. Leaving the screen goes through
 * checkChange and, for some buttons, through clearCalibMode.
 */
using System;
using System.Collections;
using System.Text;
using selrinia_abst = Selrinia.Comm.SFCabst;
using System.Resources;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;

namespace Selrinia.SCT.form
{
    public class SCTPTAdjustment : SCTPTAdjustmentForm
    {
        #region コンストラクタ
        /// <summary>
        /// Gets the resource manager from the application attributes, the shared log writer and a
        /// fresh ScreenControl; designDisplay fills sc_ in later.
        /// </summary>
        public SCTPTAdjustment()
        {
            rm_ = (ResourceManager)app_.getAttribute(
                Constant.APPLICATION_DEVICE_RESMNG);

            log_ = Selrinia.Comm.SFCabst.LogOut.GetInstance();

            sc_ = this.GetInstance();
        }
        #endregion

        #region フィールド
        /// <summary>
        /// Looks up every title, label, prompt and log text on this screen by its numeric key.
        /// </summary>
        private ResourceManager rm_;
        private LogOut log_;
        /// <summary>
        /// Assigned from comStack_.db by designDisplay and again at the start of several methods;
        /// setOutputData and setLocalData use it without reassigning, so designDisplay must have
        /// run first.
        /// </summary>
        private SCTDatabase db_;
        private ScreenControl sc_;
        private SCTCommunication com_;

        /// <summary>
        /// Last output value read from the target; only a fully successful read updates it, and
        /// setData and setOutputData format it into LabelList[5].
        /// </summary>
        protected float ot_ = 0;
        /// <summary>
        /// Unit index that the values in LrvData_ and UrvData_ belong to; selectChange compares it
        /// with the pull-down to decide whether to convert.
        /// </summary>
        protected int beforeUnit = 0;

        /// <summary>
        /// Lower and upper input limits for the current unit, kept as text; they stay empty until
        /// setData or setLocalData fills them, and correctPt and checkInputValue parse them.
        /// </summary>
        private string lower_ = "";
        private string upper_ = "";

        /// <summary>
        /// Unit index in use on the screen; -1 until designDisplay copies db_.Unit_PT into it, and
        /// it indexes the unit list and the PT100 limit arrays.
        /// </summary>
        private int curPTUnitIndex_ = -1;
        #endregion

        #region メソッド
        //---------------------------------
        // 初期表示設定
        //---------------------------------
        public override bool designDisplay()
        {
			// Builds the screen content in sc_: fixed labels from resources, the sensor type,
			// empty slots for output and unit, two LRV/URV text boxes, the unit pull-down and four
			// command buttons. The pull-down starts at the stored unit index, and curPTUnitIndex_
			// is synced to it so setData and the conversions use the same index. sc_ is wrapped as
			// the single page 0 of alScreenObject.
			db_ = (SCTDatabase)comStack_.db;

            // 項目名称、データ部分設定
            this.title_ = rm_.GetString("20004");
            ArrayList screenObj = new ArrayList();
            sc_.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("20026"), 0, null, false, "0", "", "", "", "",0);
            sc_.ButtonList[1] = new ColControl(true, true, 1, rm_.GetString("20027"), 0, null, false, "0", "", "", "", "",0);
            sc_.LabelList[0] = new ColControl(true, true, 1, rm_.GetString("20028"), 0, null, false, "0", "", "", "", "",0);
            sc_.LabelList[1] = new ColControl(true, true, 1, rm_.GetString("20029"), 0, null, false, "0", "", "", "", "",0);
            sc_.LabelList[2] = new ColControl(true, true, 1, rm_.GetString("20030"), 0, null, false, "0", "", "", "", "",0);
            sc_.LabelList[3] = new ColControl(true, true, 1, rm_.GetString("20152"), 0, null, false, "0", "", "", "", "",0);
            // The sensor type comes from the database, not from resources, so this label shows
            // whatever db_.getPTSensorType returns when the screen is built.
            sc_.LabelList[4] = new ColControl(true, true, 1, db_.getPTSensorType(), 0, null, false, "0", "", "", "", "",0);
            // Empty placeholders that setData fills with the output value (index 5) and the unit
            // text (index 6).
            sc_.LabelList[5] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "",0);
            sc_.LabelList[6] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[7] = new ColControl(true, true, 1, rm_.GetString("10013"), 0, null, false, "0", "", "", "", "",0);

            // Text boxes 0 and 1 hold the LRV and URV display strings; their pad limits are
            // replaced with lower_ and upper_ by setInputPadInfo.
            sc_.TextBoxList[0] = new ColControl(
                true, true, 2, "", 0, null, true, "3", rm_.GetString("20029"), "0", "99999", "",0);
            sc_.TextBoxList[1] = new ColControl(
                true, true, 2, "", 0, null, true, "3", rm_.GetString("20030"), "0", "99999", "",0);

            // 単位設定
            String[] units = db_.getSessionTempUnitList(SCTConstant.APPLICATION_UNITS_PT);
            sc_.PullDownList[0] = new ColControl(
                true, true, 0, "", db_.Unit_PT, units, false, "0", "", "", "", "",0);
            // Keeps the working index equal to the pull-down's starting index.
            this.curPTUnitIndex_ = db_.Unit_PT;

            // コマンドボタン設定
            sc_.CmdButtonList[0] = new ColControl(
                true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "",0);
            sc_.CmdButtonList[1] = new ColControl(
                 true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "",0); 
            sc_.CmdButtonList[2] = new ColControl(
                 true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "",0);
            sc_.CmdButtonList[3] = new ColControl(
                 true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "",0);

            screenObj.Add(sc_);
            this.alScreenObject = screenObj;

            // 画面
            this.page = 0;
            // The page index picks the ScreenControl out of alScreenObject, so page 0 is sc_.
            this.screenControl = (ScreenControl)this.alScreenObject[this.page];
            return false;
            
        }

        //---------------------------------
        // マニュアル呼び出し
        //---------------------------------
        public override void dispManual()
        {
            // Opens the manual page for this screen inside the manual folder resolved for the
            // device type.
            String manualDir = getFilePath(SCTConstant.DEVICE_SCT);
            manualShow(manualDir, SCTConstant.MANUAL_PT_ADJUSTMENT);
        }

        //---------------------------------
        // データ収集
        //---------------------------------
        public override bool collectdata()
        {
            //コミュニケーション失敗フラグ
            bool flag = false;

            //データ変数
            float o_t = 0.0f;
            // Runs three steps in order, each only if the one before succeeded: set calibration
            // mode, read the output, read the second status. ot_ changes only when all three
            // succeed, and the progress bar is sized to 3 to match.
            ulong kind = 0;

            //コミュニケーションクラス用変数にコミュニケーションスタックを代入
            com_ = (SCTCommunication)comStack_;

            // The progress display opens before the first call and closes before any message box,
            // so setData or backHome run with no progress shown.
            comStack_.showProgress(3);
            // クライアントセッション計装レンジ調整動作モード設定 
            if (com_.set_calibration_mode(1, 3, out kind))
            {
                log_.write_log(Title, rm_.GetString("20071"));

                // PT100出力読み出し
                if (com_.readOutput(1, out kind, out o_t))
                {
                    // セカンドステータス読み出し 
                    if (com_.read_second_status(true, 1, out kind))
                    {
                        // Saved only here, after the status read succeeds, so a partial failure
                        // leaves the previous output value on screen.
                        this.ot_ = o_t;
                        flag = true;
                    }
                }
            }
            comStack_.closeProgress();

            // On success the screen and log are refreshed from the database; on failure only the
            // error message and log entry from backHome appear, and false is returned to the
            // caller.
            if (flag)
            {
                // 取得成功時
                setData();
                writeLog();
            }
            else
            {
                // 取得失敗時
                backHome();
            }
            return flag;
        }

        public override bool show()
        {
            // Reports false without doing any work.
            return false;
        }

        //---------------------------------
        // ボタン押下時
        //---------------------------------
        public override int btnCommand_Click(int index)
        {
            // Result for the caller: 0 lets the action proceed, and the other codes come from
            // clearCalibMode or from a declined discard prompt.
            int i = 0;

            // Event狩り取り
            switch (index)
            {
                // 計装レンジ調整動作モード解除
                case 0:
                    // Index 0 asks about discarding edits first; on approval it leaves calibration
                    // mode and switches to the previous menu only if clearCalibMode returned 0.
                    // Declining returns 1 at once.
                    if (checkChange(rm_.GetString("10165")))
                    {
                        i = clearCalibMode();
                        if (i == 0)
                            prevMenu();
                    }
                    else
                        return (1);
                    break;
                // 更新
                case 1:
                    // Index 1 reloads everything from the target, but only after the discard check
                    // allows it.
                    if (checkChange(rm_.GetString("10341")))
                    {
                        reRead();
                    }
                    break;
                // 変更
                case 2:
                    // Index 2 sends the text box values only when both pass the range and overflow
                    // checks.
                    if (this.checkInputValue())
                    {
                        sendData();
                    }
                    break;
                // 不揮発性メモリに書込
                case 3:
                    // Index 3 has no prompt or discard check here.
                    nonVol();
                    break;

                default:
                    break;
            }

            return i;
        }

        /// <summary>
        /// Index 0 takes the current input as the new LRV and index 1 takes it as the new URV; the
        /// outcome is not passed on, so the result is 0 for every index.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            // Event狩り取り
            switch (index)
            {
                // LRVを読み出す
                case 0:
                    readLRV();
                    break;

                // URVを読み出す
                case 1:
                    readURV();
                    break;

                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Walks through up to three yes/no prompts: confirm the operation, confirm the input value
        /// just read, then choose whether to read the output again. Each answer is logged with the
        /// yes or no text. Only a failed communication step sets the result to false; declining any
        /// prompt still returns true. setData and writeLog run after the LRV is set whether or not
        /// the output was read again.
        /// </summary>
        private bool readLRV()
        {

            //コミュニケーション失敗フラグ
            bool flag = true;

            //データ変数
            float o_t = 0;
            ulong kind = 0;

            //コミュニケーションクラス用変数にコミュニケーションスタックを代入
            this.com_ = (SCTCommunication)comStack_;

            // メッセージ設定
            String msg;
            // Button2 as default, so pressing Enter on this prompt selects No.
            DialogResult dr = CommonCommand.QuestionMessage(rm_.GetString("20063"), "", MessageBoxDefaultButton.Button2);

            // はいが選択された場合
            if (DialogResult.Yes == dr)
            {
                log_.write_log(Title, rm_.GetString("20063") + ", " + rm_.GetString("10079"));
                float inputData = 0;

                comStack_.showProgress(1);
                // プロセス入力値読出し
                if (!com_.read_pt_input(true, 1, out kind, out inputData))
                {
                    // On a failed input read nothing more is asked and the method returns false.
                    flag = false;
                }
                comStack_.closeProgress();

                if (flag)
                {
                    // The prompt shows the raw input converted to the unit currently selected on
                    // screen, with its unit name.
                    msg = string.Format(rm_.GetString("20281"), db_.getInput_PT(this.curPTUnitIndex_, inputData).Trim(),
                        db_.getUnitName_PT(this.curPTUnitIndex_));

                    // 読み出しした値をＬＲＶに反映しますか？
                    DialogResult dr1 = CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2);
                    if (DialogResult.Yes == dr1)
                    {
                        log_.write_log(Title, msg + ", " + rm_.GetString("10079"));

                        comStack_.showProgress(1);
                        // PT100-LRV値の設定
                        if (!com_.set_pt_lrv(1, out kind))
                            flag = false;
                        else
                            log_.write_log(Title, rm_.GetString("20065"));

                        comStack_.closeProgress();

                        if (flag)
                        {
                            // 出力の読出し
                            DialogResult dr2 = CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2);
                            if (DialogResult.Yes == dr2)
                            {
                                log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

                                comStack_.showProgress(1);
                                // PT100出力読み出し
                                if (!com_.readOutput(1, out kind, out o_t))
                                    flag = false;
                                else
                                    ot_ = o_t;

                                comStack_.closeProgress();
                            }
                            else
                            {
                                log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                            }

                            if (flag)
                            {
                                // setData reloads LRV/URV from the database in the current unit,
                                // which replaces any unsaved edits in the text boxes.
                                this.setData();
                                this.writeLog();
                            }
                        }
                    }
                    else
                    {
                        log_.write_log(Title, msg + ", " + rm_.GetString("10080"));
                    }
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20063") + ", " + rm_.GetString("10080"));
            }
            return flag;
        }

        /// <summary>
        /// Same flow as readLRV, but the confirmed input becomes the span point through
        /// set_pt_span, with its own prompt and log texts.
        /// </summary>
        private bool readURV()
        {

            //コミュニケーション失敗フラグ
            bool flag = true;

            //データ変数
            float o_t = 0;
            ulong kind = 0;

            //コミュニケーションクラス用変数にコミュニケーションスタックを代入
            com_ = (SCTCommunication)comStack_;

            // メッセージ
            String msg;
            DialogResult dr = CommonCommand.QuestionMessage(rm_.GetString("20066"), "", MessageBoxDefaultButton.Button2);

            // はいが選択された場合
            if (DialogResult.Yes == dr)
            {
                log_.write_log(Title, rm_.GetString("20066") + ", " + rm_.GetString("10079"));
                float inputData = 0;

                comStack_.showProgress(1);
                // プロセス入力値読出し
                if (!com_.read_pt_input(true, 1, out kind, out inputData))
                {
                    flag = false;
                }
                comStack_.closeProgress();

                if (flag)
                {
                    // The value shown is the input read just now, converted into the unit selected
                    // on screen.
                    msg = string.Format(rm_.GetString("20282"), db_.getInput_PT(this.curPTUnitIndex_, inputData).Trim(),
                        db_.getUnitName_PT(this.curPTUnitIndex_));

                    // 読み出しした値をＵＲＶに反映しますか？
                    DialogResult dr1 = CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2);
                    if (DialogResult.Yes == dr1)
                    {
                        log_.write_log(Title, msg + ", " + rm_.GetString("10079"));

                        comStack_.showProgress(1);

                        // PT100-SPAN値の設定
                        if (!com_.set_pt_span(1,
                                    out kind))
                            flag = false;
                        else
                            log_.write_log(Title, rm_.GetString("20067"));
                        
                        comStack_.closeProgress();

                        if (flag)
                        {
                            // 出力の読出し
                            DialogResult dr2 = CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2);
                            if (DialogResult.Yes == dr2)
                            {
                                log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

                                comStack_.showProgress(1);
                                // PT100出力読み出し
                                if (!com_.readOutput(1, out kind, out o_t))
                                    flag = false;
                                else
                                    ot_ = o_t;

                                comStack_.closeProgress();
                            }
                            else
                            {
                                log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                            }

                            // Runs on the same condition as in readLRV: after a successful span
                            // set, even when the output read was declined.
                            if (flag)
                            {
                                this.setData();
                                this.writeLog();
                            }
                        }
                    }
                    else
                    {
                        log_.write_log(Title, msg + ", " + rm_.GetString("10080"));
                    }
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20066") + ", " + rm_.GetString("10080"));
            }
            return flag;
        }

        /// <summary>
        /// Called when the pull-down changes. The new index becomes current, and the shown LRV/URV
        /// are converted only when it differs from beforeUnit. For example, switching from index 0
        /// to 1 converts and logs once; picking index 1 again does nothing because beforeUnit is
        /// already 1.
        /// </summary>
        public override int selectChange(int index)
        {
            db_ = (SCTDatabase)comStack_.db;
            // PT100単位
            this.curPTUnitIndex_ = this.sc_.PullDownList[0].Listindex;

            // 単位が変わった時のみ、再計算
            if (this.beforeUnit != this.curPTUnitIndex_)
            {
                // setLocalData reads beforeUnit, so it has to run before beforeUnit is updated
                // below.
                setLocalData();
                // ログ出力
                this.writeLog();
            }

            this.beforeUnit = this.curPTUnitIndex_;
            return 0;
        }

        //---------------------------------
        // Button イベント
        //---------------------------------
        // ホームボタン
        public override int btnHome_Click(int index)
        {
            // Returns 1 only when the user chooses to keep unsaved edits; otherwise 0 lets the
            // screen change.
            int i = 0;
            // データに変更がないかをチェックして変更がない場合は終了する
            if (!checkChange(rm_.GetString("10165")))
            {
                i = 1;
            }
            return i;
        }

        // 情報共有セットアップへボタン
        public override int btnSummary_Click(int index)
        {
            // When leaving is allowed, the result is whatever clearCalibMode returns, so a
            // cancelled or failed mode release also stops the switch.
            int i = 0;
            if (checkChange(rm_.GetString("10165")))
            {
                i = clearCalibMode();
            }
            else
            {
                i = 1;
            }
            return i;
        }

        // 詳細設定へ
        public override int btnSetting_Click(int index)
        {
            // Same pattern as the summary button: discard check, then leave calibration mode,
            // returning 1 if the user stays.
            int i = 0;
            if (checkChange(rm_.GetString("10165")))
            {
                i = clearCalibMode();
            }
            else
            {
                i = 1;
            }
            return i;
        }

        // 表示画面へ
        public override int btnView_Click(int index)
        {
            // Only the discard check runs here; calibration mode is not released on this path.
            int i = 0;
            // データに変更がないかをチェックして変更がない場合は終了する
            if (!checkChange(rm_.GetString("10165")))
            {
                i = 1;
            }
            return i;
        }

        // 前メニューへ戻る(計装レンジ調整動作モード解除は別途)
        protected void prevMenu()
        {
            // Writes the current and next display identifiers into the session; it does not touch
            // the calibration mode, which callers release first.
            SessionContext session = app_.getSession();
            session.setAttribute(
                Constant.SESSION_DISPLAYFORM, displayForms.displayAdjustment);
            session.setAttribute(
                Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAdjustment);
        }

        // 計装レンジ調整動作モード解除
        public override int clearCalibMode()
        {
            //戻り値
            int i = 0;
            // Returns 0 when calibration mode was released and the status check passed, 1 when the
            // user cancelled or the release failed without the throw flag, and 2 when bit 2 of the
            // second status byte is set after release.
            ulong kind = 0;

            //コミュニケーションクラス用変数にコミュニケーションスタックを代入
            com_ = (SCTCommunication)comStack_;
            //DBクラス用変数にDBを代入
            db_ = (SCTDatabase)comStack_.db;

            // 調整結果を不揮発性メモリに書き込んでいない場合は保持されません。 OK? 
            DialogResult dr = CommonCommand.QuestionMessage(rm_.GetString("20068"), "",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (DialogResult.OK == dr)
            {
                log_.write_log(Title, rm_.GetString("20068") + ", " + rm_.GetString("10232"));

                comStack_.showProgress(2);
                // JudgeErrFlg and ThrowState are set only around the release call and reset right
                // after it, so other calls on com_ do not see them.
                com_.JudgeErrFlg = true;
                com_.ThrowState = new long[] { 1024 };
                // クライアントセッション計装レンジ調整動作モード解除 
                if (!com_.clr_calibration_mode(1, 3, out kind))
                {
                    // A failed release with ThrowErrFlg set is not counted as an error: i stays 0,
                    // the progress bar advances and the status read still runs.
                    if (com_.ThrowErrFlg)
                    {
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        i = 1;
                    }
                }
                com_.JudgeErrFlg = false;
                com_.ThrowState = null;
                // セカンドステータス読み出し
                if (i == 0 && com_.read_second_status(true, 1, out kind))
                {
                    byte status; // セカンドステータス ※2
                    status = db_.status2[1];
                    // Masks bit 2 and shifts it down. For example status 6 gives 6 & 4 = 4, then 4
                    // >> 2 = 1, so the message shows and i becomes 2; status 3 gives 0 and i stays
                    // as it was.
                    if (((status & 4) >> 2) == 1)
                    {
                        CommonCommand.InformationMessage(rm_.GetString("20148"), "");
                        log_.write_log(Title, rm_.GetString("20148") + ", " +
                                        rm_.GetString("10232"));
                        i = 2;
                    }
                }
                comStack_.closeProgress();
                // The completion text is logged only when neither a failure nor the status bit
                // changed the result.
                if (i == 0)
                {
                    log_.write_log(Title, rm_.GetString("20267"));
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("20068") + ", " + rm_.GetString("10175"));
                // Cancelling the OK prompt returns 1, which stops any screen change that depends
                // on this result.
                i = 1;
            }

            return i;
        }

        #region 各ボタンのロジック

        // 更新
        private bool reRead()
        {
            //コミュニケーション失敗フラグ
            bool flag = false;

            //データ変数
            float o_t = 0;
            // Runs four steps, each only if the one before succeeded: read the LRV/span, read the
            // output, read the unit, read the second status. It returns true only when all four
            // succeed.
            ulong kind = 0;

            //コミュニケーションクラス用変数にコミュニケーションスタックを代入
            this.com_ = (SCTCommunication)comStack_;

            comStack_.showProgress(4);
            // 計装レンジ確認
            if (com_.read_pp_lrvspan(true, 1, out kind))
            {
                // PT100出力読み出し
                if (com_.readOutput(1, out kind, out o_t))
                {
                    // ＰＴ１００単位読み出し
                    if (com_.read_pt_unit(true, 1, out kind))
                    {
                        // セカンドステータス読み出し 
                        if (com_.read_second_status(true, 1, out kind))
                        {
                            // The unit code just read is mapped to a pull-down index; both the
                            // database and the screen switch to that unit before setData uses it.
                            db_.Unit_PT = db_.getCodeToIndex_PT();
                            this.curPTUnitIndex_ = db_.Unit_PT;
                            this.ot_ = o_t;
                            flag = true;
                        }
                    }
                }
            }
            comStack_.closeProgress();

            if (flag)
            {
                // 取得成功時
                setData();
                writeLog();
                // After a reload, LrvFlag_ is false again, so setLocalData will clamp both LRV and
                // URV on the next unit change.
                this.LrvFlag_ = false;
            }

            return flag;
        }

        // 変更
        private bool sendData()
        {
            //コミュニケーション失敗フラグ
            bool flag = true;

            //データ変数
            double lrv = 0;
            // LRV and span are sent as doubles converted from the on-screen values; the unit is
            // sent as a byte code mapped from the pull-down index.
            double span = 0;
            //単位Byte
            Byte unit = 0;
            //データ変数
            float o_t = 0;
            ulong kind = 0;

            //コミュニケーションクラス用変数にコミュニケーションスタックを代入
            this.com_ = (SCTCommunication)comStack_;

            // 変更 
            DialogResult dr = CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2);
            if (DialogResult.Yes == dr)
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));

                comStack_.showProgress(2);
                // The screen LRV is converted to a device value in the current unit, and the span
                // is derived from the screen URV together with that converted LRV, so the LRV must
                // be computed first.
                lrv = db_.getValue_LRVPT(this.curPTUnitIndex_, this.work1);
                span = db_.getValue_SPANPT(this.curPTUnitIndex_, this.Work2, lrv);

                // PT100-LRV,SPANの設定 
                if (!com_.write_pt_lrvspan(1, lrv, span, out kind))
                {
                    comStack_.closeProgress();
                    return false;
                }

                unit = db_.getIndexToCode_PT(this.sc_.PullDownList[0].Listindex);

                // PT100-単位の設定 
                if (!com_.write_pt_unit(1, unit, out kind))
                {
                    comStack_.closeProgress();
                    return false;
                }
                // The stored unit index changes only after the unit write succeeded, which keeps
                // preCheck comparing against what the target holds.
                db_.Unit_PT = this.sc_.PullDownList[0].Listindex;

                comStack_.closeProgress();

                if (flag)
                {

                    // 出力の読出し
                    DialogResult dr1 = CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2);
                    if (DialogResult.Yes == dr1)
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        // PT100出力読み出し
                        if (!com_.readOutput(1, out kind, out o_t))
                            flag = false;
                        else
                            ot_ = o_t;

                        comStack_.closeProgress();
                    }
                    else
                    {
                        log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }

                    if (flag)
                    {
                        // Only the output label is refreshed here; the text boxes keep the values
                        // the user entered.
                        this.setOutputData();
                        this.writeLog();
                        this.LrvFlag_ = false;
                    }
                    
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }
            // Once the writes succeed, the result is true whatever happened with the output read
            // or the prompts.
            flag = true;
            return flag;
        }

        #endregion

        #region セッターメソッド
        // 計装データ
        private void setData()
        {
			// Copies database values into the screen for the unit in curPTUnitIndex_: sensor type,
			// formatted output, unit text, LRV/URV strings, and the pull-down index.
			db_ = (SCTDatabase)comStack_.db;

            // 画面表示データ(MB3)
            // 入力: プロセス入力タイプ(固定)
            sc_.LabelList[4].Value = db_.getPTSensorType();

            // 出力: PT100出力
            sc_.LabelList[5].Value = db_.getOutput(ot_);

            // 単位
            sc_.LabelList[6].Value = sc_.PullDownList[0].ListItem[this.curPTUnitIndex_];

            // LRV
            sc_.TextBoxList[0].Value = db_.getLRV_PT(this.curPTUnitIndex_);

            // URV
            sc_.TextBoxList[1].Value = db_.getURV_PT(this.curPTUnitIndex_);

            // インデックス設定
            sc_.PullDownList[0].Listindex = this.curPTUnitIndex_;


            // (OSが日本語の場合は、摂氏、それ以外は、華氏)
            string lower = SCTConstant.PT100_LOWER_US[this.curPTUnitIndex_].ToString();
            // The US limit arrays are the default; a Japanese OS language swaps in the JP arrays.
            // Both are indexed by the unit index, so it must lie within their bounds.
            string upper = SCTConstant.PT100_UPPER_US[this.curPTUnitIndex_].ToString();
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                lower = SCTConstant.PT100_LOWER_JP[this.curPTUnitIndex_].ToString();
                upper = SCTConstant.PT100_UPPER_JP[this.curPTUnitIndex_].ToString();
            }
            lower_ = lower;
            upper_ = upper;

            // LRV
            double lrvData = db_.getLRVPTDouble(this.curPTUnitIndex_);
            // URV
            double urvData = db_.getURVPTDouble(this.curPTUnitIndex_);

            // Work1/Work2 and LrvData_/UrvData_ all start from the same database doubles; later
            // unit changes convert from LrvData_/UrvData_.
            this.Work1 = lrvData;
            this.Work2 = urvData;

            this.LrvData_ = lrvData;
            this.UrvData_ = urvData;

            // Recording the unit here keeps selectChange from converting again when the pull-down
            // reports the same index.
            this.beforeUnit = this.curPTUnitIndex_;
        }

        // PT100出力セット
        private void setOutputData()
        {

            // Formats ot_ for display without touching the other fields.
            sc_.LabelList[5].Value = db_.getOutput(ot_);

        }

        // 単位切り替えによりLRV/URVが変わる場合は、その差異分を計算
        private void setLocalData()
        {
            // SPAN値は、beforeUnitの情報をもとに計算する 
            double lrv = db_.getValue_LRVPT(beforeUnit, this.LrvData_);
            // First converts the held values back using the old unit: lrv from LrvData_, then span
            // from UrvData_ and that lrv. Both are then converted forward into the new unit.
            double span = db_.getValue_SPANPT(beforeUnit, this.UrvData_, lrv);

            // 単位切り替えによるLRV(=PT100表示)を計算する
            double lrvLocal = this.getLocalLRV_PT(this.curPTUnitIndex_, lrv);

            // 単位切り替えによるURV(=PT100表示)を計算する
            double urvLocal = this.getLocalURV_PT(this.curPTUnitIndex_, lrv, span);

            // (OSが日本語の場合は、摂氏、それ以外は、華氏)
            string lower = SCTConstant.PT100_LOWER_US[this.curPTUnitIndex_].ToString();
            string upper = SCTConstant.PT100_UPPER_US[this.curPTUnitIndex_].ToString();
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                lower = SCTConstant.PT100_LOWER_JP[this.curPTUnitIndex_].ToString();
                upper = SCTConstant.PT100_UPPER_JP[this.curPTUnitIndex_].ToString();
            }
            lower_ = lower;
            upper_ = upper;

            // 上限を超えた場合は、上限値にする
            Work1 = correctPt(lrvLocal);
            if (!LrvFlag_)
            {
                Work2 = correctPt(urvLocal);
            }
            else
            {
                Work2 = urvLocal;
            }

            sc_.TextBoxList[0].Value = db_.getDisplayPT(Work1); 
            sc_.TextBoxList[1].Value = db_.getDisplayPT(Work2);
            sc_.LabelList[6].Value = sc_.PullDownList[0].ListItem[this.curPTUnitIndex_];
            
            // The unclamped converted values are kept, so switching units back and forth converts
            // from them rather than from the clamped display.
            this.LrvData_ = lrvLocal;
            this.UrvData_ = urvLocal;

        }
        #endregion

        #region 独自処理
        // 計装データが取得でき無かった時に処理
        private void backHome()
        {
            // Shows the data-read error and logs it with the confirmation text; it does not change
            // screens itself.
            CommonCommand.InformationMessage(rm_.GetString("20204"), "");
            log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
        }

        // ログ
        private void writeLog()
        {
            // Builds one log line in four parts: the heading with the sensor type, the LRV with
            // the selected unit name, the URV with the unit label, and the output with its label.
            // It reads the values currently shown on screen.
            String wkStr = "";
            // P/PT100調整
            String log1 = sc_.LabelList[0].Value + " " + sc_.LabelList[4].Value;
            // PT100調整値
            String log2 = ", " + sc_.LabelList[1].Value + " " + sc_.TextBoxList[0].Value + " " +
                sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            // 計装レンジ
            String log3 = ", " + sc_.LabelList[2].Value + " " + sc_.TextBoxList[1].Value + " " +
                sc_.LabelList[6].Value;
            // PT100出力設定値/単位
            String log4 = ", " + sc_.LabelList[3].Value + " " + sc_.LabelList[5].Value + " " +
                sc_.LabelList[7].Value;
            wkStr = log1;
            wkStr += log2;
            wkStr += log3;
            wkStr += log4;

            log_.write_log(Title, wkStr);
        }

        // LRV,URVログ
        private void writeLrvUrvLog()
        {
            // Logs only the LRV and URV parts in the same format as writeLog, with no leading
            // separator.
            String wkStr = "";
            // PT100調整値
            String log2 = sc_.LabelList[1].Value + " " + sc_.TextBoxList[0].Value + " " +
                sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            // 計装レンジ
            String log3 = ", " + sc_.LabelList[2].Value + " " + sc_.TextBoxList[1].Value + " " +
                sc_.LabelList[6].Value;
            wkStr += log2;
            wkStr += log3;

            log_.write_log(Title, wkStr);
        }

        // 出力ログ
        private void writeOutputLog()
        {
            // Logs only the output label, value and unit text.
            String wkStr = "";
            // PT100出力設定値/単位
            String log4 = sc_.LabelList[3].Value + " " + sc_.LabelList[5].Value + " " +
                sc_.LabelList[7].Value;
            wkStr = log4;
            log_.write_log(Title, wkStr);
        }
        #endregion

        #region InputPad

        ///<summary>
        ///InputPadInfoを設定(入力値及び閾値を設定)
        ///</summary>
        ///<param name="index">入力項目インデックス</param>
        public override void setInputPadInfo(int index)
        {
            // Both text boxes get the same pad limits, the current unit's lower_ and upper_; any
            // other index leaves the pad settings alone.
            switch (index)
            {
                case 0:
                    this.sc_.TextBoxList[0].InputPadMin = lower_;
                    this.sc_.TextBoxList[0].InputPadMax = upper_;
                    break;
                case 1:
                    this.sc_.TextBoxList[1].InputPadMin = lower_;
                    this.sc_.TextBoxList[1].InputPadMax = upper_;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region メソッド
        // 画面切替チェック
        private bool checkChange(String msg)
        {
            // Returns true at once when preCheck finds no edits. Otherwise it asks with Button2
            // (No) as the default: Yes logs and allows leaving, No logs and returns false so the
            // caller stays.
            if (!this.preCheck())
            {
                DialogResult dr = CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2);
                // 保持しない
                if (DialogResult.Yes == dr)
                {
                    log_.write_log(Title, msg + ", " + rm_.GetString("10079"));
                }
                else
                {
                    // 保持して残る
                    log_.write_log(Title, msg + ", " + rm_.GetString("10080"));
                    return false;
                }
            }
            return true;
        }

        // 変更有無チェック
        private bool preCheck()
        {
            bool function = false;
            db_ = (SCTDatabase)comStack_.db;
            // Compares the database LRV/URV strings in the stored unit with the text box contents,
            // and the stored unit index with the pull-down. Any difference counts as an unsaved
            // edit, including a unit-only change.
            if (db_.getLRV_PT(db_.Unit_PT).Equals(sc_.TextBoxList[0].Value) &&
                db_.getURV_PT(db_.Unit_PT).Equals(sc_.TextBoxList[1].Value) &&
                 db_.Unit_PT == sc_.PullDownList[0].Listindex)
            {
                function = true;
            }
            return function;
        }

        // SPAN, LRV計算関数
        // 単位から選択価を取得しPT100表示を計算する
        private double getLocalLRV_PT(int unit, double val)
        {
            // Computes (val × pt_url − 273.15) × coefficient + revision for the given unit. For
            // example val 0.5 with pt_url 600 gives 300 − 273.15 = 26.85, and with coefficient 1
            // and revision 0 the result is 26.85.
            db_ = (SCTDatabase)comStack_.db;

            // 画面取得値はdouble
            double ret = (val * db_.pt_url.FLP2Double()
                        - 273.15) * db_.getCoefficient_PT(unit) + db_.getRevision_PT(unit);

            return ret;
        }

        private double getLocalURV_PT(int unit, double val, double span)
        {
            // Same formula as getLocalLRV_PT applied to lrv + span, so the span is on the same
            // scale as the LRV. For example lrv 0.5, span 0.25 and pt_url 600 give 450 − 273.15 =
            // 176.85 before the unit factors.
            db_ = (SCTDatabase)comStack_.db;

            // 画面取得値はdouble
            double ret = ((val + span) * db_.pt_url.FLP2Double()
                        - 273.15) * db_.getCoefficient_PT(unit) + db_.getRevision_PT(unit);

            return ret;
        }

        // テキストボックスチェック
        private bool checkInputValue()
        {
            // The overflow marker is checked for each box before any parsing, so a marker is
            // reported and never parsed. LRV problems are reported before URV problems, and only
            // the first one found is shown and logged.
            bool flag = false;
            // メッセージ格納用
            String msg = "";
            if (this.sc_.TextBoxList[0].Value.Trim().Equals(SCTConstant.OVER_FLOW))
            {
                // LRVの値 を確認して下さい。
                msg = string.Format(rm_.GetString("20283"), rm_.GetString("20029"));
            }
            else if (this.sc_.TextBoxList[1].Value.Trim().Equals(SCTConstant.OVER_FLOW))
            {
                // URVの値 を確認して下さい。
                msg = string.Format(rm_.GetString("20283"), rm_.GetString("20030"));
            }
            else
            {
                // 対象値
                double lrv = double.Parse(this.sc_.TextBoxList[0].Value.Trim());
                double urv = double.Parse(this.sc_.TextBoxList[1].Value.Trim());
                // 下限値
                double lower = double.Parse(this.lower_);
                // 上限値
                double upper = double.Parse(this.upper_);

                // The limits are inclusive. For example, with lower -200 and upper 850, an LRV of
                // 850 passes, while 851 or -201 gives the LRV message.
                if (lower > lrv || lrv > upper)
                {
                    // LRVの値 を確認して下さい。
                    msg = string.Format(rm_.GetString("20283"), rm_.GetString("20029"));
                }
                else if (lower > urv || urv > upper)
                {
                    // URVの値 を確認して下さい。
                    msg = string.Format(rm_.GetString("20283"), rm_.GetString("20030"));
                }
                else
                {
                    flag = true;
                }
            }

            if (!flag)
            {
                CommonCommand.InformationMessage(msg, "");
                log_.write_log(Title, msg + ", " + rm_.GetString("10232"));
            }
            return flag;
        }

        // PT100データ補正
        private double correctPt(double val)
        {
            // Clamps into the current unit's limits. For example, with lower -200 and upper 850,
            // 900 becomes 850, -250 becomes -200 and 100 is unchanged.
            double lower = double.Parse(this.lower_);
            double upper = double.Parse(this.upper_);

            if (lower > val)
            {
                val = lower;
            }else if (val > upper)
            {
                val = upper;
            }
            return val;
        }
        #endregion

        #endregion
    }
}
