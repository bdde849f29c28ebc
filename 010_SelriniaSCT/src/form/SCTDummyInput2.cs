/*
 * Shows three reference rows from the device database, each with a caption, a value and a unit. It
 * greys out the rows the active formula does not use and logs the shown values on the first
 * collect. Its Summary and Setting buttons can clear the device's input modes. The constructor
 * builds an empty ScreenControl through the base GetInstance, and designDisplay then replaces its
 * labels and button. setData fills the labels from db_, and writeLog reads those same labels back.
 * clearInputMode2 reads status bits from db_ and sends one clear command per set bit, and its
 * result decides whether backHome runs.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// Dummy Input 2 screen.
    /// </summary>
    public class SCTDummyInput2 : SCTDummyInput2Form
    {
        /** Resource manager */
        private ResourceManager rm_;

        /** The instance of LogOut */
        private LogOut log_;

        /** The instance of SCT Database */
        private SCTDatabase db_;

        /** The instance of SessionContext */
        private SessionContext session_;

        /** The instance of ScreenControl */
        private ScreenControl sc_;

        /** The instance of SCT Communication */
        private SCTCommunication com_;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public SCTDummyInput2()
        {
            // All captions and messages on this screen come from this resource manager by key, so
            // it must be present as an application attribute before the form is built.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();

            session_ = app_.getSession();
            
            // The base GetInstance creates 9 labels and 1 command button, and every index used
            // below (0 to 8, and 0) depends on that size.
            sc_ = GetInstance();
        }

        #region Required Method

        /// <summary>
        /// Design Display.
        /// </summary>
        public override bool designDisplay()
        {
            // db_ is fetched again from comStack_ in designDisplay, setData and clearInputMode2,
            // so each of them works on the database the communication stack holds at that moment.
            db_ = (SCTDatabase)this.comStack_.db;

            title_ = rm_.GetString("20012");

            System.Collections.ArrayList al = new System.Collections.ArrayList();

            // The layout goes by index: labels 0 to 2 are captions, 3 to 5 are values and 6 to 8
            // are units, so row n is made of labels n, n+3 and n+6 in both setData and writeLog.
            sc_.LabelList[0] = new ColControl(true, true, 1, rm_.GetString("20112"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[1] = new ColControl(true, true, 1, rm_.GetString("20113"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[2] = new ColControl(true, true, 1, rm_.GetString("20114"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[3] = new ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[4] = new ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[5] = new ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[6] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[7] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[8] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0f);

            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10070"), 0, null, false, "0", "", "", "", "", 0f);

            // There is only one page, so page 0 always selects this ScreenControl.
            al.Add(sc_);
            this.alScreenObject = al;
            this.page = 0;
            this.screenControl = (ScreenControl)this.alScreenObject[page];

            return false;
        }

        /// <summary>
        /// Display manual in lower window.
        /// </summary>
        public override void dispManual()
        {
            String path = this.getFilePath(SCTConstant.DEVICE_SCT);
            this.manualShow(path, SCTConstant.MANUAL_DUMMY_INPUT);
        }

        /// <summary>
        /// Save input data and write to log.
        /// </summary>
        public override bool collectdata()
        {
            this.setData();
            // Unboxing throws if the session attribute is missing or is not a bool, so the flag
            // must be set before the first collect.
            bool first = (bool)this.session_.getAttribute(Constant.SESSION_FIRST_DISP_DUMMYINPUT2);

            if (first)
            {
                this.writeLog();
            }

            // The flag is cleared after every collect, so later collects only refresh the labels
            // and write no log.
            this.session_.setAttribute(Constant.SESSION_FIRST_DISP_DUMMYINPUT2, false);
            return true;
        }

        /// <summary>
        /// Display screen(not use).
        /// </summary>
        /// <returns>False: Necessary to redraw, True: Unnecessary to redraw.</returns>
        public override bool show()
        {
            // Only refreshes the labels from the database. Nothing is logged here.
            this.setData();
            return false;
        }

        /// <summary>
        /// Cmd Button(Back Button) Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>1: redisplay</returns>
        public override int btnCommand_Click(int index)
        {
            // Only index 0 does anything, and 1 is returned for every index.
            int result = index;

            switch (result)
            {
                case 0:
                    // prevMenu only records the target form in the session and does not switch
                    // screens itself.
                    this.prevMenu();
                    break;
            }

            return 1;
        }

        /// <summary>
        /// Menu Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>(not use)</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// selectChange(not use).
        /// </summary>
        /// <param name="index">Selected Label position</param>
        /// <returns>:(not use)</returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        #endregion

        #region Process of three Buttons
        /// <summary>
        /// Home Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process</returns>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Summary Button Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public override int btnSummary_Click(int index)
        {
            // By the code, result stays 2 when the user confirms and then a clear command fails,
            // or when the final status read fails. backHome then shows and logs message 20204.
            int result = this.clearInputMode2();

            if (result == 2)
            {
                this.backHome();
            }

            return result;
        }

        /// <summary>
        /// Setting Button Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public override int btnSetting_Click(int index)
        {
            // Follows the same path as btnSummary_Click.
            int result = this.clearInputMode2();

            if(result == 2)
            {
                this.backHome();
            }

            return result;
        }

        /// <summary>
        /// View Calibration Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process</returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Move to previous menu.
        /// </summary>
        protected void prevMenu()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDummyInput1);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDummyInput);
        }

        /// <summary>
        /// Set input data.
        /// </summary>
        private void setData()
        {
            this.db_ = (SCTDatabase)this.comStack_.db;
            // The formula value decides which of the three rows stay active in the two checks
            // below.
            int formula = this.db_.getFomular();
            
            // The unit labels are filled before the formula checks, so a hidden unit label still
            // holds its text.
            sc_.LabelList[6].Value = db_.getUnitName_PT(db_.Unit_PT);
            sc_.LabelList[7].Value = db_.getUnitName_PP(db_.Unit_PP);
            sc_.LabelList[8].Value = db_.getUnitName_ELV(db_.Unit_ELV);
            
            // For example, FOMULAR_PRESS or FOMULAR_SATURATED_STEAM disables row 0 only,
            // FOMULAR_TEMP disables rows 1 and 2, FOMULAR_NOT disables all three, and any other
            // formula shows every row. setData never sets Enabled or Visible to true.
            if (formula == SCTConstant.FOMULAR_PRESS || formula == SCTConstant.FOMULAR_NOT
                || formula == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                sc_.LabelList[0].Enabled = false;
                // The resource text 10212 marks a row as unused, and writeLog compares the value
                // labels against this same string to skip those rows.
                sc_.LabelList[3].Value = rm_.GetString("10212");
                sc_.LabelList[3].Enabled = false;
                sc_.LabelList[6].Visible = false;
            }
            else
            {
                sc_.LabelList[3].Value = this.db_.getPT_REF();
            }

            // FOMULAR_NOT matches here as well as in the first check, which is how all three rows
            // end up disabled.
            if (formula == SCTConstant.FOMULAR_TEMP|| formula == SCTConstant.FOMULAR_NOT)
            {
                sc_.LabelList[1].Enabled = false;
                sc_.LabelList[4].Value = rm_.GetString("10212");
                sc_.LabelList[4].Enabled = false;
                sc_.LabelList[7].Visible = false;

                sc_.LabelList[2].Enabled = false;
                sc_.LabelList[5].Value = rm_.GetString("10212");
                sc_.LabelList[5].Enabled = false;
                sc_.LabelList[8].Visible = false;
            }
            else
            {
                sc_.LabelList[4].Value = db_.getPP_REF();
                sc_.LabelList[5].Value = db_.getPP_ELV();
            }
        }

        /// <summary>
        /// Go to initial screen.
        /// </summary>
        private void backHome()
        {
            // Only shows the message and writes it to the log, and no navigation happens here.
            CommonCommand.InformationMessage(rm_.GetString("20204"), "");
            log_.write_log(this.Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
        }

        /// <summary>
        /// Write the input data to log.
        /// </summary>
        /// <see cref="Selrinia.Comm.SFCabst.LogOut"/>
        private void writeLog()
        {
            string inputData = "";

            // Each row becomes "caption value unit", joined with single spaces.
            string p = this.sc_.LabelList[0].Value + " " + this.sc_.LabelList[3].Value + " " + this.sc_.LabelList[6].Value;
            string pp = this.sc_.LabelList[1].Value + " " + this.sc_.LabelList[4].Value + " " + this.sc_.LabelList[7].Value;
            string elv = this.sc_.LabelList[2].Value + " " + this.sc_.LabelList[5].Value + " " + this.sc_.LabelList[8].Value;

            // A row whose value equals the marker text is left out. For example, with FOMULAR_TEMP
            // only the first row is logged, and with FOMULAR_NOT nothing is logged.
            if (!rm_.GetString("10212").Equals(this.sc_.LabelList[3].Value))
            {
                inputData = p;
            }

            if (!rm_.GetString("10212").Equals(this.sc_.LabelList[4].Value))
            {
                // The separator ", " is added only between parts, so the text never starts with a
                // comma.
                if (inputData.Equals(""))
                    inputData = pp;
                else
                {
                    inputData += ", ";
                    inputData += pp;
                }
            }

            if (!rm_.GetString("10212").Equals(this.sc_.LabelList[5].Value))
            {
                if (inputData.Equals(""))
                    inputData = elv;
                else
                {
                    inputData += ", ";
                    inputData += elv;
                }
            }

            // No log line is written when every row was skipped.
            if (!inputData.Equals(""))
            {
                this.log_.write_log(this.Title, inputData);
            }
        }

        /// <summary>
        /// Clear Dummy Input Mode
        /// </summary>
        /// <returns>0: No Process, 1: Cancelled, 2: Exit the Dummy Input Mode</returns>
        public override int clearInputMode2()
        {
            // result starts at 2 and is lowered to 0 (nothing to do, failed read, or success with
            // a re-read) or to 1 (cancel).
            int result = 2;
            bool isSuccess = true;
            ulong w;

            this.com_ = (SCTCommunication)this.comStack_;
            this.db_ = (SCTDatabase)this.comStack_.db;
            // When gs is not 1, no read is done and status2 is used as db_ already holds it.
            if (this.db_.gs == 1)
            {
                //Dual Status Flag Read
                this.comStack_.showProgress(1);
                // If this read fails, the result is 0 and every later step is skipped.
                if (!com_.read_second_status(true, 1, out w))
                {
                    isSuccess = false;
                    result = 0;
                }

                this.comStack_.closeProgress();
            }
            if (isSuccess)
            {
                // Bits 4, 5 and 6 of status2[1] select the clears. For example, s = 0x50 gives
                // media_dp=1, media_pp=0 and media_st=1.
                byte s = this.db_.status2[1];
                int media_dp = (s & 0x10) >> 4;
                int media_pp = (s & 0x20) >> 5;
                int media_st = (s & 0x40) >> 6;

                if (media_dp == 1 || media_pp == 1 || media_st == 1)
                {
                    // With Button2 as the default, Cancel is preselected.
                    if (CommonCommand.QuestionMessage(rm_.GetString("20269"), "",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        this.log_.write_log(this.Title, rm_.GetString("20269") + ", " + rm_.GetString("10232"));

                        // For each of the three flags, either its clear command is sent or
                        // setProgressValue is called in its place.
                        this.comStack_.showProgress(4);

                        // The clears run in the order dp, pp, st, and the first failure skips the
                        // rest while result stays 2.
                        if (media_dp == 1)
                        {
                            if (!com_.clr_dp_input_mode(1, out w))
                            {
                                isSuccess = false;
                            }
                        }
                        else
                            this.comStack_.setProgressValue();

                        if (isSuccess)
                        {
                            if (media_pp == 1)
                            {
                                if (!com_.clr_pp_input_mode(1, out w))
                                {
                                    isSuccess = false;
                                }
                            }
                            else
                                this.comStack_.setProgressValue();
                        }

                        if (isSuccess)
                        {
                            if (media_st == 1)
                            {
                                // The media_st bit is cleared with clr_pt_input_mode.
                                if (!com_.clr_pt_input_mode(1, out w))
                                {
                                    isSuccess = false;
                                }
                            }
                            else
                                this.comStack_.setProgressValue();
                        }

                        if (isSuccess)
                        {
                            // After all clears succeed, the status is read again, and result
                            // becomes 0 only if that read succeeds, otherwise it stays 2.
                            this.log_.write_log(this.Title, rm_.GetString("20141"));
                            //ステータス情報の読出し
                            if (com_.read_second_status(true, 1, out w))
                                result = 0;
                        }
                        // The progress window is closed whether the clears succeeded or failed.
                        this.comStack_.closeProgress();
                    }
                    else
                    {
                        // The log text written here is the same as on the OK path. Cancelling
                        // returns 1 and sends nothing to the device.
                        this.log_.write_log(this.Title, rm_.GetString("20269") + ", " + rm_.GetString("10232"));
                        result = 1;
                    }
                }
                else
                {
                    // No mode flag is set, so there is nothing to clear and the result is 0.
                    result = 0;
                }
            }

            return result;
        }
    }
}
