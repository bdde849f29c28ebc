/*
 * Shows and edits a temperature range (a lower and an upper value) together with the current
 * measured input temperature, reading them from the device and writing a new range back.
 * designDisplay places labels, two text boxes, a unit pull-down (or, on a Japanese OS, a fixed
 * unit label) and four command buttons on the shared ScreenControl. collectdata then reads the
 * values, and readCommand or sendData fill the screen through setData. setData keeps the current
 * lower and upper values in Work1 and Work2 and the unit in beforeUnit; setLocalData reads these
 * to convert the text boxes when the unit changes, and getSendData reads them to build the values
 * to send. Leaving the screen or re-reading goes through preCheck, which asks for confirmation
 * only when the text boxes differ from the database values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.Datalink.SFNComm;
using STEAMcubeForm = Selrinia.STEAMcube.form.STEAMcubeForm;
using ColControl = Selrinia.STEAMcube.form.STEAMcubeForm.ColControl;

namespace Selrinia.STEAMcube.form
{
    // [pm.range_stm/manualView.php] Range, Temperature
    public class STEAMcubeTemperatureRange : STEAMcubeThreeColumnsForm
    {
        private ResourceManager rm_;
        private LogOut log_ = LogOut.GetInstance();
        private SessionContext session_;
        private STEAMcubeForm.ScreenControl sc_;
        private STEAMcubeDatabase db_;
        /// <summary>
        /// Bound in designDisplay, not in the constructor, so no method that uses db_ or com_ may
        /// run before designDisplay.
        /// </summary>
        private STEAMcubeCommunication com_;

        /// <summary>
        /// Set only by a successful readCommand; setData and setLocalData convert it to the
        /// currently selected unit each time they display it.
        /// </summary>
        private float pt_input_ = 0;    // 入力値(℃)

        /// <summary>
        /// Unit index that Work1 and Work2 are currently expressed in. selectChange compares it
        /// with the new selection to decide whether a conversion is needed, and setData resets it
        /// after every read or send.
        /// </summary>
        private int beforeUnit = 0;

        public STEAMcubeTemperatureRange()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            session_ = app_.getSession();
            sc_ = GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Binds the database and communication objects from the communication stack, then fills
        /// fixed slots of the shared ScreenControl with labels, text boxes and buttons. The slot
        /// numbers chosen here are the ones that setData, setLocalData, writeLog and preCheck read
        /// and write, so they must stay in step.
        /// </summary>
        public override bool designDisplay()
        {
            db_ = (STEAMcubeDatabase)this.comStack_.db;
            com_ = (STEAMcubeCommunication)this.comStack_;
            title_ = rm_.GetString("10542");      // 2010/11/16

            GetInstance();
            ArrayList list = new ArrayList();

            string st = StringUtil.GetOsLanguage();

            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10568"),
               0, null, false, "0", "", "", "", "", 9.75f);
            // Text boxes 0 and 1 hold the lower and upper values; setInputPadInfo later replaces
            // their input pad limits with unit-dependent bounds.
            sc_.TextBoxList[0] = new ColControl(true, true, 0, "",
               0, null, true, "3", rm_.GetString("10568"), "0", "19999", "", 0);
            // A Japanese OS language gets fixed label 14 for the unit; any other language gets
            // pull-down 0, filled from the database's unit list and preselected at Unit_Temp.
            // setData and writeLog branch on the same language test to fill or read the matching
            // control.
            if (Constant.PRM_LANG_JP.Equals(st))
            {
                sc_.LabelList[14] = new ColControl(true, true, 0, "",
                    0, null, false, "0", "", "", "", "", 9.75f);
            }
            else
            {
                String[] ll_unit_t = db_.getSessionTempUnitList();
                sc_.PullDownList[0] = new ColControl(true, true, 0, "", db_.Unit_Temp,
                        ll_unit_t != null ? ll_unit_t : null, false, "0", "", "", "", "", 0);
            }

            // The caption of the upper-value row uses 8.75 on a US language and 7.75 otherwise.
            float fLocFontSize4 = 7.75f;
            if (Constant.PRM_LANG_US.Equals(st))
            {
                fLocFontSize4 = 8.75f;
            }

            sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("10569"),
                0, null, false, "0", "", "", "", "", fLocFontSize4);
            sc_.TextBoxList[1] = new ColControl(true, true, 0, "",
                0, null, true, "3", rm_.GetString("10569"), "0", "19999", "", 0);
            sc_.LabelList[15] = new ColControl(true, true, 0, "",
                0, null, false, "0", "", "", "", "", 9.75f);
            // Label 2 titles the measured input row; label 9 (alignment 2) shows its value and
            // label 16 its unit.
            sc_.LabelList[2] = new ColControl(true, true, 0, rm_.GetString("10570"),
                0, null, false, "0", "", "", "", "", 9.75f);
            sc_.LabelList[9] = new ColControl(true, true, 2, "",
                0, null, false, "0", "", "", "", "", 9.75f);
            sc_.LabelList[16] = new ColControl(true, true, 0, "",
                0, null, false, "0", "", "", "", "", 9.75f);

            // Labels 25 to 27 use 9.75 on a Japanese language and 8.75 otherwise.
            float fLocFontSize1 = 8.75f;
            if (Constant.PRM_LANG_JP.Equals(st))
            {
                fLocFontSize1 = 9.75f;
            }

            sc_.LabelList[25] = new ColControl(true, true, 0, rm_.GetString("10571")
                    , 0, null, false, "0", "", "", "", "", fLocFontSize1);
            sc_.LabelList[26] = new ColControl(true, true, 0, rm_.GetString("10572")
                    , 0, null, false, "0", "", "", "", "", fLocFontSize1);
            sc_.LabelList[27] = new ColControl(true, true, 0, rm_.GetString("10573")
                    , 0, null, false, "0", "", "", "", "", fLocFontSize1);

            // The four command buttons correspond to indexes 0 to 3 in btnCommand_Click.
            sc_.CmdButtonList[0] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10038"),
                0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[1] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10039"),
                0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[2] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10040"),
                0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[3] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10041"),
                0, null, false, "0", "", "", "", "", 0);

            // The single ScreenControl becomes the only page, page 0.
            list.Add(sc_);
            alScreenObject = list;
            page = 0;
            screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];
            return false;
        }

        public override bool collectdata()
        {
            bool blRet = true;
            // When all three cached read flags are set, readCommand is told to skip the basic
            // database read; if any flag is missing, it reads the basic data again first.
            if (!db_.pt_url_readflg || !db_.pt_lrv_readflg || !db_.pt_span_readflg)
            {
                blRet = false;
            }

            // If reading fails, the session is pointed back at the range screen.
            bool ret = readCommand(blRet);

            // 実行していない場合は戻る
            if (!ret)
            {
                prevMenu();
            }

            return ret;
        }

        public override int btnMenu_Click(int index)
        {
            /* なし */
            return Constant.PROC_NONE;
        }

        /// <summary>
        /// Index 0 goes back and returns 1, index 1 re-reads (always including the basic read),
        /// index 2 sends, and index 3 calls the base nonVol. Indexes 0 and 1 go ahead only when
        /// preCheck returns PROC_NONE; if the user answers No in CheckMsg, preCheck returns 1 and
        /// nothing happens.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int result = Constant.PROC_NONE;
            switch (index)
            {
                case 0:
                    if (this.preCheck(0) == Constant.PROC_NONE)
                    {
                        prevMenu();
                        result = 1;
                    }
                    break;

                case 1:
                    if (this.preCheck(1) == Constant.PROC_NONE)
                    {
                        this.readCommand(false);
                    }
                    break;

                case 2:
                    this.sendData();
                    break;

                case 3:
                    base.nonVol();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only pull-down 0, the unit selector, is handled. Its new index is written into the
        /// database's Unit_Temp, so every later database conversion on this screen uses the new
        /// unit.
        /// </summary>
        public override int selectChange(int index)
        {
            if (index == 0)
            {
                db_.Unit_Temp = sc_.PullDownList[0].Listindex;  // プルダウン単位保存(℃、℉)
                // setLocalData reads beforeUnit as the previous unit, so beforeUnit must be
                // updated only after setLocalData runs. Choosing the same unit again skips the
                // conversion.
                if (beforeUnit != db_.Unit_Temp)
                {
                    setLocalData();
                }
                beforeUnit = db_.Unit_Temp;
            }
            return Constant.PROC_NONE;
        }

        public override void dispManual()
        {
            String path = this.getFilePath(Constant.DEVICE_STEAMcube);
            this.manualShow(path, STEAMcubeConstant.MANUAL_FLOW_PT_RANGE);
        }

        /// <summary>
        /// HOMEボタンが押された際の処理
        /// </summary>
        /// <param name="index">押されたボタンのindex</param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// サマリーボタンが押された際の処理
        /// </summary>
        /// <param name="index">押されたボタンのindex</param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// 設定ボタンが押された際の処理
        /// </summary>
        /// <param name="index">押されたボタンのindex</param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// ビューボタンが押された際の処理
        /// </summary>
        /// <param name="index">押されたボタンのindex</param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }

        /// <summary>
        /// 入力パッドの範囲を設定する
        /// </summary>
        /// <param name="index">押されたボタンのindex</param>
        public override void setInputPadInfo(int index)
        {
            // The input pad bounds are 0 and 300 shifted by the unit's revision and then formatted
            // by getDisplayPT. For example, a revision of 10 gives raw bounds of 10 and 310.
            double rev = db_.getTempRevision(db_.Unit_Temp);

            double min = 0d + rev;
            double max = 300d + rev;

            //単位ごとの換算を行う
            sc_.TextBoxList[index].InputPadMin = db_.getDisplayPT(min);
            sc_.TextBoxList[index].InputPadMax = db_.getDisplayPT(max);
        }

        /// <summary>
        /// 戻る時にチェック
        /// <para>入力をボタンで戻ると初期化されるため</para>
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            /* なし */
            return Constant.PROC_NONE;
        }

        public override bool setDPInputMode(double input)
        {
            return true;
        }

        public override bool setPPInputMode(double input)
        {
            return true;
        }

        public override int clearCalibMode()
        {
            return Constant.PROC_NONE;
        }

        #region 動作メソッド

        /// <summary>
        /// 取得処理を実行する。
        /// </summary>
        /// <returns>実行結果、TRUEで成功、FALSEで失敗</returns>
        private bool readCommand(bool readFlag)
        {
            // The progress message is 1 when only the direct read runs and 2 when the basic
            // database read runs as well.
            bool retVal = false;
            UInt64 status = 0;

            // プログレス設定
            int progressMessage = 1;
            if (readFlag == false)
            {
                progressMessage++;
            }
            comStack_.showProgress(progressMessage);                           // プログレス表示

            // 2010/10/14 temperature_read_68.ppt  "読み込まれた測定値が、測定レンジの下側を超える。"
            if (readFlag || com_.read_pt_basic_database(true, 1, out status))
            {
                // 2010/10/21 FLOW_PT_RANGE_bindata_fix.xls⑤プロセス値(42) temperature_read_70.ppt
                byte[] bin;             // 5値（バイナリ）
                // The status outputs are not checked; success depends only on the returned
                // booleans.
                if (com_.read_5_values_direct(false, 1, out status, out bin))
                {
                    // The binary block returned by the direct read is decoded into the input
                    // temperature here.
                    pt_input_ = db_.getSteamTemp(bin);    // 入力値(℃)

                    retVal = true;
                }
            }
            // プログレス非表示
            comStack_.closeProgress();

            // 取得出来た場合
            if (retVal)
            {
                // The progress indicator is closed whether or not the read succeeded. setData must
                // come before writeLog, because writeLog reads the labels and text boxes that
                // setData fills.
                setData();              // 値を設定
                this.writeLog();        // ログ出力
            }

            return retVal;
        }

        /// <summary>
        /// 送信処理を実行する。
        /// </summary>
        /// <returns>実行結果、TRUEで成功、FALSEで失敗</returns>
        private bool sendData()
        {
            // Starts as true, so a cancelled confirmation still returns true; only a failed write
            // returns false.
            bool retVal = true;

            // 送信確認
            if (CommonCommand.QuestionMessage(rm_.GetString("10078")
                    , ""
                    , MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // ログ出力(送信確認OK)
                log_.write_log(this.Title, rm_.GetString("10078")
                    + ", " + rm_.GetString("10079"));

                // プログレス表示
                this.comStack_.showProgress(1);

                // 送るデータの取得
                double lrv_temp = 0f, urv_temp = 0f;
                // The values come from Work1 and Work2 in the current Unit_Temp, not straight from
                // the text boxes.
                this.getSendData(out lrv_temp, out urv_temp);

                // 送信
                UInt64 status = 0;
                // On success, setData reloads the screen, Work1, Work2 and beforeUnit from the
                // database, so the display shows the database values after the write.
                retVal = com_.write_pt_lrvspan(         // 2010/10/14 temperature_send_70.ppt コマンド成功時はステータスが0
                        1, lrv_temp, urv_temp, out status);

                // プログレス非表示
                this.comStack_.closeProgress();

                // データを表示に反映
                if (retVal)
                {
                    // データ設定
                    this.setData();

                    // ログ出力(送信OK)
                    this.writeLog();
                }
            }
            else
            {
                // ログ出力(送信確認Cancel)
                log_.write_log(this.Title, rm_.GetString("10078")
                    + ", " + rm_.GetString("10080"));
            }

            return retVal;
        }

        /// <summary>
        /// 送信データを取得する。(汎用例外参照)
        /// </summary>
        /// <param name="pt_lrv">out 送信値（LRV）(EU)</param>
        /// <param name="pt_span">out 送信値（URV）(EU)</param>
        /// <returns></returns>
        // 2010/10/14 temperature_send_10.ppt
        private void getSendData(out double pt_lrv, out double pt_span)
        {
            // The lower value is derived from Work1 alone; the span value is derived from Work2
            // and Work1 together, both for the unit passed in.
            pt_lrv  = db_.getValue_LRVTemp(db_.Unit_Temp, this.Work1);
            pt_span = db_.getValue_SPANTemp(db_.Unit_Temp, this.Work2, this.Work1);
        }

        /// <summary>
        /// 画面にデータを設定する。
        /// </summary>
        private void setData()
        {
            // フロースイッチ(LRV)を表示用に変更(温度)
            sc_.TextBoxList[0].Value = db_.getLRV_Temp(db_.Unit_Temp);

            string st = StringUtil.GetOsLanguage();
            String unit_pres = db_.getUnitName_Temp();       // 単位の取得
            // Label 14 exists only in the Japanese layout; in other languages the pull-down
            // already shows the unit. Labels 15 and 16 always receive the unit name.
            if (Constant.PRM_LANG_JP.Equals(st))
            {
                sc_.LabelList[14].Value = unit_pres;
            }

            sc_.TextBoxList[1].Value = db_.getURV_Temp(db_.Unit_Temp);
            sc_.LabelList[15].Value = unit_pres;

            sc_.LabelList[9].Value = db_.getTemp(db_.Unit_Temp, this.pt_input_);    // 入力値(温度)
            sc_.LabelList[16].Value = unit_pres;

            beforeUnit = db_.Unit_Temp;
            this.Work1 = db_.getLRVTempDouble(db_.Unit_Temp);
            this.Work2 = db_.getURVTempDouble(db_.Unit_Temp);
        }

        /// <summary>
        /// ログ出力を行う
        /// </summary>
        private void writeLog()
        {
            // Builds one line of the form "caption value unit" for each of the three rows, joined
            // by ", ". For example, a lower value of 10, an upper value of 200 and an input of 25
            // produce "caption0 10 unit, caption1 200 unit, caption2 25 unit".
            String data = "";

            String unit_pres;       // 単位の取得

            string st_lang = StringUtil.GetOsLanguage();
            // The unit of the first row is read from whichever control designDisplay created for
            // this language.
            if (Constant.PRM_LANG_JP.Equals(st_lang))
            {
                unit_pres = sc_.LabelList[14].Value;
            }
            else
            {
                unit_pres = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            }

            data = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value.Trim()
                    + " " + unit_pres;
            data = data + ", " + sc_.LabelList[1].Value + " "
                    + sc_.TextBoxList[1].Value.Trim() + " "
                    + sc_.LabelList[15].Value;
            data = data + ", " + sc_.LabelList[2].Value + " "
                    + sc_.LabelList[9].Value.Trim() + " "
                    + sc_.LabelList[16].Value;

            // ログ出力
            log_.write_log(base.Title, data);
        }

        /// <summary>
        /// プルダウン変更時にテキストボックスの値を変更する
        /// </summary>
        /// <returns></returns>
        private void setLocalData()
        {
            FLP locFLP = new FLP();

            // 変更前の単位で値を取得する
            double old_lrv = db_.getValue_LRVTemp(beforeUnit, this.Work1);
            double old_urv = db_.getValue_SPANTemp(beforeUnit, this.Work2, this.Work1);

            double new_lrv = getLocalLRV_Temp(db_.Unit_Temp, old_lrv);
            double new_urv = getLocalURV_Temp(db_.Unit_Temp, old_lrv, old_urv);

            // 変換した値を保存する
            sc_.TextBoxList[0].Value = db_.getDisplayPT(new_lrv);
            sc_.TextBoxList[1].Value = db_.getDisplayPT(new_urv);

            String unit_temp = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];

            sc_.LabelList[15].Value = unit_temp;


            // The stored input temperature is converted again for the new unit.
            sc_.LabelList[9].Value = db_.getTemp(db_.Unit_Temp, pt_input_);    // 入力値(温度)
            sc_.LabelList[16].Value = unit_temp;

            this.Work1 = new_lrv;
            this.Work2 = new_urv;

        }
        /// <summary>
        /// Computes val × pt_url × coefficient(unit) + revision(unit) − 273.15. For val 0.1, pt_url
        /// 500, coefficient 1 and revision 0, this gives 0.1 × 500 × 1 + 0 − 273.15 = −223.15.
        /// </summary>
        private double getLocalLRV_Temp(int unit, double val)
        {
            return (val * db_.pt_url.FLP2Double()
                    * db_.getTempCoefficient(unit))
                    + db_.getTempRevision(unit) - 273.15;
        }

        /// <summary>
        /// Same formula applied to val + span, so the upper value is scaled from the sum. With val
        /// 0.1, span 0.4 and the factors above, it gives 0.5 × 500 − 273.15 = −23.15.
        /// </summary>
        private double getLocalURV_Temp(int unit, double val, double span)
        {
            return ((val + span) * db_.pt_url.FLP2Double()
                    * db_.getTempCoefficient(unit))
                    + db_.getTempRevision(unit) - 273.15;
        }

        /// <summary>
        /// 事前チェック
        /// <para>OK	: 0（問題ないので続行）</para>
        /// <para>NG	: 1（処理の中止）</para>
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            // Compares the database's lower and upper values for the current unit with the text
            // box contents. Only when either one differs does it show a dialog through CheckMsg;
            // otherwise it returns 0 without asking.
            int intRet = 0;

            // ValueModifiedが使用できないため下記のロジックに置き換える
            bool flg = true;
            // 変更されていない場合は、遷移させる
            var ress_lrv_temp = db_.getLRV_Temp(db_.Unit_Temp);
            if (ress_lrv_temp.Equals((sc_.TextBoxList[0].Value)))
            {
                var ress_urv_temp = db_.getURV_Temp(db_.Unit_Temp);
                if (ress_urv_temp.Equals((sc_.TextBoxList[1].Value)))
                {
                    flg = false;
                }
            }
            if (flg)
            {
                intRet = this.CheckMsg(msgNo);
            }
            return intRet;
        }

        /// <summary>
        /// チェックメッセージ
        /// </summary>
        /// <param name="msgNo">0:初期化確認、1:再取得確認</param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            // msgNo 0 selects the initialize message and 1 the re-read message; any other value
            // leaves the text empty but still shows the dialog. Yes logs the confirmation and
            // returns PROC_NONE; any other answer logs a cancel and returns 1.
            int intRet = Constant.PROC_NONE;
            string msgStr = "";

            switch (msgNo)
            {
                case 0:
                    msgStr = rm_.GetString("10165");	// 2010/10/14 temperature_init.ppt
                    break;

                case 1:
                    msgStr = rm_.GetString("10341");	// 2010/10/14 temperature_set.ppt
                    break;
            }

            if (CommonCommand.QuestionMessage(msgStr, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(this.title_, msgStr + ", " + rm_.GetString("10079"));
            }
            else
            {
                log_.write_log(this.title_, msgStr + ", " + rm_.GetString("10080"));

                intRet = 1;
            }

            return intRet;
        }

        /// <summary>
        /// 前の画面に戻る
        /// </summary>
        private void prevMenu()
        {
            // Only stores displayRange as the form to show in the session; this method does not
            // switch screens itself.
            session_.setAttribute(Constant.SESSION_DISPLAYFORM
                , displayForms.displayRange);
        }

        #endregion
    }
}
