/*
 * Runs a calibration screen for the differential-pressure channel of a device reached through
 * com_. designDisplay lays out the buttons, labels and two range text boxes. collectdata puts the
 * device into calibration mode and reads it, and setData copies the cached readings ip_ and ot_
 * plus the database LRV and URV onto the screen. Menu buttons run zero, span and reset
 * corrections, each confirmed by a dialog, logged, run under a progress bar and optionally
 * followed by a re-read that refreshes ip_ and ot_. Command buttons leave, re-read, send the range
 * back with writeLRVSpan, or call nonVol. Before leaving, preCheck asks about edited values and
 * clearCalibMode offers to clear calibration mode when bit 0 of db_.status2[1] is set.
 */
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.STEAMcube.form;
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;
namespace Selrinia.STEAMcube.form {
    /// <summary>
    /// Screen form whose layout lives in sc_, whose device access goes through db_ and com_, and
    /// whose last readings are kept in the two float fields.
    /// </summary>
    public class STEAMcubeDPCalibration : STEAMcubeThreeColumnsForm {
        // Global variable declarations
        private ResourceManager rm_;
        private LogOut log_;
        private SessionContext session_;
        private ScreenControl sc_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;
        /// <summary>
        /// Last value from readOutput, kept so setData can redraw label 13 without another device
        /// call; it is written only after every read in the sequence that produced it succeeds.
        /// </summary>
        private float ot_;
        /// <summary>
        /// Last value from readInput, shown in label 12 through getInput_DP; like ot_ it only
        /// changes after a fully successful read sequence.
        /// </summary>
        private float ip_;
        /* Constructor */
        public STEAMcubeDPCalibration() {
            // Every caption, prompt and log text on this screen is looked up by numeric key
            // through this ResourceManager.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            // sc_ is created once here; designDisplay overwrites selected slots of its lists and
            // registers it as the only page.
            sc_ = GetInstance();
        }

