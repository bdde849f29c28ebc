/*
 * Runs a pressure calibration screen. designDisplay lays out a single page of buttons, captions,
 * two range text boxes and a unit pull-down. collectdata puts the device into calibration mode,
 * reads parameters, input, output and status, then fills the page and logs it. Menu buttons run
 * the LRV, URV and reset corrections through com_; each is confirmed by the user and can be
 * followed by a re-read of input and output into ip_ and ot_. Command buttons leave the screen,
 * re-read, write the range or call nonVol, and preCheck guards text box edits. work1, work2 and
 * beforeUnit carry the displayed range through unit changes and into the write.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.STEAMcube.form {
    /// <summary>
    /// Presssure Calibration Session
    /// </summary>
    public class STEAMcubePPCalibration : STEAMcubeThreeColumnsForm {

        /// <summary>
        /// Resource strings are looked up by numeric key for the title, captions and prompts. This
        /// field is set once in the constructor from an application attribute.
        /// </summary>
        ResourceManager rm_;
        /// <summary>
        /// Shared log writer from LogOut.GetInstance. Prompt answers and value lines are written
        /// through it under the screen title.
        /// </summary>
        LogOut log_;
        SessionContext session_;
        /// <summary>
        /// Filled by designDisplay. Later code reads and writes its lists at the fixed indexes set
        /// there: text boxes 3 and 4, labels 3 to 6, 12, 13 and 18 to 20, and pull-down 3.
        /// </summary>
        STEAMcubeForm.ScreenControl sc_;
        /// <summary>
        /// Set in designDisplay from comStack_.db. It stays null until designDisplay has run, so
        /// the methods that read it depend on that order.
        /// </summary>
        STEAMcubeDatabase db_;
        /// <summary>
        /// comStack_ cast in designDisplay. Device reads, writes, corrections and the calibration
        /// mode calls go through it, while the progress display stays on comStack_.
        /// </summary>
        STEAMcubeCommunication com_;

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public STEAMcubePPCalibration() {
            // Resources, log, session and screen control are fetched here. db_ and com_ wait for
            // designDisplay because they come from comStack_.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            sc_ = GetInstance();
        }

        #endregion Constructor

        #region Public Method

        /// <summary>
        /// View
        /// </summary>
        /// <returns></returns>
        public override bool show() {
            // not using
            return false;
        }

        /// <summary>
        /// Generates the necessary information for screen display
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay() {
            bool ret = true;

            // Model Database
            db_ = (STEAMcubeDatabase)comStack_.db;
            // Both casts assume comStack_ and its db are the STEAMcube types; a different stack
            // would fail here with an invalid cast.
            com_ = (STEAMcubeCommunication)comStack_;

            // Title of the page
            title_ = rm_.GetString("10436");

            // Only one ScreenControl is added to this list, so page 0 is the only page.
            ArrayList al = new ArrayList();

            // The order of these three menu buttons matches btnMenu_Click cases 0, 1 and 2.
            sc_.ButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10544"));
            sc_.ButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10545"));
            sc_.ButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10546"));

            // Labels 3 to 6 are the captions that writeLog puts in front of each value.
            sc_.LabelList[3] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10547")); // LRV
            sc_.LabelList[4] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10548"), 0, null, false, "0", "", "", "", "", 7.75f); // URV
            sc_.LabelList[5] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10549"), 0, null, false, "0", "", "", "", "", 9.75f); // input
            sc_.LabelList[6] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10550")); // output

            // This unit name is used for labels 18 and 19 at build time. setLocalData later
            // overwrites both from the pull-down item when the unit changes.
            string unit = db_.getUnitName_PP();
            // Labels 12 and 13 start without text and receive the input and output values in
            // setData and setLocalData.
            sc_.LabelList[12] = new STEAMcubeForm.ColControl(true, true, 2);
            sc_.LabelList[13] = new STEAMcubeForm.ColControl(true, true, 2);
            sc_.LabelList[18] = new STEAMcubeForm.ColControl(true, true, 0, unit);
            sc_.LabelList[19] = new STEAMcubeForm.ColControl(true, true, 0, unit);
            sc_.LabelList[20] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10551"));

            // Text boxes 3 and 4 hold LRV and URV in the current unit. checkChange compares them
            // with the database to detect edits.
            sc_.TextBoxList[3] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10547"));
            sc_.TextBoxList[4] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10548"));

            // The pull-down starts at db_.Unit_PP, the unit index that most conversions below
            // take. selectChange copies the user's choice back into it.
            string[] valPlist = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PP);
            sc_.PullDownList[3] = new STEAMcubeForm.ColControl(true, true, 0, "", db_.Unit_PP, valPlist);

            // The order of these command buttons matches btnCommand_Click cases 0 to 3.
            sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10038"));
            sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10039"));
            sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10040"));
            sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10041"));

            al.Add(sc_);
            alScreenObject = al;
            // screenControl is taken from page 0 of the list just built.
            page = 0;
            screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];

            return ret;
        }

        /// <summary>
        /// Reads the data and displays it
        /// </summary>
        /// <returns></returns>
        public override bool collectdata() {
            bool ret = true;

            // readData first switches the device into calibration mode. The controls are filled
            // and the mode and value lines are logged only if every read succeeds. Otherwise the
            // message keyed 10501 is shown and logged.
            ret = readData();
            if (ret) {
                setData();
                writeLogMode();
                writeLog();
            } else {
                InfoMsg(rm_.GetString("10501"));
            }

            return ret;
        }

        /// <summary>
        /// Menu Click
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public override int btnMenu_Click(int index) {
            // The correction methods report success, but that result is dropped. This method
            // returns 0 whatever the index or outcome.
            int ret = index;

            switch (ret) {
                case 0:
                    // LRV Correct
                    corrLRV();
                    break;
                case 1:
                    // URV Correct
                    corrURV();
                    break;
                case 2:
                    // Reset Correct
                    resetCorr();
                    break;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Command Click
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public override int btnCommand_Click(int index) {
            int ret = 0;

            switch (index) {
                case 0:
                    // Exit
                    if (preCheck(0) == 0) {
                        int exitRet = clearCalibMode();
                        switch (exitRet) {
                            case 0: // OK
                                ret = 1;
                                prevMenu();
                                break;
                            case 1: // NG
                                ret = 0;
                                break;
                            case 2: // Error Exit
                                ret = 99;
                                break;
                        }
                    }
                    break;
                case 1:
                    // Send
                    if (preCheck(1) == 0) {
                        if (readData2()) {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 2:
                    // Write
                    if (CheckMsg(rm_.GetString("10205")) == 0) {
                        if (sendData()) {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 3:
                    // Non-Volatile 
                    base.nonVol();
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Unit index that work1 and work2 are currently expressed in. setLocalData converts out of
        /// it, so it must change only after that conversion.
        /// </summary>
        int beforeUnit = 0;

        /// <summary>
        /// selectChange
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index) {
            // The index argument is ignored; the new unit comes from pull-down 3. setLocalData
            // still sees the old unit in beforeUnit, and only after that is beforeUnit moved on.
            // Example: a switch from unit 0 to unit 2 converts work1 and work2 out of unit 0 and
            // into unit 2, then sets beforeUnit to 2.
            db_.Unit_PP = sc_.PullDownList[3].Listindex;
            setLocalData();
            writeLog();

            beforeUnit = db_.Unit_PP;

            return 0;
        }

        /// <summary>
        /// Operation Manual Read
        /// </summary>
        public override void dispManual() {
            // Opens the PP calibration manual from the device's file path.
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(path, STEAMcubeConstant.MANUAL_PP_CALIBRATION);
        }

        /// <summary>
        /// Back check
        /// </summary>
        /// <returns></returns>
        public override int checkBack() {
            // Going back is always allowed, with no edit check and no calibration mode clearing.
            return 0;
        }

        /// <summary>
        /// DP input mode
        /// </summary>
        /// <param name="input">input</param>
        /// <returns></returns>
        public override bool setDPInputMode(double input) {
            // Both input-mode hooks accept any value and do nothing on this screen.
            return true;
        }

        /// <summary>
        /// PP input mode
        /// </summary>
        /// <param name="input">input</param>
        /// <returns></returns>
        public override bool setPPInputMode(double input) {
            return true;
        }

        #endregion Public Method

        #region Button

        /// <summary>
        /// Home
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public override int btnHome_Click(int index) {
            // Home and View only guard edits. Unlike Summary and Setting, they leave calibration
            // mode as it is.
            return preCheck(0);
        }

        /// <summary>
        /// Summary
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public override int btnSummary_Click(int index) {
            // ret starts at 1, so declining the prompt blocks the move. Otherwise the code from
            // clearCalibMode (0 OK, 1 NG, 2 exit error) is returned unchanged.
            int ret = 1;

            if (preCheck(0) == 0) {
                ret = clearCalibMode();
            }

            return ret;
        }

        /// <summary>
        /// Setting
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public override int btnSetting_Click(int index) {
            int ret = 1;

            if (preCheck(0) == 0) {
                ret = clearCalibMode();
            }

            return ret;
        }

        /// <summary>
        /// View
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public override int btnView_Click(int index) {
            return preCheck(0);
        }
        #endregion Button

        #region Top Field Check

        /// <summary>
        /// Set InputBox
        /// </summary>
        /// <param name="index">index</param>
        public override void setInputPadInfo(int index) {
            // Both boxes share the minimum from getLowerPP. The URV maximum depends on the current
            // LRV, so the limits are computed again here and in setData.
            string val = getLowerPP();

            sc_.TextBoxList[3].InputPadMin = val;
            sc_.TextBoxList[3].InputPadMax = getUpperLRV();
            sc_.TextBoxList[4].InputPadMin = val;
            sc_.TextBoxList[4].InputPadMax = getUpperURV();
        }

        #endregion Top Field Check

        #region LRV・URV Correct

        /// <summary>
        /// LRV Correct
        /// </summary>
        private bool corrLRV() {
            // Runs up to three confirmations. First it reads the input and, if close to the LRV,
            // corrects at once. Otherwise it asks again before correcting. After a correction it
            // offers a re-read. ret is false if any device call failed.
            bool ret = true;
            double output = 0.0;
            double sa_value = 0.0;
            double diff = 0.0;
            // Set only after correct_pp_lrv succeeds, so the re-read prompt appears only when a
            // correction was made.
            bool flg = false;
            ulong resCode = 0;

            // Each prompt's answer is logged with key 10079 or 10080 appended. Declining this
            // first prompt does nothing else and returns true.
            if (CommonCommand.QuestionMessage(rm_.GetString("10628"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                log_.write_log(base.Title, rm_.GetString("10628") + ", " + rm_.GetString("10079"));

                comStack_.showProgress(2);

                // This first read passes true as its first argument, where the later re-reads pass
                // false.
                if (!com_.read_pp_input(true, 1, out resCode, out sa_value)) {
                    ret = false;
                } else {
                    // Example: pp_lrv 0.00 and a read of 0.03 give diff 0.03, so the correction
                    // runs in this progress window. A read of 0.10 gives 0.10, which needs the
                    // second confirmation below.
                    diff = Math.Abs(db_.pp_lrv.FLP2Double() - sa_value);

                    if (diff <= 0.05) {
                        if (!com_.correct_pp_lrv(1, out resCode)) {
                            ret = false;
                        } else {
                            log_.write_log(base.Title, rm_.GetString("10554"));
                            flg = true;
                        }
                    } else {
                        // Advances the progress in place of the skipped correction step, so the
                        // two-step bar completes.
                        comStack_.setProgressValue();
                    }
                }

                comStack_.closeProgress();

                // If the input read failed, ret is false and diff is still 0.0, so this second
                // prompt is skipped.
                if (ret && diff > 0.05) {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10122"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                        log_.write_log(base.Title, rm_.GetString("10122") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(1);

                        if (!com_.correct_pp_lrv(1, out resCode)) {
                            ret = false;
                        } else {
                            log_.write_log(base.Title, rm_.GetString("10554"));
                            flg = true;
                        }

                        comStack_.closeProgress();
                    } else {
                        log_.write_log(base.Title, rm_.GetString("10122") + ", " + rm_.GetString("10080"));
                    }
                }

                if (flg) {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10553"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                        log_.write_log(base.Title, rm_.GetString("10553") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(2);

                        if (!com_.read_pp_input(false, 1, out resCode, out sa_value)) {
                            ret = false;
                        } else {
                            //Output
                            if (!com_.read_pp_output(false, 1, out resCode, out output)) {
                                ret = false;
                            } else {
                                // ip_ and ot_ change only when both reads succeed. A failed output
                                // read leaves the old values in place and makes ret false.
                                ip_ = sa_value;
                                ot_ = output;
                            }
                        }

                        comStack_.closeProgress();
                    } else {
                        log_.write_log(base.Title, rm_.GetString("10553") + ", " + rm_.GetString("10080"));
                    }
                }

                // Write Logs
                if (ret) {
                    // Also runs when the user declined the re-read. The page is refreshed from the
                    // database with the earlier ip_ and ot_.
                    setData();
                    writeLog();
                }
            } else {
                log_.write_log(base.Title, rm_.GetString("10628") + ", " + rm_.GetString("10080"));
            }

            return ret;
        }
        /// <summary>
        /// Last output and input read from the device. setData turns them into labels 13 and 12,
        /// and setLocalData reuses ip_ for label 12.
        /// </summary>
        double ot_;
        double ip_;

        /// <summary>
        /// URV Correct
        /// </summary>
        private bool corrURV() {
            // Unlike corrLRV there is no tolerance check. After one confirmation correct_pp_span
            // runs, followed by the same optional re-read and page refresh.
            bool ret = true;
            double output = 0.0;
            double sa_value = 0.0;
            ulong resCode = 0;

            if (CommonCommand.QuestionMessage(rm_.GetString("10629"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {

                log_.write_log(base.Title, rm_.GetString("10629") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);

                if (!com_.correct_pp_span(1, out resCode)) {
                    ret = false;
                }

                comStack_.closeProgress();

                // Nothing after the correction runs if it failed, so the page keeps its previous
                // values.
                if (ret) {
                    log_.write_log(base.Title, rm_.GetString("10555"));

                    // ReRead
                    if (CommonCommand.QuestionMessage(rm_.GetString("10553"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                        log_.write_log(base.Title, rm_.GetString("10553") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(2);

                        if (!com_.read_pp_input(false, 1, out resCode, out sa_value)) {
                            ret = false;
                        } else {
                            //Output
                            if (!com_.read_pp_output(false, 1, out resCode, out output)) {
                                ret = false;
                            } else {
                                ip_ = sa_value;
                                ot_ = output;
                            }
                        }

                        comStack_.closeProgress();
                    } else {
                        log_.write_log(base.Title, rm_.GetString("10553") + ", " + rm_.GetString("10080"));
                    }

                    // Write Logs
                    if (ret) {
                        setData();
                        writeLog();
                    }
                }
            } else {
                log_.write_log(base.Title, rm_.GetString("10629") + ", " + rm_.GetString("10080"));
            }

            return ret;
        }

        /// <summary>
        /// Reset Correct
        /// </summary>
        private bool resetCorr() {
            // Same flow as corrURV, but with correct_pp_reset and its own confirmation and
            // completion messages.
            bool ret = true;
            double output = 0.0;
            double sa_value = 0.0;
            ulong resCode = 0;

            if (CommonCommand.QuestionMessage(rm_.GetString("10120"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                log_.write_log(base.Title, rm_.GetString("10120") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);

                if (!com_.correct_pp_reset(1, out resCode)) {
                    ret = false;
                }

                comStack_.closeProgress();

                if (ret) {
                    // Completion
                    log_.write_log(base.Title, rm_.GetString("10556"));

                    // ReRead
                    if (CommonCommand.QuestionMessage(rm_.GetString("10553"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                        log_.write_log(base.Title, rm_.GetString("10553") + ", " + rm_.GetString("10079"));
                        comStack_.showProgress(2);

                        if (!com_.read_pp_input(false, 1, out resCode, out sa_value)) {
                            ret = false;
                        } else {
                            //Output
                            if (!com_.read_pp_output(false, 1, out resCode, out output)) {
                                ret = false;
                            } else {
                                ip_ = sa_value;
                                ot_ = output;
                            }
                        }

                        comStack_.closeProgress();
                    } else {
                        log_.write_log(base.Title, rm_.GetString("10553") + ", " + rm_.GetString("10080"));
                    }

                    // Write Logs
                    if (ret) {
                        setData();
                        writeLog();
                    }
                }

                comStack_.closeProgress();
            } else {
                log_.write_log(base.Title, rm_.GetString("10120") + ", " + rm_.GetString("10080"));
            }

            return ret;
        }

        /// <summary>
        /// Clear Calibration Mode
        /// </summary>
        /// <returns>0:OK 1:NG 2:Exit Error</returns>
        public override int clearCalibMode() {
            // Returns 0 when calibration mode is off or was cleared, 1 when clearing failed or the
            // user cancelled, and 2 when status could not be read or the flag stayed set.
            int okNG = 0;
            ulong resCode = 0;
            bool statusRead = true;

            comStack_.showProgress(3);

            // Bit 0 of db_.gs decides whether status2 is read fresh. When the bit is clear, the
            // stored db_.status2 is used and the progress step is advanced instead.
            int inCurrentMode = db_.gs & 1;

            // Current Mode
            if (inCurrentMode == 1) {
                if (!com_.read_status2(true, 1, out resCode)) {
                    CommonCommand.InformationMessage(rm_.GetString("10501"), "");
                    log_.write_log(base.Title, rm_.GetString("10501") + ", " + rm_.GetString("10232"));
                    okNG = 2;
                    statusRead = false;
                }
            } else {
                comStack_.setProgressValue();
            }

            if (statusRead) {
                // Tests bit 1 of status2[1]. Example: 0x03 gives (3 & 2) >> 1 = 1, so the clear
                // prompt appears; 0x01 gives 0, so okNG stays 0.
                byte status2 = db_.status2[1];
                int inCalib = (status2 & 2) >> 1;

                // Calibration
                if (inCalib == 1) {
                    // Cancel is logged with key 10175 and returns 1, which keeps the caller on
                    // this screen.
                    if (CommonCommand.QuestionMessage(rm_.GetString("10557"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK) {
                        log_.write_log(base.Title, rm_.GetString("10557") + ", " + rm_.GetString("10232"));

                        com_.JudgeErrFlg = true;
                        com_.ThrowState = new long[] { 1024L };

                        bool cleared = true;
                        // A failed clear still counts as cleared when com_.ThrowErrFlg is set
                        // afterwards. In that case only the progress is advanced.
                        if (!com_.clr_calibration_mode(1, 2, out resCode)) {
                            if (com_.ThrowErrFlg) {
                                comStack_.setProgressValue();
                            } else {
                                cleared = false;
                            }
                        }

                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;

                        if (!cleared) {
                            okNG = 1;
                        } else if (com_.read_status2(true, 1, out resCode)) {
                            // ReRead（Calibration）
                            status2 = db_.status2[1];
                            // The status is read again after clearing. If the flag is still set,
                            // message 10501 is shown and 2 is returned, which btnCommand_Click
                            // maps to 99.
                            inCalib = (status2 & 2) >> 1;

                            // Calibration
                            if (inCalib == 1) {
                                CommonCommand.InformationMessage(rm_.GetString("10501"), "");
                                log_.write_log(base.Title, rm_.GetString("10501") + ", " + rm_.GetString("10232"));
                                okNG = 2;
                            } else {
                                // okNG is still 0 on this path, so the completion line is logged
                                // whenever the flag has gone.
                                if (okNG == 0) {
                                    log_.write_log(base.Title, rm_.GetString("10558"));
                                }
                            }
                        }
                    } else {
                        log_.write_log(base.Title, rm_.GetString("10557") + ", " + rm_.GetString("10175"));
                        okNG = 1;
                    }
                }
            }

            comStack_.closeProgress();

            return okNG;
        }

        #endregion LRV・URV Correct

        #region private method
        /// <summary>
        /// The previous menu screen
        /// </summary>
        private void prevMenu() {
            // Only records the next form in the session; the screen switch itself is not done
            // here.
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrect);
        }

        /// <summary>
        /// Data read process
        /// </summary>
        /// <returns>true:Success false:error</returns>
        private bool readData() {
            bool ret = false;
            double val_input = 0.0, val_output = 0.0;
            ulong resCode = 0;

            // Mode argument 2 goes to set_calibration_mode. If that call fails, nothing else is
            // read and false is returned.
            int modeRet = 2;

            comStack_.showProgress(5);

            if (com_.set_calibration_mode(1, modeRet, out resCode)) {
                // The basic parameter block is read only when at least one of the seven read flags
                // is false. If all are set, the progress is advanced instead, so the five-step bar
                // still completes.
                bool inBasic = db_.pp_tr_readflg
                                && db_.pp_url_readflg
                                && db_.pp_srl_readflg
                                && db_.pp_lrv_readflg
                                && db_.pp_span_readflg
                                && db_.pp_ref_readflg
                                && db_.pp_elv_readflg;
                bool basicRead = true;

                // Parameter
                if (!inBasic) {
                    byte[] ret_dis;
                    if (!com_.read_pp_basic_database(false, 1, out resCode, out ret_dis)) {
                        basicRead = false;
                    }
                } else {
                    comStack_.setProgressValue();
                }

                // Input
                if (basicRead && com_.read_pp_input(false, 1, out resCode, out val_input)) {
                    // Output
                    if (com_.read_pp_output(false, 1, out resCode, out val_output)) {
                        // All reads stop at the first failure. ip_ and ot_ change, and true is
                        // returned, only after input, output and status all succeed.
                        if (com_.read_status2(false, 1, out resCode)) {
                            //Data Set
                            ip_ = val_input;
                            ot_ = val_output;
                            ret = true;
                        }
                    }
                }
            }

            comStack_.closeProgress();
            return ret;
        }

        /// <summary>
        /// Data read process (Input and Output only)
        /// </summary>
        /// <returns>true:Success false:error</returns>
        private bool readData2() {
            // Unlike readData, this does not set calibration mode and always re-reads the basic
            // database, four steps in all.
            bool ret = false;
            double val_input = 0.0, val_output = 0.0;
            ulong resCode = 0;
            byte[] ret_dis;

            comStack_.showProgress(4);

            // Input
            if (com_.read_pp_basic_database(false, 1, out resCode, out ret_dis)) {
                if (com_.read_pp_input(false, 1, out resCode, out val_input)) {
                    // Output
                    if (com_.read_pp_output(false, 1, out resCode, out val_output)) {
                        if (com_.read_status2(false, 1, out resCode)) {
                            //Data Set
                            ip_ = val_input;
                            ot_ = val_output;
                            ret = true;
                        }
                    }
                }
            }

            comStack_.closeProgress();
            return ret;
        }

        /// <summary>
        /// Send Data
        /// </summary>
        /// <returns>true:Success false:Error</returns>
        private bool sendData() {
            // val_input and val_output receive the LRV and span from getData, not input and
            // output. Those two values are what write_pp_lrvspan sends.
            double val_input = 0.0, val_output = 0.0, conInput = 0.0, conOutput = 0.0;
            bool ret = false;
            ulong resCode = 0;

            getData(out val_input, out val_output);
            comStack_.showProgress(3);
            // The input and output read back after the write are kept in ip_ and ot_; the range
            // values come from setData, which reads the database again.
            if (com_.write_pp_lrvspan(1, val_input, val_output, out resCode)) {
                // Input
                if (com_.read_pp_input(false, 1, out resCode, out conInput)) {
                    // Output
                    if (com_.read_pp_output(false, 1, out resCode, out conOutput)) {
                        ip_ = conInput;
                        ot_ = conOutput;
                        ret = true;
                    }
                }
            }

            comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// Set comStack_.db Data
        /// </summary>
        private void setData() {
            // Rebuilds the page from the database in the current unit and resets work1, work2 and
            // beforeUnit to match, so unsent box edits are lost.
            sc_.TextBoxList[3].Value = db_.getLRV_PP(db_.Unit_PP);
            sc_.TextBoxList[4].Value = db_.getURV_PP(db_.Unit_PP);
            sc_.LabelList[12].Value = db_.getInput_PP(db_.Unit_PP, ip_);

            // Output is passed as a float, and the returned text is parsed back to a number. A
            // value outside -199.97 to 199.97, such as 250, is shown as Constant.OVER_FLOW
            // instead.
            string outvalue = db_.getOutput(Convert.ToSingle(ot_));
            double getOutput = Convert.ToDouble(outvalue);
            if (!((-199.97 <= getOutput) && (199.97 >= getOutput))) {
                outvalue = Constant.OVER_FLOW;
            }

            sc_.LabelList[13].Value = outvalue;
            // work1 and work2 hold the range as numbers in the current unit. This is the form that
            // setLocalData and getData convert from.
            work1 = db_.getLRVPPDoulbe(db_.Unit_PP);
            work2 = db_.getURVPPDouble(db_.Unit_PP);
            url_ = db_.getURLPPDoule(db_.Unit_PP);

            string val = getLowerPP();

            sc_.TextBoxList[3].InputPadMin = val;
            sc_.TextBoxList[3].InputPadMax = getUpperLRV();
            sc_.TextBoxList[4].InputPadMin = val;
            sc_.TextBoxList[4].InputPadMax = getUpperURV();

            sc_.PullDownList[3].Listindex = db_.Unit_PP;
            beforeUnit = db_.Unit_PP;
        }

        double url_;

        /// <summary>
        /// Display data
        /// </summary>
        private void setLocalData() {
            // Converts in two steps. getValue_LRVPP and getValue_SPANPP turn the range shown in
            // beforeUnit into the LRV and span that getLocalLRV_PP and getLocalURV_PP take. Those
            // two then express it in the newly chosen unit.
            FLP flp = new FLP();
            double getLRV = db_.getValue_LRVPP(beforeUnit, work1);
            // The span is derived from work2 together with the LRV just computed, so the LRV
            // conversion must come first.
            double getURV = db_.getValue_SPANPP(beforeUnit, work2, getLRV);

            double localLRV = getLocalLRV_PP(db_.Unit_PP, getLRV);
            double localURV = getLocalURV_PP(db_.Unit_PP, getLRV, getURV);

            sc_.TextBoxList[3].Value = flp.Convert2SFNString(localLRV);
            sc_.TextBoxList[4].Value = flp.Convert2SFNString(localURV);
            // Only the input value is converted again. The output label keeps its text, since
            // setData formats it without a unit.
            sc_.LabelList[12].Value = db_.getInput_PP(db_.Unit_PP, ip_);
            sc_.LabelList[18].Value = sc_.PullDownList[3].ListItem[db_.Unit_PP];
            sc_.LabelList[19].Value = sc_.PullDownList[3].ListItem[db_.Unit_PP];

            // The new local values become the base for the next unit change and for getData.
            work1 = localLRV;
            work2 = localURV;
            url_ = db_.getURLPPDoule(db_.Unit_PP);
        }

        /// <summary>
        /// Obtains data
        /// </summary>
        /// <param name="lrv">LRV</param>
        /// <param name="span">span</param>
        private void getData(out double lrv, out double span) {
            // LRV
            lrv = db_.getValue_LRVPP(db_.Unit_PP, work1);
            // span
            span = db_.getValue_SPANPP(db_.Unit_PP, work2, lrv);
        }

        /// <summary>
        /// Scales val by db_.pp_url and the unit's coefficient. For unit indexes 2 and up,
        /// GAGE_VALUE is subtracted before the coefficient. Example: val 0.2, pp_url 10 and
        /// coefficient 1 give 2 for unit 0, and (2 - GAGE_VALUE) for unit 2.
        /// </summary>
        private double getLocalLRV_PP(int unit, double val) {
            double lrv = 0.0;

            if (unit < 2) {
                lrv = (val * db_.pp_url.FLP2Double()) * db_.getPPCoefficient(unit);
            } else {
                lrv = ((val * db_.pp_url.FLP2Double()) - STEAMcubeConstant.GAGE_VALUE) * db_.getPPCoefficient(unit);
            }

            return lrv;
        }

        /// <summary>
        /// The URV is taken at val plus span, so span is a width above the LRV, not an end point.
        /// The unit split matches getLocalLRV_PP. Example: val 0.2, span 0.5, pp_url 10,
        /// coefficient 1 and unit 0 give 7.
        /// </summary>
        private double getLocalURV_PP(int unit, double val, double span) {
            double urv = 0.0;

            if (unit < 2) {
                urv = ((val + span) * db_.pp_url.FLP2Double()) * db_.getPPCoefficient(unit);
            } else {
                urv = ((val + span) * db_.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * db_.getPPCoefficient(unit);
            }

            return urv;
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <returns>Screen content's anything changed
        /// true：changed false：none</returns>
        private bool checkChange() {
            // Returns true if either box differs from what the database gives for the current
            // unit. Right after setData both match, so a fresh read triggers no prompt.
            bool ret = false;

            if (!db_.getLRV_PP(db_.Unit_PP).Equals(sc_.TextBoxList[3].Value)) {
                ret = true;
            }

            if (!db_.getURV_PP(db_.Unit_PP).Equals(sc_.TextBoxList[4].Value)) {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns 0 when nothing changed or the user answers Yes, and 1 when the user declines.
        /// msgNo picks the prompt text through CheckMsg(int).
        /// </summary>
        private int preCheck(int msgNo) {
            int ret = 0;
            bool isChanged = true;

            isChanged = checkChange();

            if (isChanged) {
                ret = CheckMsg(msgNo);
            }

            return ret;
        }

        /// <summary>
        /// The answer is logged under the title with key 10079 or 10080 appended. Returns 0 for Yes
        /// and 1 for any other answer.
        /// </summary>
        private int CheckMsg(string msg) {
            int ret = 0;

            if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            } else {
                ret = 1;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }

            return ret;
        }

        private int CheckMsg(int msgNo) {
            string sMsg = "";
            // Any msgNo other than 0 or 1 leaves the prompt text empty.
            switch (msgNo) {
                case 0:
                    sMsg = rm_.GetString("10165");
                    break;
                case 1:
                    sMsg = rm_.GetString("10341");
                    break;
                default:
                    break;
            }

            return CheckMsg(sMsg);
        }

        /// <summary>
        /// Information Message Display
        /// </summary>
        /// <param name="msg">msg</param>
        private void InfoMsg(string msg) {
            // Shows the message and writes the same text to the log under the title.
            CommonCommand.InformationMessage(msg, "");
            log_.write_log(title_, msg);
        }

        /// <summary>
        /// Write Logs
        /// </summary>
        private void writeLog() {
            // Builds one comma-separated line of four entries. Each has a caption, a value and a
            // unit: LRV with the pull-down item, URV and input with labels 18 and 19, and output
            // with label 20.
            StringBuilder log = new StringBuilder();
            log.Append(sc_.LabelList[3].Value).Append(" ").Append(sc_.TextBoxList[3].Value).Append(" ");
            log.Append(sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex]).Append(", ");
            log.Append(sc_.LabelList[4].Value).Append(" ");
            log.Append(sc_.TextBoxList[4].Value).Append(" ").Append(sc_.LabelList[18].Value).Append(", ");
            log.Append(sc_.LabelList[5].Value).Append(" ");
            log.Append(sc_.LabelList[12].Value).Append(" ").Append(sc_.LabelList[19].Value).Append(", ");
            log.Append(sc_.LabelList[6].Value).Append(" ");
            log.Append(sc_.LabelList[13].Value).Append(" ").Append(sc_.LabelList[20].Value);

            // The tag is set from comStack_.db.id just before each value line is written.
            log_.Tag = comStack_.db.id;
            log_.write_log(base.Title, log.ToString());
        }

        /// <summary>
        /// Parameter setting mode
        /// </summary>
        private void writeLogMode() {
            log_.write_log(base.Title, rm_.GetString("10552"));
        }

        /// <summary>
        /// LRV Input Lower limit
        /// </summary>
        /// <returns>LRV Input Lower limit</returns>
        private string getLowerPP() {
            // Converts 0.0 in unit 0 through getValueInputPP, then formats it in the current unit.
            // Both boxes use the result as their minimum.
            double val = 0.0;
            int unit = 0;
            double valInPressPump = db_.getValueInputPP(val, unit);
            return db_.getLRV_PP(valInPressPump, db_.Unit_PP);
        }

        /// <summary>
        /// LRV Input Upper limit
        /// </summary>
        /// <returns>LRV Input Upper limit</returns>
        private string getUpperLRV() {
            return db_.getUpperPP_LRV();
        }

        /// <summary>
        /// URV Input Upper limit
        /// </summary>
        /// <returns>URV Input Upper limit</returns>
        private string getUpperURV() {
            // The URV maximum depends on the LRV: Work1 is converted in the current unit before
            // getUpperPP_URV is asked for the limit.
            return db_.getUpperPP_URV(db_.getValue_LRVPP(db_.Unit_PP, Work1));
        }
        #endregion private method
    }
}
