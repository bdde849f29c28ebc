/*
 * Displays and writes a STEAMcube device's temperature correction, a selection code held in
 * db_.temp_correct and a value held as an FLP in db_.temp_correct_value. designDisplay builds the
 * shared ScreenControl sc_ with a combo in PullDownList[7] and a value text box in TextBoxList[1].
 * collectdata reads from the device only when either part has not been read yet. DataSet turns the
 * stored code into a combo position, and combChange enables the text box only for code 2. getData
 * reverses this, taking the typed value only for code 2 and the stored value otherwise. Reading,
 * writing and leaving the screen go through preCheck or CheckMsg, which ask for confirmation and
 * log the answer.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using Selrinia.Comm.Datalink;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// 濃度補正表示クラス。
    /// </summary>
    public class STEAMcubeDensity : STEAMcubeThreeColumnsForm
    {
        private ResourceManager rm_;
        private LogOut log_;
        /// <summary>
        /// Session in which prevMenu records the next screen to show.
        /// </summary>
        private SessionContext session_;
        /// <summary>
        /// Obtained from GetInstance and filled by designDisplay; every control this class reads or
        /// writes lives on it.
        /// </summary>
        private STEAMcubeForm.ScreenControl sc_;
        /// <summary>
        /// db_ and com_ are assigned only in designDisplay, so collectdata and the handlers assume
        /// designDisplay has already run.
        /// </summary>
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;

        /// <summary>
        /// 濃度補正 コンストラクタ。
        /// </summary>
        public STEAMcubeDensity()
        {
            rm_ = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            sc_ = GetInstance();
        }

        /// <summary>
        /// 表示クラス.
        /// <pre>
        /// デバイス固有の表示クラスに実装して下さい。
        /// 
        /// 処理方式：
        /// null
        /// </pre>
        /// </summary>
        /// <returns>bool</returns>
        public override bool show()
        {
            return false; //		ダミー
        }

        /// <summary>
        /// デザインデータ作成.
        /// <pre>
        /// STEAMcube用に実装して下さい。
        /// 
        /// 処理方式：
        /// null
        /// </pre>
        /// </summary>
        /// <returns>bool</returns>
        public override bool designDisplay()
        {
            bool ret = true;
            // Every later method reads and writes through these two casts of comStack_.
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;

            // タイトル取得
            title_ = rm_.GetString("10406");//濃度補正

            ArrayList alScreenObjects = new ArrayList();

            // ラベル
            sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10477"), 0, null, false, "0", "", "", "", "", 0f);//スラリ濃度
            sc_.LabelList[1] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10478"), 0, null, false, "0", "", "", "", "", 0f);//温度
            sc_.LabelList[15] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10479"), 0, null, false, "0", "", "", "", "", 0f);//温度単位

            // テキストボックス
            sc_.TextBoxList[1] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10478"),
                 "0.10000", "20.00", "", 0f);//温度

            // プルダウン
            string[] pullDown;
            // Combo items come from the session list for the density combo. getComboIndex and
            // getComboCode use the same key to translate between positions and device codes.
            pullDown = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_DENSITY);
			sc_.PullDownList[7] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, pullDown, false, "0", "", "", "", "", 0f);//温度補正

            // ボタン
            sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f);//戻る
            sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0f);//読込
            sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0f);//書込
            sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0f);//動特性

            // Only one screen object is registered, so page 0 is the only page.
            alScreenObjects.Add(sc_);

            // 機器固有のScreenObjectを準備する
            this.alScreenObject = alScreenObjects;

            this.page = 0;

            // 表示対象のScreenObjectを保持する
            this.screenControl = (STEAMcubeForm.ScreenControl)this.alScreenObject[this.page];

            return ret;
        }

        /// <summary>
        /// データ読込
        /// <pre>
        /// STEAMcube用に実装して下さい。
        /// 
        /// 処理方式：
        /// null
        /// </pre>
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            bool ret = true;
            // Reads from the device only if either flag shows a part still unread; otherwise the
            // values already in db_ are shown.
            if (db_.temp_correct_reading == false || db_.temp_correct_value_reading == false)
            {
                ret = readData();
            }
            if (ret == true)
            {
                // DataSet and writeLog run after a successful read, or at once when both parts
                // were already read.
                DataSet();
                writeLog();
            }
            return ret;
        }

        /// <summary>
        /// メニュー用ファンクションキー押下チェック
        /// <pre>
        /// ナビゲーションメニュー部のファンクションキー押下チェック
        /// 処理方式：
        /// リソースファイル：MenuMsg_ja.resx
        /// ナビゲーションメニュー部の制御は呼出し側で実施。
        /// 
        /// 引数：index　number:ボタン位置
        /// </pre>
        /// </summary>
        /// <returns>int型</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Command キー押下処理.
        /// <pre>
        /// 処理方式：
        /// --
        /// </pre>
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>int</returns>
        public override int btnCommand_Click(int index)
        {
            // result becomes 2 only when back navigates; every other case returns END_STATUS.
            int result = Constant.END_STATUS;
            bool ret = false;
            switch (index)
            {
                case 0: //戻る
                    {
                        // 画面遷移を判定する
                        if (preCheck(0) == Constant.END_STATUS)
                        {
                            // メインメニュー
                            prevMenu();
                            result = 2;
                        }
                        break;
                    }
                case 1: //読込
                    {
                        //読込開始の問合せ
                        if (preCheck(1) == Constant.END_STATUS)
                        {
                            // Reloaded values replace the screen only when the read succeeds.
                            ret = readData();
                            if (ret == true)
                            {
                                DataSet();
                                writeLog();
                            }
                        }
                        break;
                    }
                case 2: //書込
                    {
                        // A write needs a combo selection; without one, message 10630 is shown and
                        // logged and nothing is sent.
                        if (!checkInput())
                        {
                            infoMsg(rm_.GetString("10630"));
                            break;
                        }
                        // Confirmation 10205 is asked directly, without first checking for
                        // changes.
                        if (CheckMsg(rm_.GetString("10205")) == Constant.END_STATUS)
                        {
                            ret = sendData();
                            if (ret == true)
                            {
                                // After a successful write the screen is redrawn from db_, so the
                                // text box shows the database's value rather than the typed text.
                                DataSet();
                                writeLog();
                            }
                        }
                        break;
                    }
                case 3: //動特性
                    base.nonVol();//メインメニューに戻りたくない
                    break;
            }
            return result;
        }

        /// <summary>
        /// プルダウン状態変更
        /// <pre>
        /// プルダウン状態変更時処理
        /// 
        /// 処理方式：
        /// --
        /// </pre>
        /// </summary>
        /// <returns>0:成功/else:失敗</returns>
        public override int selectChange(int index)
        {
            // Only the combo at index 7 affects other controls; any other index is ignored.
            int idx = index;
            if (idx == 7)
            {
                combChange();
            }
            return 0;
        }
        /// <summary>
        /// マニュアル表示.
        /// <pre>
        /// マニュアル表示処理
        /// 
        /// 処理方式：
        /// 設定キーのマニュアル画像を参照する
        /// </pre>
        /// </summary>
        public override void dispManual()
        {
            // 機器に応じたマニュアルを表示する
            string fileName = base.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(fileName, STEAMcubeConstant.MANUAL_COMPENSATION_DENSITY);
        }

        /// <summary>
        /// MENUキー押下(HOME)
        /// <pre>
        /// ナビゲーションメニュー部のファンクションキー押下処理
        /// 
        /// 処理方式：
        /// </pre>
        /// </summary>
        /// <param name="index">number:ボタン位置</param>
        /// <returns>int型</returns>
        public override int btnHome_Click(int index)
        {
            return this.preCheck(0);
        }
        /// <summary>
        /// MENUキー押下(Summary)
        /// <pre>
        /// ナビゲーションメニュー部のファンクションキー押下処理
        /// 
        /// 処理方式：
        /// </pre>
        /// </summary>
        /// <param name="index">number:ボタン位置</param>
        /// <returns>int型</returns>
        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }
        /// <summary>
        /// MENUキー押下(setting)
        /// <pre>
        /// ナビゲーションメニュー部のファンクションキー押下処理
        /// 
        /// 処理方式：
        /// </pre>
        /// </summary>
        /// <param name="index">number:ボタン位置</param>
        /// <returns>int型</returns>
        public override int btnSetting_Click(int index)
        {
            return this.preCheck(0);
        }
        /// <summary>
        /// MENUキー押下(View)
        /// <pre>
        /// ナビゲーションメニュー部のファンクションキー押下処理
        /// 
        /// 処理方式：
        /// </pre>
        /// </summary>
        /// <param name="index">number:ボタン位置</param>
        /// <returns>int型</returns>
        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }
        /// <summary>
        /// InputPad起動パラメータ作成.
        /// <pre>
        /// TextBoxがフォーカスを取得した時に呼ばれます。
        /// 引きすう：
        /// index     ColControle配列の添字
        /// </pre>
        /// </summary>
        public override void setInputPadInfo(int index)
        {
        }
        #region private　METHODS

        /// <summary>
        /// 画面遷移の値設定
        /// </summary>
        private void prevMenu()
        {
            // Stores the function menu as the next display in the session.
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, (NextDisplayForm)NextDisplayForm.nextFunctionMenu);
        }
        /// <summary>
        /// データ表示
        /// </summary>
        private void DataSet()
        {
            //机上値
            int idx = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DENSITY, db_.temp_correct);
            sc_.PullDownList[7].Listindex = idx;
            // combChange follows so the text box matches the new selection.
            combChange();
        }
        /// <summary>
        /// コンボ変更
        /// </summary>
        private void combChange()
        {
            // comboIndex receives the device code for the selected position, not a position.
            int comboIndex = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_DENSITY, sc_.PullDownList[7].Listindex);
            if (comboIndex == 0)
            {
                // Code 0 and every code other than 2 show a dash and lock the box, so only code 2
                // lets the user type a value.
                sc_.TextBoxList[1].Value = "-";//非表示
                sc_.TextBoxList[1].Enabled = false;
            }
            else if (comboIndex == 2)
            {
                // Code 2 shows the stored correction value formatted by StringUtil and unlocks the
                // box.
                sc_.TextBoxList[1].Value = StringUtil.formatString(db_.getTempCorrectValue());
                sc_.TextBoxList[1].Enabled = true;
            }
            else
            {
                sc_.TextBoxList[1].Value = "-";//非表示
                sc_.TextBoxList[1].Enabled = false;
            }
        }
        /// <summary>
        /// データ読込。
        /// <pre>
        /// 要求/応答メッセージで送受信を行う。
        /// </pre>
        /// </summary>
        private bool readData()
        {
            bool ret = true;

            comStack_.showProgress(1);
            UInt64 err;
            // A failed read returns false, so callers skip DataSet and keep the current display.
            if (com_.read_temp_correct(false, 1, out err) == false)
            {
                ret = false;
            }
            comStack_.closeProgress();

            return ret;
        }
        /// <summary>
        ///  データ送信。
        /// <pre>
        /// 処理方式：要求/応答メッセージで送受信を行う。
        /// </pre>
        /// </summary>
        private bool sendData()
        {
            UInt64 err;
            byte temp_correct;			//温度補正
            double temp_correct_value;	//温度補正値
            // Both values are collected before the progress display opens.
            getData(out temp_correct, out temp_correct_value);

            comStack_.showProgress(1);
            // Progress is closed whatever write_temp_correct returns, and its result goes straight
            // back to btnCommand_Click.
            bool result = com_.write_temp_correct(1, temp_correct, temp_correct_value, out err);

            comStack_.closeProgress();
            return result;
        }
        /// <summary>
        /// 画面からデータ取得
        /// </summary>
        private void getData(out byte temp_correct, out double temp_correct_value)
        {
            // The code comes from the combo selection. For code 2 the value comes from the text
            // box; otherwise the stored FLP value is sent back unchanged.
            temp_correct = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_DENSITY, sc_.PullDownList[7].Listindex);
            if (temp_correct == 0)
            {
                temp_correct_value = db_.temp_correct_value.FLP2Double();
            }
            else if (temp_correct == 2)
            {
                // Only this branch parses the text box; double.Parse throws on text that is not a
                // number.
                temp_correct_value = double.Parse(sc_.TextBoxList[1].Value.Trim());
            }
            else
            {
                temp_correct_value = db_.temp_correct_value.FLP2Double();
            }
        }
        /// <summary>
        /// 値が変更されているかチェックする
        /// </summary>
        /// <return>true:変更されている/fslse:変更されていない</return>
        private bool checkChange()
        {
            bool ret = false;
            //比較の前に丸め処理
            byte temp_correct;			//温度補正
            double temp_correct_value;	//温度補正値
            // Builds the same pair a write would send, so a change is reported exactly when a
            // write would alter the code or the value.
            getData(out temp_correct, out temp_correct_value);

            string strCorrectValue;
            FLP flp = new FLP();
            // Values are compared as FLP strings, so a typed value that encodes to the stored FLP
            // counts as unchanged. For example, with code 0 the value is the stored one, and only
            // the code can differ.
            strCorrectValue = flp.Convert2SFNString(temp_correct_value);
            if (db_.temp_correct != temp_correct)
            {
                ret = true;
            }
            if (db_.temp_correct_value.Convert2SFNString() != strCorrectValue)
            {
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <return>true:選択あり/false:未選択</return>
        private bool checkInput()
        {
            // UNSELECTION_INDEX is the combo position that means nothing is selected.
            if (sc_.PullDownList[7].Listindex == STEAMcubeConstant.UNSELECTION_INDEX)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 警告メッセージ表示
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = Constant.END_STATUS;
            // Asks only when checkChange reports a difference; otherwise END_STATUS lets the
            // action go ahead.
            bool ischange = true;
            ischange = checkChange();
            if (ischange == true)
            {
                ret = CheckMsg(msgNo);
            }
            return ret;
        }
        /// <summary>
        /// 問合せ処理
        /// </summary>
        private int CheckMsg(string msg)
        {
            // Yes keeps END_STATUS and logs resource 10079; any other answer returns END_STATUS +
            // 1 and logs 10080, which callers treat as cancel.
            int ret = Constant.END_STATUS;
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            }
            else
            {
                ret = Constant.END_STATUS + 1;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }
            return ret;
        }
        /// <summary>
        /// 問合せメッセージ表示
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            string msg = "";
            // msgNo 0 selects the leave-screen question and 1 the read question; other values ask
            // with an empty string.
            switch (msgNo)
            {
                case 0:
                    {
                        msg = rm_.GetString("10165");
                        break;
                    }
                case 1:
                    {
                        msg = rm_.GetString("10341");
                        break;
                    }
            }

            return CheckMsg(msg);
        }
        /// <summary>
        /// 情報メッセージ
        /// </summary>
        private void infoMsg(string msg)
        {
            // Shows the message and writes the same text to the log.
            CommonCommand.InformationMessage(msg ,"");
            log_.write_log(title_, msg);
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        private void writeLog()
        {
            StringBuilder output = new StringBuilder();
            output.Append(sc_.LabelList[0].Value).Append(" ");
            // A negative position means nothing is selected, so an empty item is logged instead of
            // indexing ListItem.
            if (sc_.PullDownList[7].Listindex >= 0)
            {
                output.Append(sc_.PullDownList[7].ListItem[sc_.PullDownList[7].Listindex]).Append(", ");
            }
            else
            {
                output.Append("").Append(", ");
            }
            // The line reads: correction label, selected item, comma, temperature label, text box
            // value, unit label.
            output.Append(sc_.LabelList[1].Value).Append(" ");
            output.Append(sc_.TextBoxList[1].Value).Append(" ");
            output.Append(sc_.LabelList[15].Value);
            // The log tag is set to the device database id before the line is written.
            log_.Tag = comStack_.db.id;
            log_.write_log(base.Title, output.ToString());
        }
        #endregion

        #region INTERface会話:プラマイゼロ

        /// <summary>
        /// INTERface会話.
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            // These calibration hooks take no action and return fixed results.
            return 0;
        }
        /// <summary>
        /// ゼロ位置校正でのディジタル値セット
        /// </summary>
        /// <param name="input">ディジタル値</param>
        /// <returns>結果</returns>
        public override bool setDPInputMode(double input)
        {
            return true;
        }
        /// <summary>
        /// ゼロ位置校正でのプラマイ値セット
        /// </summary>
        /// <param name="input">プラマイ値</param>
        /// <returns>結果</returns>
        public override bool setPPInputMode(double input)
        {
            return true;
        }
        /// <summary>
        /// プラマイゼロ校正中解除
        /// </summary>
        /// <returns>終了状態</returns>
        public override int clearCalibMode()
        {
            return 0;
        }

        #endregion
    }
}
