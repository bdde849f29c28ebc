/*
 * Shows and edits an instrument range on a settings page, driven by the `ATTDatabase` held in
 * `comStack_.db`. It reads output and input values from the device into `out_`/`inp_` and fills
 * the page rows: rows 0 and 1 hold the editable LRV and URV with a unit combobox, rows 2 and 3
 * show SPAN and URL, and rows 5 and 6 show output and input. When the unit changes, values the
 * user has edited are converted through normalized local copies (`localLrv`, `localSpan`). Those
 * copies divide out URL times the unit coefficient after removing the unit revision, and are then
 * redisplayed in the new unit. Writing goes through `inputCheck`, which normalizes the typed
 * values with the previous unit (`BeforeUnit`) and sends LRV and span to the device.
 */
using System;
using System.Collections;
using System.Text;

using System.Windows.Forms;
using System.Threading;
using System.Resources;

using FLP = Selrinia.Comm.Datalink.SFNComm.FLP;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;



namespace Selrinia.ATT.form
{
    /// <summary>
    /// Page class whose button and combobox handlers are called by the `SeparateSetting` base; only
    /// command, right-side button and unit combobox events do real work here.
    /// </summary>
    public class ATTRange :SeparateSetting
    {
        /// <summary>
        /// Last output value read from the device; it stays NaN until a successful read, and
        /// `DataSet2`/`LocalDataSet2` skip rows 5 and 6 while it is NaN.
        /// </summary>
        protected float out_ = float.NaN;
        protected float inp_ = float.NaN;
        /// <summary>
        /// Set from the coefficient of the current unit in `designDisplay`.
        /// </summary>
        protected double range_ = 0;
        /// <summary>
        /// LRV and URV texts as last loaded from the device in the current unit; `changeCheck`
        /// compares the page against these to decide whether the user has pending edits.
        /// </summary>
        protected String chalrv ="";
        protected String chaurv ="";
        /// <summary>
        /// LRV and URV texts as last displayed; `changeCheckLrvLocal`/`changeCheckUrvLocal` compare
        /// against these to decide which field must be re-normalized on a unit change.
        /// </summary>
        protected String beforelrv = "";
        protected String beforeurv = "";
        /// <summary>
        /// Normalized LRV and span, in device form (value minus revision, divided by URL times
        /// coefficient), used to redisplay values in any unit without re-parsing rounded text.
        /// </summary>
        private double localLrv;
        private double localSpan;
        /// <summary>
        /// Unit names filled by `getUnitTempInfo`; they are used both as the row 0 combobox list
        /// and to map a unit name to the index stored in `db_.Unit`.
        /// </summary>
        private String[] unitTemp;
        private ResourceManager rm;
        private LogOut log;

        /// <summary>
        /// Takes the device resource manager from an application attribute and the shared log
        /// singleton; every message text on this page comes from `rm` by resource key.
        /// </summary>
        public ATTRange() : base()
        {
            this.rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
        }

        public override int midButton_Click(int index)
        {
            return 0;
        }

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        public override void timerRenew()
        {
        }

        /// <summary>
        /// Index 0 asks for confirmation through `PreCheck` before leaving when LRV/URV were
        /// edited; index 9 runs `checkBack`, whose result is not used here.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            switch (index)
            {
                case 0:
                    // データ表示
                    return PreCheck(0);

                case 9:
                    // 戻る
                    this.checkBack();
                    break;
            }
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            // データ表示
            return PreCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return PreCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return PreCheck(0);
        }

        /// <summary>
        /// Re-reads the unit list and current unit, stores the unit in the session and in
        /// `BeforeUnit`, relabels unit captions, then calls `selectChangeSet` so any edited values
        /// are reconverted to that unit.
        /// </summary>
        public override Boolean show()
        {
            UnitTemp unitTemp_ = new UnitTemp();
            SessionContext session = app_.getSession();
            ATTDatabase db_ = (ATTDatabase)comStack_.db;

            // 単位温度情報取得
            db_.getUnitTempInfo(out unitTemp,out unitTemp_);
            // The selected unit index is derived from the unit name's position in `unitTemp`;
            // `BeforeUnit` is taken from it right after, so both start equal.
            db_.Unit = db_.getSelectIndex(unitTemp_.selriniaName, unitTemp);
            
            // Session保存
            session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_CURRENT_UNIT_TEMP, unitTemp_);
            // 単位温度保存
            this.BeforeUnit = db_.Unit;

