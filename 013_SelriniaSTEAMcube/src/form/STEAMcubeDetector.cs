/*
 * Shows detector dimension values read from a STEAMcube device and lets the user change only the C
 * factor. designDisplay builds the shared ScreenControl sc_ with three value labels and one text
 * box. collectdata reads from the device only when the detector data have not been read, and
 * DataSet fills the controls from getter methods on db_. A write copies the twelve stored detector
 * bytes and replaces bytes 9 to 11 with the FLP encoding of the typed C factor, so the other bytes
 * go back as read. Reading and leaving the screen first run preCheck, which compares the typed C
 * factor with the stored one at FLP precision and asks before discarding a change.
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
	/// 検出器寸法情報画面クラス。
	/// </summary>
	public class STEAMcubeDetector : STEAMcubeThreeColumnsForm
	{
        private ResourceManager rm_;
        private LogOut log_;
        private SessionContext session_;
        /// <summary>
        /// Shared ScreenControl from GetInstance; designDisplay fills it and every other method
        /// reads or writes its controls.
        /// </summary>
        private STEAMcubeForm.ScreenControl sc_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;

        /// <summary>
        ///  検出器寸法情報 コンストラクタ。
        /// </summary>
        public STEAMcubeDetector()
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
            // db_ and com_ are set only here, so collectdata and the button handlers rely on
            // designDisplay running first.
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;

            // タイトル取得
            title_ = rm_.GetString("10440");//検出器寸法情報

            ArrayList alScreenObjects = new ArrayList();

            // ラベル
            sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10482"), 0, null, false, "0", "", "", "", "", 0f);//流量係数ｄ
            sc_.LabelList[1] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10483"), 0, null, false, "0", "", "", "", "", 0f);//流量係数Ｄ
            sc_.LabelList[2] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10484"), 0, null, false, "0", "", "", "", "", 0f);//ノズル配置U/L
            sc_.LabelList[3] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10485"), 0, null, false, "0", "", "", "", "", 0f);//C係数
            // Value labels start empty and DataSet fills them.
            sc_.LabelList[7] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0f);//流量係数ｄ値
            sc_.LabelList[8] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0f);//流量係数Ｄ値
            sc_.LabelList[9] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0f);//ノズル配置U/L値
            sc_.LabelList[14] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10486"), 0, null, false, "0", "", "", "", "", 0f);//mm
            sc_.LabelList[15] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10486"), 0, null, false, "0", "", "", "", "", 0f);//mm
            sc_.LabelList[16] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10487"), 0, null, false, "0", "", "", "", "", 0f);//％

            // テキストボックス
            sc_.TextBoxList[3] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10485"), 
                "0.10000", "20.00", "", 0f);//C係数

            // ボタン
            sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f);//戻る
            sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0f);//読込
            sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0f);//書込
            sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0f);//動特性

            // A single screen object is registered, so page 0 is the only page.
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
            // Skips the device read when the detector data are already in db_; DataSet and
            // writeLog still run.
            if (db_.steamcube_detector_reading == false)
            {
                ret = readData();
            }
            if (ret == true)
            {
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
		/// </pre>
		/// </summary>
		/// <param name="index">index</param>
		/// <returns>int</returns>
		public override int btnCommand_Click(int index)
        {
            int result = Constant.END_STATUS;
            bool ret = false;
            switch (index)
            {
                case 0://戻る
                    {
                        // 画面遷移を判定する
                        if (preCheck(0) == Constant.END_STATUS)
                        {
                            // prevMenu records the function menu as the next display, and only
                            // this path returns 2.
                            prevMenu();
                            result = 2;
                        }
                        break;
                    }
                case 1://読込
                    {
                        // A read replaces the screen, so an unsaved C factor change is confirmed
                        // first with message 10341.
                        if (preCheck(1) == Constant.END_STATUS)
                        {
                            ret = readData();
                            if (ret == true)
                            {
                                DataSet();
                                writeLog();
                            }
                        }
                        break;
                    }
                case 2://書込
                    {
                        // A write asks confirmation 10205 directly; after success DataSet redraws
                        // the controls from db_.
                        if (CheckMsg(rm_.GetString("10205")) == Constant.END_STATUS)
                        {
                            ret = sendData();
                            if (ret == true)
                            {
                                DataSet();
                                writeLog();
                            }
                        }
                        break;
                    }
                case 3:// 動特性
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
            // designDisplay creates no pull-down, so this always returns 0.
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
            base.manualShow(fileName, STEAMcubeConstant.MANUAL_FLOWTUBE_SIZE_INFO);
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
            // Home, Summary, Setting and View all return preCheck(0). END_STATUS lets the
            // navigation proceed, and END_STATUS + 1 keeps the screen.
            return preCheck(0);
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
            return preCheck(0);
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
            return preCheck(0);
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
            return preCheck(0);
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
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, (NextDisplayForm)NextDisplayForm.nextFunctionMenu);
        }
        /// <summary>
        /// データ表示
        /// </summary>
        private void DataSet()
        {
            // Values come from db_ getters and are rounded for display below.
            double d = db_.getFlowcoef_d();
            double Dd = db_.getFlowcoef_D();
            double u = db_.getFlowcoef_url();
            double c = db_.getCfactor();

            //機上値
            sc_.LabelList[7].Value = db_.ToHalfAdjust(Dd, 1);
            sc_.LabelList[8].Value = db_.ToHalfAdjust(d, 2);

            sc_.LabelList[9].Value = db_.ToHalfAdjust(u, 0);

            // The C factor text uses FLP's own string conversion, the same one checkChange
            // compares against, so an untouched box reports no change.
            FLP flpwk = new FLP();
            sc_.TextBoxList[3].Value = flpwk.Convert2SFNString(c);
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
            // A failed read returns false, and the caller keeps the current display.
            if (com_.read_detector(false, 1, out err) == false)
            {
                ret = false;
            }
            comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// データ送信。
        /// <pre>
        /// 処理方式：要求/応答メッセージで送受信を行う。
        /// </pre>
        /// </summary>
        private bool sendData()
        {
            UInt64 err;
            byte[] detector;
            // getData parses the text box before the progress display opens, so non-numeric text
            // throws before any communication starts.
            getData(out detector);

            comStack_.showProgress(1);
            bool result = com_.write_detector(1, detector, out err);

            // Progress closes regardless of the write result, which is returned unchanged.
            comStack_.closeProgress();
            return result;
        }
        /// <summary>
        /// 画面からデータ取得
        /// </summary>
        private void getData(out byte[] detector)
        {
            // Starts from the twelve stored bytes so that bytes 0 to 8 are written back exactly as
            // read.
            byte[] wkdetector = new byte[12];

            for (int i = 0; i < 12; i++)
            {
                wkdetector[i] = db_.steamcube_detector[i];
            }
            FLP flp = new FLP();
            // Parses the trimmed text box; double.Parse throws on text that is not a number.
            flp.Double2FLP(double.Parse(sc_.TextBoxList[3].Value.Trim()));

            // Bytes 9, 10 and 11 take the FLP exponent and its two mantissa bytes in that order;
            // checkChange reads them back in the same order.
            wkdetector[9] = flp.exp;
            wkdetector[10] = flp.mant[0];
            wkdetector[11] = flp.mant[1];
            detector = wkdetector;
        }
        /// <summary>
        /// 値が変更されているかチェックする
        /// </summary>
        /// <return>true:変更されている/fslse:変更されていない</return>
        private bool checkChange()
        {
            bool ret = false;
            byte[] detector;
            getData(out detector);

            // Rebuilds an FLP from bytes 9 to 11 and compares its string form with that of the
            // stored C factor, so only changes visible at FLP precision count. For example, a
            // typed value that encodes to the same exponent and mantissa as getCfactor's result
            // counts as unchanged.
            FLP wkflp = new FLP();
            FLP flp = new FLP();
            wkflp.exp = detector[9];
            wkflp.mant[0] = detector[10];
            wkflp.mant[1] = detector[11];
            if (wkflp.Convert2SFNString() != flp.Convert2SFNString(db_.getCfactor()))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// 警告メッセージ表示
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = Constant.END_STATUS;
            bool ischange = true;
            // Asks only when checkChange reports a difference; otherwise END_STATUS lets the
            // action proceed.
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
            // msgNo 0 picks the leave-screen question and 1 the read question; other values ask
            // with an empty message.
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
        /// ログ出力
        /// </summary>
        private void writeLog()
        {
            // Each entry is label, value and unit, with entries separated by commas. The C factor
            // comes last and has no unit.
            StringBuilder output = new StringBuilder();
            output.Append(sc_.LabelList[0].Value).Append(" ");
            output.Append(sc_.LabelList[7].Value).Append(" ");
            output.Append(sc_.LabelList[14].Value).Append(", ");
            output.Append(sc_.LabelList[1].Value).Append(" ");
            output.Append(sc_.LabelList[8].Value).Append(" ");
            output.Append(sc_.LabelList[15].Value).Append(", ");
            output.Append(sc_.LabelList[2].Value).Append(" ");
            output.Append(sc_.LabelList[9].Value).Append(" ");
            output.Append(sc_.LabelList[16].Value).Append(", ");
            output.Append(sc_.LabelList[3].Value).Append(" ");
            output.Append(sc_.TextBoxList[3].Value);
            // The line is written under the screen title so each displayed read or write leaves
            // one summary entry.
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
            // These calibration hooks do nothing here and return fixed results.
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
