/*
 * Builds the first SCT summary screen. On a connection's first display it reads device state over
 * SCTCommunication and clears any calibration, input or output mode the device reports as active.
 * It then reads unit codes and finally the output and the DP, PP and PT inputs, which fill rows 0
 * to 4, with a re-read button on row 5. designDisplay must run before collectdata, because it
 * binds db_ and sets firstDisp_, which readData uses to choose between the long and short read
 * sequences. The shown values are cached in the session so that later displays restore them
 * without device access.
 */
namespace Selrinia.SCT.form
{
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    public class SCTSummary : SeparateSetting
    {
        /// <summary>
        /// Taken from comStack_.db in designDisplay and left at its default null until then.
        /// </summary>
        private SCTDatabase db_;
        /// <summary>
        /// input_dp_, input_pp_ and input_pt_ hold the raw inputs last read or restored from the
        /// session; db_ formats them using the current unit index.
        /// </summary>
        private float input_dp_ = 0f;
        private float input_pp_ = 0f;
        private float input_pt_ = 0f;
        private LogOut log_;
        private float output_ = 0f;
        private System.Resources.ResourceManager rm_;
        private SessionContext session_;
        /// <summary>
        /// Copied from SESSION_START_COM in designDisplay; when true, readData runs the 19-step
        /// sequence and a failed read returns the user home.
        /// </summary>
        private bool firstDisp_ = false;
        /// <summary>
        /// Formula code taken from db_.getFomular during the first-display read;
        /// FOMULAR_SATURATED_STEAM skips the PT input read and the PT output clear, and blanks and
        /// omits row 3 from the log.
        /// </summary>
        private int volValue_;

        public SCTSummary()
        {
            Assembly assembly = base.GetType().Assembly;
            this.rm_ = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assembly);
            // SCTSummary2's constructor reads the ResourceManager back from this attribute, so
            // both screens share the same strings.
            base.app_.setAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG, this.rm_);
            this.log_ = LogOut.GetInstance();
            this.session_ = base.app_.getSession();
        }

        /// <summary>
        /// Checks bits 0, 1 and 2 of status2[1] in that order, mapped to DP_MODE, PP_MODE and
        /// PT_MODE, and handles only the first bit that is set. For example, 0x06 has bit 0 clear
        /// and bit 1 set, so only PP calibration is cleared. A found mode is shown, logged and
        /// cleared, and false is returned only if clr_calibration_mode fails. With no mode set, one
        /// progress step is advanced, so the step count is the same as when a clear command is
        /// sent.
        /// </summary>
        private bool clearCalibMode(SCTCommunication com, ulong st)
        {
            string msg = "";
            int mode = SCTConstant.NO_MODE;
            byte status = this.db_.status2[1];
            int num2 = 0;
            if ((num2 = status & 1) == 1)
            {
                msg = this.rm_.GetString("20036");
                mode = SCTConstant.DP_MODE;
            }
            else if ((num2 = (status & 2) >> 1) == 1)
            {
                msg = this.rm_.GetString("20037");
                mode = SCTConstant.PP_MODE;
            }
            else if ((num2 = (status & 4) >> 2) == 1)
            {
                msg = this.rm_.GetString("20038");
                mode = SCTConstant.PT_MODE;
            }
            if (mode != SCTConstant.NO_MODE)
            {
                CommonCommand.InformationMessage(msg, "");
                this.log_.write_log(base.Title, msg + ", " + this.rm_.GetString("10232"));
                if (!com.clr_calibration_mode(1, mode, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            return true;
        }

        /// <summary>
        /// SESSION_FIRST_DISP_SUMMARY1 decides whether the values come from the device or from the
        /// session. On success the flag is cleared, so later calls restore from the session, and
        /// only a device read is logged. On failure the progress bar is closed, and on a
        /// connection's first display the user is sent home without a message.
        /// </summary>
        public override bool collectdata()
        {
            bool flag = false;
            bool flag2 = (bool)this.session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FIRST_DISP_SUMMARY1);
            if (flag2)
            {
                flag = this.readData();
            }
            else
            {
                flag = this.getSessionDispData();
            }
            if (flag)
            {
                this.setData();
                this.setSessionDispData();
                this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FIRST_DISP_SUMMARY1, false);
                if (flag2)
                {
                    this.writeLog();
                }
                return flag;
            }
            this.comStack_.closeProgress();
            if (this.firstDisp_)
            {
                base.homeNoMsg();
            }
            return flag;
        }

        /// <summary>
        /// Loads SCTUnitListSetting once per connection by clearing SESSION_START_COM afterwards.
        /// Row 5 gets a label and a button, and that button is the index that rightButton_Click
        /// reacts to. This method always returns false.
        /// </summary>
        public override bool designDisplay()
        {
            this.db_ = (SCTDatabase)this.comStack_.db;
            this.firstDisp_ = (bool)this.session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_START_COM);
            if (this.firstDisp_)
            {
                SCTUnitListSetting instance = SCTUnitListSetting.GetInstance();
                instance.Load();
                this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_START_COM, false);
            }
            base.Title = this.rm_.GetString("10001");
            base.setTitle(0, this.rm_.GetString("20152"));
            base.setRightLabelCaption(0, this.rm_.GetString("10013"));
            base.setTitle(1, this.rm_.GetString("20031"));
            base.setTitle(2, this.rm_.GetString("20032"));
            base.setTitle(3, this.rm_.GetString("20033"));
            base.setTitle(4, this.rm_.GetString("10145"));
            base.createRows(5, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            base.setRightValue(5, this.rm_.GetString("20034"));
            // Only the fourth command button has a caption; cmdButton_Click acts on index 3, and
            // setData may disable that button.
            this.cmdButton_ = new string[] { "", "", "", this.rm_.GetString("10071") };
            return false;
        }

        public override void dispManual()
        {
            string filePath = base.getFilePath(SCTConstant.DEVICE_SCT);
            base.manualShow(filePath, SCTConstant.MANUAL_SUMMARY);
        }

        /// <summary>
        /// Index 3 stores displaySummary2 and nextSeparateSetting as the navigation target and
        /// returns 2; any other index returns 0.
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            int num = 0;
            if (index == 3)
            {
                this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displaySummary2);
                this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSeparateSetting);
                num = 2;
            }
            return num;
        }

        public override int btnHome_Click(int index)
        {
            return 0;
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

        /// <summary>
        /// Bits 4, 5 and 6 of status2[1] are the DP, PP and PT input-mode flags, and a single
        /// message covers all of them. Each flag either sends its clear command or advances one
        /// step, so the method accounts for three steps; the first failing command returns false.
        /// For example, 0x30 sets bits 4 and 5, so DP and PP are cleared and one step is advanced
        /// for PT.
        /// </summary>
        private bool clearInputMode(SCTCommunication com, ulong st)
        {
            string msg = this.rm_.GetString("20039");
            byte num2 = this.db_.status2[1];
            int num3 = (num2 & 0x10) >> 4;
            int num4 = (num2 & 0x20) >> 5;
            int num5 = (num2 & 0x40) >> 6;
            if (((num3 == 1) || (num4 == 1)) || (num5 == 1))
            {
                CommonCommand.InformationMessage(msg, "");
                this.log_.write_log(base.Title, msg + ", " + this.rm_.GetString("10232"));
            }
            if (num3 == 1)
            {
                if (!com.clr_dp_input_mode(1, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            if (num4 == 1)
            {
                if (!com.clr_pp_input_mode(1, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            if (num5 == 1)
            {
                if (!com.clr_pt_input_mode(1, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            return true;
        }

        /// <summary>
        /// Uses the same pattern as clearInputMode, but reads status2[2] and sends the three
        /// output-mode clear commands.
        /// </summary>
        private bool clearOutputMode(SCTCommunication com, ulong st)
        {
            string msg = this.rm_.GetString("20040");
            byte num2 = this.db_.status2[2];
            int num3 = (num2 & 0x10) >> 4;
            int num4 = (num2 & 0x20) >> 5;
            int num5 = (num2 & 0x40) >> 6;
            if (((num3 == 1) || (num4 == 1)) || (num5 == 1))
            {
                CommonCommand.InformationMessage(msg, "");
                this.log_.write_log(base.Title, msg + ", " + this.rm_.GetString("10232"));
            }
            if (num3 == 1)
            {
                if (!com.clr_output_mode(1, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            if (num4 == 1)
            {
                if (!com.clr_pp_output_mode(1, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            // Under saturated steam the PT output clear is not sent even when bit 6 is set, but
            // the step is still counted and the message above has already been shown.
            if ((num5 == 1) && (this.volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM))
            {
                if (!com.clr_pt_output_mode(1, out st))
                {
                    return false;
                }
            }
            else
            {
                this.comStack_.setProgressValue();
            }
            return true;
        }

        /// <summary>
        /// Restores the values saved by setSessionDispData without device access; each attribute
        /// must hold a boxed float, or the cast throws.
        /// </summary>
        private bool getSessionDispData()
        {
            this.output_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY1_OUTPUT);
            this.input_dp_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY1_DP_INPUT);
            this.input_pp_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY1_PP_INPUT);
            this.input_pt_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY1_PT_INPUT);
            return true;
        }

        public override int midButton_Click(int index)
        {
            return 0;
        }

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// The re-read button repeats only reCollectData's four value reads. On success rows 0 to 3
        /// are redrawn and logged and 3 is returned; otherwise 0 is returned.
        /// </summary>
        public override int rightButton_Click(int index)
        {
            int num = 0;
            bool flag = false;
            if (index == 5)
            {
                this.comStack_.showProgress(4);
                flag = this.reCollectData();
                this.comStack_.closeProgress();
            }
            if (flag)
            {
                this.setData_ReRead();
                this.writeLog_ReRead();
                num = 3;
            }
            return num;
        }

        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// When db_.sw_ver is below 0x77, the user is informed and the event logged, and the method
        /// returns false. Otherwise the progress total is 4, or 19 on a first display. The 19 steps
        /// are: 2 basic reads, 1 vol/mass status read, 1 second-status read, 1 calibration clear, 3
        /// input clears, 3 output clears, 1 second-status read after the clears, 3 unit reads and 4
        /// value reads. Each stage runs only while ok is true.
        /// </summary>
        private bool readData()
        {
            bool flag = false;
            ulong st = 0L;
            byte[] pUnit;
            int num2 = 4;
            if (this.firstDisp_)
            {
                num2 = 0x13;
            }
            if (this.db_.sw_ver < 0x77)
            {
                CommonCommand.InformationMessage(this.rm_.GetString("20041"), "");
                this.log_.write_log(base.Title, this.rm_.GetString("20041") + ", " + this.rm_.GetString("10232"));
            }
            else
            {
                SCTCommunication com = (SCTCommunication)this.comStack_;
                this.comStack_.showProgress(num2);
                bool ok = true;
                if (this.firstDisp_)
                {
                    // The basic PP and PT databases are read only in ANALOG_MODE; otherwise their
                    // two steps are advanced without a read.
                    if (this.db_.getDEMode() == SCTConstant.ANALOG_MODE)
                    {
                        ok = com.read_pp_basic_database(true, 1, out st, out pUnit) && com.read_pt_basic_database(true, 1, out st);
                    }
                    else
                    {
                        this.comStack_.setProgressValue();
                        this.comStack_.setProgressValue();
                    }
                    if (ok)
                    {
                        if (this.db_.sw_ver >= 0x78)
                        {
                            ok = com.read_volmass_status(true, 1, out st);
                        }
                        else
                        {
                            ok = com.read_volmass_status2(true, 1, out st);
                        }
                    }
                    if (ok)
                    {
                        // This is set before the mode clears, because clearOutputMode and
                        // reCollectData branch on it.
                        this.volValue_ = this.db_.getFomular();
                        if (this.db_.gs == 1)
                        {
                            ok = com.read_second_status(true, 1, out st);
                        }
                        else
                        {
                            this.comStack_.setProgressValue();
                        }
                    }
                    // Short-circuit order: calibration, then input, then output clears, then a
                    // fresh second-status read. The first false ends the chain and suppresses all
                    // later reads.
                    ok = ok && this.clearCalibMode(com, st) && this.clearInputMode(com, st) && this.clearOutputMode(com, st) && com.read_second_status(true, 1, out st);
                    if (ok)
                    {
                        // For each unit code whose readflg is already set, the read is skipped and
                        // one step is advanced instead.
                        if (!this.db_.dp_unit_readflg)
                        {
                            ok = com.read_dp_unit(true, 1, out st);
                        }
                        else
                        {
                            this.comStack_.setProgressValue();
                        }
                    }
                    if (ok)
                    {
                        if (!this.db_.pp_unit_readflg)
                        {
                            ok = com.read_pp_unit(true, 1, out st);
                        }
                        else
                        {
                            this.comStack_.setProgressValue();
                        }
                    }
                    if (ok)
                    {
                        if (!this.db_.pt_unit_readflg)
                        {
                            ok = com.read_pt_unit(true, 1, out st);
                        }
                        else
                        {
                            this.comStack_.setProgressValue();
                        }
                    }
                }
                if (ok && this.reCollectData())
                {
                    flag = true;
                }
            }
            this.comStack_.closeProgress();
            return flag;
        }

        /// <summary>
        /// Reads the output, DP input and PP input, stopping at the first failure, and then the PT
        /// input unless the formula is saturated steam. In that case one step is advanced and
        /// input_pt_ keeps its old value. The out parameters write straight into the fields, so a
        /// failure part-way leaves the earlier reads stored.
        /// </summary>
        private bool reCollectData()
        {
            bool flag = false;
            SCTCommunication communication = (SCTCommunication)this.comStack_;
            ulong st;
            if (communication.readOutput(1, out st, out this.output_) && communication.readInput(1, out st, out this.input_dp_) && communication.read_pp_input(true, 1, out st, out this.input_pp_))
            {
                if (this.volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
                {
                    if (!communication.read_pt_input(true, 1, out st, out this.input_pt_))
                    {
                        return flag;
                    }
                }
                else
                {
                    this.comStack_.setProgressValue();
                }
                flag = true;
            }
            return flag;
        }

        public override bool rePaint()
        {
            return false;
        }

        /// <summary>
        /// Unselected unit indexes are resolved first, because setData_ReRead formats with Unit_DP,
        /// Unit_PP and Unit_PT. Command button 3 stays enabled only when the device is both in
        /// DE_MODE and PV_TYPE_MULTI_PV.
        /// </summary>
        private void setData()
        {
            this.setUnit();
            this.setData_ReRead();
            base.setMidLabelCaption(4, this.db_.getConformity());
            if ((this.db_.getDEMode() != SCTConstant.DE_MODE) || (this.db_.getPVType() != SCTConstant.PV_TYPE_MULTI_PV))
            {
                base.setCmdBtnEnabled(3, false);
            }
        }

        private void setData_ReRead()
        {
            base.setMidLabelCaption(0, this.db_.getOutput(this.output_));
            base.setMidLabelCaption(1, this.db_.getInput_DP(this.db_.Unit_DP, this.input_dp_));
            base.setRightLabelCaption(1, this.db_.getUnitName_DP(this.db_.Unit_DP));
            base.setMidLabelCaption(2, this.db_.getInput_PP(this.db_.Unit_PP, this.input_pp_));
            base.setRightLabelCaption(2, this.db_.getUnitName_PP(this.db_.Unit_PP));
            // Under saturated steam, row 3 shows resource text 20123 with no unit, and all three
            // of its columns are disabled.
            if (this.volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                base.setMidLabelCaption(3, this.db_.getInput_PT(this.db_.Unit_PT, this.input_pt_));
                base.setRightLabelCaption(3, this.db_.getUnitName_PT(this.db_.Unit_PT));
            }
            else
            {
                base.setMidLabelCaption(3, this.rm_.GetString("20123"));
                base.setRightLabelCaption(3, "");
                base.setLeftEnabled(3, false);
                base.setMidEnabled(3, false);
                base.setRightEnabled(3, false);
            }

        }
        private void setSessionDispData()
        {
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY1_OUTPUT, this.output_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY1_DP_INPUT, this.input_dp_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY1_PP_INPUT, this.input_pp_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY1_PT_INPUT, this.input_pt_);
        }

        /// <summary>
        /// Any DP, PP or PT index still at UNSELECTION_INDEX is mapped from the device unit code
        /// and checked against combo list 0, 1 or 2 respectively. An unselected SV unit takes
        /// db_.getDefaultUnitSV, and indexes already chosen are kept.
        /// </summary>
        private void setUnit()
        {
            int index = 0;
            if (this.db_.Unit_DP == SCTConstant.UNSELECTION_INDEX)
            {
                index = this.db_.getCodeToIndex_DP();
                this.db_.Unit_DP = this.db_.chkComboIndex(0, index);
            }
            if (this.db_.Unit_PP == SCTConstant.UNSELECTION_INDEX)
            {
                index = this.db_.getCodeToIndex_PP();
                this.db_.Unit_PP = this.db_.chkComboIndex(1, index);
            }
            if (this.db_.Unit_PT == SCTConstant.UNSELECTION_INDEX)
            {
                index = this.db_.getCodeToIndex_PT();
                this.db_.Unit_PT = this.db_.chkComboIndex(2, index);
            }
            if (this.db_.Unit_SV == SCTConstant.UNSELECTION_INDEX)
            {
                this.db_.Unit_SV = this.db_.getDefaultUnitSV();
            }
        }

        public override void timerRenew()
        {
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Joins title, value and unit text for rows 0 to 3, plus title and value for row 4,
        /// separated by commas, and leaves out row 3 under saturated steam. It reads the captions
        /// back from the form, so it must follow setData.
        /// </summary>
        private void writeLog()
        {
            string data = "";
            string str2 = base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0);
            string str3 = ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightLabelCaption(1);
            string str4 = ", " + base.getTitle(2) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2);
            string str5 = ", " + base.getTitle(3) + " " + base.getMidLabelCaption(3) + " " + base.getRightLabelCaption(3);
            string str6 = ", " + base.getTitle(4) + " " + base.getMidLabelCaption(4);
            data = str2;
            data = data + str3;
            data = data + str4;
            if (this.volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                data = data + str5;
            }
            data = data + str6;
            this.log_.write_log(base.Title, data);
        }

        /// <summary>
        /// Same as writeLog, but without row 4, which a re-read does not refresh.
        /// </summary>
        private void writeLog_ReRead()
        {
            string data = "";
            string str2 = base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0);
            string str3 = ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightLabelCaption(1);
            string str4 = ", " + base.getTitle(2) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2);
            string str5 = ", " + base.getTitle(3) + " " + base.getMidLabelCaption(3) + " " + base.getRightLabelCaption(3);
            data = str2;
            data = data + str3;
            data = data + str4;
            if (this.volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                data = data + str5;
            }
            this.log_.write_log(base.Title, data);
        }
    }
}
