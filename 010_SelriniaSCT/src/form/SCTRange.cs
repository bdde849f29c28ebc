/*
 * Provides the range screen for a DP unit. It shows the lower and upper range values, the span and
 * the upper limit in a selectable unit, converts them when the unit changes, and reads them from
 * or writes them to the device. designDisplay must run first, because it takes the database from
 * the communication stack and builds every control the other methods index into. collectdata and
 * collectdata2 fill the controls from the database, and collectdata2 reads the device first;
 * selectChange rescales the shown values locally, and inputCheck sends them back. Navigation and
 * command buttons go through preCheck, which asks for confirmation only when the shown values
 * differ from the database.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SCT.form
{
	public class SCTRange : SCTRangeForm
	{
		private ResourceManager rm_;
        private LogOut log_;
        private SCTDatabase db_;
        /// <summary>
        /// Screen control holding the label, text box, pull-down and button lists; designDisplay
        /// fills the slots used here: labels 0-3, 5, 6 and 9-11, text boxes 0-1, pull-down 0 and
        /// buttons 0-3.
        /// </summary>
        private SCTForm.ScreenControl sc_;
        /// <summary>
        /// Unit index that work1 and work2 are currently expressed in; calLRV and calSpan look up
        /// its multiplier, so it must change only after a conversion.
        /// </summary>
        protected int beforeUnit = 0;
        /// <summary>
        /// Index into the DP unit list; it stays -1 until designDisplay sets it from db_.Unit_DP.
        /// </summary>
        private int curUnitIndex_ = -1;
        /// <summary>
        /// localLrv and localSpan hold the range apart from any unit; the getLocal methods multiply
        /// them by url and the unit coefficient to get displayed values.
        /// </summary>
        private double localLrv;
        private double localSpan;

		/// <summary>
		/// db_ is left unset here; designDisplay assigns it.
		/// </summary>
		public SCTRange()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            sc_ = GetInstance();
		}

        public override bool show()
        {
            return false;
        }

        public override int btnMenu_Click(int index)
        {
			return 0;
		}

        /// <summary>
        /// Index matches the command buttons built in designDisplay: 0 send, 1 refresh, 2 write, 3
        /// non-volatile write. Only a send that passes preCheck returns 2; every other path returns
        /// 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int r = 0;
            switch(index){
                case 0: // send data
                    if(preCheck(0) == 0){
                        r = 2;

                    }
                    break;
                case 1: //refresh data
                    if (preCheck(1) == 0)
                    {
                        collectdata2();
                    }
                    break;
                case 2: //write data
                    inputCheck();

                    break;
                case 3:// non vol write
                    nonVol();
                    break;
           }
            return r;
        }

        /// <summary>
        /// Only the unit pull-down (index 0) is handled. The conversion reads beforeUnit, so
        /// beforeUnit moves to the new index only after selectChangeSet and the log line; moving it
        /// earlier would scale with the new unit's multiplier instead of the old one.
        /// </summary>
        public override int selectChange(int index)
        {
            if (index == 0)
            {
                curUnitIndex_ = sc_.PullDownList[0].Listindex;
                selectChangeSet();
                write_log();
                beforeUnit = curUnitIndex_;
            }
            return 0;
        }

        /// <summary>
        /// Home, Setting, Summary and View all return 0 to go ahead and 1 when the user answers No
        /// to the confirmation in preCheck.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// Copies the database values for the current unit into the controls and the work fields,
        /// and resets localLrv, localSpan and beforeUnit, so later unit changes start from the
        /// database values.
        /// </summary>
        private void setData()
        {
            int unitInx = curUnitIndex_;

            sc_.TextBoxList[0].Value = db_.getLRV(unitInx);
            sc_.TextBoxList[1].Value = db_.getURV(unitInx);
            sc_.LabelList[5].Value = db_.getSPAN();
            sc_.LabelList[6].Value = db_.getURL();
            sc_.PullDownList[0].Listindex = unitInx;
            work1 = db_.getLRVDouble(unitInx);
            work2 = db_.getURVDouble(unitInx);
            work3 = db_.getURLDouble(unitInx);

            localLrv = db_.lrv.FLP2Double();
            localSpan = db_.span.FLP2Double();
            beforeUnit = unitInx;
            // The unit labels keep their previous text if the list item is empty.
            string list = sc_.PullDownList[0].ListItem[unitInx];
            if (list != "")
            {
                sc_.LabelList[9].Value = list;
                sc_.LabelList[10].Value = list;
                sc_.LabelList[11].Value = list;
            }

        }

        public override bool collectdata()
        {
            setData();
            write_log();

            return true;
        }

        /// <summary>
        /// Reads LRV and span, then the DP unit, from the device; the unit read is skipped if the
        /// first read fails. Only when both succeed is the unit index taken from the device code
        /// and the screen refilled. The progress dialog is closed on every path, and a log line is
        /// written only on success.
        /// </summary>
        public bool collectdata2()
        {
            bool isCommOk = false;
            SCTCommunication comDp = (SCTCommunication)this.comStack_;

            comStack_.showProgress(2);
            ulong addr;
            if (comStack_.readLRVSpan(true, 1, out addr))
            {
                if (comDp.read_dp_unit(true, 1, out addr))
                {
                    db_.Unit_DP = db_.getCodeToIndex_DP();
                    curUnitIndex_ = db_.Unit_DP;
                    setData();
                    isCommOk = true;
                }
            }
            comStack_.closeProgress();
            if (isCommOk)
            {
                write_log();
            }
			return isCommOk;
        }

        /// <summary>
        /// Converts the shown LRV (work1) and URV (work2) into the values to send, asks for
        /// confirmation, and writes them on Yes. The answer is logged either way, and the method
        /// returns true whatever the send's outcome.
        /// </summary>
        protected bool inputCheck()
        {
            bool ret = false;
            double lrv, span;
            int unitInx = curUnitIndex_;

            lrv = db_.getValue_LRV(unitInx, this.work1);
            span = db_.getValue_SPAN(unitInx, this.work2,this.work1);
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
                if (sendLrvSpan(lrv,span))
                {
                    write_log();
                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));

            }

            ret = true;
            return ret;
        }

		/// <summary>
		/// Writes LRV and span, then the unit code for curUnitIndex_; the unit write is skipped if
		/// the first write fails. Only if both succeed does the database unit index change and the
		/// screen reload, so on failure the controls keep the user's edits.
		/// </summary>
		protected bool sendLrvSpan(double lrv,double span)
		{
			bool isCommOk = false;
            SCTCommunication comDp = (SCTCommunication) this.comStack_;
			byte otherCodeDp = 0;
			comStack_.showProgress(2);
            ulong address;
            if (comStack_.writeLRVSpan(1, lrv, span, out address))
            {
                otherCodeDp = db_.getIndexToCode_DP(curUnitIndex_);
                if (comDp.write_dp_unit(1, otherCodeDp, out address))
                {
                    db_.Unit_DP = curUnitIndex_;
                    setData();
                    isCommOk = true;
                }
            }
            comStack_.closeProgress();
			return isCommOk;
		}

        /// <summary>
        /// Must run before any other member touches db_ or the control lists. Builds a single
        /// screen page and returns false.
        /// </summary>
        public override bool designDisplay()
        {
            db_ = (SCTDatabase)comStack_.db;
            string kakusu = "";
            ArrayList list = new ArrayList();
            int dpIndex = db_.Unit_DP;
            curUnitIndex_ = dpIndex;

            string[] listName = db_.getSessionPressUnitList(SCTConstant.APPLICATION_UNITS_DP);
            kakusu = db_.getUnitName_DP(dpIndex);
            title_ = rm_.GetString("10032");
            // Labels 0-3 are captions. Labels 5 and 6 hold span and URL, which setData fills.
            // Labels 9-11 show the unit name next to URV, span and URL.
            sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20020"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20021"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20158"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20159"), 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[5] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[6] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[9] = new SCTForm.ColControl(true, true, 1, kakusu, 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[10] = new SCTForm.ColControl(true, true, 1, kakusu, 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[11] = new SCTForm.ColControl(true, true, 1, kakusu, 0, null, false, "0", "", "", "", "", 0);

            // The pull-down starts at the database's unit and lists the session's DP unit names.
            sc_.PullDownList[0] = new SCTForm.ColControl(true, true, 0, "", dpIndex, listName, false, "0", "", "", "", "", 0);
            sc_.TextBoxList[0] = new SCTForm.ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20020"), "", "", "", 0);
            sc_.TextBoxList[1] = new SCTForm.ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20021"), "", "", "", 0);
            sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);

			list.Add(sc_);


			// Only one page exists, so page 0 is the screen control just built.
			alScreenObject = list;
			this.page = 0;			
			this.screenControl = (SCTForm.ScreenControl) this.alScreenObject[this.page];

			return false;
		}

        /// <summary>
        /// Logs one line of caption, value and unit for LRV, URV, span and URL, read from the
        /// controls, so it records what is displayed.
        /// </summary>
        private void write_log()
        {
			log_.write_log(this.Title , sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex]+ ", "
                + sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[9].Value + ", "
                + sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[10].Value + ", "
                + sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value + " " + sc_.LabelList[11].Value);

		}

        public override void dispManual()
        {
            string path = base.getFilePath(SCTConstant.DEVICE_SCT);
            base.manualShow(path, SCTConstant.MANUAL_RANGE);
		}

        /// <summary>
        /// Returns 0 to proceed. changeCheck returns 0 when the display differs from the database;
        /// then the user is asked, and a No gives 1. With no differences it returns 0 without
        /// asking.
        /// </summary>
        private int preCheck(int msgNo)
        {
             int ret = 0;

          
             if (this.changeCheck() == 0)
             {
                 ret = checkMsg(msgNo);

             }

             return ret;
        }

		/// <summary>
		/// msgNo 0 and 1 pick the question; the answer is logged together with the question text.
		/// </summary>
		private int checkMsg(int msgNo)
		{
            int ret = 0;

            string message = "";

            switch (msgNo)
            {
                case 0:
                    message = rm_.GetString("10165");
                    break;
                case 1:
                    message = rm_.GetString("10341");
                    break;
            }

            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, message + ", " + rm_.GetString("10079"));
                ret = 0;
            }
            else
            {
                ret = 1;
                log_.write_log(title_, message + ", " + rm_.GetString("10080"));
            }
  

				return ret;
	}

        /// <summary>
        /// 0 means changed and 1 means unchanged. Compares the text boxes with the database LRV and
        /// URV for curUnitIndex_, and the pull-down with db_.Unit_DP.
        /// </summary>
        private int changeCheck()
        {
            int ret = 0;
    
            if (!this.db_.getLRV(curUnitIndex_).Equals(sc_.TextBoxList[0].Value)
                || !this.db_.getURV(curUnitIndex_).Equals(sc_.TextBoxList[1].Value)
                || this.db_.Unit_DP != sc_.PullDownList[0].Listindex
                )
            {
                ret = 0;
            }
            else
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Converts work1 and work2, which are in beforeUnit, into localLrv and localSpan, then
        /// redisplays them in curUnitIndex_. Example: with url 100, a previous multiplier of 1,
        /// work1 10 and work2 50, localLrv is 0.1 and localSpan is 0.4; if the new unit's
        /// coefficient is 2, setLocalData shows LRV 20, URV 100, span 80 and URL 200.
        /// </summary>
        protected void selectChangeSet()
        {
            localLrv = calLRV(work1);
            localSpan = calSpan(work2, localLrv);
            setLocalData();
        }

        /// <summary>
        /// Divides by url times the previous unit's multiplier from the application unit list, so
        /// beforeUnit must still point at the unit work1 was shown in.
        /// </summary>
        private double calLRV(double lrv)
        {
            ArrayList pressUnit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);
            double beforeMultiplier = ((Unit)pressUnit[beforeUnit]).selriniaMultiplier;

            lrv = lrv / (db_.url.FLP2Double() * beforeMultiplier);
            return lrv;

        }

        /// <summary>
        /// Scales the URV the same way and subtracts the already converted LRV, which gives the
        /// span on the same base.
        /// </summary>
        private double calSpan(double urv, double wlrv)
        {
            double current = 0.0;

            ArrayList pressUnit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);
            double beforeMultiplier = ((Unit)pressUnit[beforeUnit]).selriniaMultiplier;
            double lrvWork = db_.url.FLP2Double() * beforeMultiplier;
            current = urv / lrvWork - wlrv;

            return current;
        }

        /// <summary>
        /// Also refreshes work1-3 in the new unit, so the next unit change converts from these
        /// values. The unit labels take the pull-down's Value.
        /// </summary>
        private void setLocalData()
        {
            int unitInx = curUnitIndex_;

            sc_.TextBoxList[0].Value = getLocalLRV(unitInx);
            sc_.TextBoxList[1].Value = getLocalURV(unitInx);
            sc_.LabelList[5].Value = getLocalSPAN(unitInx);
            sc_.LabelList[6].Value = getLocalURL(unitInx);
            work1 = getLocalLRVDouble(unitInx);
            work2 = getLocalURVDouble(unitInx);
            work3 = getLocalURLDouble(unitInx);

            string list = sc_.PullDownList[0].Value;

            if (list != "")
            {
                sc_.LabelList[9].Value = list;
                sc_.LabelList[10].Value = list;
                sc_.LabelList[11].Value = list;
            }
        }

        /// <summary>
        /// Every getLocal method uses one formula: the stored local value times url times the
        /// unit's coefficient. The string forms pass the result through FLP.Convert2SFNString for
        /// display.
        /// </summary>
        public string getLocalLRV(int unit)
        {
            double localLrvWork = this.localLrv * db_.url.FLP2Double() * db_.getCoefficient_DP(unit);
            FLP wkFlp = new FLP();
            return wkFlp.Convert2SFNString(localLrvWork);
        }

        public double getLocalLRVDouble(int unit)
        {
            double localLrvWork = this.localLrv * db_.url.FLP2Double() * db_.getCoefficient_DP(unit);
            FLP wkFlp = new FLP();
            return localLrvWork;
        }

        /// <summary>
        /// URV is rebuilt as LRV plus span before scaling.
        /// </summary>
        public string getLocalURV(int unit)
        {
            double localUrv = (this.localLrv + this.localSpan) * db_.url.FLP2Double() * db_.getCoefficient_DP(unit);
            FLP wkFlp = new FLP();
            return wkFlp.Convert2SFNString(localUrv);
        }

        public double getLocalURVDouble(int unit)
        {
            double localUrv = (this.localLrv + this.localSpan) * db_.url.FLP2Double() * db_.getCoefficient_DP(unit);
            FLP wkFlp = new FLP();
            return localUrv;
        }

        public string getLocalSPAN(int unit)
        {
            double localSpanWork = this.localSpan * db_.url.FLP2Double() * db_.getCoefficient_DP(unit);
            FLP wkFlp = new FLP();
            return wkFlp.Convert2SFNString(localSpanWork);
        }

        public string getLocalURL(int unit)
        {
            double localUrl = db_.url.FLP2Double() * db_.getCoefficient_DP(unit);

            FLP wkFlp = new FLP();
            return wkFlp.Convert2SFNString(localUrl);
        }

        public double getLocalURLDouble(int unit)
        {
            double localUrl = db_.url.FLP2Double() * db_.getCoefficient_DP(unit);

            return localUrl;
        }

        /// <summary>
        /// Sets the entry-pad limits for text box 0 (LRV) from Work3, and for text box 1 (URV) from
        /// Work1 and Work3, so the URV limits follow the current LRV. Other indices leave the
        /// limits unchanged.
        /// </summary>
        public override void setInputPadInfo(int index)
        {
            string LimitLow = "";
            string LimitHigh = "";
            switch (index)
            {
                case 0:
                    db_.checkInputLimit(db_.getLowerDP_LRV(this.Work3), db_.getUpperDP_LRV(this.Work3), out LimitLow, out LimitHigh);
                    sc_.TextBoxList[0].InputPadMin = LimitLow;
                    sc_.TextBoxList[0].InputPadMax = LimitHigh;
                    break;
                case 1:
                    db_.checkInputLimit(db_.getLowerDP_URV(this.Work1, this.Work3), db_.getUpperDP_URV(this.Work1, this.Work3), out LimitLow, out LimitHigh);
                    sc_.TextBoxList[1].InputPadMin = LimitLow;
                    sc_.TextBoxList[1].InputPadMax = LimitHigh;
                    break;
            }
        }
    }
}
