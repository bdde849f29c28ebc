/*
 * Shows the second SCT summary screen: the PV1 output, the PV2 and PV3 outputs, and the SV1 to SV3
 * values, each read only when db_ reports its output mode as OUTPUT_ON. On its first display
 * collectdata reads them through reRead and caches them in the session; later displays restore
 * them from there, and command button 1 re-reads on demand. SV1 and SV3 share the Unit_SV index,
 * which a combobox on row 3 or row 5 can change, depending on unitCtrlType_. Command button 0
 * returns to the first summary screen.
 */
namespace Selrinia.SCT.form
{
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using System;
    using System.Resources;
    using System.Timers;
    using System.Windows.Forms;

    public class SCTSummary2 : SeparateSetting
    {
        private SCTDatabase db_;
        private float elec_ = 0f;
        private SCTCommunication com_;
        private float output_ = 0f;
        private float output_pp_ = 0f;
        private float output_pt_ = 0f;
        private SessionContext session_;
        /// <summary>
        /// Set by show when a combobox row exists, and cleared by the next rightCombobox_Change,
        /// which then leaves Unit_SV unchanged.
        /// </summary>
        private bool showFlg_ = false;
        private ulong st_;
        private float val_ = 0f;
        private float comp_coef_ = 0f;
        /// <summary>
        /// 0 gives plain unit labels on rows 3 and 5, 1 puts the SV unit combobox on row 3, and 2
        /// puts it on row 5; show, setSVData and writeLog all branch on it.
        /// </summary>
        private int unitCtrlType_ = 0;
        private System.Resources.ResourceManager rm_;

        public SCTSummary2()
        {
            this.session_ = base.app_.getSession();
            // Relies on SCTSummary's constructor having stored the ResourceManager under
            // APPLICATION_DEVICE_RESMNG.
            this.rm_ = (System.Resources.ResourceManager)base.app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// Index 0 stores displaySummary1 and nextSummary as the navigation target and returns 2.
        /// Index 1 re-reads, redraws, re-caches and logs, then returns 0.
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            if (index == 0)
            {
                this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displaySummary1);
                this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
                return 2;
            }
            if (index == 1)
            {
                this.reRead();
                this.setData();
                this.setSessionDispData();
                this.writeLog();
            }
            return 0;
        }

