/*
 * Shows and edits a device's flow rate output settings on a single-page, two-column form with
 * three pull-downs: a flow type, a totalizer unit, and a rate unit whose time base follows the
 * selected text. designDisplay builds the labels, pull-downs and four command buttons, and it must
 * run first because it binds db_ and com_, which the other methods use. collectdata and setData
 * fill the pull-downs from the unit codes held in db_. Selection changes cascade from type to
 * totalizer unit to rate unit, and getData turns the selections back into byte unit codes for
 * writing. Pending-change checks compare those codes with db_ and ask the user before leaving or
 * reloading.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// STEAMcube[Flow Rate Output]
    /// </summary>
    public class STEAMcubeFlowRateOutput : STEAMcubeTwoColumnsForm
    {
        /// <summary>
        /// The numeric values double as indexes into spanString, so the order of these members and
        /// of that array must stay aligned.
        /// </summary>
        private enum spanType
        {
            secound = 0,
            minute = 1,
            hour = 2,
            day = 3
        };

        #region "Private Member Variables"
        /// <summary>ResourceManager object.</summary>
        private System.Resources.ResourceManager rm_;	
        /// <summary>LogOut object.</summary>
        private LogOut log_;
        /// <summary>SessionContext object.</summary>
        private SessionContext session_;
        /// <summary>ScreenControl object.</summary>
        private STEAMcubeForm.ScreenControl sc_;
        /// <summary>STEAMcubeDatabase object.</summary>
        private STEAMcubeDatabase db_;
        /// <summary>STEAMcubeCommunication object.</summary>     
        private STEAMcubeCommunication com_;
        /// <summary>Time base index.</summary> 
        private int span = (int)spanType.hour;                                       
        /// <summary>
        /// Holds the suffixes matched against the text after the slash in a rate unit; entry i
        /// belongs to spanType value i, so span 1 selects "min".
        /// </summary>
        private string[] spanString = new string[]{"s", "min", "h", "day"};
        #endregion

        #region Constructor
        /// <summary>Constructor</summary>
        public STEAMcubeFlowRateOutput()
        {
            // The resource manager comes from the application attributes and supplies every label,
            // button caption and message text on this form.
            rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            // sc_ is the screen control whose label, pull-down and button lists designDisplay
            // fills and every other method reads.
            sc_ = GetInstance();
        }
        #endregion

        #region "Public method"
        public override bool show()
        {
            return false;
        }

        #region designDisplay
        /// <summary>
        /// Display design processing.
        /// </summary>
        public override bool designDisplay()
        {
            bool blnRet = true;
            // db_ and com_ are both bound to the same communication stack, and collectdata, the
            // click handlers and the combo handlers dereference them, so this method has to run
            // before any of them.
            this.db_ = (STEAMcubeDatabase)this.comStack_.db;
            this.com_ = (STEAMcubeCommunication)this.comStack_;
            // title
            this.title_ = rm_.GetString("10424");                       // FwRateO Setup

            ArrayList arrLstLoop = new ArrayList();

            // label
            this.sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                rm_.GetString("10441"),
                                                                0, null, false, "0", "", "", "", "", 0);     // Type:
            this.sc_.LabelList[1] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                rm_.GetString("10442"),
                                                                0, null, false, "0", "", "", "", "", 0);     // Unit:
            this.sc_.LabelList[2] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                rm_.GetString("10443"),
                                                                0, null, false, "0", "", "", "", "", 0);     // Time Base:
            this.sc_.LabelList[3] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                rm_.GetString("10444"),
                                                                0, null, false, "0", "", "", "", "", 0);     // 1 Pulse:
            // setData later overwrites the Value of slot 10 with the pulse unit name, and writeLog
            // appends it as the last item of the log line.
            this.sc_.LabelList[10] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                rm_.GetString(""),
                                                                0, null, false, "0", "", "", "", "", 0);
            
            // pullDown
            string[] arrStrLoop = this.db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_FLOW);
            // The type list comes from the session combo list, while both unit pull-downs start
            // with no items and no selection and get their lists only once a type or a stored unit
            // is known.
            this.sc_.PullDownList[0] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                "",
                                                                STEAMcubeConstant.UNSELECTION_INDEX, arrStrLoop, false, "0", "", "", "", "", 0);
            this.sc_.PullDownList[1] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                "",
                                                                STEAMcubeConstant.UNSELECTION_INDEX, null, false, "0", "", "", "", "", 0);
            this.sc_.PullDownList[2] = new STEAMcubeForm.ColControl(true, true, 0,
                                                                "",
                                                                STEAMcubeConstant.UNSELECTION_INDEX, null, false, "0", "", "", "", "", 0);

            // command
            this.sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1,
                                                                rm_.GetString("10038"),
                                                                0, null, false, "0", "", "", "", "", 0);       // CurrentErr
            this.sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1,
                                                                rm_.GetString("10039"),
                                                                0, null, false, "0", "", "", "", "", 0);       // Write
            this.sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1,
                                                                rm_.GetString("10040"),
                                                                0, null, false, "0", "", "", "", "", 0);       // DispErr
            this.sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1,
                                                                rm_.GetString("10041"),
                                                                0, null, false, "0", "", "", "", "", 0);       // NonVol
            // add page 0
            arrLstLoop.Add(this.sc_);
            // Only one ScreenControl is added, so the form has a single page and 0 is its only
            // valid page index.
            this.alScreenObject = arrLstLoop;

            this.page = 0;
            this.screenControl = (STEAMcubeForm.ScreenControl)this.alScreenObject[this.page];
            return blnRet;
        }
        #endregion

        #region collectdata
        /// <summary>
        /// Data exchange processing.
        /// </summary>
        public override bool collectdata()
        {
            //get data form device and display 
            setData();
            // Logging comes after setData so the log line shows the values just placed on screen.
            writeLog();
            return (true);
        }
        #endregion

        #region btnMenu_Click
        /// <summary>
        /// Menu button click processing.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            // No confirmation is asked here, unlike the home, summary, setting and view buttons,
            // which run preCheck(0).
            int intRet = (int)STEAMcubeConstant.JUDGE.OK;
            return intRet;
        }
        #endregion

        #region btnCommand_Click
        /// <summary>
        /// Command button click processing.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            // intRet stays JUDGE.OK in every case except a case 0 that passes its check.
            int intRet = (int)STEAMcubeConstant.JUDGE.OK;
            bool blnRet = false;

            switch (index)
            {
                case 0:     // CurrentErr
                    // preCheck asks the user only when checkChange finds that the on-screen units
                    // differ from db_. If the user declines, intRet keeps JUDGE.OK rather than 2.
                    if (preCheck(0) == (int)STEAMcubeConstant.JUDGE.OK)
                    {
                        intRet = 2;
                    }
                    break;
                case 1:     // Write
                    // This case passes message 1 to preCheck, so a pending change raises a
                    // different question before the device is read.
                    if (preCheck(1) == (int)STEAMcubeConstant.JUDGE.OK)
                    {
                        //read data from device and display
                        blnRet = readData2();
                        // The screen is refilled and logged only when both device reads succeed;
                        // on failure setData and writeLog are skipped.
                        if (blnRet)
                        {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 2:     // DispErr
                    string strMsg = "";
                    // checkComb reports the first unselected pull-down in type, totalizer, rate
                    // order, and any nonzero result stops the write with a prompt naming that
                    // pull-down.
                    int ret = checkComb();
                    if(ret == 1)
                    {
                        InfoMsg(rm_.GetString("10634"));// Please select the Reading Unit
                    }
                    else if(ret == 2)
                    {
                        InfoMsg(rm_.GetString("10635"));// Please select the Totalizer Unit
                    }
                    else if(ret == 3)
                    {
                         InfoMsg(rm_.GetString("10636"));// Please select the Rate Unit
                    }
                    else
                    {
                        //10623 Unit change will result in reset of the totalizer, it will be necessary to read the raw data again, are you sure you want to write?
                        //10205 You sure sending data to sensor?
                        if(checkChange2())
                        {
                            // checkChange2 is true when the selected totalizer unit has a
                            // different multiplier from the stored one, or when either lookup
                            // fails; that picks the reset warning over the plain confirmation.
                            strMsg = rm_.GetString("10623");
                        }
                        else
                        {
                            strMsg = rm_.GetString("10205");
                        }
                        // Sending happens only after a Yes; a No is logged by CheckMsg and nothing
                        // is written.
                        if (CheckMsg(strMsg) == (int)STEAMcubeConstant.JUDGE.OK)
                        {
                            //get data form display and send to device
                            blnRet = sendData();
                            //10624 Data sending is complete
                            if (blnRet)
                            {
                                // The completion message is shown and logged only on a successful
                                // write; a failed write produces no message here.
                                CommonCommand.InformationMessage(rm_.GetString("10624"), "");
                                log_.write_log(base.Title, rm_.GetString("10624"));
                                writeLog();
                            }
                        }
                    }
                    break;
                case 3:     // NonVol
                    // Delegates to the base form without any pending-change check.
                    base.nonVol();
                    break;
                default:
                    break;
            }

            return intRet;
        }
        #endregion

        #region selectChange
        /// <summary>
        /// ComboBox select processing.
        /// </summary>
        public override int selectChange(int index)
        {
            int pos = index;
            // Each handler fills the next pull-down. A type change reloads the totalizer units and
            // chains into totalFlowUnitChange, which reloads the rate units and chains into
            // getTimeSpan.
            switch (pos)
            {
                case 0:     // flow type
                    {
                        flowTypeChange();
                        break;
                    }
                case 1:     // totalizer unit
                    {
                        totalFlowUnitChange();
                        break;
                    }
                case 2:     // flow unit
                    {
                        flowUnitChange();
                        break;
                    }
            }
            // Returns 0 for every index, including indexes with no case.
            return 0;
        }
        #endregion

        #region dispManual
        /// <summary>
        /// Manual button click processing.
        /// </summary>
        public override void dispManual()
        {
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(path, STEAMcubeConstant.MANUAL_FLOW_RATE_SETUP);
            return;
        }
        #endregion

        #region btnHome_Click
        /// <summary>
        /// Home button click processing.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            // Leaving asks for confirmation only if the unit selections differ from db_, and the
            // JUDGE result goes back to the caller unchanged.
            return preCheck(0);
        }

        #endregion

        #region btnSummary_Click
        /// <summary>
        /// Summary button click processing.
        /// </summary>
        public override int btnSummary_Click(int index)
        {
            // Uses the same pending-change confirmation as btnHome_Click.
            return preCheck(0);
        }
        #endregion

        #region btnSetting_Click
        /// <summary>
        /// Setting button click processing.
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            // Uses the same pending-change confirmation as btnHome_Click.
            return preCheck(0);
        }

        #endregion

        #region btnView_Click
        /// <summary>
        /// View button click processing.
        /// </summary>
        public override int btnView_Click(int index)
        {
            // Uses the same pending-change confirmation as btnHome_Click.
            return preCheck(0);
        }
        #endregion

        #region setInputPadInfo
        /// <summary>
        /// Input PAD setting and processing.
        /// </summary>
        public override void setInputPadInfo(int index)
        {
        }
        #endregion
        #endregion


        #region "Private method"
        #region flowTypeChange
        /// <summary>
        /// Flow Type ComboBox Changed.
        /// </summary>
        private void flowTypeChange()
        {
            // Nothing is reloaded while no type is selected.
            int typeIndex = this.sc_.PullDownList[0].Listindex;
            if (typeIndex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                return;
            }

            // The totalizer list depends on the type index, so it is rebuilt before a default unit
            // is chosen from it.
            string[] arrStrLoop = this.db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, typeIndex);
            this.sc_.PullDownList[1].ListItem = arrStrLoop;

            string sType = this.sc_.PullDownList[0].ListItem[this.sc_.PullDownList[0].Listindex];
            // Preselection works by comparing text: the type name and unit names are compared with
            // resource strings. A type matching neither branch, or a list without the expected
            // unit, gets no preselection here.
            if (this.rm_.GetString("10465").Equals(sType))
            {              //Mass:"
                for (int i = 0; i < this.sc_.PullDownList[1].ListItem.Length; i++)
                {
                    if (this.sc_.PullDownList[1].ListItem[i] == this.rm_.GetString("10461"))
                    {       //kg
                        this.sc_.PullDownList[1].Listindex = i;
                        break;
                    }
                }
            }
            else if (this.rm_.GetString("10466").Equals(sType))
            {         //Volume:"
                for (int i = 0; i < this.sc_.PullDownList[1].ListItem.Length; i++)
                {
                    if (this.sc_.PullDownList[1].ListItem[i] == this.rm_.GetString("10462"))
                    {       //m3
                        this.sc_.PullDownList[1].Listindex = i;
                        break;
                    }
                }
            }
            // Chaining here rebuilds the rate list for the newly chosen totalizer unit.
            totalFlowUnitChange();
        }
        #endregion

        #region totalFlowUnitChange
        /// <summary>
        /// Totalizer Unit ComboBox Changed.
        /// </summary>
        private void totalFlowUnitChange()
        {
            // Without a totalizer selection there is no unit text to build rate names from, so
            // nothing changes.
            if (this.sc_.PullDownList[1].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                return;
            }

            int nextIndex = this.sc_.PullDownList[1].Listindex;
            // For type index 0 the rate list key is shifted by two: type 0 with totalizer index 1
            // requests list 3, while type 1 with index 1 requests list 1. setData applies the same
            // shift.
            if (this.sc_.PullDownList[0].Listindex == 0)
            {
                nextIndex += 2;
            }
            string[] arrStrLoop = this.db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, nextIndex);
            this.sc_.PullDownList[2].ListItem = arrStrLoop;

            string sUnit = this.sc_.PullDownList[1].ListItem[this.sc_.PullDownList[1].Listindex];
            // The rate unit is looked up by text built from the totalizer unit, a slash and the
            // current time base suffix. This keeps the user's time base across a unit change; for
            // example "m3" with span minute searches for "m3/min".
            string sTmp = sUnit + "/" + spanString[span];
            bool bSet = false;
            for (int i = 0; i < this.sc_.PullDownList[2].ListItem.Length; i++)
            {
                if (this.sc_.PullDownList[2].ListItem[i] == sTmp)
                {
                    this.sc_.PullDownList[2].Listindex = i;
                    bSet = true;
                    break;
                }
            }
            // If that rate is not offered, the hour form is tried next. When neither is found,
            // this method does not change the rate pull-down's Listindex.
            if (!bSet)
            {
                sTmp = sUnit + "/" + spanString[(int)spanType.hour];
                for (int i = 0; i < this.sc_.PullDownList[2].ListItem.Length; i++)
                {
                    if (this.sc_.PullDownList[2].ListItem[i] == sTmp)
                    {    //xx/h
                        this.sc_.PullDownList[2].Listindex = i;
                        // default hour
                        break;
                    }
                }
            }
            // Re-reads span from whatever rate is now selected.
            getTimeSpan();
        }
        #endregion

        #region flowUnitChange
        /// <summary>
        /// Flow Unit ComboBox Changed.
        /// </summary>
        private void flowUnitChange()
        {
            // Only the time base needs updating, since a rate change does not alter the other
            // lists.
            getTimeSpan();
        }
        #endregion

        #region getTimeSpan
        /// <summary>
        /// Get time base_ Total.
        /// </summary>
        private void getTimeSpan()
        {
            // With no rate list or no rate selection, span keeps its last value.
            if (this.sc_.PullDownList[2].ListItem == null)
            {
                return;
            }
            if (this.sc_.PullDownList[2].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                return;
            }
            string sTmpFlow = this.sc_.PullDownList[2].ListItem[this.sc_.PullDownList[2].Listindex];
            // The suffix is everything after the first slash. In "m3/min" the slash is at 2, so
            // Substring(3, 6 - 2 - 1) gives "min" and span becomes minute. With no slash, or a
            // slash at position 0, the suffix stays empty.
            int index = sTmpFlow.IndexOf("/");
            string sTmpSpan = "";
            if (index > 0)
            {
                sTmpSpan = sTmpFlow.Substring(index + 1, sTmpFlow.Length - index - 1);
            }

            // A suffix matching no entry of spanString leaves span unchanged.
            if (sTmpSpan.Equals(spanString[(int)spanType.secound]))
            {
                this.span = (int)spanType.secound;
            }
            else if (sTmpSpan.Equals(spanString[(int)spanType.minute]))
            {
                this.span = (int)spanType.minute;
            }
            else if (sTmpSpan.Equals(spanString[(int)spanType.hour]))
            {
                this.span = (int)spanType.hour;
            }
            else if (sTmpSpan.Equals(spanString[(int)spanType.day]))
            {
                this.span = (int)spanType.day;
            }
        }
        #endregion

        #region readData2
        /// <summary>
        /// Read data and display.
        /// </summary>
        private bool readData2()
        {
            bool bnlRet = false;
            // The progress display wraps both reads and is closed whether they succeed or fail,
            // unless a call throws.
            comStack_.showProgress(2);
            ulong ret;
            // The pulse read runs only after the unit read succeeds, and the method reports
            // success only when both do; the out values are not used.
            if (com_.read_flow_units(false, 1, out ret))
            {
                if (com_.read_pulse_weight_width(false, 1, out ret))
                {
                    bnlRet = true;
                }
            }
            comStack_.closeProgress();
            return bnlRet;
        }
        #endregion

        #region sendData
        /// <summary>
        /// Send data.
        /// </summary>
        private bool sendData()
        {
            bool blnRet = true;

            com_.showProgress(1);

            byte flow_total_unit;
            byte flow_value_unit;
            // The unit codes come from the current pull-down selections, with the db_ values used
            // for any selection that is missing or not found.
            getData(out flow_total_unit, out flow_value_unit);

            ulong outdata;
            // A false return from the write makes the result false, but the progress display is
            // still closed below.
            if (!com_.write_flow_units(1, flow_total_unit, flow_value_unit, out outdata))
            {
                blnRet = false;
            }

            com_.closeProgress();
            return blnRet;
        }
        #endregion

        #region setData
        /// <summary>
        /// Display the data.
        /// </summary>
        private void setData()
        {
            // The stored totalizer code is resolved to its unit record, whose multiplier serves as
            // the type index. If no record is found, the type stays unselected.
            UnitInfo unit = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, db_.flow_total_unit);
            int typeIndex = STEAMcubeConstant.UNSELECTION_INDEX;
            if (unit != null)
            {
                typeIndex = (int)unit.multiplier;
            }
            // -------LabelList------start
            this.sc_.PullDownList[0].Listindex = typeIndex;
            // The totalizer list is loaded for that type, then the entry whose text equals the
            // stored totalizer unit name is selected; with no match the index is left as it was.
            string[] arrStrLoop = this.db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, typeIndex);
            this.sc_.PullDownList[1].ListItem = arrStrLoop;
            this.sc_.LabelList[10].Value = db_.getUnitName_Pulse();
            // -------LabelList------end
            // -------TextBoxList------start
            string sUnit = db_.getUnitName_FlowTotal();
            if (this.sc_.PullDownList[1].ListItem != null)
            {
                for (int i = 0; i < this.sc_.PullDownList[1].ListItem.Length; i++)
                {
                    if (this.sc_.PullDownList[1].ListItem[i] == sUnit)
                    {
                        this.sc_.PullDownList[1].Listindex = i;
                        break;
                    }
                }
            }
            int listIndex = this.sc_.PullDownList[1].Listindex;
            // Applies the same +2 shift for type 0 as totalFlowUnitChange, so both paths request
            // the same rate list.
            if (typeIndex == 0)
            {
                listIndex += 2;
            }
            string[] arrStrLoop2 = this.db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, listIndex);
            this.sc_.PullDownList[2].ListItem = arrStrLoop2;
            // The rate selection is matched against the stored rate unit name the same way.
            sUnit = db_.getUnitName_FlowValue();
            if (this.sc_.PullDownList[2].ListItem != null)
            {
                for (int i = 0; i < this.sc_.PullDownList[2].ListItem.Length; i++)
                {
                    if (this.sc_.PullDownList[2].ListItem[i] == sUnit)
                    {
                        this.sc_.PullDownList[2].Listindex = i;
                        break;
                    }
                }
            }
            // -------TextBoxList------end
            getTimeSpan();
        }
        #endregion

        #region getData
        /// <summary>
        /// Get the data.
        /// </summary>
        private void getData(out byte flow_total_unit, out byte flow_value_unit)
        {
            UnitInfo totalUnit = null;
            UnitInfo flowUnit = null;
            // Starting from the db_ codes means an unselected or out-of-range pull-down yields the
            // stored code, so checkChange sees no difference for it.
            flow_total_unit = db_.flow_total_unit;
            flow_value_unit = db_.flow_value_unit;
            if (this.sc_.PullDownList[1].ListItem != null
                && this.sc_.PullDownList[1].Listindex >= 0
                && this.sc_.PullDownList[1].Listindex < this.sc_.PullDownList[1].ListItem.Length)
            {
                string sUnit = this.sc_.PullDownList[1].ListItem[this.sc_.PullDownList[1].Listindex];
                // Units are looked up by their display text, not by list position.
                totalUnit = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, sUnit);
            }
            if (this.sc_.PullDownList[2].ListItem != null
                && this.sc_.PullDownList[2].Listindex >= 0
                && this.sc_.PullDownList[2].Listindex < this.sc_.PullDownList[2].ListItem.Length)
            {
                string sUnit = this.sc_.PullDownList[2].ListItem[this.sc_.PullDownList[2].Listindex];
                flowUnit = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, sUnit);
            }
            if (totalUnit != null)
            {
                // Convert.ToByte throws if the unit code is not a value from 0 to 255.
                flow_total_unit = Convert.ToByte(totalUnit.code);
            }
            if (flowUnit != null)
            {
                flow_value_unit = Convert.ToByte(flowUnit.code);
            }
        }
        #endregion

        #region writeLog
        /// <summary>
        /// Write log.
        /// </summary>
        private void writeLog()
        {
            // Writes through the log object stored in the session, tagged with the database id,
            // instead of through log_.
            SessionContext sesCon = app_.getSession();
            LogOut log = (LogOut)sesCon.getAttribute(Constant.SESSION_LOG_OBJECT);
            log.Tag = comStack_.db.id;
            StringBuilder sb = new StringBuilder();
            // Each item is a label, a space and a value followed by a comma, for type, totalizer
            // unit and rate unit. The line ends with the fourth label and the pulse unit name, and
            // an unselected pull-down contributes an empty value.
            sb.Append(this.sc_.LabelList[0].Value).Append(" ");
            if (this.sc_.PullDownList[0].ListItem != null && this.sc_.PullDownList[0].Listindex != STEAMcubeConstant.UNSELECTION_INDEX)
            {
                sb.Append(this.sc_.PullDownList[0].ListItem[this.sc_.PullDownList[0].Listindex]).Append(", ");
            }
            else
            {
                sb.Append("").Append(", ");
            }
            sb.Append(this.sc_.LabelList[1].Value).Append(" ");
            if (this.sc_.PullDownList[1].ListItem != null && this.sc_.PullDownList[1].Listindex != STEAMcubeConstant.UNSELECTION_INDEX)
            {
                sb.Append(this.sc_.PullDownList[1].ListItem[this.sc_.PullDownList[1].Listindex]).Append(", ");
            }
            else
            {
                sb.Append("").Append(", ");
            }
            sb.Append(this.sc_.LabelList[2].Value).Append(" ");
            if (this.sc_.PullDownList[2].ListItem != null && this.sc_.PullDownList[2].Listindex != STEAMcubeConstant.UNSELECTION_INDEX)
            {
                sb.Append(this.sc_.PullDownList[2].ListItem[this.sc_.PullDownList[2].Listindex]).Append(", ");  //BasePeriodTotal
            }
            else
            {
                sb.Append("").Append(", ");
            }
            sb.Append(this.sc_.LabelList[3].Value).Append(" ");
            sb.Append(this.sc_.LabelList[10].Value);  //Weight
            
            log.write_log(base.Title, sb.ToString());                                   
        }
        #endregion

        #region checkChange
        /// <summary>
        /// Check change.
        /// </summary>
        /// <returns></returns>
        private bool checkChange()
        {
            bool ret = false;
            byte flow_total_unit;
            byte flow_value_unit;
            getData(out flow_total_unit, out flow_value_unit);
            // A difference in either code counts as a pending change.
            if(db_.flow_total_unit != flow_total_unit)
            {
                ret = true;
            }
            if(db_.flow_value_unit != flow_value_unit)
            {
                ret = true;
            }
            return ret;
        }
        #endregion

        #region checkChange2
        /// <summary>
        /// Mass exists for Volume and vice versa
        /// </summary>
        /// <returns></returns>
        private bool checkChange2()
        {
            bool ret = false;
            byte flow_total_unit;
            byte flow_value_unit;
            getData(out flow_total_unit, out flow_value_unit);
            // Compares the multiplier groups of the stored and selected totalizer codes, not the
            // codes themselves: two different codes with the same multiplier give false.
            UnitInfo unitInfo1 = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, db_.flow_total_unit);
            UnitInfo unitInfo2 = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, flow_total_unit);
            if (unitInfo1 == null || unitInfo2 == null
                || unitInfo1.multiplier != unitInfo2.multiplier)
            {
                ret = true;
            }
            return ret;
        }
        #endregion

        #region checkComb
        /// <summary>
        /// Check combo box data.
        /// </summary>
        /// <returns></returns>
        private int checkComb()
        {
            // The checks run from rate to type and each one overwrites ret, so the earliest
            // unselected pull-down wins. With both type and totalizer unselected the result is 1,
            // and 0 means all three are selected.
            int ret = 0;
            if (this.sc_.PullDownList[2].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                ret = 3;
            }
            if (this.sc_.PullDownList[1].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                ret = 2;
            }
            if (this.sc_.PullDownList[0].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                ret = 1;
            }
            return ret;
        }
        #endregion

        #region preCheck
        /// <summary>
        /// Pre-check before data exchange.
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            int intRet = (int)STEAMcubeConstant.JUDGE.OK;
            bool blnRet = true;

            // The user is asked only when checkChange finds a pending change; otherwise the result
            // is OK without a prompt.
            blnRet = checkChange();

            if (blnRet)
            {
                intRet = CheckMsg(msgNo);
            }

            return intRet;
        }
        #endregion

        #region CheckMsg
        /// <summary>
        /// Show the check message.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private int CheckMsg(string msg)
        {
            int intRet = (int)STEAMcubeConstant.JUDGE.OK;

            // The second button is the default, and each answer is logged together with the
            // message and the Yes or No text.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) ==
                DialogResult.Yes)
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079")); //Yes
            }
            else
            {
                // Any DialogResult other than Yes counts as NG.
                intRet = (int)STEAMcubeConstant.JUDGE.NG;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));//No
            }
            return intRet;
        }
        #endregion

        #region CheckMsg
        /// <summary>
        /// Show the check message.
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            string msg = "";

            // An unknown msgNo leaves the text empty and still shows the question.
            switch (msgNo)
            {
                case 0:
                    msg = rm_.GetString("10165");     //Cancel the change of setting ?
                    break;
                case 1:
                    msg = rm_.GetString("10341");     //You sure returning factory configuration?
                    break;
                default:
                    break;
            }
            return CheckMsg(msg);
        }
        #endregion

        #region InfoMsg
        /// <summary>
        /// Show the Info message.
        /// </summary>
        private void InfoMsg(string msg)
        {
            CommonCommand.InformationMessage(msg, "");
            // Each information message shown is also written to log_ under the form title.
            log_.write_log(title_, msg);
        }
        #endregion
        #endregion

        #region "Overridable method"
        #region checkBack
        /// <summary>
        /// Check back processing.
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            // Going back is allowed without the pending-change check that the navigation buttons
            // run.
            return (int)STEAMcubeConstant.JUDGE.OK;
        }
        #endregion

        #region setDPInputMode
        /// <summary>
        /// DP setting processing.
        /// </summary>
        /// <returns></returns>
        public override bool setDPInputMode(double input)
        {
            // The input value is ignored and true is returned.
            return true;
        }
        #endregion

        #region setPPInputMode
        /// <summary>
        /// PP setting processing.
        /// </summary>
        /// <returns></returns>
        public override bool setPPInputMode(double input)
        {
            // The input value is ignored and true is returned.
            return true;
        }
        #endregion

        #region clearCalibMode
        /// <summary>
        /// Clear Calibration Mode flag
        /// </summary>
        public override int clearCalibMode()
        {
            // This form keeps no calibration state, so there is nothing to clear.
            return (int)STEAMcubeConstant.JUDGE.OK;
        }
        #endregion
        #endregion
    }
}
