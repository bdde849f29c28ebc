/*
 * Drives a screen for viewing and changing a pressure device's range (LRV, URV, span and URL) in a
 * unit picked from a combo box, with output and input readings shown below. collectdata and
 * collectdata3 read from the device through comStack_ into the GTXDatabase, and DataSet/DataSet2
 * copy those values to the rows. They also fill the shared numeric copies Work1–Work3, the
 * URL-relative localLrv/localSpan and BeforeUnit. A unit change rescales the values through the
 * URL-relative form without touching the device. inputCheck and sendLrvSpan write LRV, span and
 * unit back. preCheck/changeCheck make back-type buttons ask before leaving when the screen
 * differs from the database.
 */
using System;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.GTX.form
{
    public class GTXRange : SeparateSetting
    {
        /// <summary>
        /// LRV and span relative to URL: the getLocal* methods multiply them by URL and the
        /// selected unit's multiplier to get display values, so a unit change only swaps the
        /// multiplier.
        /// </summary>
        private double localLrv = 0;
        private double localSpan = 0;
        /// <summary>
        /// Resource lookup for all prompt and log text, taken from the application attribute once
        /// at construction and reloaded by selectChangeSet.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;

        public GTXRange()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        //-- add set of output and in put
        protected float out_ = float.NaN;
        /// <summary>
        /// out_ and inp_ stay NaN until a read of output and input succeeds; DataSet2 and
        /// LocalDataSet2 test for NaN to leave rows 5 and 6 untouched before that.
        /// </summary>
        protected float inp_ = float.NaN;
        /// <summary>
        /// フォーム表示時
        /// </summary>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// コマンドボタン押下
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            // Indexes match the four command captions set in designDisplay; only index 0 returns
            // 1, after navigating back.
            switch (index)
            {
                case 0:
                    // preCheck returns 0 when nothing changed or the user confirmed, so leaving or
                    // re-reading goes ahead only then.
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        return 1;
                    }
                    break;
                case 1:
                    if (preCheck(1) == 0)
                    {
                        // Reads range, output, input and unit again, replacing any unsent edits on
                        // screen.
                        collectdata3();
                    }
                    break;
                case 2:
                    // Asks, then writes the edited LRV/span and unit to the device.
                    inputCheck();
                    break;
                case 3:
                    nonVol();
                    break;
            }
            return 0;
        }
        /// <summary>
        /// (中列)ボタン押下
        /// </summary>
        public override int midButton_Click(int index)
        {
            return 0;
        }
        
        /// <summary>
        /// (中列)コンボボックス変更
        /// </summary>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// (右列)ボタン押下
        /// </summary>
        public override int rightButton_Click(int index)
        {
            // Index 4 is the button row created in designDisplay; it refreshes only the
            // output/input readings and logs just those two rows.
            if (index == 4)
            {
                collectdata2();
                writeIOLog();
            }
            return 0;
        }

        /// <summary>
        /// (右列)コンボボックス変更
        /// </summary>
        public override int rightCombobox_Change(int index)
        {
            // Order matters: selectChangeSet converts Work1/Work2 using BeforeUnit, which still
            // holds the old unit here, and only then is BeforeUnit moved to the newly selected
            // unit.
            if (index == 0)
            {
                selectChangeSet();
                write_log();
                GTXDatabase db = (GTXDatabase)comStack_.db;
                BeforeUnit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, getRightlValue(0));
            }
            return 0;
        }

        /// <summary>
        /// HOMEボタン押下
        /// </summary>
        public override int btnHome_Click(int index)
        {
            switch (index)
            {
                case 0:
                    // 0 lets the caller proceed, 1 means the user declined to discard changes.
                    return this.preCheck(0);
                case 9:
                    // Result of checkBack is ignored; the button always reports 0.
                    this.checkBack();
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// SETTINGボタン押下
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// SUMMARYボタン押下
        /// </summary>
        /// 
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// VIEWボタン押下
        /// </summary>
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }
        
        /// <summary>
        /// 画面の設定
        /// </summary>
        private void DataSet()
        {
            //セッションから変数をセット
            GTXDatabase db = (GTXDatabase)comStack_.db;

            // The unit shown comes from the device's stored unit, not from the combo, so a reload
            // resets any unit choice not yet sent.
            string w = db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit);
            setRightValue(0, w);

            int meter_realunit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit);

            // Text values for the edit boxes and labels come from the database in that unit;
            // Work1–Work3 below hold the same values as numbers for span and conversion math.
            setMidValue(0, db.getLRV(meter_realunit));
            setMidValue(1, db.getURV(meter_realunit));

            setMidLabelCaption(2, db.getSPAN(meter_realunit));
            setMidLabelCaption(3, db.getURL(meter_realunit));

            // Records the unit that Work1–Work3 are expressed in, which calLRV and calSpan need on
            // the next unit change.
            this.BeforeUnit = meter_realunit;
            this.Work1 = db.getLRVDouble(meter_realunit);
            this.Work2 = db.getURVDouble(meter_realunit);
            this.Work3 = db.getURLDouble(meter_realunit);

            // Reset the URL-relative pair from the device's own LRV and span so a later unit
            // change starts from the read values.
            this.localLrv = db.lrv.FLP2Double();
            this.localSpan = db.span.FLP2Double();

            string unit = db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit);
            // An empty unit name leaves the unit labels as they were.
            if (unit != "")
            {
                setRightLabelCaption(1, unit);
                setRightLabelCaption(2, unit);
                setRightLabelCaption(3, unit);
            }
        }
        //-- add output and input
        private void DataSet2()
        {
            //セッションから変数をセット
            GTXDatabase db = (GTXDatabase)comStack_.db;

            // Skipped until out_ has been read; float.Equals treats NaN as equal to NaN, so this
            // test works where == would not.
            if (!out_.Equals(float.NaN))
            {
                int meter_realunit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit);

                string outval = db.getOutput(out_);
                double d = Convert.ToDouble(outval);
                // Readings within ±199.97 inclusive are shown as is; anything beyond, e.g. 200.0,
                // shows the overflow text instead.
                if (d >= -199.97 && d <= 199.97)
                {
                    setMidLabelCaption(5, outval);
                }
                else
                {
                    setMidLabelCaption(5, Constant.OVER_FLOW);
                }
                setMidLabelCaption(6, db.getInput(meter_realunit, inp_));
            }

            string unit = db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit);
            if (unit != "")
            {
                setRightLabelCaption(6, unit);
            }

            // Span is recalculated from Work1/Work2 each time so row 2 matches the current
            // LRV/URV.
            setMidLabelCaption(2, getSpan());
        }


        private string getSpan()
        {
            string span = Constant.OVER_FLOW;

            // Both edit boxes must hold numbers, otherwise the overflow text is returned; the span
            // itself comes from Work2 − Work1, e.g. 80 − 20 gives 60 formatted by
            // Convert2SFNString, not from the box text.
            if (Check.checkIsNumeric(getMidValue(0).Trim()) && Check.checkIsNumeric(getMidValue(1).Trim()))
            {
                FLP flp = new FLP();
                span = flp.Convert2SFNString(Work2 - Work1);
            }
            return span;
        }

        /// <summary>
        /// データのデータ収集
        /// </summary>
        public override bool collectdata()
        {
            bool ret = false;
            bool flgDamp = false;
            GTXDatabase db = (GTXDatabase)comStack_.db;

            // Bit 0 of db.gs decides whether the device status must be checked before showing the
            // screen; when clear the screen loads with no device read.
            int areaAdDac = (int)(db.gs & 1);
            if (areaAdDac == 1)
            {
                comStack_.showProgress(2);
                if (comStack_.readStatus(true, 1, out ulong timer) == true)
                {
                    // Bit 0x08 of status byte 1 triggers a question; Yes clears the output mode
                    // and continues, while No leaves ret false so the screen returns to the
                    // previous menu.
                    byte status = db.status[1];
                    int tempInt = (status & 0x08);
                    if (tempInt == 0x08)//2018/07/11 CC-Link対応
                    {
                        if (CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            log.write_log(this.Title, (rm.GetString("10319") + ", " + rm.GetString("10079")));
                            if (comStack_.clr_output_mode(1, out timer) == true)
                            {
                                flgDamp = true;
                                ret = true;
                            }
                        }
                        else
                        {
                            log.write_log(this.Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
                            // Declining or a failed status read both end in prevMenu below.
                            comStack_.setProgressValue();
                        }
                    }
                    else
                    {
                        comStack_.setProgressValue();
                        ret = true;
                    }
                }
            }
            else
            {
                ret = true;
            }

            // Progress is closed on every path before any logging or navigation.
            comStack_.closeProgress();
            if (flgDamp)
            {
                // The confirmation log line for the cleared output mode is written only after the
                // clear succeeded.
                log.write_log(this.Title, (rm.GetString("10227")));
            }
            if (ret == true)
            {
                DataSet();
                write_log();
            }
            else
            {
                prevMenu();
            }
            return ret;
        }

        /******************************Independent Method******************************/
        /// <summary>
        /// データのデータ収集(法規モード用)
        /// </summary>
        public bool collectdata3()
        {
            GTXCommunication comm = (GTXCommunication)comStack_;
            bool ret = false;
            comStack_.showProgress(4);
            float outv;
            float inpv;
            // Short-circuit order: LRV/span, then output, then input, then unit; the first failed
            // read stops the rest, and out_/inp_ keep their old values.
            if (comStack_.readLRVSpan(true, 1, out ulong timer) == true &&
                comStack_.readOutput(1, out timer, out outv) == true &&    //override io val
                comStack_.readInput(1, out timer, out inpv) == true &&
                comm.read_real_pressure_unit(true, 1, out timer) == true)
            {
                out_ = outv;
                inp_ = inpv;
                // DataSet must run first because DataSet2 computes the span row from the
                // Work1/Work2 values it sets.
                DataSet();
                DataSet2();

                ret = true;
            }
            comStack_.closeProgress();
            if (ret == true)
            {
                write_log();
            }
            return ret;
        }
        protected bool collectdata2()
        {
            bool ret = false;
            comStack_.showProgress(2);
            // Reads only output and input, so edited LRV/URV and unit on screen are kept while
            // rows 5, 6 and the span row refresh.
            if ( comStack_.readOutput(1, out ulong timer, out float outv) == true &&    //override io val
                 comStack_.readInput( 1, out timer, out float inpv) == true)
            {
                out_ = outv;
                inp_ = inpv;
                DataSet2();

                ret = true;
            }
            comStack_.closeProgress();
            return ret;
        }

        protected bool inputCheck()
        {
            //-- set lrv and span
            LogOut log = LogOut.GetInstance();

            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            bool ret = false;
            GTXDatabase db = (GTXDatabase)comStack_.db;
            double lrv;
            double span;
            // Values to send are built from Work1/Work2, which are in the unit now selected in the
            // combo, not from the edit box text.
            int selected = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, getRightlValue(0));

            lrv = db.getValue_LRV(selected, Work1);
            span = db.getValue_SPAN(selected, Work2, Work1);

            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                // Nothing is written when the first question is declined; after a successful send
                // a second question decides whether to re-read output and input.
                if (sendLrvSpan(lrv, span) == true)
                {
                    if (CommonCommand.QuestionMessage(rm.GetString("10337"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(this.Title, rm.GetString("10337") + ", " + rm.GetString("10079"));
                        collectdata2();
                    }
                    else
                    {
                        log.write_log(this.Title, rm.GetString("10337") + ", " + rm.GetString("10080"));
                    }
                    // The screen is logged after every successful send, whether or not the re-read
                    // was chosen.
                    write_log();
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
            // Returns true whether or not the user confirmed or the write succeeded.
            ret = true;
            return ret;
        }

        protected bool sendLrvSpan(double lrv, double span)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            GTXCommunication comm = (GTXCommunication)comStack_;
            bool ret = false;
            comStack_.showProgress(2);
            // Range is written before the unit code; if the range write fails the unit is not
            // sent, and the screen is redrawn from the database only when both succeed.
            if (comStack_.writeLRVSpan(1, lrv, span, out ulong timer) == true)
            {
                byte unit = db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, getRightlValue(0));
                if (comm.write_real_pressure_unit(1, unit, out timer) == true)
                {
                    DataSet();
                    ret = true;
                }
            }
            comStack_.closeProgress();
            return ret;
        }

        /// <summary>
        /// 画面構成
        ///   画面の情報を設定します。
        /// </summary>
        public override bool designDisplay()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            GTXDatabase db = (GTXDatabase)comStack_.db;

            string defunit = "";
            string[] unitList = db.getSessionComboList(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT);
            defunit = db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.meter_realunit);

            title_ = rm.GetString("10032");
            // Row 0 pairs the LRV box with the unit combo, row 1 the URV box with a unit label,
            // and row 4 holds the right-column button that rightButton_Click handles as index 4.
            createRows(0, rm.GetString("10006"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.combobox, unitList);
            createRows(1, rm.GetString("10010"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
            createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            setRightValue(0, defunit);
            this.BeforeUnit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, defunit);
            setRightLabelCaption(1, defunit);
            setTitle(2, rm.GetString("10033"));
            setRightLabelCaption(2, defunit);
            setTitle(3, rm.GetString("10034"));
            this.setRightLabelCaption(3, defunit);
            setRightValue(4, rm.GetString("10077"));
            this.setTitle(5, rm.GetString("10008"));
            this.setRightLabelCaption(5, rm.GetString("10013"));
            setTitle(6, rm.GetString("10009"));
            this.setRightLabelCaption(6, defunit);

            // Four captions, one for each index 0–3 handled in cmdButton_Click.
            cmdButton_ = new string[4] {
                rm.GetString("10038"),
                rm.GetString("10039"),
                rm.GetString("10040"),
                rm.GetString("10041")
            };

            return false;
        }

        /// <summary>
        /// Write LOG
        /// </summary>
        private void write_log()
        {
            LogOut log = LogOut.GetInstance();
            // Logs rows 0–3, 5 and 6 as title, value and unit; row 4 holds only the refresh
            // button.
            log.write_log(
                this.Title,
                getTitle(0)
                + " " + getMidValue(0) + " " + getRightlValue(0) + ", "
                + getTitle(1)
                + " " + getMidValue(1) + " " + getRightLabelCaption(1) + ", "
                + getTitle(2)
                + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", "
                + getTitle(3)
                + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) + ", "
                + getTitle(5)
                + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5) + ", "
                + getTitle(6)
                + " " + getMidLabelCaption(6) + " " + getRightLabelCaption(6)
                );
        }
        private void writeIOLog()
        {
            log.write_log(
                this.Title,
                getTitle(5)
                + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5) + ", "
                + getTitle(6)
                + " " + getMidLabelCaption(6) + " " + getRightLabelCaption(6)
                );
        }

        /// <summary>
        /// HELP表示要求時の処理
        /// </summary>
        public override void dispManual()
        {
            string path = this.getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_RANGE);
        }
        /// <summary>
        /// Timerによる関数の実行
        /// </summary> 
        public override void timerRenew()
        {
        }
        /// <summary>
        /// バックボタン押下時の確認
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = 0;
            // changeCheck returns 0 when the unit or either value differs from the database, and
            // only then is the user asked.
            if (this.changeCheck() == 0)    //変更有りの場合
            {
                return CheckMsg(msgNo);
            }
            return ret;
        }
        /// <summary>
        /// 確認メッセージ表示
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string str = "";
            // msgNo 0 is the back question and 1 the re-read question; any other number leaves the
            // text empty but still asks.
            switch (msgNo)
            {
                case 0:
                    str = rm.GetString("10165");    //back
                    break;
                case 1:
                    str = rm.GetString("10341");    //f1:Entrの値をコントローラー内部に設定します。よろしいですか？
                    break;
            }

            // Yes gives 0 (proceed) and No gives 1 (stay), each logged with the answer text.
            if (CommonCommand.QuestionMessage(str, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)    //ok no
            {
                log.write_log(title_, (str + ", " + rm.GetString("10079")));
                ret = 0;
            }
            else
            {
                ret = 1;
                log.write_log(title_, (str + ", " + rm.GetString("10080")));

            }
            return ret;
        }
        /// <summary>
        /// バックボタン押下時の確認(圧力単位)
        /// </summary>
        private int changeCheck()
        {
            int ret = 1;
            GTXDatabase db = (GTXDatabase)comStack_.db;

            // Compares the device's unit, LRV and URV, trimmed, with what the screen now shows;
            // any single difference counts as a change.
            int currentUnit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, (int)db.meter_realunit);
            int changeUnit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, getRightlValue(0));
            if (currentUnit != changeUnit)
            {
                ret = 0;
            }
            if (db.getLRV(currentUnit).Trim() != getMidValue(0).Trim())
            {
                ret = 0;
            }
            if (db.getURV(currentUnit).Trim() != getMidValue(1).Trim())
            {
                ret = 0;
            }
            return ret;
        }

        private bool checkBack()
        {
            bool ret = true;

            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            GTXDatabase db = (GTXDatabase)comStack_.db;

            byte[] status = db.status;
            // Uses the status bytes already in the database, as last read, without a new device
            // read.
            byte byte1 = status[1];

            int tempInt = (byte1 & 0x08);//2018/07/11 CC-Link対応
            if (tempInt == 0x08)//2018/07/11 CC-Link対応
            {
                if (CommonCommand.QuestionMessage(rm.GetString("10315"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)    //ok no
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
                    comStack_.showProgress(1);
                    // Progress opens with 1 step for the single clear command and is closed
                    // whether or not the clear succeeds.
                    if (comStack_.clr_output_mode(1, out ulong timer) == false)
                    {
                        ret = false;
                    }
                    comStack_.closeProgress();

                    if (ret == true)
                    {
                        log.write_log(this.Title, rm.GetString("10227"));
                    }
                }
                else
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10080"));
                    // Declining also returns true, so leaving goes ahead either way.
                    ret = true; // not match output mode and parameters, control is ok.
                }
            }
            return ret;
        }
        protected void selectChangeSet()
        {
            //セッションから変数をセット
            GTXDatabase db = (GTXDatabase)comStack_.db;

            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // Converts the old-unit Work values into the URL-relative form, then both redraw
            // methods render them in the new unit. Example: Work1 20, Work2 80, URL 100, old
            // multiplier 1 give localLrv 0.2 and localSpan 0.6.
            this.localLrv = this.calLRV(this.Work1);
            this.localSpan = this.calSpan(this.Work2, localLrv);
            this.LocalDataSet();
            this.LocalDataSet2();
        }

        private double calLRV(double lrv)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            double unitMulti = db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, BeforeUnit));
            // Divides by URL scaled to the old unit, so the result is a fraction of URL; a zero
            // URL gives an infinite or NaN result that then flows into the display.
            lrv = lrv / (db.url.FLP2Double() * unitMulti);
            return lrv;
        }

        private double calSpan(double urv, double wlrv)
        {
            double ret = 0.0;
            GTXDatabase db = (GTXDatabase)comStack_.db;
            double unitMulti = db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, BeforeUnit));
            double url = db.url.FLP2Double() * unitMulti;
            // URV as a fraction of URL minus the relative LRV, giving span relative to URL, e.g.
            // 80/100 − 0.2 = 0.6.
            ret = urv / url - wlrv;
            return ret;
        }

        private void LocalDataSet()
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            string rightvalue = getRightlValue(0);
            // The new unit is taken from the combo text rather than from BeforeUnit, which still
            // names the old unit at this point.
            int meter_realunit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, rightvalue);

            setMidValue(0, getLocalLRV(meter_realunit));
            setMidValue(1, getLocalURV(meter_realunit));

            setMidLabelCaption(2, getLocalSPAN(meter_realunit));
            setMidLabelCaption(3, getLocalURL(meter_realunit));

            // Work1–Work3 are overwritten with the new-unit values, so later conversions, span
            // display and writes all use the selected unit.
            this.Work1 = getLocalLRVDouble(meter_realunit);
            this.Work2 = getLocalURVDouble(meter_realunit);
            this.Work3 = getLocalURLDouble(meter_realunit);
            if (rightvalue != "")
            {
                setRightLabelCaption(1, (rightvalue));
                setRightLabelCaption(2, (rightvalue));
                setRightLabelCaption(3, (rightvalue));
            }
        }

        private void LocalDataSet2()
        {
            string rightvalue = getRightlValue(0);
            if (!out_.Equals(float.NaN))
            {
                GTXDatabase db = (GTXDatabase)comStack_.db;
                int meter_realunit = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, rightvalue);

                // Output is a unit-free value and is reformatted unchanged, while input is
                // rescaled to the new unit.
                setMidLabelCaption(5, getLocalOutput(out_));
                setMidLabelCaption(6, getLocalInput(meter_realunit, inp_));
            }
            if (rightvalue != "")
            {
                setRightLabelCaption(6, (rightvalue));
            }
        }
        //2019/09/13 unit change total set(Local Data Set)
        public string getLocalLRV(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // Scales the relative LRV back to an absolute value: with localLrv 0.2, URL 100 and a
            // new-unit multiplier of 10 this gives 200.
            double lrv = this.localLrv * db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (fv.Convert2SFNString(lrv));
        }
        public double getLocalLRVDouble(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            double lrv = this.localLrv * db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (lrv);
        }
        public string getLocalURV(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // URV is the relative LRV plus span, scaled the same way: (0.2 + 0.6) × 100 × 10 gives
            // 800.
            double urv = (localLrv + localSpan) * db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (fv.Convert2SFNString(urv));
        }
        public double getLocalURVDouble(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            double urv = (localLrv + localSpan) * db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (urv);
        }

        public string getLocalSPAN(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // Span alone scaled to the unit: 0.6 × 100 × 10 gives 600.
            double span = this.localSpan * db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (fv.Convert2SFNString(span));
        }
        public string getLocalURL(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // URL from the device times the unit multiplier; it is the same base every other
            // getLocal method scales by.
            double url = db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (fv.Convert2SFNString(url));
        }
        public double getLocalURLDouble(int unit)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            double url = db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            return (url);
        }

        public string getLocalOutput(float ot)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            string output = "";
            double y = Math.Pow(10, 2);//有効桁数2
            // Scales by 100 and rounds half away from zero to two decimals: 0.123456 gives
            // 12.3456, then 1234.56 + 0.5 floored is 1235, shown as "12.35".
            double iout = ot * 100;
            output = (iout > 0 ? (Math.Floor(iout * y + 0.5) / y) : (Math.Ceiling(iout * y - 0.5) / y)).ToString("F2");
            return (output);
        }
        public string getLocalInput(int unit, float inp)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // Input is treated as a fraction of URL: 0.5 with URL 100 and multiplier 1 gives 50.
            double inps = inp * db.url.FLP2Double() * db.getMultiplier(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, unit));
            FLP fv = new FLP();
            return (fv.Convert2SFNString(inps));
        }
    }
}
