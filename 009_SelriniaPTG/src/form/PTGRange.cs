/*
 * Runs a screen that shows a device's range values, span, limit, output and input, converts them
 * when another unit is picked, and sends new range values back to the device. designDisplay builds
 * the rows and picks the starting unit from the session, or from the database default. collectdata
 * and collectdata3 read from the device through comStack_ and fill the rows with DataSet and
 * DataSet2. A change in the unit combo runs selectChangeSet: it divides Work1 and Work2 by the
 * scale of the previous unit (BeforeUnit) into localLrv and localSpan, then multiplies them back
 * out for the new unit. Navigation handlers call preCheck first, and Send turns Work1 and Work2
 * into device values and writes them with writeLRVSpan.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// [Range Setting]メニューのクラスです
    /// </summary>
    public class PTGRange : SeparateSetting
    {
        /// <summary>
        /// range値
        /// </summary>
        protected double range_ = 0;
        /// <summary>
        /// Lower value and span expressed without a unit; the getLocal* helpers multiply them by
        /// url times the unit coefficient. DataSet fills them from the device's lrv and span, and
        /// selectChangeSet fills them from Work1 and Work2.
        /// </summary>
        private double localLrv = 0;
        private double localSpan = 0;
        /// <summary>
        /// ResourceManager クラス
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// log用クラス
        /// </summary>
        private LogOut log;
        /// <summary>
        /// Output
        /// </summary>
        protected float out_ = float.NaN;
        /// <summary>
        /// Input
        /// </summary>
        protected float inp_ = float.NaN;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PTGRange()
        {
            // Reads the resource manager from the application attributes. All message and caption
            // texts are looked up through it; selectChangeSet fetches it again.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        /// <summary>
        /// 画面表示
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            // Shows the unit that is stored in the session and converts the row values for it.
            Unit _unit = new Unit();
            string _state = "";

            SessionContext _session = app_.getSession();
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;

            _unit = (Unit)_session.getAttribute(Constant.SESSION_CURRENT_UNIT);
            // Type "AP" uses sub names everywhere in this class (combo entries, getSelectIndex,
            // getSelectUnit), so the name set here always matches a combo entry.
            if ("AP".Equals(ptgdb.getTypeName()))
            {
                _state = _unit.selriniaSubname;
            }
            else
            {
                _state = _unit.selriniaName;
            }
            this.setRecycleFlg(0, true);
            this.setMidRecycleFlg(0, true);
            this.setRightValue(0, _state);
            this.setMidRecycleFlg(1, true);

            // BeforeUnit still holds the index designDisplay set, so this conversion uses the same
            // unit's scale on both sides and mainly redraws the rows from Work1 and Work2.
            selectChangeSet();

            this.BeforeUnit = ptgdb.Unit;

            return false;
        }
        /// <summary>
        /// コマンドボタン押下時の処理
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            // Index matches the position in cmdButton_ built in designDisplay: 0 Previous, 1 Get
            // ReadValue, 2 Send, 3 non-volatile memory. Every path except a completed Previous
            // returns 0.
            switch (index)
            {
                case 0://Previous
                    // preCheck gives 0 when nothing was edited or when the user answers Yes to
                    // discarding the edits, so only then does the screen go back.
                    if (preCheck(0) == 0)	//Changeの有無
                    {
                        prevMenu();
                        return 1;
                    }
                    break;
                case 1://Get ReadValue
                    if (preCheck(1) == 0)	//Changeの有無
                    {
                        // A fresh read would overwrite edited values, so it runs only after the
                        // same change check as Previous.
                        collectdata3();
                    }
                    break;
                case 2://Send
                    // The boolean from inputCheck is not used here.
                    inputCheck();
                    break;
                case 3:
                    this.nonVol();
                    break;
            }
            return 0;
        }
        /// <summary>
        /// カスタムボタン押下時の処理
        /// </summary>
        public override int midButton_Click(int index)
        {
            return 0;
        }
        /// <summary>
        /// カスタムコンボボックス変更時の処理
        /// </summary>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }
        /// <summary>
        /// コマンドボタン押下時の処理
        /// </summary>
        public override int rightButton_Click(int index)
        {
            // Row 4 is the button row created in designDisplay, so index 4 is its Refresh button.
            if (index == 4)
            {
                //Refresh⇒readOutput/readInput
                collectdata2();
                // Logs the contents of rows 5 and 6 even when collectdata2 failed, so the log then
                // shows the values from before the refresh.
                writeIOLog();
            }
            return 0;
        }
        /// <summary>
        /// カスタムコンボボックス変更時の処理
        /// </summary>
        public override int rightCombobox_Change(int index)
        {
            // Row 0 holds the unit combo box.
            if (index == 0)
            {
                PTGDatabase ptgdb = (PTGDatabase)comStack_.db;
                SessionContext _session = app_.getSession();
                string _state = this.getRightlValue(0);
                Unit _unit = this.getSelectUnit(_state);
                _session.setAttribute(Constant.SESSION_CURRENT_UNIT, _unit);
                // ptgdb.Unit changes to the new unit while BeforeUnit still points at the old one.
                // selectChangeSet needs both: it divides by the old unit's multiplier and
                // multiplies by the new unit's coefficient.
                ptgdb.Unit = this.getSelectIndex(_state);
                selectChangeSet();
                write_log();
                // Updated only after the conversion. Setting it earlier would divide by the new
                // unit's multiplier and rescale the values wrongly.
                this.BeforeUnit = ptgdb.Unit;
            }
            return 0;
        }
        /// <summary>
        /// ホームボタン押下時の処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // Index 0 returns the change-check result to the caller. Index 9 runs checkBack,
            // ignores its result and returns 0.
            switch (index)
            {
                case 0:	//Home
                    return preCheck(0);	//Changeの有無
                case 9:	//End
                    checkBack();
                    break;
            }
            return 0;
        }
        /// <summary>
        /// 機種特化のSetting Button押下時処理
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            // Returns 0 when nothing was edited or when the user agreed to discard the edits, and
            // 1 when the user answered No.
            return preCheck(0);	//Changeの有無
        }
        /// <summary>
        /// Summary Button押下時処理
        /// </summary>
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);	//Changeの有無
        }
        /// <summary>
        /// View Button押下時処理
        /// </summary>
        public override int btnView_Click(int index)
        {
            return preCheck(0);	//Changeの有無
        }
        /// <summary>
        /// 画面に表示するデータを設定する
        /// </summary>
        private void DataSet()
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;

            // Rows 0 and 1 hold the editable lower and upper values, and rows 2 and 3 hold
            // read-only span and limit captions, all formatted for the current unit.
            this.setMidValue(0, ptgdb.getLRV(ptgdb.Unit));
            this.setMidValue(1, ptgdb.getURV(ptgdb.Unit));
            this.setMidLabelCaption(2, ptgdb.getSPAN(ptgdb.Unit));
            this.setMidLabelCaption(3, ptgdb.getURL(ptgdb.Unit));
            // The same values as doubles. getSpan, inputCheck and selectChangeSet compute from
            // these instead of parsing the text boxes.
            this.Work1 = ptgdb.getLRVDouble(ptgdb.Unit);
            this.Work2 = ptgdb.getURVDouble(ptgdb.Unit);
            this.Work3 = ptgdb.getURLDouble(ptgdb.Unit);

            // Overwrites the shared fields with the device's unitless values, which the getLocal*
            // helpers scale for display.
            localLrv = ptgdb.lrv.FLP2Double();
            localSpan = ptgdb.span.FLP2Double();

            // An empty combo value leaves the unit captions as they were.
            string _state = this.getRightlValue(0);
            if (_state != "")
            {
                this.setRightLabelCaption(1, _state);
                this.setRightLabelCaption(2, _state);
                this.setRightLabelCaption(3, _state);
            }
        }
        /// <summary>
        /// I/O情報
        /// </summary>
        private void DataSet2()
        {
            // Single.Equals, unlike ==, is true for NaN against NaN. The block is therefore
            // skipped until an output read has stored a real value in out_.
            if (!out_.Equals(float.NaN))
            {
                PTGDatabase ptgdb = (PTGDatabase)comStack_.db;
                string st = ptgdb.getOutput(out_);

                double data = System.Convert.ToDouble(st);
                // The bounds are inclusive. For example, 150.5 is shown as read, while 200.0 or
                // -199.98 is replaced by the overflow text.
                if ((-199.97 <= data) && (199.97 >= data))
                {
                    this.setMidLabelCaption(5, st);
                }
                else
                {
                    this.setMidLabelCaption(5, PTGConstant.OVER_FLOW);
                }
                this.setMidLabelCaption(6, ptgdb.getInput(ptgdb.Unit, inp_));
            }
            string _state = this.getRightlValue(0);
            if (_state != "")
            {
                this.setRightLabelCaption(6, _state);
            }
            // The span caption is recomputed from Work1 and Work2 each time the I/O rows are
            // refreshed.
            this.setMidLabelCaption(2, this.getSpan());
        }
        /// <summary>
        /// Spanを取得する
        /// </summary>
        private string getSpan()
        {
            // Stays as the overflow text unless both edit boxes hold numbers.
            string span = Constant.OVER_FLOW;
            if (Check.checkIsNumeric(this.getMidValue(0).Trim()) && Check.checkIsNumeric(this.getMidValue(1).Trim()))
            {
                FLP lrv = new FLP();
                // Uses the stored doubles rather than the box texts. With Work1 = 20 and Work2 =
                // 80 the caption becomes the formatted 60.
                span = lrv.Convert2SFNString(this.Work2 - this.Work1);
            }
            return span;
        }
        /// <summary>
        /// 出力モードの取得
        /// </summary>
        public override bool collectdata()
        {
            bool bRet = true;
            bool clr = false;
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;
            // Only bit 0 of gs matters. gs = 0x05 gives 1 and the status is checked; gs = 0x04
            // gives 0, so no status is read and the code goes straight to DataSet.
            int flg = ptgdb.gs & 1;
            if (flg == 1)
            {
                // Two progress steps: the status read and the optional clear.
                comStack_.showProgress(2);
                ulong errCode = 0;
                if (comStack_.readStatus(true, 1, out errCode))
                {
                    byte[] bf = ptgdb.status;
                    int sr = bf[1];
                    // Tests bit 3 of status byte 1. For example, 0x0A & 0x08 = 0x08, so the
                    // question is asked; 0x02 & 0x08 = 0, so it is not.
                    const int m = 0x08;
                    int wk = sr & m;
                    if (wk == m)
                    {
                        // Button2 makes No the default answer. Yes tries to clear the output mode;
                        // No leaves it set and sends the screen back.
                        if (CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10079"));
                            if (comStack_.clr_output_mode(1, out errCode))
                            {
                                clr = true;
                            }
                            else
                            {
                                // A failed clear is treated like a failed read: the rows are not
                                // filled and prevMenu runs.
                                bRet = false;
                            }
                        }
                        else
                        {
                            log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
                            comStack_.setProgressValue();
                            bRet = false;
                        }
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            // Runs on every path, including the one where gs bit 0 was clear and no progress was
            // shown.
            comStack_.closeProgress();
            if (clr)
            {
                log.write_log(Title, rm.GetString("10227"));
            }
            if (bRet)
            {
                DataSet();
                write_log();
            }
            else
            {
                // Any failure or a No answer leaves the screen rather than showing stale range
                // values.
                prevMenu();
            }
            return bRet;
        }
        /// <summary>
        /// 各データの取得 range/I/O
        /// </summary>
        public bool collectdata3()
        {
            bool bRet = false;
            // Three progress steps for the range read, the output read and the input read.
            comStack_.showProgress(3);
            ulong errCode;
            bool readOk;
            // Mode 1 reads only the lower value and span. Any other mode reads the full basic
            // database.
            if (comStack_.Mode == 1)
            {
                readOk = comStack_.readLRVSpan(true, 1, out errCode);
            }
            else
            {
                readOk = comStack_.readBasicDatabase(true, 1, out errCode);
            }
            if (readOk)
            {
                float output;
                float input;
                if (comStack_.readOutput(1, out errCode, out output))
                {
                    if (comStack_.readInput(1, out errCode, out input))
                    {
                        // Stored only when both reads succeed, so a partly failed read keeps the
                        // previous output and input.
                        this.out_ = output;
                        this.inp_ = input;
                        // DataSet must run before DataSet2, because DataSet2's span caption uses
                        // the Work1 and Work2 values that DataSet sets.
                        DataSet();
                        DataSet2();
                        bRet = true;
                    }
                }
            }
            comStack_.closeProgress();
            if (bRet)
            {
                write_log();
            }
            return bRet;
        }
        /// <summary>
        /// I/O情報の取得
        /// </summary>
        protected bool collectdata2()
        {
            bool bRet = false;

            // Two progress steps for output and input. The range rows are left untouched.
            comStack_.showProgress(2);
            ulong errCode;
            float output;
            float input;
            if (comStack_.readOutput(1, out errCode, out output))
            {
                if (comStack_.readInput(1, out errCode, out input))
                {
                    this.out_ = output;
                    this.inp_ = input;
                    // Only the I/O rows and the span caption are refreshed; the edited range
                    // values stay as they are.
                    DataSet2();
                    bRet = true;
                }
            }
            comStack_.closeProgress();

            return bRet;
        }
        /// <summary>
        /// 入力値を判定する
        /// </summary>
        protected bool inputCheck()
        {
            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            ResourceManager rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            bool bRet = false;
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;

            // These locals hide the fields of the same name, so the conversion here does not
            // change the stored localLrv and localSpan. getValue_LRV and getValue_SPAN turn the
            // current-unit Work values into the values that are sent.
            double localLrv = ptgdb.getValue_LRV(ptgdb.Unit, this.Work1);
            double localSpan = ptgdb.getValue_SPAN(ptgdb.Unit, this.Work2, this.Work1);

            // Default answer is No. Each answer is logged with its Yes or No text.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                if (sendLrvSpan(localLrv, localSpan))
                {
                    // After a successful send the user may also refresh output and input. A failed
                    // send skips this question and the log line.
                    if (CommonCommand.QuestionMessage(rm.GetString("10337"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(Title, rm.GetString("10337") + ", " + rm.GetString("10079"));
                        collectdata2();
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10337") + ", " + rm.GetString("10080"));
                    }
                    write_log();
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
            // Returns true whatever the user answered and whether or not the send succeeded.
            bRet = true;
            return bRet;
        }
        /// <summary>
        /// 入力値を送信
        /// </summary>
        protected bool sendLrvSpan(double lrv, double span)
        {
            bool bRet = false;

            comStack_.showProgress(1);
            ulong errCode;
            // On success DataSet refills the rows and Work fields from the database. The progress
            // bar is closed either way.
            if (comStack_.writeLRVSpan(1, lrv, span, out errCode))
            {
                this.DataSet();
                bRet = true;
            }
            comStack_.closeProgress();

            return bRet;
        }
        /// <summary>
        /// 機種固有のセパレートタイプの設定
        /// </summary>
        public override bool designDisplay()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;
            string _state = "";
            string _subState = "";
            Unit _unit = new Unit();

            // Combo entries follow the order of the application unit list, so a combo position
            // equals a list index. getSelectIndex returns that index, and calLRV uses it through
            // BeforeUnit.
            ArrayList ar = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
            string[] stateArry = new string[ar.Count];
            for (int ix = 0; ix < ar.Count; ix++)
            {
                if ("AP".Equals(ptgdb.getTypeName()))
                {
                    stateArry[ix] = ((Unit)ar[ix]).selriniaSubname;
                }
                else
                {
                    stateArry[ix] = ((Unit)ar[ix]).selriniaName;
                }
            }

            SessionContext _session = app_.getSession();
            Unit localUnit = (Unit)_session.getAttribute(Constant.SESSION_CURRENT_UNIT);
            // With no usable unit in the session, the database default is looked up and saved to
            // the session for later screens.
            if (localUnit == null || localUnit.selriniaName == null || localUnit.selriniaName.Equals(""))
            {
                _state = ptgdb.getDefaultUnit();
                _unit = this.getSelectUnit(_state);
                _session.setAttribute(Constant.SESSION_CURRENT_UNIT, _unit);
            }
            else
            {
                _unit = localUnit;
            }
            if ("AP".Equals(ptgdb.getTypeName()))
            {
                _subState = _unit.selriniaSubname;
            }
            else
            {
                _subState = _unit.selriniaName;
            }
            // If _subState is not in the list, getSelectIndex falls back to index 0.
            ptgdb.Unit = this.getSelectIndex(_subState);
            this.BeforeUnit = ptgdb.Unit;
            // Stores the multiplier of the unit chosen at design time.
            range_ = _unit.selriniaMultiplier;

            this.title_ = rm.GetString("10032");		// [Range Setting]

            // Row 0 pairs a numeric box with the unit combo filled from stateArry. Row 4 is a
            // label with the Refresh button.
            this.createRows(0, rm.GetString("10006"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.combobox, stateArry);	// Range Unit
            this.createRows(1, rm.GetString("10010"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);	// Current Range
            this.createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            this.setRightValue(0, _subState);

            this.setRightLabelCaption(1, _subState);
            this.setTitle(2, rm.GetString("10033"));	// Lower Range Value
            this.setRightLabelCaption(2, _subState);

            this.setTitle(3, rm.GetString("10034"));	// Upper Range Value
            this.setRightLabelCaption(3, _subState);

            this.setRightValue(4, rm.GetString("10077"));	//Refresh

            this.setTitle(5, rm.GetString("10008"));	// Percent Out
            this.setRightLabelCaption(5, rm.GetString("10013"));	// %

            this.setTitle(6, rm.GetString("10009"));	// Sensor Temperature
            this.setRightLabelCaption(6, _subState);

            // The order here fixes the indexes that cmdButton_Click switches on.
            this.cmdButton_ = new string[] {
											   rm.GetString("10038"),	// Previous
											   rm.GetString("10039"),	// Get ReadValue
											   rm.GetString("10040"),	// Send
											   rm.GetString("10041")	// Non Volatile Memory
										   };

            return false;
        }
        /// <summary>
        /// Log出力
        /// </summary>
        private void write_log()
        {
            LogOut log = LogOut.GetInstance();
            // Logs rows 0 to 3, 5 and 6 as title, value and unit. Row 4 only holds the Refresh
            // button.
            log.write_log(
                this.Title,
                this.getTitle(0) + " " + this.getMidValue(0) + " " + this.getRightlValue(0) + ", " +
                this.getTitle(1) + " " + this.getMidValue(1) + " " + this.getRightLabelCaption(1) + ", " +
                this.getTitle(2) + " " + this.getMidLabelCaption(2) + " " + this.getRightLabelCaption(2) + ", " +
                this.getTitle(3) + " " + this.getMidLabelCaption(3) + " " + this.getRightLabelCaption(3) + ", " +
                this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5) + ", " +
                this.getTitle(6) + " " + this.getMidLabelCaption(6) + " " + this.getRightLabelCaption(6)
            );
        }

        private void writeIOLog()
        {
            // Logs only the output and input rows, for a Refresh.
            this.log.write_log(
                this.Title,
                this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5) + ", " +
                this.getTitle(6) + " " + this.getMidLabelCaption(6) + " " + this.getRightLabelCaption(6)
            );

        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // Opens the range section of the device's manual file.
            string filePath = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(filePath, Constant.MANUAL_RANGE);
        }
        /// <summary>
        /// タイマーイベント
        /// </summary>
        public override void timerRenew()
        {
        }

        /// <summary>
        /// コンボボックスのインデックスを取得
        /// </summary>
        /// <param name="slctName"> 選択項目名 </param>
        /// <returns> コンボボックスのインデックス </returns>
        private int getSelectIndex(string slctName)
        {
            // Starts at 0, so a name that is not found selects the first unit.
            int slctNumber = 0;
            string _state = "";
            ArrayList ar = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;

            for (int ix = 0; ix < ar.Count; ix++)
            {
                if ("AP".Equals(ptgdb.getTypeName()))
                {
                    _state = ((Unit)ar[ix]).selriniaSubname;
                }
                else
                {
                    _state = ((Unit)ar[ix]).selriniaName;
                }
                // The == comparison on strings is ordinal and case-sensitive.
                if (_state == slctName)
                {
                    slctNumber = ix;
                    break;
                }
            }
            return slctNumber;
        }
        /// <summary>
        /// コンボボックスの単位情報を取得
        /// </summary>
        /// <param name="slctName"> 選択項目名 </param>
        /// <returns> コンボボックスの単位情報 </returns>
        private Unit getSelectUnit(string slctName)
        {
            // A name that is not found returns a new blank Unit instead of null.
            Unit slctUnit = new Unit();
            string _state = "";
            ArrayList ar = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;

            for (int ix = 0; ix < ar.Count; ix++)
            {
                if ("AP".Equals(ptgdb.getTypeName()))
                {
                    _state = ((Unit)ar[ix]).selriniaSubname;
                }
                else
                {
                    _state = ((Unit)ar[ix]).selriniaName;
                }
                if (_state == slctName)
                {
                    slctUnit = (Unit)ar[ix];
                    break;
                }
            }
            return slctUnit;
        }
        /// <summary>
        /// 変更チェック
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = 0;
            // changeCheck gives 0 when edits differ from the database. Only then is the user
            // asked. Yes on the question gives 0, and No gives 1.
            if (this.changeCheck() == 0)
            {
                return this.CheckMsg(msgNo);
            }

            return ret;
        }
        /// <summary>
        /// 確認メッセージを表示する
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string strMsg = "";
            // Any msgNo other than 0 or 1 leaves the message empty; this class only passes 0 and
            // 1.
            switch (msgNo)
            {
                case 0: //戻る
                    strMsg = rm.GetString("10165");
                    break;
                case 1: //Get ReadValue押下
                    strMsg = rm.GetString("10341");
                    break;
            }

            if (CommonCommand.QuestionMessage(strMsg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, strMsg + ", " + rm.GetString("10079"));
                ret = 0;	//変更を保存しない
            }
            else
            {
                ret = 1;	//変更を保存する
                log.write_log(title_, strMsg + ", " + rm.GetString("10080"));
            }
            return ret;
        }
        /// <summary>
        /// 変更チェック
        /// </summary>
        private int changeCheck()
        {
            int retValue = 0;	//変更あり
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;

            // Compares the formatted database strings with the box texts. Any textual difference,
            // such as "20" against "20.0", counts as a change.
            if (!ptgdb.getLRV(ptgdb.Unit).Equals(this.getMidValue(0)) || !ptgdb.getURV(ptgdb.Unit).Equals(this.getMidValue(1)))
            {
                retValue = 0;	//変更あり
            }
            else
            {
                retValue = 1;	//変更なし
            }

            return retValue;
        }
        /// <summary>
        /// 戻る時の処理
        /// </summary>
        /// <returns></returns>
        private bool checkBack()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            PTGDatabase ptgdb = (PTGDatabase)comStack_.db;
            bool bRet = true;

            // Uses the status bytes last stored in the database and does not read the device
            // again. Bit 3 of byte 1 is the same flag that collectdata tests.
            byte[] bf = ptgdb.status;
            int sr = bf[1];
            const int m = 0x08;
            int wk = sr & m;
            if (wk == m)
            {
                if (CommonCommand.QuestionMessage(rm.GetString("10315"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
                    this.comStack_.showProgress(1);
                    ulong errCode;
                    // Only a failed clear returns false. Declining the question returns true.
                    if (!this.comStack_.clr_output_mode(1, out errCode))
                    {
                        bRet = false;
                    }
                    this.comStack_.closeProgress();
                    if (bRet)
                    {
                        log.write_log(this.Title, rm.GetString("10227"));
                    }
                }
                else
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10080"));
                    bRet = true;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Selectチェンジイベント
        /// </summary>
        protected void selectChangeSet()
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // Worked example with url = 100, an old multiplier of 1, Work1 = 20 and Work2 = 80:
            // localLrv = 0.2 and localSpan = 0.6. With a new coefficient of 2, LocalDataSet then
            // shows 40, 160, span 120 and limit 200.
            localLrv = this.calLRV(this.Work1);
            localSpan = this.calSpan(this.Work2, localLrv);

            LocalDataSet();
            LocalDataSet2();
        }

        private double calLRV(double lrv)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            ArrayList ar = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
            // BeforeUnit indexes the application unit list, so it must be the index of the unit
            // that the Work values are currently in.
            double localMul = ((Unit)ar[this.BeforeUnit]).selriniaMultiplier;

            // Divides by url times the old multiplier. A zero in either gives Infinity or NaN in
            // double arithmetic, not an exception.
            lrv = ((lrv) / (ptgdb.url.FLP2Double() * localMul));
            return lrv;
        }
        private double calSpan(double urv, double wlrv)
        {
            double span = 0;
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            ArrayList ar = (ArrayList)this.app_.getAttribute(Constant.APPLICATION_UNITS);
            double localMul = ((Unit)ar[this.BeforeUnit]).selriniaMultiplier;
            double corMul = ((ptgdb.url.FLP2Double()) * localMul);

            // Scales the upper value the same way and subtracts the scaled lower value, giving the
            // span as a fraction of url.
            span = (urv / corMul) - wlrv;

            return span;
        }


        /// <summary>
        /// 画面に表示するデータを設定する
        /// </summary>
        private void LocalDataSet()
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;

            // Rows 0 to 3 are rebuilt from the shared unitless fields in the new unit.
            this.setMidValue(0, this.getLocalLRV(ptgdb.Unit));
            this.setMidValue(1, this.getLocalURV(ptgdb.Unit));
            this.setMidLabelCaption(2, this.getLocalSPAN(ptgdb.Unit));
            this.setMidLabelCaption(3, this.getLocalURL(ptgdb.Unit));
            // Work values now hold the new unit, which the next conversion and inputCheck rely on.
            this.Work1 = this.getLocalLRVDouble(ptgdb.Unit);
            this.Work2 = this.getLocalURVDouble(ptgdb.Unit);
            this.Work3 = this.getLocalURLDouble(ptgdb.Unit);

            string _state = this.getRightlValue(0);
            if (_state != "")
            {
                this.setRightLabelCaption(1, _state);
                this.setRightLabelCaption(2, _state);
                this.setRightLabelCaption(3, _state);
            }
        }
        /// <summary>
        /// I/O情報
        /// </summary>
        private void LocalDataSet2()
        {
            // Until an output read succeeds, out_ is still NaN and the output and input rows are
            // left blank.
            if (!out_.Equals(float.NaN))
            {
                PTGDatabase ptgdb = (PTGDatabase)comStack_.db;

                this.setMidLabelCaption(5, this.getLocalOutput(out_));
                this.setMidLabelCaption(6, this.getLocalInput(ptgdb.Unit, inp_));
            }

            string _state = this.getRightlValue(0);
            if (_state != "")
            {
                this.setRightLabelCaption(6, _state);
            }
        }
        /// <summary>
        /// ローカルデータの取得
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string getLocalLRV(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            // lrv × url × coefficient. For example, 0.2 × 100 × 2 = 40, formatted as text.
            double dData = localLrv * ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return sfnFlp.Convert2SFNString(dData);
        }
        public double getLocalLRVDouble(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            double dData = localLrv * ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return dData;
        }
        public string getLocalURV(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            // The upper value is (lrv + span) scaled the same way. For example, (0.2 + 0.6) × 100
            // × 2 = 160.
            double dData = (localLrv + localSpan) * ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return sfnFlp.Convert2SFNString(dData);
        }
        public double getLocalURVDouble(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            double dData = (localLrv + localSpan) * ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return dData;
        }
        public string getLocalSPAN(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            // The span uses the same scale. For example, 0.6 × 100 × 2 = 120.
            double dData = localSpan * ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return sfnFlp.Convert2SFNString(dData);
        }
        public string getLocalURL(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            // The limit is url times the unit coefficient.
            double dData = ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return sfnFlp.Convert2SFNString(dData);
        }
        public double getLocalURLDouble(int unit)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            double dData = ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            return dData;
        }
        public string getLocalOutput(float ot)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            Double keta = Math.Pow(10, 2);
            // The output is multiplied by 100 in float precision and then rounded to two decimals,
            // half away from zero.
            Double dOut = ot * 100f;
            // For example, 0.123456 gives 12.3456, and 1234.56 + 0.5 floors to 1235, shown as
            // "12.35". A negative such as -12.3456 becomes -1235 through Ceiling, shown as
            // "-12.35".
            return (dOut > 0 ? Math.Floor((dOut * keta) + 0.5) / keta : Math.Ceiling((dOut * keta) - 0.5) / keta).ToString("F2");
        }
        public string getLocalInput(int unit, float inp)
        {
            PTGDatabase ptgdb = (PTGDatabase)this.comStack_.db;
            // The input uses the same url × coefficient scale as the range values.
            double dData = inp * ((double)ptgdb.url.FLP2Double()) * ptgdb.getCoefficient(unit);
            FLP sfnFlp = new FLP();
            return sfnFlp.Convert2SFNString(dData);
        }
    }
}