        /// <summary>
        /// A failed first read does not fail the screen: it stores navigation back to the first
        /// summary and still returns true. SESSION_FIRST_DISP_SUMMARY2 is cleared only after a
        /// successful read, so a later display tries the device again. Restoring from the session
        /// always succeeds.
        /// </summary>
        public override bool collectdata()
        {
            bool flag = false;
            bool flag2 = (bool)this.session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FIRST_DISP_SUMMARY2);
            if (flag2)
            {
                flag = this.reRead();
                if (flag)
                {
                    this.setData();
                    this.setSessionDispData();
                    this.writeLog();
                    this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FIRST_DISP_SUMMARY2, false);
                }
                else
                {
                    this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displaySummary1);
                    this.session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextSummary);
                    flag = true;
                }
            }
            else
            {
                this.getSessionDispData();
                this.setData();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Type 0 is chosen when the OS language equals PRM_LANG_JP, or when both the SV1 and SV3
        /// output modes are 0. SV1 mode 0 on its own gives type 2, and any nonzero SV1 mode gives
        /// type 1. For example, SV1 mode 0 with SV3 mode 1 gives type 2, which puts the combobox on
        /// row 5.
        /// </summary>
        public override bool designDisplay()
        {
            bool flag = false;
            this.db_ = (SCTDatabase)this.comStack_.db;
            base.Title = this.rm_.GetString("10001");
            if (Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                this.unitCtrlType_ = 0;
            }
            else
            {
                int om1 = this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1);
                int om3 = this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3);
                if ((om1 == 0) && (om3 == 0))
                {
                    this.unitCtrlType_ = 0;
                }
                else if (om1 == 0)
                {
                    this.unitCtrlType_ = 2;
                }
                else
                {
                    this.unitCtrlType_ = 1;
                }
            }
            string[] sessionTempUnitList = this.db_.getSessionTempUnitList(SCTConstant.APPLICATION_UNITS_SV);
            // Only the row picked by unitCtrlType_ is rebuilt as a combobox filled from the
            // session SV unit list; type 0 rebuilds no row.
            if (this.unitCtrlType_ == 1)
            {
                base.createRows(3, "", SeparateSetting.RowSetting.ColControl.DataType.label, SeparateSetting.RowSetting.ColControl.DataType.combobox, sessionTempUnitList);
            }
            else if (this.unitCtrlType_ == 2)
            {
                base.createRows(5, "", SeparateSetting.RowSetting.ColControl.DataType.label, SeparateSetting.RowSetting.ColControl.DataType.combobox, sessionTempUnitList);
            }
            base.setTitle(0, this.rm_.GetString("20042"));
            base.setRightLabelCaption(0, this.rm_.GetString("10013"));
            base.setTitle(1, this.rm_.GetString("20043"));
            base.setTitle(2, this.rm_.GetString("20044"));
            base.setTitle(3, this.rm_.GetString("20045"));
            base.setTitle(4, this.rm_.GetString("20046"));
            base.setTitle(5, this.rm_.GetString("20047"));
            // Rows 2 (PV3) and 5 (SV3) are disabled under saturated steam, matching the reads that
            // reRead skips.
            if (this.db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                base.setLeftEnabled(2, false);
                base.setMidEnabled(2, false);
                base.setRightEnabled(2, false);
                base.setLeftEnabled(5, false);
                base.setMidEnabled(5, false);
                base.setRightEnabled(5, false);
            }

            // Only buttons 0 and 1 have captions, matching the two indexes that cmdButton_Click
            // handles.
            this.cmdButton_ = new string[] { this.rm_.GetString("10070"), this.rm_.GetString("10039"), "", "" };
            flag = true;
            return flag;
        }

        public override void dispManual()
        {
            string filePath = base.getFilePath(SCTConstant.DEVICE_SCT);
            base.manualShow(filePath, SCTConstant.MANUAL_SUMMARY);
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

        public override int midButton_Click(int index)
        {
            return 0;
        }

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// Runs six steps under a six-step progress bar: PV1, then PV2, PV3, SV1, SV2 and SV3. Each
        /// read happens only when its output mode is OUTPUT_ON, and for PV3 and SV3 only when the
        /// formula is not saturated steam; a skipped read advances one step. After a failed read
        /// the remaining steps neither read nor advance, and the bar is closed before the result is
        /// returned.
        /// </summary>
        private bool reRead()
        {
            bool flag = false;
            int fomular = this.db_.getFomular();
            this.com_ = (SCTCommunication)this.comStack_;
            this.com_.showProgress(6);
            flag = this.com_.readOutput(1, out this.st_, out this.output_);
            if (flag)
            {
                if (this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_ON)
                {
                    flag = this.com_.read_pp_output(true, 1, out this.st_, out this.output_pp_);
                }
                else
                {
                    this.com_.setProgressValue();
                }
            }
            if (flag)
            {
                if ((this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_ON) && (fomular != SCTConstant.FOMULAR_SATURATED_STEAM))
                {
                    flag = this.com_.read_pt_output(true, 1, out this.st_, out this.output_pt_);
                }
                else
                {
                    this.com_.setProgressValue();
                }
            }
            if (flag)
            {
                if (this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1) == SCTConstant.OUTPUT_ON)
                {
                    flag = this.com_.read_second_variable(1, out this.st_, out this.val_);
                }
                else
                {
                    this.com_.setProgressValue();
                }
            }
            if (flag)
            {
                if (this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV2) == SCTConstant.OUTPUT_ON)
                {
                    flag = this.com_.read_comp_coef(true, 1, out this.st_, out this.comp_coef_);
                }
                else
                {
                    this.com_.setProgressValue();
                }
            }
            if (flag)
            {
                if ((this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3) == SCTConstant.OUTPUT_ON) && (fomular != SCTConstant.FOMULAR_SATURATED_STEAM))
                {
                    flag = this.com_.read_elec_temp(true, 1, out this.st_, out this.elec_);
                }
                else
                {
                    this.com_.setProgressValue();
                }
            }
            this.com_.closeProgress();
            return flag;
        }

        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// When the guard is off, the selection becomes the shared Unit_SV and both SV rows are
        /// redrawn, because SV1 and SV3 use the same unit. While showFlg_ is set, the call only
        /// clears the flag. Every call writes the log.
        /// </summary>
        public override int rightCombobox_Change(int index)
        {
            if (!this.showFlg_)
            {
                this.db_.Unit_SV = base.getSelectIndex(index);
                this.setSVData(3, this.val_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1));
                this.setSVData(5, this.elec_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3));
            }
            this.showFlg_ = false;
            this.writeLog();
            return 0;
        }

        public override void timerRenew()
        {
        }

        /// <summary>
        /// Setting showFlg_ before rows 3 and 5 are redrawn keeps the next rightCombobox_Change
        /// from overwriting Unit_SV.
        /// </summary>
        public override bool show()
        {
            if (this.unitCtrlType_ == 1)
            {
                this.showFlg_ = true;
                base.setRecycleFlg(3, true);
            }
            else if (this.unitCtrlType_ == 2)
            {
                this.showFlg_ = true;
                base.setRecycleFlg(5, true);

            }
            this.setSVData(3, this.val_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1));
            this.setSVData(5, this.elec_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3));
            return false;
        }

        /// <summary>
        /// Restores the six values saved by setSessionDispData without device access; each
        /// attribute must hold a boxed float.
        /// </summary>
        private void getSessionDispData()
        {
            this.output_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY2_PV1);
            this.output_pp_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY2_PV2);
            this.output_pt_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY2_PV3);
            this.val_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY2_SV1);
            this.comp_coef_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY2_SV2);
            this.elec_ = (float)this.session_.getAttribute(SCTConstant.SESSION_SUMMARY2_SV3);
        }

        /// <summary>
        /// Row 4 shows the read_comp_coef value formatted by db_ when SV2 output is on, and "-"
        /// otherwise; the other rows go through setPVData and setSVData.
        /// </summary>
        private void setData()
        {
            string coef = "";
            base.setMidLabelCaption(0, this.db_.getOutput(this.output_));
            this.setPVData(1, this.output_pp_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2));
            this.setPVData(2, this.output_pt_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3));
            this.setSVData(3, this.val_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1));
            if (this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV2) == SCTConstant.OUTPUT_ON)
            {
                coef = this.db_.getCompCoef(this.comp_coef_);
            }
            else
            {
                coef = "-";
            }
            base.setMidLabelCaption(4, coef);
            this.setSVData(5, this.elec_, this.db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3));
        }

        /// <summary>
        /// When flag is OUTPUT_ON, the value is formatted by db_.getOutput, with resource text
        /// 10013 as the unit like row 0; otherwise the row shows resource text 20123 and an empty
        /// unit.
        /// </summary>
        private void setPVData(int no, float outValue, int flag)
        {
            string str = this.rm_.GetString("20123");
            string str2 = "";
            if (flag == SCTConstant.OUTPUT_ON)
            {
                str = this.db_.getOutput(outValue);
                str2 = this.rm_.GetString("10013");
            }
            base.setMidLabelCaption(no, str);
            base.setRightLabelCaption(no, str2);
        }

        /// <summary>
        /// Formats outValue with Unit_SV only when flag is OUTPUT_ON; otherwise the row shows
        /// resource text 20123 with an empty unit, and its right column is disabled. The unit text
        /// goes to the combobox through setRightValue only on the combobox row, which is row 3 for
        /// type 1 and row 5 for type 2, and to a label elsewhere. For example, type 2 with no equal
        /// to 3 sets a label.
        /// </summary>
        private void setSVData(int no, float outValue, int flag)
        {
            string str = "";
            string str2 = this.rm_.GetString("20123");
            bool flag2 = false;
            if (flag == SCTConstant.OUTPUT_ON)
            {
                str2 = this.db_.getSVTemp(this.db_.Unit_SV, outValue);
                str = this.db_.getUnitName_SV(this.db_.Unit_SV);
                flag2 = true;
            }
            base.setMidLabelCaption(no, str2);
            if (this.unitCtrlType_ == 0)
            {
                base.setRightLabelCaption(no, str);
            }
            else if (this.unitCtrlType_ == 1)
            {
                if (no == 3)
                {
                    base.setRightValue(no, str);
                }
                else
                {
                    base.setRightLabelCaption(no, str);
                }
            }
            else if (no == 5)
            {
                base.setRightValue(no, str);
            }
            else
            {
                base.setRightLabelCaption(no, str);
            }
            base.setRightEnabled(no, flag2);
        }

        /// <summary>
        /// Caches all six raw values so that later displays of this screen skip the device.
        /// </summary>
        private void setSessionDispData()
        {
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY2_PV1, this.output_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY2_PV2, this.output_pp_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY2_PV3, this.output_pt_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY2_SV1, this.val_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY2_SV2, this.comp_coef_);
            this.session_.setAttribute(SCTConstant.SESSION_SUMMARY2_SV3, this.elec_);
        }

        public override bool rePaint()
        {
            return false;
        }

        /// <summary>
        /// Row 3 or 5 takes its unit text from the combobox value on the combobox row and from the
        /// label otherwise, then title, value and unit are joined per row. Under saturated steam
        /// rows 2 and 5 are left out, and row 4 has no unit part.
        /// </summary>
        private void writeLog()
        {
            LogOut out2 = LogOut.GetInstance();
            string data = "";
            string str2 = "";
            string str3 = "";
            if (this.unitCtrlType_ == 1)
            {
                str2 = base.getRightlValue(3);
                str3 = base.getRightLabelCaption(5);
            }
            else if (this.unitCtrlType_ == 2)
            {
                str2 = base.getRightLabelCaption(3);
                str3 = base.getRightlValue(5);
            }
            else
            {
                str2 = base.getRightLabelCaption(3);
                str3 = base.getRightLabelCaption(5);
            }

            string str4 = base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0);
            string str5 = ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightLabelCaption(1);
            string str6 = ", " + base.getTitle(2) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2);
            string str7 = ", " + base.getTitle(3) + " " + base.getMidLabelCaption(3) + " " + str2;
            string str8 = ", " + base.getTitle(4) + " " + base.getMidLabelCaption(4);
            string str9 = ", " + base.getTitle(5) + " " + base.getMidLabelCaption(5) + " " + str3;

            if (this.db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                data = str4 + str5 + str6 + str7 + str8 + str9;
            }
            else
            {
                data = str4 + str5 + str7 + str8;
            }
            out2.write_log(base.Title, data);
        }
    }
}
