/*
 * Shows a monitor screen for an SLX device with six rows of readings: an input angle, the sens_lo,
 * sens_sp and offset values held in the database object, and two temperatures shown in a
 * selectable unit. On first display, collectdata reads all the values through the communication
 * stack. It caches them in the session as a six-element array and clears a first-display flag, so
 * later displays restore the array instead of reading again. A button on row 6 starts and stops
 * timed monitoring, in which timerRenew rereads only the angle and both temperatures and refreshes
 * the screen. Changing the unit on row 4 stores the chosen index in the session and reformats both
 * temperature rows from the cached raw values.
 */
using System;
using System.Collections;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SLX.form 
{
    public class SLXMonitor2 : SeparateSetting 
    {
        private ResourceManager rm_ ;
        /// <summary>
        /// Taken from the communication stack in designDisplay; readData, setTempData and
        /// setSessionDispData read it, so designDisplay must have run before data is collected or
        /// shown.
        /// </summary>
        private SLXDatabase    db_ ;
        private SLXCommunication com_;

        private SessionContext session_ ; 
        private LogOut log_;

        /// <summary>
        /// Cached readings by row: 0 input angle, 1 sens_lo, 2 sens_sp, 3 offset, 4 and 5 the two
        /// raw temperatures; rows 4 and 5 stay raw so a unit change can reformat them without a new
        /// read.
        /// </summary>
        private double[] dispData_ ;
        /// <summary>
        /// True while show or the row 4 change handler is writing row 4, so that
        /// rightCombobox_Change ignores changes made during that time.
        /// </summary>
        private bool showFlg_ = false ;
        /// <summary>
        /// Set to true only for the duration of each read in readData2, and checked before the next
        /// read starts.
        /// </summary>
        private bool collectFlg = false ;
        /// <summary>
        /// Set when monitoring is stopped by the row 6 button or when a timer read fails; while it
        /// is set, readData2 skips every read.
        /// </summary>
        private bool abortFlg = false;

        public SLXMonitor2(): base() 
        {
            session_ = app_.getSession();
            rm_ = (ResourceManager)(app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG)) ;	
            log_ = LogOut.GetInstance();

            dispData_ = new double[6];
        }

        public override int cmdButton_Click(int index) 
        {
            // Only index 0, the one right navigation button given a caption in designDisplay,
            // leaves the screen.
            int ret = SLXConstant.FORM_NOMOVE;
            if (index == 0) 
            {
                // Records the monitor as the current display and the separate setting screen as
                // the next one, the same pair collectdata stores after a failed first read.
                session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.dispalyMonitor);
                session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
                ret = SLXConstant.FORM_NEXTFORM_CANCEL;
            }
            return ret;
        }
        public override int midButton_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }
        public override int midCombobox_Change(int index)
        {
            return SLXConstant.FORM_NOMOVE;
        }
        public override int btnHome_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnSetting_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnSummary_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override int btnView_Click(int index) 
        {
            return SLXConstant.FORM_NOMOVE;
        }

        public override bool collectdata()
        {
            bool ret = false;

            // The session must hold a bool under this key before this runs, because the unboxing
            // cast fails on null; true means the device has not yet been read for this screen.
            bool first = (bool)(session_.getAttribute(SLXConstant.SESSION_FIRST_DISP_MONITOR2));
            if (first == true)
            {
                // The flag is cleared only on success, so a failed first read is tried again the
                // next time collectdata is called.
                ret = readData();

                if (ret == true)
                {
                    setData();
                    writeLog();
                    session_.setAttribute(SLXConstant.SESSION_FIRST_DISP_MONITOR2,false);
                }
                else
                {
                    // On a failed read the same return-to-separate-setting pair as the index 0
                    // navigation button is stored, and false is returned.
                    session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.dispalyMonitor);
                    session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
                }
            }
            else
            {
                // Later displays restore the array saved by setSessionDispData and show it without
                // any communication, so no log entry is written.
                getSessionDispData();
                setData();
                ret = true;
            }
            return ret;
        }

        public override bool designDisplay() 
        {
            bool ret = false;
            db_ = (SLXDatabase)comStack_.db;

            this.Title = rm_.GetString("10063");

            //左側：表題列
            this.setTitle(0, rm_.GetString("10433")); 
            this.setTitle(1, rm_.GetString("10434")); 
            this.setTitle(2, rm_.GetString("10435")); 
            this.setTitle(3, rm_.GetString("10436")); 

            //温度切替
            int cur_temp_indx = getSessionCurrentTempIndex();
            ArrayList temp_arr = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
            string[] rc = new string[temp_arr.Count];
            for (int i = 0; i < temp_arr.Count; i++) 
            {
                // rc keeps the unit names in the order of the application's unit list, so a list
                // index and an rc index name the same unit.
                rc[i] = ((UnitTemp)temp_arr[i]).selriniaName;
            }

            //温度切替
            string curUnitName = rc[cur_temp_indx];
            // On a Japanese OS row 4 shows the unit as a fixed label; otherwise it is a combobox
            // of all unit names, which is what lets rightCombobox_Change be reached.
            if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                this.createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.label);
                this.setRightLabelCaption(4, curUnitName );
                this.setLeftLblFontSize(4, 7.75F);
            }
            else
            {
                this.createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox, rc);
                this.setRightValue(4, curUnitName);
            }
            this.setTitle(4, rm_.GetString("10437")); 
            this.setTitle(5, rm_.GetString("10438")); 
            this.setRightLabelCaption(5, curUnitName );

            //演算モード
            this.createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            // Row 6 is the start and stop button for timed monitoring; rightButton_Click swaps its
            // caption.
            this.setRightValue(6, rm_.GetString("10442")); 

            //右ナビボタンの名称
            this.cmdButton_ = new string[]
		    {
                rm_.GetString("10070"),
                "",
                "",
                ""
	        };
            ret = true ;
            return ret;
        }

        public override bool show() 
        {
            // Raising showFlg_ makes rightCombobox_Change ignore the row 4 value written by
            // setTempData.
            showFlg_ = true ;

            setTempData();

            if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                // The recycle flag on row 4 is set only for the US language, not for every
                // non-Japanese one.
                this.setRecycleFlg(4, true);
            }
            showFlg_ = false ;

            return false;
        }

        public override int rightButton_Click(int index) 
        {
            Assembly asm =this.GetType().Assembly ;
            ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(),asm) ;
            // Row 6 toggles monitoring; comFlg records whether it is running, and each press flips
            // it.
            if (index == 6) 
            {
                // A tick interval of 2000 and button kind 2 are set on every press, before the
                // toggle.
                this.TimerInterval = 2000;
                this.BtnKind = 2;
                if (!this.comFlg) 
                {
                    // Starting clears abortFlg so readData2 reads again, and disables the
                    // navigation buttons and the unit combobox while ticks arrive.
                    this.abortFlg = false;
                    this.setRightValue(6, rm.GetString("10015"));
                    this.comFlg = true;
                    this.setCmdBtnEnabled(false);
                    this.setCmbEnabled(false);
                }
                else 
                {
                    // Stopping sets abortFlg, which readData2 checks before each of its reads.
                    this.abortFlg = true;
                    this.comFlg = false;
                    this.setRightValue(6, rm.GetString("10442"));
                    this.setCmdBtnEnabled(true);
                    this.setCmbEnabled(true);
                }

                // Row 6 presses return 3 instead of the FORM_NOMOVE returned for other rows.
                return 3;
            }
            return SLXConstant.FORM_NOMOVE;
        }

        public override void timerRenew() 
        {
            bool ret ;

            // Each tick rereads the angle and both temperatures; sens_lo, sens_sp and offset are
            // taken again from db_ without a device read.
            ret = readData2();
            if (ret == true)
            {
                writeLog2();
            }
            else 
            {
                Assembly asm = this.GetType().Assembly;
                ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(), asm);

                // After a failed tick, monitoring is stopped the same way as by the button, but
                // row 6 gets a different caption; readData2 has already re-enabled the buttons and
                // the combobox.
                this.abortFlg = true;
                this.comFlg = false;
                this.setRightValue(6, rm.GetString("10014"));
            }

            return;
        }

        public override int rightCombobox_Change(int index)
        {
            if (index == 4)
            {
                // Skipped while show, or an earlier call of this handler, is writing row 4.
                if(!showFlg_)
                {
                    showFlg_ = true ;
                    //温度切替
                    string cur_val = this.getRightlValue(4);

                    ArrayList unit_arr = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
                    int cur_indx = 0 ;
                    // The loop has no break, so with duplicate names the last match wins; with no
                    // match the index stays 0.
                    for (int i = 0; i < unit_arr.Count; i++)
                    {
                        if(cur_val.Equals(((UnitTemp)unit_arr[i]).selriniaName))
                        {
                            cur_indx = i ;
                        }
                    }
                    // Stored as a string because getSessionCurrentTempIndex parses it back with
                    // Int32.Parse.
                    session_.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, cur_indx.ToString());

                    // Only the temperature rows are redrawn, from the raw values in dispData_, and
                    // then the full six-row log entry is written.
                    setTempData();
                    writeLog();
                }

                showFlg_ = false ;
            }

            return SLXConstant.FORM_NOMOVE;
        }

        public override void dispManual()
        {
            String path = this.getFilePath(Constant.DEVICE_SLX);
            this.manualShow(path, Constant.MANUAL_MONITOR);
        }

        private bool readData()
        {
            bool ret = false;
            com_ = (SLXCommunication)comStack_;

            double dAngle = Double.NaN;
            double dTq_temp = Double.NaN;
            double dAngle_sensor_temp = Double.NaN;

            // Six progress steps, one per read below; a read skipped because db_ already holds the
            // value advances the bar with setProgressValue, so the count still reaches six.
            com_.showProgress(6);				//進捗画面表示
            ulong command;

            // The reads are chained: a failure stops all later reads and ret stays false.
            if(com_.read_input_angle(false, SLXConstant.COMM_RETRY_COUNT, out dAngle, out command))					//入力軸角度の読込
            {
                bool readOk = true;
                // sens_lo, sens_sp and offset are read only while their flags in db_ are clear;
                // these calls give back no value here, and setSessionDispData later takes the
                // values from db_.
                if(!db_.sens_lo_readflg)
                {
                    readOk = com_.read_sens_lo(false, SLXConstant.COMM_RETRY_COUNT, out command);		//センサ実長の読込
                }
                else
                {
                    com_.setProgressValue();
                }
                if(readOk)
                {
                    if(!db_.sens_sp_readflg)
                    {
                        readOk = com_.read_sens_sp(false, SLXConstant.COMM_RETRY_COUNT, out command);		//センサ標準値の読込
                    }
                    else
                    {
                        com_.setProgressValue();
                    }
                }
                if(readOk)
                {
                    if(!db_.offset_readflg)
                    {
                        readOk = com_.read_offset(false, SLXConstant.COMM_RETRY_COUNT, out command);		//原点オフセットの読込
                    }
                    else
                    {
                        com_.setProgressValue();
                    }
                }

                // Both temperatures are read only when the earlier steps succeeded, and
                // short-circuit evaluation skips the second if the first fails.
                if(readOk &&
                    com_.read_tq_temp(false, SLXConstant.COMM_RETRY_COUNT, out dTq_temp, out command) &&
                    com_.read_angle_sensor_temp(false, SLXConstant.COMM_RETRY_COUNT, out dAngle_sensor_temp, out command))		//温度の読込
                {
                    ret = true;
                }
            }

            com_.closeProgress();											//進捗画面終了

            if (ret == true)
            {
                // Only a complete set of reads reaches the cache; on failure dispData_ and the
                // session keep their earlier contents.
                setSessionDispData(dAngle, dTq_temp, dAngle_sensor_temp);
            }

            return ret;
        }

        private bool readData2()
        {
            bool ret = false;
            com_ = (SLXCommunication)comStack_;

            double dAngle = Double.NaN;
            double dTq_temp = Double.NaN;
            double dAngle_sensor_temp = Double.NaN;

            com_.showProgress(3,false);						//進捗画面表示
            ulong command;

            // abortFlg is checked before each of the three reads, so a stop between reads skips
            // the rest and ret stays false.
            if (!abortFlg && !collectFlg)
            {
                collectFlg = true;
                //入力軸角度の読込
                bool readOk = com_.read_input_angle(false, SLXConstant.COMM_RETRY_COUNT, out dAngle, out command);
                collectFlg = false;

                if (readOk && !abortFlg && !collectFlg)
                {
                    collectFlg = true;
                    //温度の読込
                    readOk = com_.read_tq_temp(false, SLXConstant.COMM_RETRY_COUNT, out dTq_temp, out command);
                    collectFlg = false;
                    
                    if (readOk && !abortFlg && !collectFlg)
                    {
                        collectFlg = true;
                        //温度の読込
                        readOk = com_.read_angle_sensor_temp(false, SLXConstant.COMM_RETRY_COUNT, out dAngle_sensor_temp, out command);
                        collectFlg = false;

                        if (readOk)
                        {
                            // The angle and temperatures are new, the three middle slots are
                            // refilled from db_, and all rows are redrawn.
                            setSessionDispData(dAngle, dTq_temp, dAngle_sensor_temp);
                            setData();
                            ret = true;
                        }
                    }
                }
            }

            com_.closeProgress();											//進捗画面終了

            // Any failure or abort gives back the navigation buttons and the unit combobox that
            // the row 6 button disabled.
            if (!ret)
            {
                this.setCmdBtnEnabled(true);
                this.setCmbEnabled(true);
            }

            return ret;
        }

        private void setData()
        {
            FLP flp = new FLP();

            // Rows 0 to 3 are formatted by FLP.Convert2SFNString; rows 4 and 5 need the current
            // unit and are handled by setTempData.
            this.setMidLabelCaption(0 , flp.Convert2SFNString(dispData_[0]));
            this.setMidLabelCaption(1 , flp.Convert2SFNString(dispData_[1]));
            this.setMidLabelCaption(2 , flp.Convert2SFNString(dispData_[2]));
            this.setMidLabelCaption(3 , flp.Convert2SFNString(dispData_[3]));
            this.setTempData();
        }

        private void setTempData()
        {
            // The raw temperatures in slots 4 and 5 are converted afresh on every call, so
            // switching units back and forth does not compound conversions.
            double tempTqDblVal = dispData_[4];
            double tempAgDblVal = dispData_[5];

            // The index must lie within the application's unit list; it selects both the unit name
            // and the conversion passed to db_.getTemp.
            int curIndx = getSessionCurrentTempIndex();
            ArrayList temp_arr = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT) ;
            string curSelriniaName = ((UnitTemp)temp_arr[curIndx]).selriniaName;

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                this.setRightLabelCaption(4, curSelriniaName );
            }
            else 
            {
                this.setRightValue(4, curSelriniaName );
            }

            //左側：値

            this.setMidLabelCaption(4, db_.getTemp(curIndx,Convert.ToSingle(tempTqDblVal)));
            this.setMidLabelCaption(5, db_.getTemp(curIndx,Convert.ToSingle(tempAgDblVal)));
            this.setRightLabelCaption(5, curSelriniaName );
        }

        private int getSessionCurrentTempIndex() 
        {
            String indx = (string)session_.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
            int ret = 0 ;
            // Null or empty gives 0, and negative values are raised to 0: "2" gives 2 and "-1"
            // gives 0; a non-numeric string makes Int32.Parse throw.
            if (indx != null && !"".Equals(indx)) 
            {
                ret = Int32.Parse(indx);
                if (ret < 0) 
                {
                    ret = 0 ;
                }
            }
            return ret;
        }

        private void writeLog()
        {
            // Builds one line of title and value pairs for all six rows; row 4 adds the unit from
            // getLocalTempUnit, and row 5 adds the unit label on its right.
            LogOut log = LogOut.GetInstance();
            StringBuilder sb = new StringBuilder();
            sb.Append(this.getTitle(0)).Append(" ").Append(this.getMidLabelCaption(0)).Append(", ");
            sb.Append(this.getTitle(1)).Append(" ").Append(this.getMidLabelCaption(1)).Append(", ");
            sb.Append(this.getTitle(2)).Append(" ").Append(this.getMidLabelCaption(2)).Append(", ");
            sb.Append(this.getTitle(3)).Append(" ").Append(this.getMidLabelCaption(3)).Append(", ");
            sb.Append(this.getTitle(4)).Append(" ").Append(this.getMidLabelCaption(4));
            sb.Append(" ").Append(this.getLocalTempUnit()).Append(", ");
            sb.Append(this.getTitle(5)).Append(" ").Append(this.getMidLabelCaption(5));
            sb.Append(" ").Append(this.getRightLabelCaption(5));

            log.write_log(this.Title, sb.ToString());
        }

        private void writeLog2()
        {
            // Logs only rows 0, 4 and 5, the values that a timer tick rereads.
            LogOut log = LogOut.GetInstance();
            StringBuilder sb = new StringBuilder();
            sb.Append(this.getTitle(0)).Append(" ").Append(this.getMidLabelCaption(0)).Append(", ");
            sb.Append(this.getTitle(4)).Append(" ").Append(this.getMidLabelCaption(4));
            sb.Append(" ").Append(this.getLocalTempUnit()).Append(", ");
            sb.Append(this.getTitle(5)).Append(" ").Append(this.getMidLabelCaption(5));
            sb.Append(" ").Append(this.getRightLabelCaption(5));

            log.write_log(this.Title, sb.ToString());
        }

        private void setCmdBtnEnabled(bool flg)
        {
            for (int i = 0; i < SLXConstant.CMD_BUTTON_COUNT; i++)
            {
                cmdBtnEnabled_[i] = flg;
            }
        }

        private void setCmbEnabled(bool flg)
        {
            // Only the US language enables or disables the row 4 combobox here.
            if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                this.setRightEnabled(4, flg);
            }
        }

        private string getLocalTempUnit()
        {
            string ret = "";
            // Reads the unit from wherever designDisplay put it: the row 4 label on a Japanese OS,
            // the combobox value elsewhere.
            if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                ret = this.getRightLabelCaption(4) ;
            }
            else 
            {
                ret = this.getRightlValue(4) ;
            }

            return ret;
        }

        private void getSessionDispData()
        {
            // The session must hold an array under this key, since setData indexes the result
            // straight away.
            dispData_ = (double[])session_.getAttribute(SLXConstant.SESSION_MONITOR2);
        }

        private void setSessionDispData(double angle,double tq_temp, double angle_senser_temp)
        {
            dispData_[0] = angle;
            // Slots 1 to 3 come from db_ rather than from parameters, so they show whatever
            // readData last left there.
            dispData_[1] = db_.sens_lo.FLP2Double();
            dispData_[2] = db_.sens_sp.FLP2Double();
            dispData_[3] = db_.offset.FLP2Double();
            dispData_[4] = tq_temp;
            dispData_[5] = angle_senser_temp;

            // Caches the array so that collectdata can redisplay it without reading once the
            // first-display flag is cleared.
            session_.setAttribute(SLXConstant.SESSION_MONITOR2, dispData_);
        }
    }
}