            // チェック用（LRV）
            setListItem(0, this.unitTemp);
            setRecycleFlg(0, true);
            setMidRecycleFlg(0, true);
            setRightValue(0, unitTemp_.selriniaName);

            // チェック用（URV）
            setRightLabelCaption(1, unitTemp_.selriniaName);
            setMidRecycleFlg(1, true);

            // 出力値
            setRightLabelCaption(2, unitTemp_.selriniaName);

            // 入力値
            setRightLabelCaption(3, unitTemp_.selriniaName);

            // 入力値(上限側)
            setRightLabelCaption(6, unitTemp_.selriniaName);

            // Runs after `BeforeUnit` is set, so edited fields are normalized with the current
            // unit rather than a stale one.
            this.selectChangeSet();


            return false;
        }

        /// <summary>
        /// Returns 1 only when the first button navigates away; every other path returns 0, and a
        /// successful read or write clears both input flags.
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            Boolean flg = false;
            switch (index)
            {
                // Leaves the page only when there are no pending edits or the user confirms
                // discarding them.
                case 0: // 前に戻る
                    if (this.PreCheck(0) == 0)
                    {
                        //センサ設定へ
                        prevMenu();
                        return 1;
                    }
                    break;
                case 1: // 読み込み
                    // Reading overwrites the edit fields, so `PreCheck(1)` asks first when they
                    // differ from the loaded values.
                    if (this.PreCheck(1) == 0)
                    {
                        flg = this.collectdata3();
                    }
                    break;
                case 2: // 入力
                    flg = inputCheck(); // 入力		
                    break;
                case 3: // 不揮発メモリ保存
                    this.nonVol();
                    break;
            }
            // After a read or write, the page matches the device, so the flags that force
            // re-normalization in `changeCheckLrvLocal`/`changeCheckUrvLocal` are reset.
            if (flg == true)
            {
                this.InputMidTxt1Flg = false;
                this.InputMidTxt2Flg = false;
            }

            return 0;
        }

        /// <summary>
        /// Index 4 is the I/O check button created on row 4; it re-reads output and input only,
        /// leaving the LRV/URV fields untouched, and logs rows 5 and 6.
        /// </summary>
        public override int rightButton_Click(int index)
        {
            if (index == 4)
            {
                this.collectdata2();
                writeIOLog();
            }

            return 0;
        }

        /// <summary>
        /// Handles a unit change on row 0: the new unit goes to the session and `db_.Unit` while
        /// `BeforeUnit` still holds the old one, so conversions of edited text use the old unit's
        /// coefficient and revision.
        /// </summary>
        public override int rightCombobox_Change(int index)
        {
            if (index == 0)
            {
                ATTDatabase db_ = (ATTDatabase)comStack_.db;
                SessionContext session = app_.getSession();
                // 単位温度を取得
                String selriniaName_ = getRightlValue(0);
                UnitTemp unitTemp_ = db_.getSelectUnit(selriniaName_);
                // Session保存
                session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_CURRENT_UNIT_TEMP, unitTemp_);
                db_.Unit = db_.getSelectIndex(selriniaName_, unitTemp);
                // `changeCheck` returns 0 when the user has edited LRV or URV; those edits are
                // reconverted through the local normalized values, otherwise the device values are
                // simply reformatted in the new unit.
                if (changeCheck() == 0)
                {
                    this.selectChangeSet();
                }
                else
                {
                    this.DataSet();
                    this.DataSet2();
                }
                // 変更時ログ出力
                write_log();
                // Updated last, so every conversion above used the previous unit; moving this
                // earlier would normalize typed values with the wrong coefficient.
                this.BeforeUnit = db_.Unit;
            }

            return 0;
        }

        public override void dispManual()
        {
            string manpath_ = getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_ATT);

            manualShow(manpath_, Selrinia.Comm.SFCabst.Constant.MANUAL_RANGE);
        }

        /// <summary>
        /// Builds the page layout and captions from resources and loads the unit list and current
        /// unit in the same way as `show`; rows 2, 3, 5 and 6 are configured through titles and
        /// captions only.
        /// </summary>
        public override Boolean designDisplay()
        {
            UnitTemp unitTemp_ = new UnitTemp();
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            // 単位温度情報取得
            SessionContext session = app_.getSession();
            db_.getUnitTempInfo(out unitTemp,out unitTemp_);
            db_.Unit = db_.getSelectIndex(unitTemp_.selriniaName, unitTemp);
            session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_CURRENT_UNIT_TEMP, unitTemp_);
            this.BeforeUnit = db_.Unit;

            // Holds the multiplier of the current unit, taken once at layout time.
            this.range_ = unitTemp_.selriniaCoefficient;

            title_ = rm.GetString("10032"); //"計器範囲"

            // Row 0 pairs a numeric field with the unit combobox, and row 1 pairs a numeric field
            // with a unit label; row 4 has a button whose click arrives as `rightButton_Click(4)`.
            createRows(0, rm.GetString("10006"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.combobox, this.unitTemp);
            createRows(1, rm.GetString("10010"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
            createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            setRightValue(0, unitTemp_.selriniaName);

            setRightLabelCaption(1, unitTemp_.selriniaName);
            
            setTitle(2, rm.GetString("10033"));  
            setRightLabelCaption(2, unitTemp_.selriniaName);

            setTitle(3, rm.GetString("10034"));  
            setRightLabelCaption(3, unitTemp_.selriniaName);

            setRightValue(4, rm.GetString("10077")); //入出力確認

            setTitle(5, rm.GetString("10008"));  //出力
            setRightLabelCaption(5, rm.GetString("10013"));  //mA

            setTitle(6,rm.GetString("10009")); // 入力値（上限側） 

            setRightLabelCaption(6, unitTemp_.selriniaName);

            // The order here fixes the indices seen by `cmdButton_Click`: 0 back to sensor
            // settings, 1 read, 2 input, 3 save to non-volatile memory.
            cmdButton_ = new String[] { rm.GetString("10038"), // センサ設定へ
                                             rm.GetString("10039"), // 読み込み
                                             rm.GetString("10040"), // 入力
                                             rm.GetString("10041")}; // 不揮発メモリ保存


            return false;
        }

        /// <summary>
        /// Initial read: gets output and input, optionally checks a status bit and offers to clear
        /// an output mode, then fills the page; on any failure or refusal it returns false and goes
        /// back with `prevMenu`.
        /// </summary>
        public override Boolean collectdata()
        {
            Boolean ret = false;
            ulong appErr;
            float wOut, wInp;
            Boolean flg = false;
            ATTDatabase db_ = (ATTDatabase)comStack_.db;

            // プログレス表示（予想回数で指定する必要がある）
            comStack_.showProgress(4);
            if (comStack_.readOutput(1, out appErr, out wOut) 
                &&comStack_.readInput(1, out appErr, out wInp))
            {
                Boolean next = true;
                // The status check runs only when the lowest bit of `db_.gs` is set; otherwise the
                // progress is set straight to 100.
                int sm = db_.gs&1;
                if(sm==1)
                {
                    // `do { } while (false)` runs once and lets `break` leave the status handling
                    // early with `next` recording whether to continue.
                    do
                    {
                        if(!this.comStack_.readStatus(true,1,out appErr))
                        {
                            next = false;
                            break;
                        }
                        byte[] status = db_.status;
                        byte err = status[1];
                        // Tests bit 0x40 (64) of the second status byte; for example a byte of
                        // 0x41 gives 0x41 & 0x40 = 0x40, which matches and triggers the question.
                        Int32 r2 = 64;
                        int r3 = err&r2;
                        if(r3==r2)
                        {
                                if (CommonCommand.QuestionMessage(rm.GetString("10324"),"",MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    this.log.write_log(this.title_,rm.GetString("10324") + "," + rm.GetString("10079"));
                                    // A failed clear aborts the whole load, so the page is not
                                    // filled and `prevMenu` runs.
                                    if(!this.comStack_.clr_output_mode(1,out appErr))
                                    {
                                        next = false;
                                        break;
                                    }
                                    flg = true;
                                }
                                else
                                {
                                    // Declining leaves the device unchanged but still aborts the
                                    // load, which sends the user back.
                                    this.log.write_log(this.title_,rm.GetString("10324") + "," + rm.GetString("10080"));
                                    comStack_.setProgressValue();
                                    next = false;
                                    break;
                                }
                        }
                        else
                        {
                            comStack_.setProgressValue();
                        }
                    } while (false);
                }
                else
                {
                        // No status read happens on this branch, so the bar is filled at once to
                        // keep it consistent.
                        comStack_.setProgressValue(100);
                }

                // Output and input are stored only when every earlier step succeeded, so `out_`
                // stays NaN after a failed first load.
                if (next)
                {
                    this.out_ = wOut;
                    this.inp_ = wInp;
                    DataSet();
                    DataSet2();
                    ret = true;
                }
            }    
            comStack_.closeProgress();
            // The clear is logged only after the progress window closes, and only when the clear
            // succeeded.
            if(flg)
                this.log.write_log(this.Title,rm.GetString("10227"));
            if (ret)
                this.write_log();
            else
                this.prevMenu();

            return ret;
        }

        /// <summary>
        /// Read button: first refreshes the range data in `db_`, using `readLRVSpan` when
        /// `comStack_.Mode` is 1 and a full basic database read otherwise. It then reads output and
        /// input and refills the page from the device. A failure at the first step returns false
        /// without touching the page.
        /// </summary>
        public Boolean collectdata3()
        {
            Boolean ret = false;

            // プログレス表示（予想回数で指定する必要がある）
            comStack_.showProgress(3);
            ulong appErr;
            {
                if (comStack_.Mode == 1)
                {
                    if (!comStack_.readLRVSpan(true,1, out appErr))
                    {
                        comStack_.closeProgress();
                        return ret;
                    }
                }
                else
                {
                    // データベース再設定
                    if (!comStack_.readBasicDatabase(true, 1, out appErr))
                    {
                        comStack_.closeProgress();
                        return ret;
                    }
                }
                // Reaching this point means the range data is fresh, so `DataSet` below shows
                // device values and resets both comparison baselines.
                float wOut, wInp;
                if (comStack_.readOutput(1, out appErr, out wOut) &&
                                          comStack_.readInput(1, out appErr, out wInp))
                {
                    this.out_ = wOut;
                    this.inp_ = wInp;
                    DataSet();
                    DataSet2();
                    ret = true;
                }
            }
            comStack_.closeProgress();
            if (ret)
                this.write_log();

            return ret;
        }

        /// <summary>
        /// Refreshes only output and input (rows 5 and 6) through `DataSet2`, so typed LRV/URV text
        /// survives an I/O check.
        /// </summary>
        protected Boolean collectdata2()
        {
            Boolean ret = false;
            ulong appErr;
            float wOut, wInp;

            // プログレス表示（予想回数で指定する必要がある）
            comStack_.showProgress(2);
            if (comStack_.readOutput(1, out appErr, out wOut) &&
                comStack_.readInput(1, out appErr, out wInp))
            {
                this.out_ = wOut;
                this.inp_ = wInp;
                DataSet2();
                ret = true;
            }

            comStack_.closeProgress();
            return ret;
        }


        /// <summary>
        /// Fills rows 0–3 from `db_` in the current unit and makes the device the new reference for
        /// every comparison and conversion on this page.
        /// </summary>
        private void DataSet()
        {
            // 値設定

            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            setMidValue(0, db_.getLRV(db_.Unit));
            setMidValue(1, db_.getURV(db_.Unit));
            setMidLabelCaption(2, db_.getSPAN(db_.Unit));
            setMidLabelCaption(3, db_.getURL(db_.Unit));
            // Capturing the just-written text as both baselines means `changeCheck` and the local
            // checks report "unchanged" until the user edits again.
            this.chalrv = getMidValue(0);
            this.chaurv = getMidValue(1);

            // Resets the normalized copies from the device values, so later unit changes start
            // from device data rather than from older edits.
            this.localLrv = (double)(db_.lrv).FLP2Double();
            this.localSpan = (double)(db_.span).FLP2Double();

            this.beforelrv = getMidValue(0);
            this.beforeurv = getMidValue(1);

            // An empty unit name leaves the existing captions in place.
            String unit = getRightlValue(0);
            if (unit != "")
            {
                this.setRightLabelCaption(1, unit);
                this.setRightLabelCaption(2, unit);
                this.setRightLabelCaption(3, unit);
            }
        }

        private void DataSet2()
        {
            // 値設定
            if (!out_.Equals(float.NaN))
            {
                // `float.Equals` treats NaN as equal to NaN, so this block runs only after output
                // and input have been read once.
                ATTDatabase db_ = (ATTDatabase)comStack_.db;
                setMidLabelCaption(5, db_.getOutput(out_));
                setMidLabelCaption(6, db_.getInput(db_.Unit, inp_));
            }

            String unit = getRightlValue(0);
            if (unit != "")
            {
                this.setRightLabelCaption(6, unit);
            }
        }

        /// <summary>
        /// Returns 0 when either the LRV or URV text differs from the values last loaded from the
        /// device, and 1 when both match; note that 0 means "changed".
        /// </summary>
        private int changeCheck()
        {
            int ret = 0;
            String setLrv = getMidValue(0);
            String setUrv = getMidValue(1);
            if (!(this.chalrv.Equals(setLrv) == true) || !(this.chaurv.Equals(setUrv) == true))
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
        /// Returns 0 to let the caller proceed: either nothing was edited, or the user confirmed
        /// the message chosen by `msgNo`; returns 1 when the user declines.
        /// </summary>
        private int PreCheck(int msgNo)
        {
            int ret = 0;

            if (changeCheck() == 0)
            {
                // 変更後メッセージ出力
                ret = CheckMsg(msgNo);
            }
            return ret;
        }

        
        /// <summary>
        /// `msgNo` 0 selects the inspection-data message and 1 the redisplay message; any other
        /// value leaves `point` empty but still asks. The answer is logged with the yes or no text.
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            String point = "";

            switch (msgNo)
            {
                case 0:
                    // 点検データ表示
                    point = rm.GetString("10165");
                    break;

                case 1:
                    // 再描画
                    point = rm.GetString("10331"); // 設定値再表示確認
                    break;

            }


            // The default button is the second one, so pressing Enter does not confirm by
            // accident; only an explicit Yes returns 0.
            if (CommonCommand.QuestionMessage(point, rm.GetString("20067"),
                                 MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, point + ", " + rm.GetString("10079"));
                ret = 0;
            }
            else
            {
                log.write_log(title_, point + ", " + rm.GetString("10080"));
                ret = 1;
            }


            return ret;
        }

        /// <summary>
        /// 指定値との比較確認(チェック用LRV)
        /// </summary>
        /// <returns></returns>
        private int changeCheckLrvLocal()
        {
            // Returns 0 when the LRV field needs re-normalizing, either because the input flag was
            // raised or because the text differs from what was last displayed; the flag is
            // consumed here so it triggers only once.
            int ret = 0;
            String setLrv = getMidValue(0);

            if ((this.InputMidTxt1Flg == true) ||
                (!(this.beforelrv.Equals(setLrv) == true)))
            {
                ret = 0;
                this.InputMidTxt1Flg = false;
            }
            else
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// 指定値との比較確認(チェック用URV)
        /// </summary>
        /// <returns></returns>
        private int changeCheckUrvLocal()
        {
            // Same test as `changeCheckLrvLocal`, applied to the URV field, its own flag and
            // `beforeurv`.
            int ret = 0;
            String setUrv = getMidValue(1);

            if ((this.InputMidTxt2Flg == true) ||
                (!(this.beforeurv.Equals(setUrv) == true)))
            {
                ret = 0;
                this.InputMidTxt2Flg = false;
            }
            else
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// 設定値入力確認
        /// </summary>
        /// <returns>true:Action false:Error</returns>
        protected Boolean inputCheck()
        {
            // Validates that both fields are numbers, asks for confirmation, then converts them
            // into device form with `BeforeUnit` and writes them; returns true only when the write
            // and the read-back both succeed.
            LogOut log = LogOut.GetInstance();
            ResourceManager rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            Boolean ret = false;

             double wlrv; //LRV
             double wurv; // URV
            _ = (ATTDatabase)comStack_.db;
            // Both fields must parse, or nothing is sent; for example "12.5" and "abc" shows the
            // error message and returns false.
            if (!Check.CheckDouble(this.getMidValue(0), out wlrv) || !Check.CheckDouble(this.getMidValue(1), out wurv))
            {
                //送信エラー（メッセージ）
                CommonCommand.ErrorMessage(rm.GetString("10098"), rm.GetString("20067"));
            }
            else if (CommonCommand.QuestionMessage(rm.GetString("10078"), rm.GetString("20067"), MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                // The span is computed from the already normalized LRV; for example with URL 100,
                // coefficient 1, revision 0, LRV 20 and URV 80 this gives lrv 0.2 and span 0.8 −
                // 0.2 = 0.6.
                double lrv = this.calLRV(wlrv);
                double span = this.calSpan(wurv, lrv);
                if (this.sendLrvSpan(lrv, span))
                {
                    this.write_log();
                    ret = true;
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
            return ret;


        }

        /// <summary>
        /// LRVとSPAN設定値をデバイスに送信する
        /// </summary>
        /// <param name="lrv">LRV</param>
        /// <param name="span">Span</param>
        protected Boolean sendLrvSpan(double lrv, double span)
        {
            // Writes LRV and span, then reads output and input back and refills every row from the
            // device; any failed step returns false, and the progress window is closed on every
            // path.
            Boolean ret = false;

            // プログレス表示（予想回数で指定する必要がある）
            comStack_.showProgress(3);
            ulong appErr;
            // `DataSet` runs after the write, so the comparison baselines become the new device
            // values.
            if (comStack_.writeLRVSpan(1, lrv, span, out appErr))
            {
                // The read-back of output and input happens three seconds after the write; the UI
                // thread is blocked during this wait.
                Thread.Sleep(3000);
                float wOut, wInp;
                if (comStack_.readOutput(1, out appErr, out wOut) && comStack_.readInput(1, out appErr, out wInp))
                {
                    out_ = wOut;
                    inp_ = wInp;
                    this.DataSet();
                    this.DataSet2();
                    ret = true;
                }
            }

            comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// LRV計算処理
        /// </summary>
        private double calLRV(double lrv)
        {
            // Turns a displayed LRV into device form with the unit in `BeforeUnit`: (value −
            // revision) / (URL × coefficient).
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            ArrayList ary = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
            double coefficient = ((UnitTemp)ary[this.BeforeUnit]).selriniaCoefficient;
            double revision = ((UnitTemp)ary[this.BeforeUnit]).selriniaRevision;

            
            // Worked example: value 20, revision 0, URL 100, coefficient 1 gives 0.2; a URL or
            // coefficient of 0 makes this double division yield infinity or NaN rather than throw.
            lrv = (double)(lrv-revision)/(double)(db_.url.FLP2Double()*coefficient);

            return lrv;
        }

        /// <summary>
        /// SPAN計算処理
        /// </summary>
        private double calSpan(double urv, double wlrv)
        {
            // Normalizes URV in the same way as `calLRV` and subtracts the normalized LRV passed
            // in; for example URV 80 with URL 100, coefficient 1 and LRV 0.2 gives 0.8 − 0.2 =
            // 0.6.
            double span = 0;
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            ArrayList ary = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
            double coefficient = ((UnitTemp)ary[this.BeforeUnit]).selriniaCoefficient;
            double revision = ((UnitTemp)ary[this.BeforeUnit]).selriniaRevision;
            
            double wu = (double)(urv - revision);
            double wc = (double)(db_.url.FLP2Double() * coefficient);

            span = (double)(wu / wc - wlrv);

            return span;
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        private void write_log()
        {
            // Logs rows 0, 1, 2, 3, 5 and 6 as title, value and unit, so it reflects whatever the
            // page shows at the moment of the call.
            LogOut log = LogOut.GetInstance();

            log.write_log(Title, 
                this.getTitle(0) + " " + this.getMidValue(0) + " " + this.getRightlValue(0) + ", " +
                this.getTitle(1) + " " + this.getMidValue(1) + " " + this.getRightLabelCaption(1) + ", " +
                this.getTitle(2) + " " + this.getMidLabelCaption(2) + " " + this.getRightLabelCaption(2) + ", " +
                this.getTitle(3) + " " + this.getMidLabelCaption(3) + " " + this.getRightLabelCaption(3) + ", " +
                this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5) + ", " +
                this.getTitle(6) + " " + this.getMidLabelCaption(6) + " " + this.getRightLabelCaption(6));

        }

        /// <summary>
        /// ログ出力(IO中心)
        /// </summary>
        private void writeIOLog()
        {
            // Logs only the output and input rows, used after the I/O check button.
            LogOut log = this.log;

            log.write_log(Title,
                this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5) + ", " +
                this.getTitle(6) + " " + this.getMidLabelCaption(6) + " " + this.getRightLabelCaption(6));


        }

        /// <summary>
        /// Recomputes the normalized local values for fields the user edited, then redisplays every
        /// row from the local values in the unit now in `db_.Unit`; it is called while `BeforeUnit`
        /// still holds the unit the text was typed in.
        /// </summary>
        protected void selectChangeSet()
        {
            LogOut log = LogOut.GetInstance();
            ResourceManager rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            ATTDatabase db_ = (ATTDatabase)comStack_.db;

            {
                double wlrv;
                double wurv;

                // Non-numeric text in either field stops the conversion, and the page keeps its
                // current text and unit captions.
                if (!Check.CheckDouble(this.getMidValue(0), out wlrv) || !Check.CheckDouble(this.getMidValue(1), out wurv))
                {
                    //送信エラー（メッセージ）
                    CommonCommand.ErrorMessage(rm.GetString("10098"), rm.GetString("20067"));
                    return;
                }
                // An unedited LRV keeps its unrounded normalized value instead of being re-parsed
                // from one-decimal text, so switching units back and forth does not accumulate
                // rounding.
                if (changeCheckLrvLocal() == 0)
                    this.localLrv = this.calLRV(this.Work1);

                // The span is taken against the device LRV, matching `getLocalURV`, which adds
                // `localSpan` to the device LRV.
                if (changeCheckUrvLocal() == 0)
                    this.localSpan = this.calSpan(this.Work2, db_.lrv.FLP2Double());
            }

            // `LocalDataSet` must run before `LocalDataSet2`, since both rely on the unit name in
            // row 0 for captions.
            LocalDataSet();
            LocalDataSet2();

        }

        /// <summary>
        /// Shows rows 0–3 from the local normalized values in the current unit.
        /// </summary>
        private void LocalDataSet()
        {
            // 値設定

            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            setMidValue(0, this.getLocalLRV(db_.Unit));
            setMidValue(1, this.getLocalURV(db_.Unit));
            setMidLabelCaption(2, getLocalSPAN(db_.Unit));
            setMidLabelCaption(3, getLocalURL(db_.Unit));
            // The change baselines are the device values in the new unit, not the converted edits,
            // so `changeCheck` still reports unsent edits after a unit switch.
            this.chalrv = db_.getLRV(db_.Unit);
            this.chaurv = db_.getURV(db_.Unit);

            // The displayed text becomes the local baseline, so only later edits trigger
            // re-normalization.
            this.beforelrv = getMidValue(0);
            this.beforeurv = getMidValue(1);

            String unit = getRightlValue(0);
            if (unit != "")
            {
                this.setRightLabelCaption(1, unit);
                this.setRightLabelCaption(2, unit);
                this.setRightLabelCaption(3, unit);
            }
        }

        /// <summary>
        /// Same as `DataSet2` but formats rows 5 and 6 with the local helpers; it skips them while
        /// no output has been read.
        /// </summary>
        private void LocalDataSet2()
        {
            if (!out_.Equals(float.NaN))
            {
                // 値設定
                ATTDatabase db_ = (ATTDatabase)comStack_.db;
                setMidLabelCaption(5, getLocalOutput(out_));
                setMidLabelCaption(6, getLocalInput(db_.Unit, inp_));
            }

            String unit = getRightlValue(0);
            if (unit != "")
            {
                this.setRightLabelCaption(6, unit);
            }
        }

        /// <summary>
        /// Converts the normalized LRV back to display units: value × URL × coefficient + revision;
        /// for example 0.2 × 100 × 1 + 0 = 20.0.
        /// </summary>
        public String getLocalLRV(int unit)
        {
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            double offset = Math.Pow(10, 1);
            double wd = (double)this.localLrv * db_.url.FLP2Double() * db_.getAttTempCoefficient(unit) + db_.getAttTempRevision(unit);
            // Rounds half away from zero to one decimal: 12.34 gives floor(123.9) / 10 = 12.3, and
            // −12.36 gives ceiling(−124.1) / 10 = −12.4; zero takes the second branch and stays 0.
            double dec = (double)(wd > 0 ? (Math.Floor(wd * offset + 0.5)) / offset : (Math.Ceiling(wd * offset - 0.5)) / offset);

            String name = db_.getAttTempsfcName(unit);
            // For units named "mV" or "V", the unrounded value is formatted by
            // `FLP.Convert2SFNString` instead of the one-decimal text.
            if (name.Equals("mV") || name.Equals("V"))
            {
                FLP flp = new FLP();
                return flp.Convert2SFNString(wd);
            }
            else
            {
                String it = dec.ToString("F1");
                // A leading space is added for non-negative values, so they take the same width as
                // values carrying a minus sign.
                if (dec >= 0)
                {
                    it = " " + it;
                }
                return it;
            }
        }

        public String getLocalURV(int unit)
        {
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            double offset = Math.Pow(10, 1);
            // The URV is the device LRV plus the local span, scaled like the LRV: (0.2 + 0.6) ×
            // 100 × 1 + 0 = 80.0.
            double wd = ((double)db_.lrv.FLP2Double() + this.localSpan) * db_.url.FLP2Double() * db_.getAttTempCoefficient(unit) + db_.getAttTempRevision(unit);
            double dec = (double)(wd > 0 ? (Math.Floor(wd * offset + 0.5)) / offset : (Math.Ceiling(wd * offset - 0.5)) / offset);

            String name = db_.getAttTempsfcName(unit);
            if (name.Equals("mV") || name.Equals("V"))
            {
                FLP flp = new FLP();
                return flp.Convert2SFNString(wd);
            }
            else
            {
                String it = dec.ToString("F1");
                if (dec >= 0)
                {
                    it = " " + it;
                }
                return it;
            }
        }
        public String getLocalSPAN(int unit)
        {
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            double offset = Math.Pow(10, 1);
            // The span is a width, so the revision offset is not added, only the scale.
            double wd = (double)this.localSpan * db_.url.FLP2Double() * db_.getAttTempCoefficient(unit);
            double dec = (double)(wd > 0 ? (Math.Floor(wd * offset + 0.5)) / offset : (Math.Ceiling(wd * offset - 0.5)) / offset);

            String name = db_.getAttTempsfcName(unit);
            if (name.Equals("mV") || name.Equals("V"))
            {
                FLP flp = new FLP();
                return flp.Convert2SFNString(wd);
            }
            else
            {
                return dec.ToString("F1");
            }
        }
        public String getLocalURL(int unit)
        {
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            double offset = Math.Pow(10, 1);
            // The URL is shown as the device URL scaled by the unit coefficient plus revision, for
            // example 100 × 1 + 0 = 100.0.
            double wd = db_.url.FLP2Double() * db_.getAttTempCoefficient(unit) + db_.getAttTempRevision(unit);
            double dec = (double)(wd > 0 ? (Math.Floor(wd * offset + 0.5)) / offset : (Math.Ceiling(wd * offset - 0.5)) / offset);

            String name = db_.getAttTempsfcName(unit);
            if (name.Equals("mV") || name.Equals("V"))
            {
                FLP flp = new FLP();
                return flp.Convert2SFNString(wd);
            }
            else
            {
                return dec.ToString("F1");
            }
        }
        /// <summary>
        /// Formats the device output value multiplied by 100 to one decimal, for example 0.5 gives
        /// 50.0; it does not depend on the unit.
        /// </summary>
        public String getLocalOutput(float ot)
        {
            _ = (ATTDatabase)comStack_.db;
            double offset = Math.Pow(10, 1);
            double wd = ot*100f;
            double dec = (double)(wd > 0 ? (Math.Floor(wd * offset + 0.5)) / offset : (Math.Ceiling(wd * offset - 0.5)) / offset);
            return dec.ToString("F1");
        }
        /// <summary>
        /// Converts a normalized input reading to the given unit with the same scale and offset as
        /// the LRV, then formats it like the other local helpers.
        /// </summary>
        public String getLocalInput(int unit, float inp)
        {
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
            double offset = Math.Pow(10, 1);
            double wd = (double)inp * db_.url.FLP2Double() * db_.getAttTempCoefficient(unit) + db_.getAttTempRevision(unit);
            double dec = (double)(wd > 0 ? (Math.Floor(wd * offset + 0.5)) / offset : (Math.Ceiling(wd * offset - 0.5)) / offset);

            String name = db_.getAttTempsfcName(unit);
            if (name.Equals("mV") || name.Equals("V"))
            {
                FLP flp = new FLP();
                return flp.Convert2SFNString(wd);
            }
            else
            {
                return dec.ToString("F1");
            }
        }

        /// <summary>
        /// checkBack処理
        /// </summary>
        /// <returns>結果</returns>
        private Boolean checkBack()
        {
            // Uses the status bytes already stored in `db_` without a new read, and tests the same
            // 0x40 bit of the second byte as `collectdata`.
            ATTDatabase db_ = (ATTDatabase)comStack_.db;
             Boolean flg = false;
            bool ret = true;
            byte[] status = db_.status;
            byte err = status[1];
            Int32 r2 = 64;
            int r3 = err & r2;
            if (r3 == r2)
            {
                if (CommonCommand.QuestionMessage(rm.GetString("10323"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.log.write_log(this.title_, rm.GetString("10323") + "," + rm.GetString("10079"));
                    // プログレス表示（予想回数で指定する必要がある）
                    comStack_.showProgress(1);
                    ulong appErr;
                    // Returns false only when the user agreed and clearing the output mode failed;
                    // declining or a clear bit both give true.
                    if (!this.comStack_.clr_output_mode(1, out appErr))
                        ret = false;
                    else
                        flg = true;
                    comStack_.closeProgress();
                    if (flg)
                        this.log.write_log(this.Title, rm.GetString("10227"));
                }
                else
                {
                    this.log.write_log(this.title_, rm.GetString("10323") + "," + rm.GetString("10080"));
                    ret = true;
                }
            }
            
            return ret;
            
        }
    }
}
