/*
 * Three screen classes drive a device's settings through a shared communication stack and its
 * database. AVPInputRange loads the zero and span of input 1 into two numeric fields, writes
 * edited values back, and shows the live input in mA and percent. AVPMemo splits two 16-character
 * memo fields into four 8-character scratch-pad sections for reading and writing. AVPMonitorForm
 * is an abstract base that holds collection state and builds a fixed ScreenControl layout. Both
 * concrete screens use the same gate before leaving or reloading: preCheck compares the fields
 * with what was last loaded, and CheckMsg asks the user, returning 0 to proceed or 1 to stay.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.AVP.form
{
    /// <summary>入力レンジ変更</summary>
    public class AVPInputRange : SeparateSetting
    {
        /// <summary>
        /// Supplies every caption, prompt and log suffix by resource key. It is taken from the
        /// application attributes in the constructor.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;

        /// <summary>
        /// Assigned in designDisplay, so designDisplay must run before collectdata, which reads
        /// input_zerospan_readflg from it. DataSet, DataSet2 and readCheck refresh it again from
        /// comStack_.db.
        /// </summary>
        private AVPDatabase db;
        private SessionContext session;
        /// <summary>
        /// Holds comStack_ cast to AVPCommunication. Each method that talks to the device reassigns
        /// it before use.
        /// </summary>
        private AVPCommunication com;

        /// <summary>
        /// Snapshot of the zero and span field text as DataSet last displayed it. checkChange
        /// compares the live fields against this to detect unsaved edits.
        /// </summary>
        private string lrv;
        private string urv;

        /// <summary>コンストラクタ</summary>
        public AVPInputRange()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
            session = (SessionContext)app_.getSession();
        }

        /// <summary>画面ボタンアクション(インデックス)</summary>
        public override int cmdButton_Click(int index)
        {
            // Returns 1 only when the screen leaves for the previous menu; every other path
            // returns 0. The button indexes 0 to 3 match the four captions set in designDisplay.
            int ret = 0;

            switch(index)
            {
                case 0:
                    // Back: if edits are pending, the user is asked first, and answering anything
                    // other than Yes keeps the screen open.
                    if(this.preCheck(0) == 0)
                    {
                        this.prevMenu();
                        ret = 1;
                    }
                    break;
                // Reload: uses prompt 1 rather than 0. If the user proceeds, the fields and
                // snapshot are overwritten from the device, dropping the edits.
                case 1:
                    if(this.preCheck(1) == 0)
                    {
                        this.collectdata1();
                    }
                    break;
                // Write: only when sendZeroSpan reports a successful write is the new zero and
                // span pair logged.
                case 2:
                    if(this.sendZeroSpan())
                    {
                        this.write_log1();
                    }
                    break;
                case 3:
                    base.nonVol();
                    break;
                default:
                    break;
            }

            return ret;
        }

        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>コレクトデータ実行</summary>
        public override bool collectdata()
        {
            com = (AVPCommunication)this.comStack_;
            bool ret = false;

            // When the flag is set, the database already holds zero and span, so no device read is
            // made. Otherwise a one-step progress is opened for the single read; the other read
            // methods pass the number of reads they make.
            if(db.input_zerospan_readflg)
            {
                ret = true;
            }
            else
            {
                comStack_.showProgress(1);
                ulong retAdrs;
                if (com.readAltDatabase1(false, 1, out retAdrs))
                {
                    ret = true;
                }
                comStack_.closeProgress();
            }

            // On a failed read the screen falls back to the previous menu, so it is never shown
            // without loaded values.
            if (ret)
            {
                this.DataSet();
                this.write_log1();
            }
            else
            {
                this.prevMenu();
            }

            return ret;
        }

        /// <summary>画面表示設計</summary>
        public override bool designDisplay()
        {
            // Rows 0 and 1 are numeric entry fields with a unit label. Row 4 carries the button
            // that rightButton_Click handles as index 4. Rows 5 and 6 get titles and units here,
            // and their middle labels are filled later by DataSet2.
            db = (AVPDatabase)comStack_.db;
            title_ = rm.GetString("10350");

            base.createRows(0, rm.GetString("10351"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
            base.createRows(1, rm.GetString("10352"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
            base.createRows(4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);

            base.setRightLabelCaption(0, rm.GetString("10336"));    // 「mA」
            base.setRightLabelCaption(1, rm.GetString("10336"));    // 「mA」

            base.setRightValue(4, rm.GetString("10353"));

            base.setTitle(5, rm.GetString("10354"));                // 「入力1」
            base.setRightLabelCaption(5, rm.GetString("10336"));    // 「mA」
            base.setTitle(6, rm.GetString("10355"));                // 「入力1[%]」
            base.setRightLabelCaption(6, rm.GetString("10013"));    // 「%」

            cmdButton_ = new string[] { rm.GetString("10038"), rm.GetString("10039"), rm.GetString("10040"), rm.GetString("10041") };
            return false;
        }

        public override void dispManual()
        {
            string manHelpFilePath = this.getFilePath(AVPConstant.DEVICE_AVP);
            this.manualShow(manHelpFilePath, AVPConstant.MANUAL_INPUT_RANGE);
        }

        public override void timerRenew()
        {
        }

        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        public override int rightButton_Click(int index)
        {
            // Only row 4 has a button. It rereads the live input without touching the zero and
            // span fields or the snapshot.
            if (index == 4)
            {
                this.collectdata2();
            }
            return 0;
        }

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>【ホーム】ボタン</summary>
        public override int btnHome_Click(int index)
        {
            // Returns the preCheck result: 0 lets navigation go ahead, and 1 when the user
            // declined the prompt shown for pending edits. The other three navigation buttons
            // below behave the same way.
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        /// <summary>【設定】ボタン</summary>
        public override int btnSetting_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        /// <summary>【概要】ボタン</summary>
        public override int btnSummary_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        /// <summary>【見える化】ボタン</summary>
        public override int btnView_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>collectdata for button1</summary>
        public bool collectdata1()
        {
            // Makes three device reads in a chain, each one only if the previous succeeded, under
            // a three-step progress. After full success DataSet resets the fields and snapshot,
            // DataSet2 fills rows 5 and 6, and all four rows are logged. On any failure nothing on
            // screen changes and nothing is logged, but the progress is still closed.
            this.com = (AVPCommunication)comStack_;
            bool ret = false;

            comStack_.showProgress(3);
            ulong retAdrs;
            float pv = 0;
            float pa = 0;
            if (com.readAltDatabase1(false, 1, out retAdrs))
            {
                if (((CommunicationStack)com).readInput(1, out retAdrs, out pv))
                {
                    if (com.read_input_percent(1, out retAdrs, out pa))
                    {
                        this.DataSet();
                        this.DataSet2(pv, pa);
                        ret = true;
                    }
                }
            }
            comStack_.closeProgress();

            if(ret)
            {
                this.write_logAll();
            }

            return ret;
        }

        /// <summary>collectdata for button4</summary>
        protected bool collectdata2()
        {
            // Makes two reads under a two-step progress and updates only rows 5 and 6. Pending
            // edits in rows 0 and 1 survive, and so does the snapshot.
            this.com = (AVPCommunication)comStack_;
            bool ret = false;

            comStack_.showProgress(2);
            ulong retAdrs;
            float pv = 0;
            float pa = 0;
            if (((CommunicationStack)com).readInput(1, out retAdrs, out pv))
            {
                if (com.read_input_percent(1, out retAdrs, out pa))
                {
                    this.DataSet2(pv, pa);
                    ret = true;
                }
            }
            comStack_.closeProgress();

            if (ret)
            {
                this.write_log2();
            }

            return ret;
        }

        /// <summary>【入力レンジゼロスパン】</summary>
        protected bool sendZeroSpan()
        {
            // Asks for confirmation and logs the answer either way. On Yes it sends the pair and
            // returns true only if the write succeeds. A declined prompt or a failed write leaves
            // the fields as typed.
            this.com = (AVPCommunication)comStack_;
            bool ret = false;

            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(title_, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(1);

                ulong retAdrs;
                // Span is sent as upper minus lower, not as the upper value itself. For example, 4
                // and 20 on screen go out as zero 4 and span 16. Both fields hold numbers, as only the
                // input pad fills them.
                double span = double.Parse(this.getMidValue(1)) - double.Parse(this.getMidValue(0));
                // The zero value is row 0 parsed again, and input number 1 matches the one used by
                // the reads.
                if (com.write_input_zero_span(1, double.Parse(this.getMidValue(0)), span, out retAdrs))
                {
                    ret = true;
                }

                comStack_.closeProgress();

                if (ret)
                {
                    // Reloading makes the snapshot equal the displayed text, so checkChange sees
                    // no pending edit after a successful write.
                    this.DataSet();
                }
            }
            else
            {
                log.write_log(title_, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }

            return ret;
        }

        private void DataSet()
        {
            // The snapshot is copied from the fields after setMidValue, not from the database
            // getters. lrv and urv therefore hold exactly the displayed text, and checkChange
            // compares like with like.
            db = (AVPDatabase)this.comStack_.db;

            this.setMidValue(0, db.getInput_Zero());
            this.setMidValue(1, db.getInput_Span());

            this.lrv = this.getMidValue(0);
            this.urv = this.getMidValue(1);
        }

        /// <summary>
        /// The raw mA and percent readings are formatted through the database helpers and shown as
        /// read-only labels. No snapshot is kept for them.
        /// </summary>
        private void DataSet2(float ma, float percent)
        {
            db = (AVPDatabase)this.comStack_.db;

            this.setMidLabelCaption(5, db.getmA(ma));
            this.setMidLabelCaption(6, db.getPercent(percent));
        }

        /// <summary>
        /// Builds one log entry of "title value unit" for rows 0, 1, 5 and 6, joined by ", ". Rows
        /// 0 and 1 read the entry fields, and rows 5 and 6 read the middle labels.
        /// </summary>
        private void write_logAll()
        {
            LogOut log = LogOut.GetInstance();
            log.write_log(this.Title,
                this.getTitle(0) + " " + this.getMidValue(0) + " " + this.getRightLabelCaption(0) + ", " +
                this.getTitle(1) + " " + this.getMidValue(1) + " " + this.getRightLabelCaption(1) + ", " +
                this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5) + ", " +
                this.getTitle(6) + " " + this.getMidLabelCaption(6) + " " + this.getRightLabelCaption(6)
            );
        }

        /// <summary>
        /// Logs only the zero and span rows. It is used after the initial collect and after a
        /// successful write.
        /// </summary>
        private void write_log1()
        {
            LogOut log = LogOut.GetInstance();
            log.write_log(this.Title,
                this.getTitle(0) + " " + this.getMidValue(0) + " " + this.getRightLabelCaption(0) + ", " +
                this.getTitle(1) + " " + this.getMidValue(1) + " " + this.getRightLabelCaption(1)
            );
        }

        /// <summary>
        /// Logs only the live mA and percent rows. It is used after collectdata2.
        /// </summary>
        private void write_log2()
        {
            LogOut log = LogOut.GetInstance();
            log.write_log(this.Title,
                this.getTitle(5) + " " + this.getMidLabelCaption(5) + " " + this.getRightLabelCaption(5) + ", " +
                this.getTitle(6) + " " + this.getMidLabelCaption(6) + " " + this.getRightLabelCaption(6)
            );
        }

        /// <summary>値が変更されているかどうか</summary>
        private bool checkChange()
        {
            // Returns true when both fields match the snapshot and false when either differs. The
            // comparison is exact string equality, so retyping "4" over "4.000" counts as a change
            // even though the number is the same.
            bool bRet = true;

            if (!lrv.Equals(this.getMidValue(0)))
            {
                bRet = false;
            }
            if (!urv.Equals(this.getMidValue(1)))
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Prompts only when checkChange returns false, meaning a field differs. It returns 0 when
        /// nothing changed or the user answers Yes, and 1 otherwise.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = 0;

            if (!checkChange())
            {
                return CheckMsg(msgNo);
            }

            return ret;
        }

        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string str = "";

            // msgNo 0 is the prompt for leaving the screen and 1 the prompt for reloading. Any
            // other value shows an empty prompt.
            switch (msgNo)
            {
                case 0:
                    str = rm.GetString("10165");
                    break;
                case 1:
                    str = rm.GetString("10600"); // 「エレメント1の入力レンジが変更されています。」
                    break;
                default:
                    break;
            }

            // The second button is the default, so pressing Enter does not pick Yes. Either answer
            // is logged with the prompt text and one of two result suffixes.
            if ((CommonCommand.QuestionMessage(str, "", System.Windows.Forms.MessageBoxDefaultButton.Button2)) == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(title_, str + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, str + ", " + rm.GetString("10080"));
            }

            return ret;
        }

        /// <summary>読込チェック</summary>
        private bool readCheck(FLP gpid)
        {
            // Returns false when gpid is null or its FLP2SFNString is empty, and true otherwise.
            // It also refreshes db from base.ComStack.
            db = (AVPDatabase)base.ComStack.db;
            if (gpid == null || "".Equals(gpid.FLP2SFNString()))
            {
                gpid = new FLP();
                return false;
            }
            return true;
        }
    }

    /// <summary>メモ（スクラッチパッド）</summary>
    public class AVPMemo : CorrectForm
    {
        /// <summary>
        /// Supplies captions, prompts and log suffixes by resource key.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;

        /// <summary>コンストラクタ</summary>
        public AVPMemo()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>画面右上ボタンアクション(インデックス)</summary>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>画面下ボタンアクション(インデックス)</summary>
        public override int btnCommand_Click(int index)
        {
            // Command indexes here run from 1 to 4. Only the back command (1) returns 1, after
            // prevMenu; the reload, write and nonVol commands return 0.
            int ret = 0;

            switch(index)
            {
                case 1:
                    if(this.preCheck(0) == 0)
                    {
                        this.prevMenu();
                        ret = 1;
                    }
                    break;
                case 2:
                    if(this.preCheck(1) == 0)
                    {
                        this.collectdata1();
                    }
                    break;
                case 3:
                    if(this.checkInput())
                    {
                        this.writeMemo();
                    }
                    break;
                case 4:
                    this.nonVol();
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>左画面セレクトボックスアクション</summary>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>コレクトデータ実行(初期収集)</summary>
        public override bool collectdata()
        {
            // Each of the four sections has its own read flag, and no device read is made when all
            // four are set. Otherwise a four-step progress is used, and each section already read
            // advances it with setProgressValue so the bar still counts four. For example, with
            // flags 1 and 3 set, section 1 advances, section 2 is read, section 3 advances and
            // section 4 is read. Once a read fails, ok stays false and later sections are neither
            // read nor advanced.
            bool ret = false;
            ulong retAdrs;
            AVPDatabase db = (AVPDatabase)comStack_.db;

            if (db.scratch1_readflg && db.scratch2_readflg && db.scratch3_readflg && db.scratch4_readflg)
            {
                ret = true;
            }
            else
            {
                comStack_.showProgress(4);
                bool ok = true;

                if (!db.scratch1_readflg)
                {
                    ok = comStack_.read_scr_pad1(true, 1, out retAdrs);
                }
                else
                {
                    comStack_.setProgressValue();
                }

                if (ok)
                {
                    if (!db.scratch2_readflg)
                    {
                        ok = comStack_.read_scr_pad2(true, 1, out retAdrs);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                if (ok)
                {
                    if (!db.scratch3_readflg)
                    {
                        ok = comStack_.read_scr_pad3(true, 1, out retAdrs);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                if (ok)
                {
                    if (!db.scratch4_readflg)
                    {
                        ok = comStack_.read_scr_pad4(true, 1, out retAdrs);
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }
                }

                ret = ok;

                comStack_.closeProgress();
            }

            // The screen is filled and logged only after all four sections are available.
            // Otherwise it returns to the previous menu.
            if (ret)
            {
                this.DataSet();
            }
            else
            {
                this.prevMenu();
            }

            return ret;
        }

        /// <summary>collectdata for button1</summary>
        private bool collectdata1()
        {
            // Rereads all four sections whatever their flags. The && chain stops at the first
            // failed read, and DataSet runs only after all four succeed; a failure leaves the
            // fields as they are and stays on the screen.
            bool ret = false;

            comStack_.showProgress(4);
            ulong retAdrs;
            if (comStack_.read_scr_pad1(true, 1, out retAdrs)
                && comStack_.read_scr_pad2(true, 1, out retAdrs)
                && comStack_.read_scr_pad3(true, 1, out retAdrs)
                && comStack_.read_scr_pad4(true, 1, out retAdrs))
            {
                ret = true;
            }
            comStack_.closeProgress();

            if (ret)
            {
                this.DataSet();
            }

            return ret;
        }

        /// <summary>画面表示設計</summary>
        public override bool designDisplay()
        {
            // textBox[4] and textBox[5] are the two memo fields that DataSet fills and writeMemo
            // sends. label[10] and label[12] carry the same captions that WriteLog and checkInput
            // use for those fields.
            title_ = rm.GetString("10062");

            label[10] = new ColControl(rm.GetString("10011"), "", 0, true, 0, null);
            textBox[4] = new ColControl("", "", 2, true, 0, null);
            label[12] = new ColControl(rm.GetString("10012"), "", 0, true, 0, null);
            textBox[5] = new ColControl("", "", 2, true, 0, null);
            label[23] = new ColControl(rm.GetString("10294"), "", 0, true, 0, null);
            label[24] = new ColControl(rm.GetString("10295"), "", 0, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;
        }

        public override void dispManual()
        {
            string manHelpFilePath = this.getFilePath(AVPConstant.DEVICE_AVP);
            this.manualShow(manHelpFilePath, AVPConstant.MANUAL_MEMO);
        }

        /// <summary>
        /// 画面へのデータセット
        /// </summary>
        private void DataSet()
        {
            // Sections 1 and 2 form the first field, and sections 3 and 4 the second. The second
            // section of each pair is right-trimmed, but the first keeps its padding, which
            // separates the two words. For example, "ABCD    " and "EF      " give "ABCD    EF",
            // and the final TrimEnd removes any trailing padding left.
            AVPDatabase db = (AVPDatabase)comStack_.db;
            string data1 = "";
            string data2 = "";

            string scratch2 = db.getScratch2().TrimEnd();
            string scratch4 = db.getScratch4().TrimEnd();
            if (scratch2.Trim().Length == 0)
            {
                scratch2 = scratch2.Trim();
            }
            if (scratch4.Trim().Length == 0)
            {
                scratch4 = scratch4.Trim();
            }

            data1 = db.getScratch1() + scratch2;
            data2 = db.getScratch3() + scratch4;

            // 表示
            this.textBox[4].Value = data1.TrimEnd();
            this.textBox[5].Value = data2.TrimEnd();
            // Every successful load, reload or write is logged with the values as displayed.
            WriteLog();
        }

        /// <summary>値が変更されているかどうか</summary>
        private bool checkChange()
        {
            // Rebuilds both memo strings the same way DataSet does, then removes null characters
            // and trailing whitespace. Returns false when both equal the text boxes and true when
            // either differs, which is the opposite sense of AVPInputRange.checkChange.
            bool bRet = true;
            AVPDatabase db = (AVPDatabase)comStack_.db;
            string data1 = "";
            string data2 = "";

            string scratch2 = db.getScratch2().TrimEnd();
            string scratch4 = db.getScratch4().TrimEnd();
            if (scratch2.Trim().Length == 0)
            {
                scratch2 = scratch2.Trim();
            }
            if (scratch4.Trim().Length == 0)
            {
                scratch4 = scratch4.Trim();
            }

            data1 = db.getScratch1() + scratch2;
            data2 = db.getScratch3() + scratch4;

            data1 = data1.Replace("\0", "").TrimEnd();
            data2 = data2.Replace("\0", "").TrimEnd();

            if (data1 == null || data1.Equals(textBox[4].Value))
            {
                if (data2 == null || data2.Equals(textBox[5].Value))
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>メモ書き込み</summary>
        private void writeMemo()
        {
            ulong retAdrs;
            bool ret = false;

            // The text is uppercased here, before padding and sending. Untrimmed text box values
            // are used, while checkInput checked the trimmed ones.
            string str1 = textBox[4].Value.ToUpper();
            string str2 = textBox[5].Value.ToUpper();

            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(4);

                // 16キャラクタが埋まるまでスペースを詰める
                str1 = str1.PadRight(16);
                // Padding to 16 keeps Substring(0, 8) and Substring(8, 8) in range for inputs up
                // to 16 characters. For example, "PUMP01" becomes "PUMP01  " plus eight spaces.
                str2 = str2.PadRight(16);

                // The four section writes stop at the first failure. Only when all four succeed
                // are the fields reloaded from the database and logged.
                if (comStack_.write_scr_pad1(1, str1.Substring(0, 8), out retAdrs)
                    && comStack_.write_scr_pad2(1, str1.Substring(8, 8), out retAdrs)
                    && comStack_.write_scr_pad3(1, str2.Substring(0, 8), out retAdrs)
                    && comStack_.write_scr_pad4(1, str2.Substring(8, 8), out retAdrs))
                {
                    ret = true;
                }

                comStack_.closeProgress();

                if (ret)
                {
                    this.DataSet();
                }
            }
            else
            {
                // A declined confirmation sends nothing and only logs the answer.
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        private void WriteLog()
        {
            // Logs "caption value" for both memo fields, separated by ", ".
            string strLog1 = rm.GetString("10011") + " " + this.textBox[4].Value + ", ";
            strLog1 += rm.GetString("10012") + " " + this.textBox[5].Value;
            log.write_log(this.Title, strLog1);
        }

        /// <summary>変更有無チェック</summary>
        private int preCheck(int msgNo)
        {
            // Prompts only when checkChange returns true, meaning a memo field differs. It returns
            // 0 when nothing changed or the user answers Yes, and 1 otherwise.
            int ret = 0;

            if (checkChange())
            {
                return CheckMsg(msgNo);
            }
            return ret;
        }

        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string str = "";

            // msgNo 0 is the prompt for leaving the screen and 1 the prompt for reloading. Any
            // other value shows an empty prompt.
            switch (msgNo)
            {
                case 0:
                    str = rm.GetString("10165");
                    break;
                case 1:
                    str = rm.GetString("10600");
                    break;
                default:
                    break;
            }
            // The second button is the default. Any answer other than Yes returns 1, which keeps
            // the screen and its edits.
            if ((CommonCommand.QuestionMessage(str, "", System.Windows.Forms.MessageBoxDefaultButton.Button2)) == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(title_, str + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, str + ", " + rm.GetString("10080"));
            }
            return ret;
        }

        /// <summary>書き込み前データチェック</summary>
        private bool checkInput()
        {
            // Checks the trimmed, uppercased tag and then the description, stopping at the first
            // error, so at most one message is built. A byte count larger than the character count
            // means some character encodes to more than one byte, which gets the same message as
            // failing checkHankakuEisu. For example, "ABC" counts 3 bytes for 3 characters and
            // passes that test. More than 16 bytes gets the length message.
            bool bRet = false;
            StringBuilder errStr = new StringBuilder();

            String tag = textBox[4].Value.ToUpper().Trim();
            String desc = textBox[5].Value.ToUpper().Trim();

            int tagSize = 0;
            int descSize = 0;

            // Tagname（半角英数のみ、及び最大16）
            tagSize = StringUtil.encode().GetByteCount(tag);
            if (tagSize > tag.Length)
            {
                errStr.Append(rm.GetString("10257") + "(" + rm.GetString("10011") + ")");
            }
            else if (tagSize > 16)
            {
                errStr.Append(rm.GetString("10256") + "(" + rm.GetString("10011") + ")");
            }
            else if (!Check.checkHankakuEisu(tag, out tag))
            {
                errStr.Append(rm.GetString("10257") + "(" + rm.GetString("10011") + ")");
            }
            else
            {
                // Description（半角英数のみ、及び最大16）
                descSize = StringUtil.encode().GetByteCount(desc);
                if (descSize > desc.Length)
                {
                    errStr.Append(rm.GetString("10257") + "(" + rm.GetString("10012") + ")");
                }
                else if (descSize > 16)
                {
                    errStr.Append(rm.GetString("10256") + "(" + rm.GetString("10012") + ")");
                }
                else if (!Check.checkHankakuEisu(desc, out desc))
                {
                    errStr.Append(rm.GetString("10257") + "(" + rm.GetString("10012") + ")");
                }
                else
                {
                    // 問題無いので、真
                    bRet = true;
                }
            }

            // エラーの時は、メッセージを出力し、falseを返す
            if (!bRet)
            {
                // On failure the error is shown and logged with a result suffix, and the caller
                // skips the write.
                CommonCommand.ErrorMessage(errStr.ToString(), "");
                log.write_log(this.Title, errStr.ToString() + ", " + rm.GetString("10232"));
            }

            return bRet;
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>【ホーム】ボタン</summary>
        public override int btnHome_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        /// <summary>【設定】ボタン</summary>
        public override int btnSetting_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        /// <summary>【概要】ボタン</summary>
        public override int btnSummary_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }

        /// <summary>【見える化】ボタン</summary>
        public override int btnView_Click(int index)
        {
            int ret = 0;

            ret = this.preCheck(0);

            return ret;
        }
    }

    /// <summary>クラス：AVP用機器画面クラス</summary>
    public abstract class AVPMonitorForm : AVPForm
    {
        /// <summary>
        /// This flag and the collection fields below are only stored and exposed through the
        /// properties. No method of this class reads them.
        /// </summary>
        protected bool tranFlg_ = false;

        /// <summary>内部温度センサの単位が°Fか°Cかを保持する</summary>
        protected string board_temp_;

        /// <summary>単位が°Fか°Cかを保持する</summary>
        protected bool unitSettingFlg_ = false;

        /// <summary>変数収集リスト</summary>
        protected ArrayList collectList_ = null;

        /// <summary>今コレクトしている変数のIndex</summary>
        protected int collectIndex_ = 0;

        /// <summary>コレクトフラグ trueの時縮小版のコレクトを行う</summary>
        protected bool collectFlg_ = false;


        public AVPMonitorForm()
        {
        }

        /// <summary>getter - setter</summary>
        public bool TranFlg
        {
            set { this.tranFlg_ = value; }
            get { return this.tranFlg_; }
        }

        /// <summary>setter for board_temp_</summary>
        public string BoardTemp
        {
            set { this.board_temp_ = value; }
            get { return board_temp_; }
        }

        public bool UnitSettingFlg
        {
            set { this.unitSettingFlg_ = value; }
            get { return unitSettingFlg_; }
        }

        /// <summary>setter for collectList_</summary>
        public ArrayList CollectList
        {
            set { this.collectList_ = value; }
            get { return collectList_; }
        }

        /// <summary>setter for collectIndex_</summary>
        public int CollectIndex
        {
            set { this.collectIndex_ = value; }
            get { return collectIndex_; }
        }

        /// <summary>setter for collectFlg_</summary>
        public bool CollectFlg
        {
            set { collectFlg_ = value; }
            get { return collectFlg_; }
        }

        /// <summary>画面制御用</summary>
        public ScreenControl GetInstance()
        {
            // Creates a new ScreenControl on every call. It holds 12 upper buttons, 16 middle
            // labels and 3 command buttons, all built with identical constructor arguments.
            ScreenControl sc = new ScreenControl();

            #region 上段ボタン
            sc.ButtonList = new ColControl[]{
            new ColControl(false, true, 0, "",0,null,false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null,false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null,false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null,false, "1","","","","",0),

            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),

            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),

            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0)
            };
            #endregion
            #region 中段ラベル
            sc.LabelList = new ColControl[]{
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0)
            };
            #endregion
            #region 下段ボタン
            sc.CmdButtonList = new ColControl[]{
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null, false, "1","","","","",0),
            new ColControl(false, true, 0, "",0,null,false, "1","","","","",0)
            };
            #endregion
            return sc;
        }
    }
}