        /* display screen */
        public override bool show() {
            // Performs no drawing and always reports false; the screen content is built by
            // designDisplay and collectdata.
            return false;
        }
        public override bool designDisplay() {
            bool result = true;
            // db_ and com_ are both taken from comStack_ here and stay null until designDisplay
            // runs, so every method that talks to the device depends on designDisplay having run
            // first.
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;
            // タイトル
            title_ = rm_.GetString("10435");
            ArrayList al = new ArrayList();

            // ボタン
            sc_.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10113"),
                               0, null, false, "0", "", "", "", "", 0);
            // Button slots 0, 1 and 2 correspond to cases 0, 1 and 2 of btnMenu_Click: zero
            // correction, span correction and reset.
            sc_.ButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10622"),
                               0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10116"),
                               0, null, false, "0", "", "", "", "", 0);
            // ラベル
            sc_.LabelList[3] = new ColControl(true, true, 0, rm_.GetString("10524"),
                                0, null, false, "0", "", "", "", "", 0);
            // Labels 3 to 6 are the captions that writeLog puts in front of each logged value.
            sc_.LabelList[4] = new ColControl(true, true, 0, rm_.GetString("10525"),
                                0, null, false, "0", "", "", "", "", 7.75f);
            sc_.LabelList[5] = new ColControl(true, true, 0, rm_.GetString("10526"),
                                0, null, false, "0", "", "", "", "", 9.75f);
            sc_.LabelList[6] = new ColControl(true, true, 0, rm_.GetString("10527"),
                                0, null, false, "0", "", "", "", "", 0);
            // Labels 12 and 13 start empty; setData fills them from ip_ and ot_.
            sc_.LabelList[12] = new ColControl(true, true, 2, "",
                                0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[13] = new ColControl(true, true, 2, "",
                                0, null, false, "0", "", "", "", "", 0);
            // Labels 17 to 19 use the same resource key that setData passes to getUnitInfo, and
            // writeLog prints them after the LRV, URV and input values.
            sc_.LabelList[17] = new ColControl(true, true, 0, rm_.GetString("10528"),
                                0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[18] = new ColControl(true, true, 0, rm_.GetString("10528"),
                                0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[19] = new ColControl(true, true, 0, rm_.GetString("10528"),
                                0, null, false, "0", "", "", "", "", 0);
            // Label 20 follows the output value in writeLog and uses a different key from labels
            // 17 to 19.
            sc_.LabelList[20] = new ColControl(true, true, 0, rm_.GetString("10013"),
                                0, null, false, "0", "", "", "", "", 0);
            // テキストボックス
            sc_.TextBoxList[3] = new ColControl(true, true, 0, "",
                                 0, null, true, "1", rm_.GetString("10524"), "0", "0", "", 0);
            // Text boxes 3 and 4 receive the LRV and URV strings in setData; setInputPadInfo gives
            // them their ranges and checkChange compares them with the database.
            sc_.TextBoxList[4] = new ColControl(true, true, 0, "",
                                 0, null, true, "1", rm_.GetString("10525"), "0", "0", "", 0);
            // コマンドボタン
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"),
                                   0, null, false, "0", "", "", "", "", 0);
            // Command slots 0 to 3 correspond to the cases of btnCommand_Click: leave, re-read,
            // send and nonVol.
            sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"),
                                   0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"),
                                   0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"),
                                   0, null, false, "0", "", "", "", "", 0);
            // Only one ScreenControl is added, so page 0 is the only page and screenControl ends
            // up pointing at sc_.
            al.Add(sc_);
            alScreenObject = al;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];
            return result;
        }
        /* read data */
        public override bool collectdata() {
            bool ret = true;
            // readData also switches the device into calibration mode, so values are only drawn
            // and logged after that whole sequence succeeds; on failure only the information
            // message is shown and logged.
            ret = readData();
            if (ret) {
                setData();
                // The mode-entry message is logged only here; later refreshes call writeLog alone.
                writeLogMode();
                writeLog();
            } else {
                InfoMsg(rm_.GetString("10501"));
            }
            return ret;
        }
        public override int btnMenu_Click(int index) {
            // The index only selects the action; the method returns 0 whether the action
            // succeeded, failed or was declined.
            int ret = index;
            switch (ret) {
                case 0:
                    // 入力ゼロ点較正
                    corrInputZero();
                    break;
                case 1:
                    // 出力スパン點較正
                    corrURV();
                    break;
                case 2:
                    // 較正リセット
                    resetCorr();
                    break;
                default:
                    break;
            }
            return 0;
        }

        public override int btnCommand_Click(int index) {
            // Stays 0 unless leaving: 1 after clearCalibMode returns 0 and prevMenu runs, 99 when
            // clearCalibMode returns 2.
            int ret = 0;
            switch (index) {
                case 0:
                    // preCheck returns 0 when nothing was edited or the user answered Yes, and
                    // only then is calibration mode cleared.
                    if (preCheck(0) == 0) {
                        int res = clearCalibMode();
                        switch (res) {
                            case 0:
                                ret = 1;
                                prevMenu();
                                break;
                            case 1:
                                ret = ret = 0;
                                break;
                            case 2:
                                ret = 99;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case 1:
                    // 再読
                    if (preCheck(1) == 0) {
                        // readData2 starts with readLRVSpan instead of set_calibration_mode; on
                        // success setData overwrites whatever is in text boxes 3 and 4.
                        if (readData2()) {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 2:
                    // 送信
                    if (CheckMsg(rm_.GetString("10205")) == 0) {
                        // sendData takes lrv and span from work1 and work2 through getData and
                        // reads input and output back after the write.
                        if (sendData()) {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 3:
                    nonVol();
                    break;
                default:
                    break;
            }
            return ret;
        }

        public override int selectChange(int index) {
            return 0;
        }

        public override void dispManual() {
            // マニュアル
            string path = getFilePath(Constant.DEVICE_STEAMcube);
            manualShow(path, STEAMcubeConstant.MANUAL_DP_CALIBRATION);
        }

        public override int btnHome_Click(int index) {
            // Home and View only check for edits and do not touch calibration mode, unlike Summary
            // and Setting.
            return preCheck(0);
        }

        public override int btnSummary_Click(int index) {
            // Starts at 1 so that answering No in preCheck returns 1 without any device call;
            // otherwise clearCalibMode's code (0, 1 or 2) is passed on.
            int ret = 1;
            if (preCheck(0) == 0) {
                ret = clearCalibMode();
            }
            return ret;
        }

        public override int btnSetting_Click(int index) {
            int ret = 1;
            if (preCheck(0) == 0) {
                ret = clearCalibMode();
            }
            return ret;
        }

        public override int btnView_Click(int index) {
            return preCheck(0);
        }

        // 入力範囲情報設定
        public override void setInputPadInfo(int index) {
            // 入力ゼロ点下限
            sc_.TextBoxList[3].InputPadMin = getLowerLRV();
            // 入力ゼロ点上限
            sc_.TextBoxList[3].InputPadMax = getUpperLRV();
            // 入力スパン点下限
            sc_.TextBoxList[4].InputPadMin = getLowerURV();
            // 入力スパン点上限
            sc_.TextBoxList[4].InputPadMax = getUpperURV();
        }

        // 入力ゼロ点下限値 取得
        private string getLowerLRV() {
            // The zero-point bounds are ±1.5 times getURLDouble in the DP unit, formatted by
            // getValueString; for example, 100 gives -150 to 150.
            return db_.getValueString(db_.getURLDouble(db_.Unit_DP) * -1.5);
        }
        // 入力ゼロ点上限値 取得
        private string getUpperLRV() {
            return db_.getValueString(db_.getURLDouble(db_.Unit_DP) * 1.5);
        }
        // 入力スパン点下限値 取得
        private string getLowerURV() {
            return db_.getValueString(db_.getURLDouble(db_.Unit_DP) * (db_.getValue_LRV(db_.Unit_DP, Work1) - 1.5));
        }
        // 入力スパン点上限値 取得
        private string getUpperURV() {
            return db_.getValueString(db_.getURLDouble(db_.Unit_DP) * (db_.getValue_LRV(db_.Unit_DP, Work1) + 1.5));
        }
        // 入力ゼロ点較正
        private bool corrInputZero() {
            // ret reports only communication failures; declining any prompt still returns true.
            bool ret = true;
            float ot = 0;
            float ip = 0;
            // op holds the absolute input reading and stays 0 if readInput fails, so the second
            // prompt below is never offered after a failed read.
            double op = 0;
            bool retFlg = false;
            if (CommonCommand.QuestionMessage(rm_.GetString("10117"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                log_.write_log(Title, rm_.GetString("10117") + ", " + rm_.GetString("10079"));
                // Two progress steps: readInput, then either correct_input or setProgressValue on
                // the branch that skips the correction.
                comStack_.showProgress(2);
                if (!com_.readInput(1, out ulong w, out ip)) {
                    ret = false;
                } else {
                    op = Math.Abs(ip);
                    // Readings within ±0.05 are corrected at once: ip -0.03 gives op 0.03 and goes
                    // straight to correct_input, while ip 0.2 gives op 0.2, skips it and leads to
                    // the extra confirmation below.
                    if (op <= 0.05) {
                        if (!com_.correct_input(1, out w)) {
                            ret = false;
                        } else {
                            log_.write_log(Title, rm_.GetString("10530"));
                            retFlg = true;
                        }
                    } else {
                        comStack_.setProgressValue();
                    }
                }
                comStack_.closeProgress();
                // Reached only when the read succeeded and the reading was outside ±0.05; the user
                // must confirm a second time before correct_input runs under its own one-step
                // progress bar.
                if (ret && op > 0.05) {
                    // 入力ゼロ点較正値を再調整しますか？
                    if (CommonCommand.QuestionMessage(rm_.GetString("10122"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        log_.write_log(Title, rm_.GetString("10122") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);
                        if (!com_.correct_input(1, out w)) {
                            ret = false;
                        } else {
                            log_.write_log(Title, rm_.GetString("10530"));
                            retFlg = true;
                        }
                        comStack_.closeProgress();
                    } else {
                        log_.write_log(Title, rm_.GetString("10122") + ", " + rm_.GetString("10080"));
                    }
                }
                // retFlg is set only after a correct_input call succeeds, so the re-read prompt
                // follows only an actual correction.
                if (retFlg) {
                    // 再読しますか？
                    if (CommonCommand.QuestionMessage(rm_.GetString("10627"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        log_.write_log(Title, rm_.GetString("10627") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(2);
                        if (!com_.readInput(1, out w, out ip)) {
                            ret = false;
                        } else {
                            if (!com_.readOutput(1, out w, out ot)) {
                                ret = false;
                            } else {
                                // Both cached fields change together and only when both reads
                                // succeed, so a partial failure leaves the previous readings in
                                // place.
                                ip_ = ip;
                                ot_ = ot;
                            }
                        }
                        comStack_.closeProgress();
                    } else {
                        log_.write_log(Title, rm_.GetString("10627") + ", " + rm_.GetString("10080"));
                    }
                }
                // Runs whenever no call failed, including when the re-read was declined; in that
                // case the unchanged ip_ and ot_ are redrawn with the current database LRV and
                // URV.
                if (ret) {
                    setData();
                    writeLog();
                }
            } else {
                log_.write_log(Title, rm_.GetString("10117") + ", " + rm_.GetString("10080"));
            }
            return ret;
        }
        // 出力スパン点較正
        private bool corrURV() {
            // Same confirm, log, progress and optional re-read pattern as corrInputZero, but with
            // a single correct_span call and no check of the reading beforehand.
            bool ret = true;
            float ot = 0;
            float ip = 0;
            // 出力スパン点較正を実施しますか？
            if (CommonCommand.QuestionMessage(rm_.GetString("10626"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                log_.write_log(Title, rm_.GetString("10626") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (!com_.correct_span(1, out ulong w)) {
                    ret = false;
                }
                comStack_.closeProgress();
                // The re-read prompt follows any successful correct_span; setData and writeLog run
                // only if that optional re-read did not fail.
                if (ret) {
                    log_.write_log(Title, rm_.GetString("10531"));
                    // 再読しますか？
                    if (CommonCommand.QuestionMessage(rm_.GetString("10627"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        log_.write_log(Title, rm_.GetString("10627") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(2);
                        if (!com_.readInput(1, out w, out ip)) {
                            ret = false;
                        } else {
                            if (!com_.readOutput(1, out w, out ot)) {
                                ret = false;
                            } else {
                                ip_ = ip;
                                ot_ = ot;
                            }
                        }
                        comStack_.closeProgress();
                    } else {
                        log_.write_log(Title, rm_.GetString("10627") + ", " + rm_.GetString("10080"));
                    }
                    if (ret) {
                        setData();
                        writeLog();
                    }
                }
            } else {
                log_.write_log(Title, rm_.GetString("10626") + ", " + rm_.GetString("10080"));
            }
            return ret;
        }
        // 較正リセット
        private bool resetCorr() {
            // Same flow as corrURV with correct_reset; if the reset fails, the success log, the
            // re-read prompt and the redraw are all skipped.
            bool ret = true;
            float ot = 0;
            float ip = 0;
            if (CommonCommand.QuestionMessage(rm_.GetString("10120"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                log_.write_log(Title, rm_.GetString("10120") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (!com_.correct_reset(1, out ulong w)) {
                    ret = false;
                }
                comStack_.closeProgress();
                if (ret) {
                    log_.write_log(Title, rm_.GetString("10532"));
                    // 再読しますか？
                    if (CommonCommand.QuestionMessage(rm_.GetString("10627"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        log_.write_log(Title, rm_.GetString("10627") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(2);
                        if (!com_.readInput(1, out w, out ip)) {
                            ret = false;
                        } else {
                            if (!com_.readOutput(1, out w, out ot)) {
                                ret = false;
                            } else {
                                ip_ = ip;
                                ot_ = ot;
                            }
                        }
                        comStack_.closeProgress();
                    } else {
                        log_.write_log(Title, rm_.GetString("10627") + ", " + rm_.GetString("10080"));
                    }
                    if (ret) {
                        setData();
                        writeLog();
                    }
                }
            } else {
                log_.write_log(Title, rm_.GetString("10120") + ", " + rm_.GetString("10080"));
            }
            return ret;
        }
        #region ユーザーステータス2
        // ユーザーステータス2
        public override int clearCalibMode() {
            // Returns 0 when the bit was not set or was cleared, 1 when the user cancelled or the
            // clear failed, and 2 when the first status read failed or the bit was still set
            // afterwards.
            int ret_code = 0;
            // Three progress steps: the first status read (or setProgressValue when it is
            // skipped), the clear, and the read that verifies it.
            comStack_.showProgress(3);
            // ユーザーステータス2リードフラグによる条件分岐
            int rflg = db_.gs & 0x01;
            bool readOk = true;
            // ユーザーステータス2リードフラグが"立っている"（１）
            if (rflg == 1) {
                if (!com_.read_status2(true, 1, out ulong r)) {
                    CommonCommand.InformationMessage(rm_.GetString("10501"), "");
                    log_.write_log(Title, rm_.GetString("10501") + ", " + rm_.GetString("10232"));
                    ret_code = 2;
                    readOk = false;
                }
            } else {
                comStack_.setProgressValue();
            }
            if (readOk) {
                byte us2 = db_.status2[1];
                // When bit 0 of status2[1] is 0 there is nothing to clear, and the method returns
                // 0 with no prompt.
                if ((us2 & 1) == 1) {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10533"), "", MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK) {
                        log_.write_log(Title, rm_.GetString("10533") + ", " + rm_.GetString("10232"));
                        // JudgeErrFlg and ThrowState are set only around clr_calibration_mode and
                        // reset right after it; a failed call is still treated as cleared when
                        // com_.ThrowErrFlg is true.
                        com_.JudgeErrFlg = true;
                        com_.ThrowState = new long[] { 1024L };
                        bool cleared = true;
                        if (!com_.clr_calibration_mode(1, 1, out ulong res)) {
                            if (com_.ThrowErrFlg) {
                                comStack_.setProgressValue();
                            } else {
                                cleared = false;
                            }
                        }
                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;
                        if (!cleared) {
                            ret_code = 1;
                        } else if (com_.read_status2(true, 1, out res)) {
                            us2 = db_.status2[1];
                            if ((us2 & 1) == 1) {
                                CommonCommand.InformationMessage(rm_.GetString("10501"), "");
                                log_.write_log(Title, rm_.GetString("10501") + ", " + rm_.GetString("10232"));
                                ret_code = 2;
                            } else {
                                if (0 == ret_code) {
                                    log_.write_log(Title, rm_.GetString("10534"));
                                }
                            }
                        }
                    } else {
                        // 「OK」以外が押された場合は、何もせずに戻る。
                        log_.write_log(Title, rm_.GetString("10533") + ", " + rm_.GetString("10175"));
                        ret_code = 1;
                    }
                }
            }
            comStack_.closeProgress();
            return ret_code;
        }
        #endregion
        // 前メニューに戻る時の設定
        private void prevMenu() {
            // Stores displayForms.displayCorrect as the session's display form; btnCommand_Click
            // calls this only after clearCalibMode returns 0.
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrect);
        }
        // データ取得
        private bool readData() {
            bool ret = false;
            comStack_.showProgress(4);
            // Four chained calls, one per progress step; the first failure stops the chain, leaves
            // ip_ and ot_ unchanged and returns false, and set_calibration_mode comes before any
            // read.
            if (com_.set_calibration_mode(1, 1, out ulong w)) {
                if (com_.readInput(1, out w, out float ip)) {
                    if (com_.readOutput(1, out w, out float ot)) {
                        if (com_.read_status2(false, 1, out w)) {
                            this.ip_ = ip;
                            this.ot_ = ot;
                            ret = true;
                        }
                    }
                }
            }
            comStack_.closeProgress();
            return ret;
        }
        // データ取得
        private bool readData2() {
            bool ret = false;
            comStack_.showProgress(4);
            // Same chain as readData, but it starts with readLRVSpan, so a re-read does not send
            // set_calibration_mode again.
            if (com_.readLRVSpan(false, 1, out ulong w)) {
                if (com_.readInput(1, out w, out float ip)) {
                    if (com_.readOutput(1, out w, out float ot)) {
                        if (com_.read_status2(false, 1, out w)) {
                            this.ip_ = ip;
                            this.ot_ = ot;
                            ret = true;
                        }
                    }
                }
            }
            comStack_.closeProgress();
            return ret;
        }
        // データ送信
        private bool sendData() {
            bool ret = false;
            double lrv;
            double span;
            // getData converts work1 and work2 before the progress bar opens; the write and the
            // two reads are the three steps, and no status read follows.
            getData(out lrv, out span);
            comStack_.showProgress(3);
            if (com_.writeLRVSpan(1, lrv, span, out ulong w)) {
                if (com_.readInput(1, out w, out float ip)) {
                    if (com_.readOutput(1, out w, out float ot)) {
                        this.ip_ = ip;
                        this.ot_ = ot;
                        ret = true;
                    }
                }
            }
            comStack_.closeProgress();
            return ret;
        }
        // データ設定
        private void setData() {
            // 差圧の単位
            UnitInfo unit = db_.getUnitInfo(
                                STEAMcubeConstant.APPLICATION_UNITS_DP,
                                rm_.GetString("10528")
                            );
            // getUnitInfo gets the application DP unit setting and the same resource key as labels
            // 17 to 19; its code formats both text boxes and the work values.
            var Code = unit.code;
            sc_.TextBoxList[3].Value = db_.getLRV(Code);
            sc_.TextBoxList[4].Value = db_.getURV(Code);
            // work1 and work2 keep the numeric LRV and URV in that unit; getData reads them back
            // when sending.
            work1 = db_.getLRVDouble(Code);
            work2 = db_.getURVDouble(Code);
            sc_.LabelList[12].Value = db_.getInput_DP(ip_);
            string output = db_.getOutput(ot_);
            double v = Convert.ToDouble(output);
            if (!(-199.97 <= v && 199.97 >= v))
                output = Constant.OVER_FLOW;
            sc_.LabelList[13].Value = output;
        }
        // データ取得
        private void getData(out double lrv, out double span) {
            // lrv is work1 converted by getValue_LRV in db_.Unit_DP; span is computed by
            // getValue_SPAN from both work2 and work1.
            lrv = db_.getValue_LRV(db_.Unit_DP, work1);
            span = db_.getValue_SPAN(db_.Unit_DP, work2, work1);
        }
        // 登録前チェック
        // true:設定が変更されている false:変更なし
        private bool checkChange() {
            bool ret = false;
            // The database strings are compared with the text box values as strings, and a
            // difference in either box counts as a change.
            if (!db_.getLRV().Equals(sc_.TextBoxList[3].Value)) {
                ret = true;
            }
            if (!db_.getURV().Equals(sc_.TextBoxList[4].Value)) {
                ret = true;
            }
            return ret;
        }
        // 前処理チェック
        private int preCheck(int msgNo) {
            int ret = 0;
            bool ischange = true;
            // No prompt when nothing changed; otherwise msgNo 0 or 1 selects the question, and the
            // answer becomes the result (0 for Yes, 1 otherwise).
            ischange = checkChange();
            if (ischange) {
                ret = CheckMsg(msgNo);
            }
            return ret;
        }
        // メッセージチェック
        private int CheckMsg(string msg) {
            int ret = 0;
            // Button2 is the default; Yes returns 0 and any other answer returns 1, and both
            // outcomes are logged with the question text.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            } else {
                ret = 1;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }
            return ret;
        }
        // メッセージチェック
        private int CheckMsg(int msgNo) {
            string msg = "";
            // A msgNo other than 0 or 1 leaves msg empty, and the prompt is still shown.
            switch (msgNo) {
                case 0:
                    msg = rm_.GetString("10165");
                    break;
                case 1:
                    msg = rm_.GetString("10341");
                    break;
            }
            return CheckMsg(msg);
        }
        // 情報メッセージ
        private void InfoMsg(string msg) {
            // Shows the message and writes the same text to the log under the screen title.
            CommonCommand.InformationMessage(msg, "");
            log_.write_log(title_, msg);
        }
        // ログ編集
        private void writeLog() {
            StringBuilder logMsg = new StringBuilder();
            // Builds one line of four caption, value and unit groups from the label and text box
            // slots filled by designDisplay and setData, so it logs whatever setData last drew.
            logMsg.Append(sc_.LabelList[3].Value).Append(" ");
            logMsg.Append(sc_.TextBoxList[3].Value).Append(" ").Append(sc_.LabelList[17].Value).Append(", ");
            logMsg.Append(sc_.LabelList[4].Value).Append(" ");
            logMsg.Append(sc_.TextBoxList[4].Value).Append(" ").Append(sc_.LabelList[18].Value).Append(", ");
            logMsg.Append(sc_.LabelList[5].Value).Append(" ");
            logMsg.Append(sc_.LabelList[12].Value).Append(" ").Append(sc_.LabelList[19].Value).Append(", ");
            logMsg.Append(sc_.LabelList[6].Value).Append(" ");
            logMsg.Append(sc_.LabelList[13].Value).Append(" ").Append(sc_.LabelList[20].Value);
            // The log tag is set to the current device id before the line is written.
            log_.Tag = comStack_.db.id;
            log_.write_log(Title, logMsg.ToString());
        }
        // ログ編集モード
        private void writeLogMode() {
            // Logs the fixed mode-entry message; only collectdata calls it.
            log_.write_log(Title, rm_.GetString("10529"));
        }
        #region STEAMcube-STEAMcube
        /// <summary>
        /// On this screen checkBack always reports 0, and both input-mode setters accept any value
        /// and report true.
        /// </summary>
        public override int checkBack() {
            return 0;
        }
        public override bool setDPInputMode(double input) {
            return true;
        }
        public override bool setPPInputMode(double input) {
            return true;
        }
        #endregion
    }
}
