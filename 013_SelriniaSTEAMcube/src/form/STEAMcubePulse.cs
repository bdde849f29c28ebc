/*
 * Edits the pulse weighting and its unit for a STEAMcube device and shows the resulting pulse
 * width. collectdata reads the flow range when needed and then fills the controls through setData.
 * setData also copies the numeric weight into the inherited work1 field and remembers the unit
 * code in peu_. Sending takes the unit code from the pull-down, the weight from work1 and a pulse
 * width derived from that weight, once checkInput and a confirmation have passed. Leaving or
 * rereading asks for confirmation only when checkChange finds that the text or unit differs from
 * the database.
 */
using System;
using System.Resources;
using System.Collections;
using System.Text;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.form;
using CommonCommand = Selrinia.Comm.SFCabst.CommonCommand;

namespace Selrinia.STEAMcube.form
{
	/// <summary>
	/// Summary description for STEAMcubePulse.
	/// </summary>
	public class STEAMcubePulse : STEAMcubeThreeColumnsForm
	{
		ResourceManager rm_;
        LogOut log_;
        SessionContext session_;
        private ScreenControl sc_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;
		// 値前回表示保存用
		private int peu_ = 0;
		public STEAMcubePulse() 
		{
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            sc_ = GetInstance();
		}
        public override bool show() { return false; }
        public override bool designDisplay()
        {
            bool retCode = false;
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10431");
            
            ArrayList alTmp = new ArrayList();

                //  L_01 :Pulse Weighting -label
                sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10492"), 0, null);
                //  L_02 :Pulse Width -label
                sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("10493"), 0, null);
                //  TXT_01 : Pulse Width
                sc_.LabelList[8] = new ColControl(true, true, 2, "", 0, null);
                //  L_03 : ms
                sc_.LabelList[15] = new ColControl(true, true, 0, rm_.GetString("10495"), 0, null);
                //  T_01 :Pulse Weighting width
                sc_.TextBoxList[0] = new ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10492"), "0", "19999");
                // The minimum the input pad accepts comes from the database, and it is set again
                // after each reread.
                setTextMinValue();
                //  P_01 :Flow value uint
                // 変わる
                string[] arr = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PULSE);
                // The pull-down starts unselected; setData later selects the index that matches
                // the database unit code.
                sc_.PullDownList[0] = new ColControl(true, true, 0, "", STEAMcubeConstant.UNSELECTION_INDEX, arr);
                //  B_11 :Cancel -button
                sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null);
                //  B_12 :Function -button
                sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null);
                //  B_13 :Send -button
                sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"), 0, null);
                //  B_14 :Read -button
                sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"), 0, null);
                alTmp.Add(sc_);
                // Save arraylist
                alScreenObject = alTmp;
                page = 0;
                screenControl = (ScreenControl)alScreenObject[page];
            return retCode;
        }
        public override bool collectdata()
        {
            // The flow range is read only when the reading flag is unset. The controls are filled
            // and logged even if that read failed, and the read result is still returned.
            bool readResult = true;
            // Basic Normal mode
            if (!db_.feuhi_reading || !db_.feuhi_reading)
            {
                // Data reading
                readResult = readData();
            }
            // Display for character strings obtained from objDb.
            setData();
            //Log Out
            writeLog();
            return readResult;
        }
        public override int btnMenu_Click(int index) { return 0; }
        public override int btnCommand_Click(int index)
        {
            // Only a confirmed cancel returns 2; every other path returns 0.
            int returnData = 0;
            bool comSts = false;
            switch (index)
            {
                //  B_11 :Cancel button
                case 0:
                    // Cancel button
                    if ((preCheck(0) == 0))
                    {
                        //back HomeForm
                        returnData = 2;
                    }
                    break;
                //  B_12 :Function button
                case 1:
                    // Function button
                    if ((preCheck(1) == 0))
                    {
                        // Rereads the pulse weight and width, then the flow range. The controls
                        // change only if both reads succeed.
                        comSts = readData2();
                        if (comSts)
                        {
                            setTextMinValue();
                            setData();
                            writeLog();
                        }
                    }
                    break;
                //  B_13 :Send button
                case 2:
                    // Check input
                    if (checkInput() && CheckMsg(rm_.GetString("10205"))==0)
                    {
                        // Writing in progress
                        comSts = sendData();
                        // 成功した場合
                        if (comSts)
                        {
                            // After a successful write, the controls are refilled from the
                            // database and a completion message is shown and logged.
                            setData();
                            writeLog();
                            InfoMsg(rm_.GetString("10625"));
                        }
                    }
                    break;
                //  B_14 :Read button
                case 3:
                    nonVol();
                    break;
                default:
                    break;
            }
            return returnData;
        }
        public override int selectChange(int index) { return 0; }
        /// <summary>
        /// Manual start
        /// </summary>
        public override void dispManual()
        {
            string path = this.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(path, STEAMcubeConstant.MANUAL_PULSE);
        }
        public override int checkBack() { return 0; }
        public override int btnHome_Click(int index) { return preCheck(0); }
        public override int btnSummary_Click(int index) { return preCheck(0); }
        public override int btnSetting_Click(int index) { return preCheck(0); }
        public override int btnView_Click(int index) { return preCheck(0); }
        public override void setInputPadInfo(int index) { }
        #region PrivateMethod
        /// <summary>
        /// Data reading
        /// </summary>
        private bool readData()
        {
            bool ret = false;

            // 進捗バー表示
            comStack_.showProgress(1);      
            // Sensor range read comm
            ulong errorCode = 0;
            // Only the flow range is read here, as one progress step.
            if (com_.read_flow_range(false, 1, out errorCode))
            {
                ret = true;
            }
            // 進捗バー消去
            comStack_.closeProgress();

            return ret;
        }
        /// <summary>
        /// In-process reading
        /// </summary>
        private bool readData2()
        {
            bool ret = false;
            // 進捗バー表示
            comStack_.showProgress(2);
            // Sensor range read comm
            ulong errorCode = 0;
            // Two progress steps for the two reads. The flow range is read only if the pulse read
            // succeeded.
            if (com_.read_pulse_weight_width(false, 1, out errorCode))
            {
                if (com_.read_flow_range(false, 1, out errorCode))
                {
                    ret = true;
                }
            }
            // 進捗バー消去
            comStack_.closeProgress();

            return ret;
        }
        private bool sendData()
        {
            // Progress is closed on success and failure. The caller refreshes the screen only when
            // true is returned.
            bool blret = true;
            // 進捗バー表示
            comStack_.showProgress(1);

            // 送信データを取得
            byte peu;
            double pulseWeight;
            double pulseWidth;
            getData(out peu, out pulseWeight, out pulseWidth);
            // 書き込みコマンド実行
            ulong errorCode = 0;
            if (!com_.write_pulse_weight_width(1, peu, pulseWeight, pulseWidth, out errorCode))
            {
                blret = false;
            }
            // 進捗バー消去
            comStack_.closeProgress();
            return blret;
        }
        /// <summary>
        /// ユニット変更時の単位変換
        /// </summary>
        private void setUnit()
        {
            //フロー値を取得
            double flow_value = this.work1;
            //現在のユニット形式を取得
            int currentPEU = db_.getComboCode(
                STEAMcubeConstant.APPLICATION_UNITS_PULSE,
                this.sc_.PullDownList[0].Listindex);
            //ユニット情報が存在しない場合はnull
            // 変更前
            Selrinia.STEAMcube.UnitInfo beforeUi = db_.getUnitInfo(
                STEAMcubeConstant.APPLICATION_UNITS_PULSE,
                this.peu_);

            // The weight in work1 is rescaled by the new unit's coefficient divided by the old
            // one's. For example, 10 with old coefficient 1 and new coefficient 1000 becomes
            // 10000, which is shown through Convert2SFNString. Without UnitInfo for the old unit,
            // work1 and the text stay unchanged, but peu_ still moves to the new code.
            if (beforeUi != null)
            {
                // 変更後
                Selrinia.STEAMcube.UnitInfo afterUi = null;
                afterUi = db_.getUnitInfo(
                    STEAMcubeConstant.APPLICATION_UNITS_PULSE,
                    currentPEU);
                double d_setFlowValue = System.Convert.ToDouble(flow_value * afterUi.coefficient / beforeUi.coefficient);
                FLP logic = new FLP();
                this.sc_.TextBoxList[0].Value = logic.Convert2SFNString(d_setFlowValue);
                this.work1 = d_setFlowValue;
            }
            // 保持
            peu_ = currentPEU;
        }
        /// <summary>
        /// 画面に情報をセットする
        /// setData
        /// </summary>
        private void setData()
        {   // カレントワーク
            // The text box gets the database's formatted weight, while work1 gets its numeric
            // value; getData sends work1, not the text box string.
            sc_.TextBoxList[0].Value = db_.getPulseWeightWidth();
            // 計算をする為に変数に保持しておく
            this.work1 = db_.pulse_weight.FLP2Double();
            // ユニット
            sc_.PullDownList[0].Listindex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_UNITS_PULSE, db_.peu);
            // 保持しておく 
            peu_ = db_.peu;
            // パルス幅
            sc_.LabelList[8].Value = db_.getPulseWidth();
        }
        /// <summary>
        /// 送信データを取得
        /// </summary>
        private void getData(out byte peu, out double pulse_weight, out double pulse_width)
        {
            // Pulse weight
            peu = db_.getComboCode(STEAMcubeConstant.APPLICATION_UNITS_PULSE, sc_.PullDownList[0].Listindex);
            // The width is recomputed from the weight being sent rather than taken from the width
            // label.
            pulse_weight = this.work1;
            // Pulse width
            pulse_width = System.Convert.ToDouble(db_.getAppropriatedPulseWidth(pulse_weight));
        }
        /// <summary>
        /// テキストボックスのプリセンスの設定
        /// </summary>
        private void setTextMinValue()
        {
            sc_.TextBoxList[0].InputPadMin = db_.getPulseWeightLower();
        }
        /// <summary>
        /// ログ出力
        /// </summary>
        private void writeLog()
        {
            // Logs through the session's log object, tagged with the device id, instead of the
            // field from LogOut.GetInstance. An unselected unit leaves an empty unit text before
            // the comma.
            SessionContext session_ = app_.getSession();
            LogOut log_ = (LogOut)session_.getAttribute(Constant.SESSION_LOG_OBJECT);
            log_.Tag = comStack_.db.id;
            StringBuilder logBuf = new StringBuilder();
            logBuf.Append(sc_.LabelList[0].Value).Append(" ").Append(sc_.TextBoxList[0].Value).Append(" ");
            if (this.sc_.PullDownList[0].Listindex != STEAMcubeConstant.UNSELECTION_INDEX)
            {
                logBuf.Append(sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex]).Append(", ");
            }
            else
            {
                logBuf.Append("").Append(", ");
            }
            logBuf.Append(sc_.LabelList[1].Value).Append(" ").Append(sc_.LabelList[8].Value).Append(" ");
            logBuf.Append(sc_.LabelList[15].Value);
            log_.write_log(base.Title, logBuf.ToString());
        }
        /// <summary>
        /// 送信値のチェック
        /// </summary>
        private bool checkInput()
        {
            // The checks run in order, and the first failure's message is shown: an upper flow
            // limit not above the lower, then no unit selected, then a unit code inconsistent with
            // the flow value unit. True is returned only when all three pass, and no message is
            // shown then.
            bool bRet = false;
            string msg = "";
            // 下限上限チェック(未使用領域のため本来は行わない)
            if (db_.feuhi.FLP2Double() <= db_.feulo.FLP2Double())
            {
                msg = rm_.GetString("10637");
            }
            // ユニット形式に不正な値が入っている場合(未使用領域のため本来は行わない)
            else if (sc_.PullDownList[0].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                msg = rm_.GetString("10633");
            }
            else
            {
                byte peu = db_.getComboCode(STEAMcubeConstant.APPLICATION_UNITS_PULSE, this.sc_.PullDownList[0].Listindex);
                // 単位情報と流量単位の不整合をチェック
                if (!db_.checkPeuAndUnit(peu, db_.flow_value_unit))
                {
                    // ソフト側と機器で単位の不整合がある場合
                    // (未使用領域のため本来は行わない)
                    msg = rm_.GetString("10496");
                }
                else
                {
                    bRet = true;
                }
            }
            if (!bRet)
            {
                InfoMsg(msg);
            }
            return bRet;
        }
        /// <summary>
        /// 値の変更があるかをチェック
        /// </summary>
        /// <returns>値の変更がある場合は"true"</returns>
        private bool checkChange()
        {
            // Counts as changed when the trimmed text differs from the database's formatted
            // weight, or the selected index differs from the one mapped from the database unit
            // code.
            bool check = false;
            //前回値と比較
            if (sc_.TextBoxList[0].Value.Trim() != db_.getPulseWeightWidth().Trim()) {
                check = true;
            }
            if (sc_.PullDownList[0].Listindex != db_.getComboIndex(STEAMcubeConstant.APPLICATION_UNITS_PULSE, db_.peu)) {
                check = true;
            }
            return check;
        }
        /// <summary>
        /// プリセンスチェック
        /// </summary>
        /// <param name="msgNo">メッセージ種別番号</param>
        /// <returns>判定結果</returns>
        private int preCheck(int msgNo)
        {
            // No change returns 0 without asking. Otherwise CheckMsg returns 0 for Yes and 1 for
            // No.
            int retInt = 0;
            bool chkFlag = true;
            // 各値の取得
            chkFlag = this.checkChange();
            if (chkFlag)
            {
                retInt = CheckMsg(msgNo);
            }
            return retInt;
        }
        /// <summary>
        /// 確認メッセージボックスの表示
        /// msg読み出し
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>0:送信 1:キャンセル</returns>
        private int CheckMsg(string msg)
        {
            int returnData = 0;
            // Both answers are logged together with the message; only Yes returns 0.
            if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            }
            else
            {
                returnData = 1;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }
            return returnData;
        }
        /// <summary>
        /// 情報メッセージボックスの表示
        /// </summary>
        /// <param name="msg">メッセージ</param>
        private void InfoMsg(string msg)
        {
            CommonCommand.InformationMessage(msg, "");
            log_.write_log(title_, msg);
        }

        /// <summary>
        /// 確認メッセージボックスの表示
        /// msg読み出し
        /// </summary>
        /// <param name="msgNo">メッセージNo</param>
        /// <returns>0:送信 1:キャンセル</returns>
        private int CheckMsg(int msgNo)
        {
            // msgNo 0 gives the cancel message and 1 the function message; any other value passes
            // an empty message to the question box.
            string msg = "";
            switch (msgNo)
            {
                // キャンセル
                case 0:
                    msg = rm_.GetString("10165");
                    break;
                // 機能
                case 1:
                    msg = rm_.GetString("10341");
                    break;
            }
            return this.CheckMsg(msg);
        }
        #endregion
        /// <summary>
        /// 差圧レンジ
        /// </summary>
		public override bool setDPInputMode(double input) { return true; }
        /// <summary>
        /// 圧力対応が必要なためトラップ
        /// </summary>
        public override bool setPPInputMode(double input) { return true; }
		public override int clearCalibMode() { return 0; }
	}
}
