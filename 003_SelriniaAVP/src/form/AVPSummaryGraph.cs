/*
 * Reads a device's current input percentage and travel, and optionally its sixteen user-defined
 * flow-characteristic points, then copies them with range and identity values from the shared
 * database into the inherited graph properties. collectdata is the entry point. When the
 * database's flow characteristic matches one resource string, chkRead decides whether the stored
 * points can be used or whether the user must confirm reading them from the device. readData wraps
 * the device reads in a progress display, and each successful read is logged through writeLog,
 * tagged with the device id. Menu button 1 re-reads only input and travel, while menu button 2
 * stores session values and returns 6.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// AVP - Programming (Summary) ｸﾞﾗﾌ表示画面クラス
    /// </summary>
    public class AVPSummaryGraph :  AVPSummaryGraphForm
    {
        /// <summary>AVPユーティリティ用リソースマネージャ</summary>
        private ResourceManager rm_;
        /// <summary>ログ</summary>
        private LogOut log_;

        /// <summary> Input/Pressure ログ格納用 </summary> 
        private string logInputPer = "";
        /// <summary> Travel ログ格納用 </summary> 
        private string logTravel = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AVPSummaryGraph()
        {
            // Every caption, confirmation text and log phrase in this class is looked up by key
            // through this resource manager.
            this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }
        #region ■■■■■■Overrideメソッド■■■■■■

        /**
         * @see Selrinia.Ewd.form.Device#show()
         */
        public override bool show()
        {
            return false;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.ActuatorAdjustment#selectChange(int)
         */
        public override int selectChange(int i)
        {
            return 0;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.ActuatorAdjustment#btnCommand_Click(int)
         */
        public override int btnCommand_Click(int index)
        {
            // Command index 1 is mapped to 2; every other index, including 2 to 4, is returned
            // unchanged.
            int ret = index;
            switch (index)
            {
                case 1:
                    ret = 2;
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                default:
                    break;
            }
            return ret;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.ActuatorAdjustment#btnMenu_Click(int)
         */
        public override int btnMenu_Click(int index)
        {
            // Menu 1 re-reads input and travel, ignores update's success flag, and returns 0. Menu
            // 2 records the summary screen as both the current and the next display in the session
            // and returns 6. Any other index returns 0.
            SessionContext session_ = app_.getSession();
            int ret = 0;
            switch (index)
            {
                case 1:
                    update();
                    ret = 0;
                    break; 
                case 2:
                    session_.setAttribute(AVPConstant.SESSION_DISPLAYFORM, displayForms.displaySummary);
                    session_.setAttribute(AVPConstant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
                    ret = 6;
                    break;
            }
            return ret;
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.ActuatorAdjustment#dispManual()
         */
        public override void dispManual()
        {
            String filePath = getFilePath(AVPConstant.DEVICE_AVP);

            manualShow(filePath, AVPConstant.MANUAL_SUMMARY);
        }

        /**
         * @see Selrinia.Comm.SFCabst.form.ActuatorAdjustment#designDisplay()
         */
        public override bool designDisplay()
        {
            // リストに画面情報保持クラスを追加
            ArrayList list_screenObject = new ArrayList();
            // The screen definition comes from the base form; only its first two buttons are given
            // captions here.
            ScreenControl screen = this.GetInstance();

            // タイトル
            this.title_ = rm_.GetString("10001");

            // コマンドボタン
            // データファイル読み取り
            screen.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10461"), 0, null,
                                                             false, "", "", "", "", "", 0);
            // データファイル更新
            screen.ButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10462"), 0, null,
                                              false, "", "", "", "", "", 0);
            // The list holds a single page, so page 0 below is the only valid index.
            list_screenObject.Add(screen);
            // リストの位置情報を設定
            this.alScreenObject = list_screenObject;
            this.page = 0;
            this.screenControl = (ScreenControl)this.alScreenObject[this.page];

            return false;
        }
        #endregion

        #region ■■■■■■【Public Method】Override処理■■■■■■
        /// <summary>
        /// Graph用データを読込
        /// </summary>
        /// <returns>処理結果</returns>
        public override bool collectdata()
        {
            // run stays false unless readData succeeds; uDataFlg becomes true only when the user
            // agrees to read the user-defined points from the device.
            bool run = false;
            bool uDataFlg = false;
            string strLog = "";

            // chkRead runs only when the flow characteristic equals resource 10450, because &&
            // skips it otherwise. If chkRead finds every stored in/out value present, it has
            // already copied them into CnvIn/CnvOut and no dialog appears.
            AVPDatabase db = (AVPDatabase)comStack_.db;

            // データレベル
            if (this.rm_.GetString("10450").Equals(db.getFlow_chara()) && !this.chkRead())
            {
                // を選択して[OK]押下時の確認メッセージ
                if (CommonCommand.QuestionMessage(this.rm_.GetString("10517"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // ログを記録 [データレベルを選択して[OK]が押され、処理が実行]   
                    writeLog(this.rm_.GetString("10517") + ", " + this.rm_.GetString("10079"));                  
                    // In the confirmed case, readData reads all sixteen points from the device
                    // before input and travel.
                    uDataFlg = true;
                }
                else
                {
                    // データレベルが登録されていないので読込データをクリア
                    db.cnv_in = new FLP[16];
                    db.cnv_out = new FLP[16];
                    // ログを記録 [データレベルを選択して[OK]もしくは[ファイル変更処理]が押されたが処理が行われなかった]  
                    writeLog(this.rm_.GetString("10517") + ", " + this.rm_.GetString("10080"));

                    // グラフ画面表示
                    SessionContext session_ = this.app_.getSession();
                    // 表示画面
                    session_.setAttribute(AVPConstant.SESSION_DISPLAYFORM, displayForms.displaySummary2);
                    // ファイル変更処理後の行き先
                    session_.setAttribute(AVPConstant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary2);
                    // Declining empties both arrays to sixteen null entries and points the session
                    // at the alternate summary screen. It then returns false before any read, so
                    // none of the properties below are refreshed.
                    return run;
                }
            }

            // 読込処理
            run = this.readData(uDataFlg);

            // Logging happens only on success. With user-defined points, the log starts with all
            // sixteen pairs and is followed by the input/travel part.
            if (run)
            {
                // ログを記録
                if (uDataFlg)
                {
                    strLog = this.editUserDefineLog() + ", ";  //3.0L1
                }
                strLog += this.editInOutDataLog();
                writeLog(strLog);
            }

            // 読込データをセット
            this.Flow_chara = db.getFlow_charaIndex();
            // These assignments run even when the read failed, using whatever the database holds.
            // double.Parse throws on text that is not a number, and the int cast truncates toward
            // zero, so "12.7" becomes 12 and "-0.5" becomes 0.
            this.Lrv = (int)double.Parse(db.getInput_Zero().Trim());
            this.Urv = (int)double.Parse(db.getInput_Span().Trim());
            this.ShutLo = (int)double.Parse(db.getShut_lo().Trim());
            this.ShutHi = (int)double.Parse(db.getShut_hi().Trim());
            this.Positioner = db.getPosIndex();
            this.Actuator = db.getAct();
            this.Valve = db.getValveIndex();

            return run;
        }

        /// <summary>
        /// AVP情報を読込
        /// </summary>
        /// <param name="uDataFlg">Flow Characteristics を読み込む場合は true</param>
        /// <returns>読込処理結果</returns>
        private bool readData(bool uDataFlg)
        {
            bool ret = false;

            // 進捗状況表示
            int Max = 2;
            AVPCommunication avp = (AVPCommunication)comStack_;

            if (uDataFlg)
            {
                // The progress steps match the reads: 2 for input and travel, or 18 when the
                // sixteen point reads come first.
                Max = 18;
            }
            this.comStack_.showProgress(Max);
            if (!uDataFlg)
            {
                if (this.readInOutData())
                {
                    ret = true;
                }
            }
            else
            {
                // The points are read first, and input and travel are read only if all sixteen
                // succeed, so any failure returns false.
                if (this.readCnvData())
                {
                    if (this.readInOutData())
                    {
                        ret = true;
                    }
                }
            }

            // The progress display is closed after either outcome.
            this.comStack_.closeProgress();
            return ret;
        }

        /// <summary>
        /// Cnv In/Out を読み込む
        /// </summary>
        /// <returns>読込結果</returns>
        private bool readCnvData()
        {
            bool ret = false;
            AVPDatabase db = (AVPDatabase)comStack_.db;
            AVPCommunication avp = (AVPCommunication)comStack_;
            ulong count = 0;
            // The sixteen reads run strictly in order, each only after the previous one returned
            // true, so the first failure stops the chain. count is overwritten by each call and
            // not used.
            if (avp.read_user_flow_data0(true, 1, out count))
            {  
                if (avp.read_user_flow_data1(true, 1, out count))
                {
                    if (avp.read_user_flow_data2(true, 1, out count))
                    {
                        if (avp.read_user_flow_data3(true, 1, out count))
                        {
                            if (avp.read_user_flow_data4(true, 1, out count))
                            {
                                if (avp.read_user_flow_data5(true, 1, out count))
                                {
                                    if (avp.read_user_flow_data6(true, 1, out count))
                                    {
                                        if (avp.read_user_flow_data7(true, 1, out count))
                                        {
                                            if (avp.read_user_flow_data8(true, 1, out count))
                                            {
                                                if (avp.read_user_flow_data9(true, 1, out count))
                                                {
                                                    if (avp.read_user_flow_data10(true, 1, out count))
                                                    {
                                                        if (avp.read_user_flow_data11(true, 1, out count))
                                                        {
                                                            if (avp.read_user_flow_data12(true, 1, out count))
                                                            {
                                                                if (avp.read_user_flow_data13(true, 1, out count))
                                                                {
                                                                    if (avp.read_user_flow_data14(true, 1, out count))
                                                                    {
                                                                        if (avp.read_user_flow_data15(true, 1, out count))
                                                                        {
                                                                            // ユーザ定義格納処理
                                                                            this.setUserDefineInfo();
                                                                            // Only a complete set of sixteen is sorted into
                                                                            // CnvIn/CnvOut.
                                                                            ret = true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //失敗した場合データをクリア
            if (!ret)
            {
                // On any failure both arrays become sixteen null entries, discarding points from
                // reads that did succeed, so a later chkRead treats them all as missing.
                db.cnv_in = new FLP[16];
                db.cnv_out = new FLP[16];
            }

            return ret;
        }

        /// <summary>
        /// ユーザ定義を CnvIn/Out に格納する
        /// </summary>
        private void setUserDefineInfo()
        {
            // Each point is held as a two-element list, input then output, parsed from the
            // database text; Double.Parse throws if a value is not numeric.
            AVPDatabase db = (AVPDatabase)comStack_.db;
            
            //１６点格納可能なテーブルを確保
            ArrayList[] setWork = new ArrayList[16];
            //CnvIN/Out格納エリア初期化    
            ArrayList listWork;
            for (int i = 0; i < 16; i++)
            {
                listWork = new ArrayList();
                listWork.Add(Double.Parse(db.getCnv_in(i).Trim()));
                listWork.Add(Double.Parse(db.getCnv_out(i).Trim()));
                setWork[i] = listWork;
            }
            //格納したデータをソートする
            IComparer cp = new PointComparer();
            // Sorting by input, then by output, orders the points along the input axis while
            // keeping each output with its input. For example, inputs 50, 0, 100 with outputs 40,
            // 0, 100 become (0,0), (50,40), (100,100).
            Array.Sort(setWork, 0, setWork.Length, cp);
            //CnvIn/Outの格納先から値を格納
            for (int i = 0; i < setWork.Length; i++)
            {
                ArrayList work = setWork[i];
                // CnvIn and CnvOut receive the sorted pairs at matching indexes, overwriting all
                // sixteen entries.
                this.CnvIn[i] = (double)work[0];
                this.CnvOut[i] = (double)work[1];
            }
        }

        /// <summary>
        /// Input Pressure、Travel を読み込む
        /// </summary>
        /// <returns>読込結果</returns>
        private bool readInOutData()
        {
            bool ret = false;
            float input_data = 0.0F;
            float trav_data = 0.0F;
            AVPDatabase db = (AVPDatabase)comStack_.db;
            AVPCommunication avp = (AVPCommunication)comStack_;
            ulong count = 0;
            // Travel is read only after the input read succeeds. On either failure nothing below
            // changes, so the properties and log strings keep their previous values.
            if (avp.read_input_percent(1, out count, out input_data))
            {
                if (avp.read_travel(1, out count, out trav_data))
                {
                    // データロード
                    this.Inp_per = Single.Parse(db.getPercentNoFlow(input_data));
                    this.Travel = Single.Parse(db.getTravelNoFlow(trav_data));
                    // ログに出力する文字列
                    this.logInputPer = db.getPercent(input_data);
                    this.logTravel = db.getTravel(trav_data);
                    // 戻り値:処理成功
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Input Pressure、Travel の再読み込み
        /// </summary>
        /// <returns>読込結果</returns>
        private bool update()
        {
            bool ret = false;
            // Two progress steps cover the two reads.
            comStack_.showProgress(2);
            if (this.readInOutData())
            {
                ret = true;
            }
            comStack_.closeProgress();
            // The log is written even if the read failed, and in that case it repeats the values
            // from the last successful read.
            writeLog(this.editInOutDataLog());
            return ret;
        }

        /// <summary>
        /// ログ出力処理
        /// </summary>
        /// <param name="strLog">ログ文字列</param>
        private void writeLog(string strLog)
        {
            AVPDatabase db = (AVPDatabase)comStack_.db;
            SessionContext sess = this.app_.getSession();

            // The logger's tag is set to the device id before each write, so every entry carries
            // the current id.
            log_.Tag = db.id;
            log_.write_log(this.Title, strLog);
        }

        /// <summary>
        /// ログ編集処理(ユーザ定義)
        /// </summary>
        /// <returns>ログ文字列</returns>
        private string editUserDefineLog()
        {
            AVPDatabase db = (AVPDatabase)comStack_.db;
            string strLog = "";
            //ログ用の文言を作成
            strLog = rm_.GetString("10485") + " " + db.getCnv_in(0) + "  " + rm_.GetString("10501") + " " + db.getCnv_out(0) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10486") + " " + db.getCnv_in(1) + "  " + rm_.GetString("10502") + " " + db.getCnv_out(1) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10487") + " " + db.getCnv_in(2) + "  " + rm_.GetString("10503") + " " + db.getCnv_out(2) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10488") + " " + db.getCnv_in(3) + "  " + rm_.GetString("10504") + " " + db.getCnv_out(3) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10489") + " " + db.getCnv_in(4) + "  " + rm_.GetString("10505") + " " + db.getCnv_out(4) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10490") + " " + db.getCnv_in(5) + "  " + rm_.GetString("10506") + " " + db.getCnv_out(5) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10491") + " " + db.getCnv_in(6) + "  " + rm_.GetString("10507") + " " + db.getCnv_out(6) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10492") + " " + db.getCnv_in(7) + "  " + rm_.GetString("10508") + " " + db.getCnv_out(7) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10493") + " " + db.getCnv_in(8) + "  " + rm_.GetString("10509") + " " + db.getCnv_out(8) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10494") + " " + db.getCnv_in(9) + "  " + rm_.GetString("10510") + " " + db.getCnv_out(9) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10495") + " " + db.getCnv_in(10) + "  " + rm_.GetString("10511") + " " + db.getCnv_out(10) + ", ";  //3.0L1
            strLog = strLog + rm_.GetString("10496") + " " + db.getCnv_in(11) + "  " + rm_.GetString("10512") + " " + db.getCnv_out(11) + ", "; //3.0L1
            strLog = strLog + rm_.GetString("10497") + " " + db.getCnv_in(12) + "  " + rm_.GetString("10513") + " " + db.getCnv_out(12) + ", "; //3.0L1
            strLog = strLog + rm_.GetString("10498") + " " + db.getCnv_in(13) + "  " + rm_.GetString("10514") + " " + db.getCnv_out(13) + ", "; //3.0L1
            strLog = strLog + rm_.GetString("10499") + " " + db.getCnv_in(14) + "  " + rm_.GetString("10515") + " " + db.getCnv_out(14) + ", "; //3.0L1
            strLog = strLog + rm_.GetString("10500") + " " + db.getCnv_in(15) + "  " + rm_.GetString("10516") + " " + db.getCnv_out(15);       //3.0L1
            return strLog;
        }

        /// <summary>
        /// ログ編集処理
        /// </summary>
        /// <returns>ログ文字列</returns>
        private string editInOutDataLog()
        {
            AVPDatabase db = (AVPDatabase)comStack_.db;
            string strLog = "";
            //ログ用の文言を作成
            strLog = rm_.GetString("10355") + " " + logInputPer + " " + rm_.GetString("10388") + ", ";
            strLog = strLog + rm_.GetString("10402") + " " + logTravel + " " + rm_.GetString("10388");
            return strLog;
        }

        /// <summary>
        /// データレベルを処理前のチェックを行う
        /// </summary>
        /// <returns>true：Null項目なし　false:Null項目あり</returns>
        private bool chkRead()
        {
            bool ret = true;
            AVPDatabase db = (AVPDatabase)base.ComStack.db;

            // The scan does not stop at the first gap. Every null or empty-text entry in both
            // arrays is replaced by a new FLP, and ret records that at least one was found.
            for (int i = 0; i < db.cnv_in.Length; i++)
            {
                if (db.cnv_in[i] == null || "".Equals(db.cnv_in[i].FLP2SFNString()))
                {
                    db.cnv_in[i] = new FLP();
                    ret = false;
                }
            }
            for (int i = 0; i < db.cnv_out.Length; i++)
            {
                if (db.cnv_out[i] == null || "".Equals(db.cnv_out[i].FLP2SFNString()))
                {
                    db.cnv_out[i] = new FLP();
                    ret = false;
                }
            }

            if (ret)
            { 
                // Only a complete set is loaded into CnvIn/CnvOut here, which is why collectdata
                // needs no device read in that case.
                setUserDefineInfo();
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// 交点をソートするクラス
        /// </summary>
        public class PointComparer : IComparer 
        {
            public int Compare(Object x, Object y)
            {
                int ret = 0;
                ArrayList xWork = (ArrayList)x;
                ArrayList yWork = (ArrayList)y;
 
                if (Convert.ToDouble(xWork[0]).CompareTo(Convert.ToDouble( yWork[0])) != 0)
                {
                    // Xの値で比較
                    ret = Convert.ToDouble(xWork[0]).CompareTo(Convert.ToDouble(yWork[0]));
                }
                else
                {
                    // Yの値で比較
                    ret = Convert.ToDouble(xWork[1]).CompareTo(Convert.ToDouble(yWork[1]));
                }
   
                return (ret);
            }
        }

    }
}
