/*
 * Monitor screen that reads output, input and input angle from the device and shows them beside
 * range limits and the unit held in SLXDatabase. The six shown values live in dispData_, and that
 * array is stored in the session under SESSION_MONITOR1, so only the first display talks to the
 * device and later displays redraw from the session. The row 6 button toggles comFlg and the timer
 * settings; timerRenew then runs readData2, whose steps stop once abortFlg is set by the stop
 * button or a failed read. Outside a Japanese OS the unit is picked from a combo box.
 */
using System;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Selrinia.SLX.form
{
    public class SLXMonitor : SeparateSetting
    {
        /// <summary>
        /// Index layout: 0 output, 1 input, 2 lrv, 3 url, 4 span, 5 input angle. Slots 0, 1 and 5
        /// come from device reads in setSessionDispData; slots 2 to 4 come from the database in
        /// setSessionDispData2.
        /// </summary>
        private double[] dispData_;

        /// <summary>
        /// 通信中フラグ
        /// </summary>
        bool collectFlg = false;
        /// <summary>
        /// 通信中停止フラグ（最終）
        /// </summary>
        bool abortFlg = false;

        public SLXMonitor()
            : base()
        {
            dispData_ = new double[6];
        }

        override public bool show()
        {
            // Shows the session's current unit name in row 1 and refreshes the range values from
            // the database before redrawing rows 1 to 4; the output row is not redrawn here.
            Unit unit = new Unit();
            string s = "";
            var app = this.app_;
            var session = app.getSession();
            SLXDatabase db = (SLXDatabase)this.comStack_.db;
            unit = (Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);

            s = unit.selriniaName;
            base.setRecycleFlg(1, true);
            this.setRightValue(1, s);

            setSessionDispData2();

            DataSet2();

            return false;
        }

        #region
        /// <summary>
        /// Button 0 goes back and returns 1. Button 3 records in the session that this monitor
        /// leads to the separate setting screen, then returns 2. Any other index returns 0. These
        /// two slots match the captioned entries of cmdButton_ set in designDisplay.
        /// </summary>
        override public int cmdButton_Click(int index)
        {
            int ret = 0;
            switch (index)
            {
                case 0:
                    prevMenu();
                    ret = 1;
                    break;

                case 3:
                    var sess = app_.getSession();
                    sess.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMonitor2);
                    sess.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
                    ret = 2;//nextmenu;
                    break;
                default:
                    break;
            }

            return ret;
        }


        override public int midButton_Click(int index)
        {
            return 0;
        }

        override public int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// Only row 6, the communication button, acts, and it returns 3; other rows return 0. The
        /// first press clears abortFlg, shows the stop caption, sets comFlg and disables the
        /// command buttons and the unit combo. The next press sets abortFlg, so readData2 skips its
        /// remaining reads, and restores the caption and controls. TimerInterval and BtnKind are
        /// set on every press.
        /// </summary>
        override public int rightButton_Click(int index)
        {
            // 画面遷移時のリソースを読み込み
            var assem = this.GetType().Assembly;
            var rm = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assem);

            if (index == 6)
            {
                this.TimerInterval = 2000;
                this.BtnKind = 2; //通信ボタン.

                if (comFlg == false)
                {
                    abortFlg = false;
                    this.setRightValue(6, rm.GetString("10015"));
                    comFlg = true;
                    setCmdBtnEnabled(false);
                    setCmbEnabled(false);


                }
                else
                {
                    abortFlg = true;
                    comFlg = false;
                    this.setRightValue(6, rm.GetString("10014"));
                    setCmdBtnEnabled(true);
                    setCmbEnabled(true);
                }
                return 3;
            }
            return 0;
        }

        override public int rightCombobox_Change(int index)
        {
            // Row 1 is the unit combo. The chosen name is looked up, the Unit is stored as the
            // session's current unit and its list index goes into db.Unit, which DataSet2 passes
            // to the conversions. The range values are then reread, rows 1 to 4 redrawn and the
            // change logged.
            if (index == 1)
            {
                SLXDatabase db = (SLXDatabase)comStack_.db;
                
                var session = this.app_.getSession();

                string selectUnit = getRightlValue(1);
                Unit u = getSelectUnit(selectUnit);

                session.setAttribute(Constant.SESSION_CURRENT_UNIT, u);

                db.Unit = getSelectIndex(selectUnit);

                setSessionDispData2();

                DataSet2();
                WriteLog();
            }
            return 0;
        }
        #endregion

        #region privateメソッド

        private void DataSet()
        {
            // The output is shown as getOutput formats it only while that text parses back to a
            // value within -199.97 to 199.97. For example, if getOutput yields 250.5, the row
            // shows Constant.OVER_FLOW instead. DataSet2 then redraws the remaining rows.
            float input = Convert.ToSingle(dispData_[0]);

            SLXDatabase db = (SLXDatabase)comStack_.db;

            //受圧値(出力値)の　小数以下桁数は、可変
            string discriminate = db.getOutput(input).ToString();
            Double disc = Convert.ToDouble(discriminate);
            if ((-199.97 <= disc && 199.97 >= disc))
            {
                base.setMidLabelCaption(0, db.getOutput(input));
            }
            else
            {
                //判別ラベルを”ｵｰﾊﾞｰﾌﾛｰ”に変更
                base.setMidLabelCaption(0, Constant.OVER_FLOW);
            }

            DataSet2();

        }


        private void DataSet2()
        {
            // Values come from dispData_, so dispData_ must be filled first, as show and
            // rightCombobox_Change do through setSessionDispData2. The upper range is derived from
            // lrv and span, and each conversion also receives url and the unit index db.Unit. Rows
            // 2 and 3 take their unit caption from row 1 only when that value is non-empty.
            float input = Convert.ToSingle(this.dispData_[1]);
            float lrv = Convert.ToSingle(this.dispData_[2]);
            float url = Convert.ToSingle(this.dispData_[3]);
            float span = Convert.ToSingle(this.dispData_[4]);

            float inputAngle = Convert.ToSingle(this.dispData_[5]);

            String unitName = "";

            SLXDatabase db = (SLXDatabase)comStack_.db;

            base.setMidLabelCaption(1, (String)db.getInput(input, url, db.Unit));
            base.setMidLabelCaption(2, (String)db.getLRV(lrv, url, db.Unit));
            base.setMidLabelCaption(3, (String)db.getURV(lrv, span, url, db.Unit));

            base.setMidLabelCaption(4, (String)db.getInputAngle(inputAngle));


            //単位の取得
            unitName = getRightlValue(1);
            if (unitName != "")
            {
                base.setRightLabelCaption(2, unitName);
                base.setRightLabelCaption(3, unitName);
            }
        } 

        /// <summary>
        /// 定期通信
        /// </summary>
        /// <returns></returns>
        override public bool collectdata()
        {
            // The session flag SESSION_FIRST_DISP_MONITOR1 decides whether to talk to the device.
            // When it is true, readData runs; success clears the flag and logs, and failure
            // returns to the previous menu. When it is false, the stored values are redrawn
            // without communication, and that branch always returns true.
            bool collect_flg = false;
            var session = this.app_.getSession();
            bool firstdisp = (bool)session.getAttribute(SLXConstant.SESSION_FIRST_DISP_MONITOR1);
            if (firstdisp)
            {
                collect_flg = readData();
                if (collect_flg)
                {
                    session.setAttribute(SLXConstant.SESSION_FIRST_DISP_MONITOR1, false);
                    WriteLog();
                }
                else
                {
                    base.prevMenu();
                }
            }
            else
            {
                this.getSessionDispData();
                DataSet();
                collect_flg = true;
            }

            return collect_flg;
        }

        /// <summary>
        /// 画面構成
        /// </summary>
        override public bool designDisplay()
        {
            // The resource manager created here is stored under APPLICATION_DEVICE_RESMNG, where
            // SLXMemo reads it.
            var assem = this.GetType().Assembly;
            var rm = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assem);

            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, rm);

            SLXDatabase db = (SLXDatabase)comStack_.db;
            var session = this.app_.getSession();
            string defUnit = "";
            string selectedUnitName = "";
            Unit selectedUnit = new Unit();
            var arr = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            string[] array = new string[arr.Count];
            for (var i = 0; i < arr.Count; i++)
            {
                array[i] = ((Unit)arr[i]).selriniaName;
            }

            Unit unit = (Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);
            // With no named current unit, the database default name is looked up. getSelectUnit
            // returns an empty Unit when that name is not in the list, and getSelectIndex then
            // yields 0.
            if ((object)unit == null || unit.selriniaName == null || "".Equals(unit.selriniaName))
            {
                defUnit = db.getDefaultUnit();
                selectedUnit = getSelectUnit(defUnit);
            }
            else
            {
                selectedUnit = (Unit)unit;
            }
            selectedUnitName = selectedUnit.selriniaName;
            db.Unit = getSelectIndex(selectedUnitName);

            title_ = rm.GetString("10063");// "モニタ"

            base.setTitle(0, rm.GetString("10008")); //"受圧値";
            base.setRightLabelCaption(0, rm.GetString("10013")); //"　判別";

            // On a Japanese OS the unit is a fixed label; otherwise a combo box lists every unit's
            // selriniaName. getLocalUnit reads row 1 by the same language test.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                base.createRows(1, rm.GetString("10009"),  //"受信";
                    RowSetting.ColControl.DataType.label,
                    RowSetting.ColControl.DataType.label
                );
                base.setRightLabelCaption(1, selectedUnitName);
            }
            else
            {
                //中国語対応
                base.createRows(1, rm.GetString("10009"),  //"受信";
                    RowSetting.ColControl.DataType.label,
                    RowSetting.ColControl.DataType.combobox,
                    array
                );
                base.setRightValue(1, selectedUnitName);
            }
            base.setTitle(2, rm.GetString("10006")); //"レンジ下限";
            base.setRightLabelCaption(2, selectedUnitName);

            base.setTitle(3, rm.GetString("10010")); //"レンジ上限";
            base.setRightLabelCaption(3, selectedUnitName);

            base.setTitle(4, rm.GetString("10433")); //"受圧角";
            base.setRightLabelCaption(3, selectedUnitName);


            // Row 6 is the communication button. Its starting caption 10014 is the same text
            // restored when communication stops.
            base.createRows(6, "", RowSetting.ColControl.DataType.label,
                RowSetting.ColControl.DataType.button
            );
            base.setRightValue(6, rm.GetString("10014"));

            // Only slots 0 and 3 carry captions, matching the cases handled in cmdButton_Click;
            // setCmdBtnEnabled toggles all four.
            cmdButton_ = new string[4] { rm.GetString("10038"), "", "", rm.GetString("10071") };//戻る


            return false;
        }


        private void WriteLog()
        {
            // The session's log object is tagged with the database id before writing. The line
            // joins "title value unit" for rows 0 to 4 with commas. Row 1's unit comes from
            // getLocalUnit because it is a label or a combo depending on the OS language, and row
            // 4 has no unit.
            var session = this.app_.getSession();
            LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            log.Tag = this.comStack_.db.id;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0));
            sb.Append(" ").Append(getRightLabelCaption(0)).Append(", ");

            sb.Append(getTitle(1)).Append(" ").Append(getMidLabelCaption(1));
            sb.Append(" ").Append(getLocalUnit()).Append(", ");

            sb.Append(getTitle(2)).Append(" ").Append(getMidLabelCaption(2));
            sb.Append(" ").Append(getRightLabelCaption(2)).Append(", ");
            sb.Append(getTitle(3)).Append(" ").Append(getMidLabelCaption(3));
            sb.Append(" ").Append(getRightLabelCaption(3)).Append(", ");
            sb.Append(getTitle(4)).Append(" ").Append(getMidLabelCaption(4));


            log.write_log(Title, sb.ToString());
        }

        private void writeLog2()
        {
            // Same format as WriteLog but covers only rows 0, 1 and 4, the rows fed by the device
            // reads in readData2. Rows 2 and 3 come from the database.
            var session = this.app_.getSession();
            LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            log.Tag = this.comStack_.db.id;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(getTitle(0)).Append(" ").Append(getMidLabelCaption(0));
            sb.Append(" ").Append(getRightLabelCaption(0)).Append(", ");

            sb.Append(getTitle(1)).Append(" ").Append(getMidLabelCaption(1));
            sb.Append(" ").Append(getLocalUnit()).Append(", ");

            sb.Append(getTitle(4)).Append(" ").Append(getMidLabelCaption(4));


            log.write_log(Title, sb.ToString());
        }


        override public void dispManual()
        {
            String manualURL = getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_SLX);

            manualShow(manualURL, Selrinia.Comm.SFCabst.Constant.MANUAL_MONITOR);
        }

        /// <summary>
        /// ディレイタイマー実行時
        /// </summary>
        override public void timerRenew()
        {
            // On success the new values are logged. On failure or abort, abortFlg stays set and
            // comFlg is cleared, and the button returns to its start caption. readData2 has
            // already re-enabled the command buttons and the combo by then.
            bool collect_flg = readData2();
            if (collect_flg)
            {
                writeLog2();
            }
            else
            {
                var assem = this.GetType().Assembly;
                var rm = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), assem);
                abortFlg = true;
                comFlg = false;
                this.setRightValue(6, rm.GetString("10014"));
            }
        }


        // 選択したもの(単位)のインデックスを返す
        private int getSelectIndex(String slctName)
        {
            // Compares against selriniaSubname when the database type name is "AP", otherwise
            // against selriniaName, and returns the first match's index. A name not found yields
            // 0, the first unit.
            var ret = 0;
            String name = "";
            var arr = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            SLXDatabase db = (SLXDatabase)comStack_.db;

            for (var i = 0; i < arr.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    name = ((Unit)arr[i]).selriniaSubname;
                }
                else
                {
                    name = ((Unit)arr[i]).selriniaName;
                }

                if (name == slctName)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        private Unit getSelectUnit(String slctName)
        {
            // Uses the same matching rule as getSelectIndex but returns the Unit itself. When
            // nothing matches, it returns a new empty Unit.
            var ret = new Unit();
            String name = "";
            var arr = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            SLXDatabase db = (SLXDatabase)comStack_.db;

            for (var i = 0; i < arr.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    name = ((Unit)arr[i]).selriniaSubname;
                }
                else
                {
                    name = ((Unit)arr[i]).selriniaName;
                }

                if (name == slctName)
                {
                    ret = (Unit)arr[i];
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// データを取得します。
        /// </summary>
        /// <returns></returns>
        private bool readData()
        {
            // Reads output, then input, then angle, each only after the previous read succeeded,
            // so the three values are stored and shown only together. The progress display is
            // closed on both paths.
            bool ret = false;
            this.comStack_.showProgress(3);
            ulong val;
            float output;
            float input;
            double inputAngle;

            if (this.comStack_.readOutput(1, out val, out output))
            {
                if (this.comStack_.readInput(1, out val, out input))
                {
                    if(((SLXCommunication)this.comStack_).read_input_angle(false, 1, out inputAngle, out val))
                    {
                        setSessionDispData(input, output, inputAngle);
                        DataSet();
                        ret = true;
                    }
                }
            }

            this.comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// データを取得します。(定期通信時の処理)
        /// </summary>
        /// <returns></returns>
        private bool readData2()
        {
            // Before each of the three reads it checks that abortFlg is clear and that collectFlg
            // shows no read running, so pressing stop between reads skips the rest. The values are
            // stored and drawn only after all three succeed. Any failure or abort returns false
            // and re-enables the command buttons and the unit combo.
            bool ret = false;
            this.comStack_.showProgress(3, false);

            if (this.abortFlg == false && this.collectFlg == false)
            {
                this.collectFlg = true;
                ulong val;
               float  output;
                //読めたかどうかに関わらず一度は読みに行く
                if (!comStack_.readOutput(1, out val, out output))
                {
                    this.collectFlg = false;
                }
                else
                {
                    this.collectFlg = false;

                    if (this.abortFlg == false && this.collectFlg == false)
                    {
                        this.collectFlg = true;
                        float input;
                        //読めたかどうかに関わらず一度は読みに行く
                        if (!comStack_.readInput(1, out val, out input))
                        {
                            this.collectFlg = false;
                        }
                        else
                        {
                            this.collectFlg = false;

                            if (this.abortFlg == false && this.collectFlg == false)
                            {
                                this.collectFlg = true;
                                double inputAngle;
                                //読めたかどうかに関わらず一度は読みに行く
                                if (!((SLXCommunication)this.comStack_).read_input_angle(false, 1, out inputAngle, out val))
                                {
                                    this.collectFlg = false;
                                }
                                else
                                {
                                    this.collectFlg = false;

                                    setSessionDispData(input, output, inputAngle);
                                    DataSet();
                                    ret = true;
                                }
                            }
                        }
                    }
                }
            }

            this.comStack_.closeProgress();
            if (!ret)
            {
                this.setCmdBtnEnabled(true);
                this.setCmbEnabled(true);
            }

            return ret;
        }

        #endregion

        #region オーバライドしていない処理

        public override int btnHome_Click(int index)
        {
            // The home, setting, summary and view buttons return 0 without any check.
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

        private void setCmdBtnEnabled(bool flg)
        {
            // Covers all four command button slots, including the two without captions.
            for (int i = 0; i < 4; i++)
            {
                cmdBtnEnabled_[i] = flg;
            }
        }

        private void setCmbEnabled(bool flg)
        {
            // Changes row 1 only when the OS language equals PRM_LANG_US; for any other language
            // the combo is left as it is.
            if (Selrinia.Comm.SFCabst.Constant.PRM_LANG_US.Equals(Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage()))
            {
                base.setRightEnabled(1, flg);
            }
        }

        private string getLocalUnit()
        {
            string ret = "";

            // On a Japanese OS row 1's unit is a label caption; otherwise it is the combo's
            // selected value.
            if (Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP.Equals(Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage()))
            {
                ret = getRightLabelCaption(1);
            }
            else
            {
                ret = getRightlValue(1);
            }
            return ret;
        }

        private void getSessionDispData()
        {
            var session = this.app_.getSession();
            // Replaces the field with the session's array. setSessionDispData2 stores this same
            // array object, so afterwards the field and the session share one array.
            this.dispData_ = (double[])session.getAttribute(SLXConstant.SESSION_MONITOR1);
        }

        private void setSessionDispData(double input, double output, double angle)
        {
            // The parameters arrive as input, output, angle, but output goes to slot 0 and input
            // to slot 1, matching the index layout that DataSet and DataSet2 read.
            this.dispData_[0] = output;
            this.dispData_[1] = input;
            this.dispData_[5] = angle;
            setSessionDispData2();
        }
        private void setSessionDispData2()
        {
            SLXDatabase db = (SLXDatabase)this.comStack_.db;
            var session = this.app_.getSession();
            // Range values are converted from the database fields with FLP2Double. The array
            // reference is then stored in the session so collectdata can redraw without
            // communicating.
            this.dispData_[2] = db.lrv.FLP2Double();
            this.dispData_[3] = db.url.FLP2Double();
            this.dispData_[4] = db.span.FLP2Double();
            session.setAttribute(SLXConstant.SESSION_MONITOR1, this.dispData_);

        }
        #endregion
    }
}
