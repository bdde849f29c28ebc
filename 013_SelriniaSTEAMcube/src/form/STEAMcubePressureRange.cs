/*
 * Shows and edits the pressure range of a STEAMcube device: the lower value, the upper value and
 * the live pressure input, each shown in a unit picked from a pull-down. designDisplay builds one
 * ScreenControl page. collectdata reads the device through STEAMcubeCommunication, and setData
 * copies the database values into the controls. The inherited Work1 and Work2 fields hold the
 * working lower and upper values as numbers: setData fills them from the database, setLocalData
 * rescales them when the unit changes, and getSendData turns them into a lower value and span for
 * sending. Leaving the screen or rereading asks for confirmation only when a text box no longer
 * matches the database text.
 */
using System;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst.form;
using CommonCommand = Selrinia.Comm.SFCabst.CommonCommand;

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// Summary description for STEAMcubePressureRange.
    /// </summary>
    public class STEAMcubePressureRange : STEAMcubeThreeColumnsForm
    {
        ResourceManager rm_;
        LogOut log_;
        SessionContext session_;

        /// <summary>
        /// The single page of controls. The list indexes set in designDisplay are the same ones
        /// setData, setLocalData, writeLog and preCheck read and write, so they must stay in step.
        /// </summary>
        private ScreenControl sc_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;
        /// <summary>
        /// Unit index that Work1 and Work2 are currently expressed in. setLocalData converts from
        /// it, and setData and selectChange reset it.
        /// </summary>
        private int beforeUnit = 0;
        /// <summary>
        /// Last pressure input read by readCommand. It is kept so it can be redisplayed in
        /// whichever unit is selected.
        /// </summary>
        private double pp_input_ = 0.0;

        public STEAMcubePressureRange()
        {
            // db_ and com_ are not set here; designDisplay casts them from comStack_.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            sc_ = GetInstance();
        }

        /// <summary>
        /// Original is not show event but Presure range execute it.
        /// </summary>
        public override bool show() { return false; }

        public override bool designDisplay()
        {
            // Both casts come from comStack_, so the stack must be a STEAMcubeCommunication whose
            // db is a STEAMcubeDatabase, or an InvalidCastException is thrown.
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10541");
            
            GetInstance();

            ArrayList alTmp = new ArrayList();
            //L_01
            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10547"), 0, null, false, "0", "", "", "", "", 9.75f);
            //T_01
            sc_.TextBoxList[0] = new ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10547"), "0", "19999");
            //P_01
            string[] arr = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PP);
            // The pull-down starts at the database's current unit, so the first setData shows
            // values in that unit.
            sc_.PullDownList[0] = new ColControl(true, true, 0, "", db_.Unit_PP, arr);
            //L_02
            float fMsgxRate = 7.75f;
            // On US-language systems this label is 8.75 points instead of 7.75; the other labels
            // stay at 9.75.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                fMsgxRate = 8.75f;
            }
            sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("10548"), 0, null, false, "0", "", "", "", "", fMsgxRate);
            //T_02
            sc_.TextBoxList[1] = new ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10548"), "0", "19999");
            //UL_01
            sc_.LabelList[15] = new ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 9.75f);
            //L_03
            sc_.LabelList[2] = new ColControl(true, true, 0, rm_.GetString("10549"), 0, null, false, "0", "", "", "", "", 9.75f);
            //TXT_01
            sc_.LabelList[9] = new ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 9.75f);
            //UL_02
            sc_.LabelList[16] = new ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 9.75f);
            //L_21
            sc_.LabelList[25] = new ColControl(true, true, 0, rm_.GetString("10594"), 0, null, false, "0", "", "", "", "", 9.75f);
			//L_22
			sc_.LabelList[26] = new ColControl(true, true, 0, rm_.GetString("10595"), 0, null, false, "0", "", "", "", "", 9.75f);
            //L_23
            sc_.LabelList[27] = new ColControl(true, true, 0, rm_.GetString("10596"), 0, null, false, "0", "", "", "", "", 9.75f);

            //B_11
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false);
            //B_12
            sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false);
            //B_13
            sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false);
            //B_14
            sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false);

            //add
            alTmp.Add(sc_);

            // Save arraylist
            alScreenObject = alTmp;

            page = 0;

            // Only one page exists, so page 0 is the screen shown.
            screenControl = (ScreenControl)alScreenObject[page];

            return false;
        }
        public override bool collectdata()
        {
            // When pp_url_readflg, pp_lrv_readflg and pp_span_readflg are all set,
            // readCommand(true) skips the basic database read and only fetches the live input. If
            // any of them is unset, the full read runs.
            bool commdump = true;
            if (!db_.pp_url_readflg || !db_.pp_lrv_readflg || !db_.pp_span_readflg)
            {
                commdump = false;
            }
            // Data read
            bool returndata = readCommand(commdump);
            // A failed read sends the user back to the range screen by setting the session's
            // display form.
            if (!returndata)
            {
                prevMenu();
            }
            return returndata;
        }
        public override int btnMenu_Click(int index) { return 0; }
        public override int btnCommand_Click(int index)
        {
            int returndata = 0;
            switch (index)
            {
                //B_11 :Cancel Touch
                case 0:
                    // preCheck returns 0 when nothing changed or the user agrees to discard
                    // changes. Only then does the screen leave and return 1.
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        returndata = 1;
                    }
                    break;
                //B_12 :Function
                case 1:
                    if (preCheck(1) == 0)
                    {
                        readCommand(false);
                    }
                    break;
                //B_13 :Send
                case 2:
                    sendData();
                    break;
                //B_14 :Read
                case 3:
                    nonVol();
                    break;
                default:
                    break;
            }
            return returndata;
        }
        public override int selectChange(int index)
        {
            // Only pull-down 0 exists. beforeUnit must still hold the old unit while setLocalData
            // runs, because the conversion starts from it, so it is updated afterwards. Picking
            // the same unit again does nothing.
            if (index == 0)
            {
                db_.Unit_PP = sc_.PullDownList[0].Listindex;
                if (beforeUnit != db_.Unit_PP)
                {
                    setLocalData();
                }
                beforeUnit = db_.Unit_PP;
            }
            return 0;
        }
        /// <summary>
        /// Manual start
        /// </summary>
        public override void dispManual()
        {
            string path = this.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(path, STEAMcubeConstant.MANUAL_FLOW_PP_RANGE);
        }
        /// <summary>
        /// Home, Summary, Setting and View all return preCheck(0), which is nonzero when the user
        /// declines to discard edited values.
        /// </summary>
        public override int btnHome_Click(int index) { return preCheck(0); }
        public override int btnSummary_Click(int index) { return preCheck(0); }
        public override int btnSetting_Click(int index) { return preCheck(0); }
        public override int btnView_Click(int index) { return preCheck(0); }
        /// <summary>
        /// Sets the range the input pad accepts for text box index, where 0 is the lower value and
        /// 1 the upper value. The lower limit comes from getLowerPP. The upper limit of the upper
        /// box is computed from the lower value in Work1, read in the current unit, so it follows
        /// whatever Work1 holds.
        /// </summary>
        public override void setInputPadInfo(int index)
        {
            string lower_pp = "";
            string greater_pp = "";
            // 下限値取得
            lower_pp = getLowerPP();
            // 上限値取得
            if (index == 0)
            {
                greater_pp = db_.getUpperPP_LRV();
            }
            else
            {
                greater_pp = db_.getUpperPP_URV(db_.getValue_LRVPP(db_.Unit_PP, Work1));
            }
            sc_.TextBoxList[index].InputPadMin = lower_pp;
            sc_.TextBoxList[index].InputPadMax = greater_pp;
        }
        #region PrivateMethod
        public override int checkBack() { return 0; }
        /// <summary>
        /// 基本DBの読込み
        /// </summary>
        /// <param name="readFlag"></param>
        /// <returns></returns>
        private bool readCommand(bool readFlag)
        {
            bool ret = false;
            ulong ErrorCode = 0;
            byte[] s9Data;
            // One progress step for the live input, plus one more when the basic database is also
            // read.
            int nRead = 1;
            if (!readFlag)
            {
                nRead = nRead + 1;
            }
            comStack_.showProgress(nRead);

            // 基本情報をリードする
            if (readFlag || com_.read_pp_basic_database(true, 1, out ErrorCode, out s9Data))
            {
                // 瞬時値を読み込む
                if (com_.read_pp_input(true, 1, out ErrorCode, out pp_input_))
                {
                    ret = true;
                }
            }

            comStack_.closeProgress();

            if (ret)
            {
                setData();
                writeLog();
            }

            return ret;
        }
        /// <summary>
        /// Asks for confirmation first; declining only logs the answer and still returns true. On
        /// Yes, the lower value and span derived from Work1 and Work2 are written. Only on a
        /// successful write are the controls refilled from the database and logged.
        /// </summary>
        private bool sendData()
        {
            bool ret = true;
            if (CommonCommand.QuestionMessage(this.rm_.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(base.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079"));
                comStack_.showProgress(1);
                double lrv;
                double span;
                // 送信するデータの取得
                getSendData(out lrv, out span);
                ulong ErrorCode = 0;
                if (!com_.write_pp_lrvspan(1, lrv, span, out ErrorCode))
                {
                    ret = false;
                }
                comStack_.closeProgress();
                if (ret)
                {
                    setData();
                    writeLog();
                }
            }
            else
            {
                log_.write_log(base.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080"));
            }
            return ret;
        }
        /// <summary>
        /// 作業用変数から各情報を取得する
        /// </summary>
        /// <param name="pp_lrv">下限レンジ値</param>
        /// <param name="pp_span">スパン値</param>
        private void getSendData(out double pp_lrv, out double pp_span)
        {
            // The lower value is Work1 read in the current unit. The span is computed from Work2
            // together with that lower value, so the lower value has to be obtained first.
            pp_lrv = db_.getValue_LRVPP(db_.Unit_PP, Work1);
            // スパン値取得
            pp_span = db_.getValue_SPANPP(db_.Unit_PP, Work2, pp_lrv);
        }
        /// <summary>
        /// Sub setData execution
        /// </summary>
        private void setData()
        {
            // The selected pull-down item is shown as the unit next to the upper value and the
            // live input. Work1 and Work2 are reset from the database's numeric lower and upper
            // values, which replaces any conversion setLocalData made.
            string unit = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            sc_.TextBoxList[0].Value = db_.getLRV_PP(db_.Unit_PP);
            sc_.TextBoxList[1].Value = db_.getURV_PP(db_.Unit_PP);
            sc_.LabelList[15].Value = unit;
            sc_.LabelList[9].Value = db_.getInput_PP(db_.Unit_PP, pp_input_);
            sc_.LabelList[16].Value = unit;
            // 前回保持
            beforeUnit = db_.Unit_PP;

            // 計算をする為に正常値を作業用変数に代入しておく
            Work1 = db_.getLRVPPDoulbe(db_.Unit_PP);
            Work2 = db_.getURVPPDouble(db_.Unit_PP);
        }
        private void writeLog()
        {
            // Builds one line shaped as "lower label, lower value, unit, upper label, upper value,
            // unit, input label, input value, unit", with the value texts trimmed.
            string header = "";
            string[] strLogs = new string[5];
            strLogs[0] = sc_.LabelList[0].Value;
            strLogs[1] = " ";
            strLogs[2] = sc_.TextBoxList[0].Value.Trim();
            strLogs[3] = " ";
            strLogs[4] = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            header = string.Concat(strLogs);

            string body = header;
            strLogs = new string[7];
            strLogs[0] = body;
            strLogs[1] = ", ";
            strLogs[2] = sc_.LabelList[1].Value;
            strLogs[3] = " ";
            strLogs[4] = sc_.TextBoxList[1].Value.Trim();
            strLogs[5] = " ";
            strLogs[6] = sc_.LabelList[15].Value;
            header = string.Concat(strLogs);

            body = header;
            strLogs = new string[7];
            strLogs[0] = body;
            strLogs[1] = ", ";
            strLogs[2] = sc_.LabelList[2].Value;
            strLogs[3] = " ";
            strLogs[4] = sc_.LabelList[9].Value.Trim();
            strLogs[5] = " ";
            strLogs[6] = sc_.LabelList[16].Value;
            header = string.Concat(strLogs);

            log_.write_log(base.Title, header);
        }
        /// <summary>
        /// Execution of a unit pull-down selection
        /// </summary>
        private void setLocalData()
        {
            // Converts the shown range from beforeUnit to the newly selected unit. Work1 and Work2
            // are first read in the old unit as a lower value and span. getLocalLRV_PP and
            // getLocalURV_PP then rescale these into a lower and an upper value in the new unit.
            // Those two numbers become the text box texts and the new Work1 and Work2, and the
            // live input is redisplayed in the new unit.
            FLP logic = new FLP();
            double lrv = 0;
            double span = 0;
            double d_lrv = 0;
            double d_span = 0;
            // 前回選択されていたユニットの下限レンジ値、スパン値を取得し、算出に使用する
            lrv = db_.getValue_LRVPP(beforeUnit, Work1);
            span = db_.getValue_SPANPP(beforeUnit, Work2, lrv);
            d_lrv = getLocalLRV_PP(db_.Unit_PP, lrv);
            d_span = getLocalURV_PP(db_.Unit_PP, lrv, span);
            sc_.TextBoxList[0].Value = logic.Convert2SFNString(d_lrv);
            sc_.TextBoxList[1].Value = logic.Convert2SFNString(d_span);
            sc_.LabelList[15].Value = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            sc_.LabelList[9].Value = db_.getInput_PP(db_.Unit_PP, pp_input_);
            sc_.LabelList[16].Value = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            //計算をするために新値を作業用変数に代入
            Work1 = d_lrv;
            Work2 = d_span;
        }
        /// <summary>
        /// 下限値を求める
        /// </summary>
        /// <param name="unit">下限値を求めるユニット</param>
        /// <param name="val">単位変換前の下限値</param>
        /// <returns>下限値</returns>
        private double getLocalLRV_PP(int unit, double val)
        {
            // Units 0 and 1 scale val by pp_url and the unit coefficient. For units 2 and up,
            // GAGE_VALUE is subtracted after scaling by pp_url and before the coefficient is
            // applied. For example, val 0.25 with pp_url 4 gives 1.0; a coefficient of 2 turns
            // that into 2.0 for unit 0, or (1.0 - GAGE_VALUE) * 2 for unit 2.
            double retParam = 0;
            if (unit < 2)
            {
                retParam = System.Convert.ToDouble(val
                     * (this.db_.pp_url.FLP2Double() * this.db_.getPPCoefficient(unit)));
            }
            else
            {
                retParam = System.Convert.ToDouble((val * this.db_.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * this.db_.getPPCoefficient(unit));
            }
            return retParam;
        }
        /// <summary>
        /// 上限値を求める
        /// </summary>
        /// <param name="unit">上限値を求めるユニット</param>
        /// <param name="val">単位変換前の下限値</param>
        /// <param name="span">表示上のスパン値</param>
        /// <returns>上限値</returns>
        private double getLocalURV_PP(int unit, double val, double span)
        {
            // Applies the same scaling as getLocalLRV_PP to val + span, so the result is an upper
            // value rather than a span. For example, val 0.25, span 0.5 and pp_url 4 give 3.0
            // before the coefficient.
            double retParam = 0;
            if (unit < 2)
            {
                retParam = System.Convert.ToDouble((val + span)
                    * (this.db_.pp_url.FLP2Double() * this.db_.getPPCoefficient(unit)));
            }
            else
            {
                retParam = System.Convert.ToDouble((((val + span) * db_.pp_url.FLP2Double()) - STEAMcubeConstant.GAGE_VALUE) * db_.getPPCoefficient(unit));
            }
            return retParam;
        }
        /// <summary>
        /// プリセンスチェック
        /// </summary>
        /// <param name="msgNo">メッセージ種別番号</param>
        /// <returns>判定結果</returns>
        private int preCheck(int msgNo)
        {
            // Returns 0 without asking when both text boxes still equal the database text for the
            // current unit. Otherwise it returns CheckMsg's result: 0 for Yes and 1 for No.
            int retInt = 0;
            bool chkFlag = true;
            string strFlp1 = db_.getLRV_PP(db_.Unit_PP);
            // 各値が表示値と変更後の値が一致である場合、処理を行わない。
            if (strFlp1.Equals(sc_.TextBoxList[0].Value))
            {
                // 一致
                string strFlp2 = db_.getURV_PP(db_.Unit_PP);
                if (strFlp2.Equals(sc_.TextBoxList[1].Value))
                {
                    chkFlag = false;
                }
            }
            if (chkFlag)
            {
                retInt = CheckMsg(msgNo);
            }
            return retInt;
        }
        /// <summary>
        /// メッセージボックスの表示
        /// </summary>
        /// <param name="msgNo">メッセージ種別{0:キャンセルボタン,1:機能ボタン}</param>
        /// <returns>int型</returns>
        private int CheckMsg(int msgNo)
        {
            // msgNo 0 picks the cancel message and 1 the function message; any other value shows
            // an empty message. Both answers are logged with the message, and only No returns 1.
            int retInt = 0;
            string msg = "";
            switch (msgNo)
            {
                case 0:
                    //メッセージ表示
                    msg = rm_.GetString("10165");
                    break;
                case 1:
                    //メッセージ表示
                    msg = rm_.GetString("10341");
                    break;
            }
            // はいボタン、いいえボタン
            // Yes No button
            if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            }
            else
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
                retInt = 1;
            }
            return retInt;
        }
        /// <summary>
        /// 前画面へ戻る
        /// </summary>
        private void prevMenu()
        {
            // 各情報再設定
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
        }
        /// <summary>
        /// 下限値を表示値に変換し、下限値を取得する
        /// </summary>
        /// <returns></returns>
        private string getLowerPP()
        {
            // 下限値取得
            double d_unit = 0;
            // デフォルト表示にしておく。
            int i_unit = 0;
            // The device's lower input limit is fetched in unit 0 and then formatted in the
            // current unit by getLRV_PP.
            double d_value = this.db_.getValueInputPP(d_unit, i_unit);
            // 現在のユニット形式に基づく単位変換
            return db_.getLRV_PP(d_value, db_.Unit_PP);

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
