/*
 * Drives the zero/span angle setting screen for a device reached through AVPCommunication. It
 * builds the screen's labels, two numeric text boxes and four command buttons, fills the text
 * boxes from the zero and span values held in AVPDatabase, and writes edited values back. Each
 * device read or write runs inside a progress display, and each refresh goes through DataSet or
 * DataSet2, which copy database values onto the screen and log them. Navigation and Copy first
 * compare the text boxes with the database and ask the user to confirm before discarding an edit.
 * designDisplay must fill the ScreenControl created in the constructor before collectdata or any
 * click handler uses its lists.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPZeroSpanAngle の概要の説明です。
	/// </summary>
    public class AVPZeroSpanAngle : Selrinia.AVP.form.AVPZeroSpanAngleForm
    {
        #region メンバー変数
        /// <summary>
        /// Travel angle from the last menu-5 read, kept as text so DataSet2 can parse it back into
        /// a double for the cutoff calculation; it stays empty until collectdata2 succeeds.
        /// </summary>
        private string chaAngle = "";
        ResourceManager rm;
        private Selrinia.Comm.SFCabst.LogOut log;
        /// <summary>
        /// Reassigned from comStack_.db at the start of each method that reads it, so every use
        /// sees the stack's current database object.
        /// </summary>
        AVPDatabase db;
        SessionContext session;
        /// <summary>
        /// Single screen layout shared by every method; its list sizes are fixed by GetInstance,
        /// and designDisplay replaces entries by index, so any index used here must exist in those
        /// arrays.
        /// </summary>
        AVPForm.ScreenControl sc;
        #endregion

        #region コンストラクタ、デストラクタ
        public AVPZeroSpanAngle()
        {
            // The resource manager is taken from an application attribute and supplies every
            // caption, question and log text on this screen through numeric keys.
            rm = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
            session = this.app_.getSession();
            sc = GetInstance();
        }
        #endregion

        #region  必須オーバーライド実装
        /// <summary>
        /// 処理を実装
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            // Returns false and does nothing else; the screen is built in designDisplay and loaded
            // in collectdata.
            return false;
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// Home, Summary, Setting and View share one guard: preCheck(0) returns SELRINIA_SUCCESS
        /// when nothing is edited or the user agrees to leave without writing, and 1 when the user
        /// chooses to stay.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// Only index 5, the cutoff button, does anything, and the handler reports SELRINIA_SUCCESS
        /// even if the travel read in collectdata2 fails.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int rtn = CommonException.SELRINIA_SUCCESS;

            switch (index)
            {
                case 5: //閾値からL-Cutoff点算出

                    // Travel Data 読み込み
                    collectdata2();
                    break;

                default:
                    break;

            }
            return rtn;
        }

        /// <summary>
        /// Handles command indexes 1 to 4 as Back, Copy, Write and Clear; any other index does
        /// nothing and returns SELRINIA_SUCCESS.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int rtn = CommonException.SELRINIA_SUCCESS;

            switch (index)
            {
                case 1: // Back
                    {
                        if(preCheck(0) == CommonException.SELRINIA_SUCCESS)
                        {
                            // 2 is returned only when leaving is allowed; if the user declines,
                            // rtn stays SELRINIA_SUCCESS and the screen remains open.
                            rtn = 2;
                        }
                    }
                    break;

                case 2: // Copy
                    {
                        // Reloading would overwrite unsent edits, so the user confirms first,
                        // using the Copy-specific question.
                        if (preCheck(1) == CommonException.SELRINIA_SUCCESS)
                        {
                            collectdata1();
                        }
                    }
                    break;

                case 3: // Write
                    {
                        // Only the number format of both text boxes is checked; on failure
                        // checkInput has already shown and logged the error, so nothing is sent.
                        if (checkInput() == true)
                        {
                            writeAngle();
                        }
                    }
                    break;

                case 4: // Clear
                    {
                        // Runs without the unsaved-edit check that Back and Copy use.
                        nonVol();
                    }
                    break;

                default:
                    break;
            }

            return rtn;
        }
        public override int selectChange(int i)
        {
            // Selection changes need no handling on this screen and always report success.
            return CommonException.SELRINIA_SUCCESS;
        }
        #endregion


        #region 外部処理
        /// <summary>
        /// データをFIELD BUSから取得し、画面に反映する
        /// </summary>
        /// <returns>結果</returns>
        public override bool collectdata()
        {
            db = (AVPDatabase)this.comStack_.db;

            // A zero in either span or zero is taken as not yet loaded; the screen is then filled
            // by DataSet after a read instead of by the block below, and the method returns the
            // read's result.
            if (db.vtd_span.FLP2Double() == 0 || db.vtd_zero.FLP2Double() == 0)
            {
                // 未読込なら、まず読み込む

                bool rtn = false;
                ulong status;

                AVPCommunication com2 = (AVPCommunication)this.comStack_;
                com2.showProgress(1);

                // When the read flag is already set, the progress bar is only advanced and the
                // database values are shown without another device read.
                if (db.vtd_zerospan_readflg == true)
                {
                    com2.setProgressValue();
                    DataSet();
                    rtn = true;
                }
                else
                {
                    // status is not inspected; only the boolean result decides whether the screen
                    // is refreshed, and on failure the text boxes keep their old content.
                    if (com2.read_travel_zero_span(true, 1, out status))
                    {
                        DataSet();
                        rtn = true;
                    }
                }
                // The progress display opened above is closed on both the success and the failure
                // path before returning.
                com2.closeProgress();
                return rtn;
            }

            //画面データリセット
            // Zero Span
            sc.TextBoxList[0].Value = db.getZeroSpan(db.vtd_span.FLP2Double());

            // Zero Set
            sc.TextBoxList[1].Value = db.getZeroSpan(db.vtd_zero.FLP2Double());

            // Logs the values just shown, in the same format that DataSet uses.
            writeLog();

            return true;
        }
        /// <summary>
        /// 画面データを更新
        /// </summary>
        /// <returns>結果</returns>
        private bool collectdata1()
        {
            bool rtn = false;
            ulong status;
            float flp = 0;

            AVPCommunication com2 = (AVPCommunication)this.comStack_;
            com2.showProgress(2);

            // The && short-circuits: the travel read runs only after the zero/span read succeeds,
            // and the screen is refreshed only if both succeed; the travel value in flp is not
            // used here.
            if (com2.read_travel_zero_span(true, 1, out status)

                && com2.read_travel(1, out status, out flp))
            {
                DataSet();
                rtn = true;
            }
            com2.closeProgress();
            return rtn;
        }
        /// <summary>
        /// データをFIELD BUSから取得し、cutoff点を算出する
        /// </summary>
        /// <returns>結果</returns>
        private bool collectdata2()
        {
            bool rtn = false;
            ulong status;
            float flp = 0;

            AVPCommunication com2 = (AVPCommunication)this.comStack_;
            com2.showProgress(1);

            if (com2.read_travel(1, out status, out flp))
            {
                // The float is stored as text and parsed back as a double in DataSet2; both
                // conversions use the current culture.
                chaAngle = flp.ToString();
                DataSet2();
                rtn = true;
            }

            com2.closeProgress();
            return rtn;
        }
        /// <summary>
        /// ゼロ、スパン角度を書込む
        /// </summary>
        private void writeAngle()
        {
            // Write asks first with No as the default button (Button2); both answers are logged
            // together with the question text.
            DialogResult dgr = CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2); // 値を設定しますか？
            if (dgr == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079")); //値を設定しますか、はい
                ulong status;
                AVPCommunication com2 = (AVPCommunication)this.comStack_;
                // Parsed only after checkInput has accepted both boxes; text box 0 holds span and
                // text box 1 holds zero, so the write call receives them in the order zero, span.
                double dbspan = double.Parse(sc.TextBoxList[0].Value);
                double dbzero = double.Parse(sc.TextBoxList[1].Value);

                com2.showProgress(1);
                // On success the screen is redrawn from the database through DataSet; on failure
                // the user's entries stay on screen.
                if (com2.write_travel_zero_span(1, dbzero, dbspan, out status))
                {
                    DataSet();
                }
                com2.closeProgress();
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }
        /// <summary>
        /// データを画面に反映する（角度画面）
        /// </summary>
        private void DataSet()
        {
            // Both text boxes are formatted through getZeroSpan, the same conversion checkChange
            // uses, so right after a refresh checkChange reports no edit.
            db = (AVPDatabase)this.comStack_.db;

            // Zero Span
            sc.TextBoxList[0].Value = db.getZeroSpan(db.vtd_span.FLP2Double());

            // Zero Set
            sc.TextBoxList[1].Value = db.getZeroSpan(db.vtd_zero.FLP2Double());

            writeLog();
        }
        /// <summary>
        /// データを画面に反映する（角度＋Cutoff)
        /// </summary>
        private void DataSet2()
        {
            db = (AVPDatabase)this.comStack_.db;

            // Relies on collectdata2 having just set chaAngle; the cutoff text goes into label 6,
            // which designDisplay creates with an empty caption to hold it.
            sc.LabelList[6].Value = db.getTravelCutOff(double.Parse(chaAngle));

            // Logs the angle caption, the cutoff text and the unit text of label 5 on one line.
            this.log.write_log(Title, this.rm.GetString("10402") + " " + sc.LabelList[6].Value + " " + sc.LabelList[5].Value);

        }
        /// <summary>
        /// デザインパターンの設定したい場合は、
        /// デザインプロパティを設定し、trueを返す
        /// </summary>
        /// <returns>結果</returns>
        public override bool designDisplay()
        {
            // Fills the constructor's ScreenControl by index: labels 0 to 6, text boxes 0 and 1
            // (each given the arguments -30 and 30), button 0 for the cutoff menu, and command
            // buttons 0 to 3 for Back, Copy, Write and Clear.
            title_ = rm.GetString("10399");	// Zero Span Setting

            ArrayList alLabel = new ArrayList();

            // ##### Block Positioner部設定 #####
            // Zero Span
            sc.LabelList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10400"), 0, null, false, "0", "", "", "", "", 0);
            // Zero Span
            sc.TextBoxList[0] = new AVPForm.ColControl(true, true, 2, "", 0, null, true, "1", rm.GetString("10427"), "-30", "30", "", 0);
            // %
            sc.LabelList[3] = new AVPForm.ColControl(true, true, 1, rm.GetString("10403"), 0, null, false, "0", "", "", "", "", 0);
            // Zero Setting
            sc.LabelList[1] = new AVPForm.ColControl(true, true, 1, rm.GetString("10401"), 0, null, false, "0", "", "", "", "", 0);
            // Zero Setting
            sc.TextBoxList[1] = new AVPForm.ColControl(true, true, 2, "", 0, null, true, "1", rm.GetString("10428"), "-30", "30", "", 0);
            // %
            sc.LabelList[4] = new AVPForm.ColControl(true, true, 1, rm.GetString("10403"), 0, null, false, "0", "", "", "", "", 0);
            // Angle
            sc.LabelList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10402"), 0, null, false, "0", "", "", "", "", 0);			

            // Angle
            sc.LabelList[6] = new AVPForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            // ， ％
            sc.LabelList[5] = new AVPForm.ColControl(true, true, 1,  rm.GetString("10013"), 0, null, false, "0", "", "", "", "", 0);
            // Angle Way Cutoff表示ボタン
            sc.ButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10404"), 0, null, false, "0", "", "", "", "", 0);

            // Backボタン
            sc.CmdButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            // Copyボタン
            sc.CmdButtonList[1] = new AVPForm.ColControl(true, true, 1, rm.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
            // Writeボタン
            sc.CmdButtonList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);
            // Clearボタン
            sc.CmdButtonList[3] = new AVPForm.ColControl(true, true, 1, rm.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);

            // The screen has a single page: this ScreenControl is the only entry in
            // alScreenObject, and page 0 selects it.
            alLabel.Add(sc);
            alScreenObject = alLabel;

            // 初めページの設定
			page = 0;
			screenControl = (AVPForm.ScreenControl)alScreenObject[page];
			
			return false;
		}
		#endregion

		#region 実装メソッド
        /// <summary>
        /// Returns true when either text box differs from the database value formatted by
        /// getZeroSpan; the comparison is exact string equality, so a numerically equal entry typed
        /// in another form still counts as a change.
        /// </summary>
        private bool checkChange()
        {
            db = (AVPDatabase)this.comStack_.db;

            string span = db.getZeroSpan(db.vtd_span.FLP2Double());

            string zset = db.getZeroSpan(db.vtd_zero.FLP2Double());

            bool flg = true;

            if (span.Equals(sc.TextBoxList[0].Value) && zset.Equals(sc.TextBoxList[1].Value))
            {
                flg = false;
            }
            return flg;

        }
        /// <summary>
        /// Log line layout: the Zero Span caption, its value and the unit of label 3, then the Zero
        /// Setting caption, its value and the unit of label 4.
        /// </summary>
        private void writeLog()
        {
            log.write_log(Title, rm.GetString("10400") + " " + sc.TextBoxList[0].Value + " " + sc.LabelList[3].Value + ", " +
                                 rm.GetString("10401") + " " + sc.TextBoxList[1].Value + " " + sc.LabelList[4].Value);
        }
        /// <summary>
        /// msgNo selects the question in CheckMsg, 0 for leaving the screen and 1 for Copy; when
        /// nothing is edited the user is not asked at all.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int rtn = CommonException.SELRINIA_SUCCESS;

            if (checkChange())
            {
                return CheckMsg(msgNo);
            }
            return rtn;
        }
        private int CheckMsg(int msgNo)
        {
            int rtn = CommonException.SELRINIA_SUCCESS;
            string strmsg = "";
            switch (msgNo)
            {
                case 0://行わないならBACK
                    strmsg = rm.GetString("10165"); // 値をポジショナに書込まずに終了しますか？
                    break;
                case 1: //行わないならCOPY
                    strmsg = rm.GetString("10600"); // 値を読込まずに終了しますか？
                    break;
                default:
                    break;
            }

            // The default answer is No, so pressing Enter keeps the user on the screen with the
            // edits intact.
            DialogResult dgr = CommonCommand.QuestionMessage(strmsg, "", MessageBoxDefaultButton.Button2);
            if (dgr == DialogResult.Yes)
            {
                log.write_log(title_, strmsg + ", " + rm.GetString("10079"));
            }
            else
            {
                // 1 tells the caller that the user chose to cancel the action.
                rtn = 1;
                log.write_log(title_, strmsg + ", " + rm.GetString("10080"));
            }
            return rtn;
        }
        /// <summary>
        /// ゼロ・スパン角度チェックメソッド
        /// </summary>
        /// <returns>結果</returns>
        private bool checkInput()
        {
            double dbvalue;
            double dbvalue2;

            string msg = "";
            bool flg = false;

            // Text box 0 (span) is checked before text box 1, so only the first bad field is
            // reported; the parsed values are discarded, and writeAngle parses the text again.
            if (!(Check.CheckDouble(sc.TextBoxList[0].Value, out dbvalue)))
            {//フォーマットチェック
                msg = rm.GetString("10098") /* %s フォーマットが <> です */ + "(" + rm.GetString("10400") + ")";
            }
            else if (!(Check.CheckDouble(sc.TextBoxList[1].Value, out dbvalue2)))
            {//フォーマットチェック
                msg = rm.GetString("10098") /* %s フォーマットが <> です */ + "(" + rm.GetString("10401") + ")";
            }
            else
            {
                flg = true;
            }

            // The error dialog and the log entry name the failing field by its caption resource in
            // parentheses.
            if (false == flg)
            {
                CommonCommand.ErrorMessage(msg, "");
                log.write_log(this.Title, msg + ", " + rm.GetString("10232"));
            }

            return flg;
        }
        #endregion
        /// <summary>
        /// 現在画面のマニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // Opens this device's manual at the angle-adjust section.
            string file = this.getFilePath(AVPConstant.DEVICE_AVP);
            manualShow(file, AVPConstant.MANUAL_ANGLE_ADJUST);
        }
    }
}	
