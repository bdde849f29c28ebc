/*
 * Drives a settings screen for a positioner's control parameters. It reads a configuration byte
 * and seven gain values from the device into the shared AVPDatabase, shows them on one page of
 * labels, text boxes and two drop-downs, and writes edited values back. designDisplay must run
 * first: it builds the single ScreenControl whose controls every later method reaches through sc
 * or screenControl. DataSet picks one of four layouts (gamen 1 to 4) through gamenChange, logs
 * what is shown and snapshots the drop-down indexes and text values; checkChange compares the
 * screen with that snapshot so handlers can ask before discarding edits. Drop-down changes go
 * through setScreen, which switches layouts and may fetch gains with readData(1). sendContorlConf
 * packs the drop-downs into one byte with makeControlConf and, in layouts 3 and 4, also sends the
 * seven gains.
 */
namespace Selrinia.AVP.form
{
    using Selrinia.Comm.SFCabst;
    using SFNComm = Selrinia.Comm.Datalink.SFNComm;
    using System;
    using System.Collections;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 制御コントローラー設定フォームクラスです。
    /// </summary>
    public class AVPControlConf : AVPControlConfForm
    {
        #region フィールド宣言
        /// <summary>ResourceManager</summary>
        private ResourceManager rm;
        /// <summary>LogOut</summary>
        private LogOut log;
        /// <summary>SessionContext</summary>
        private SessionContext session;
        #region 画面情報
        /// <summary>ScreenControl</summary>
        private AVPForm.ScreenControl sc;
        #endregion
        /// <summary>AVPDatabase</summary>
        private AVPDatabase db;
        /// <summary>AVPCommunication</summary>
        private AVPCommunication com;
        /// <summary>設定前コンボ選択Index</summary>
        private int[] cmbSelect;
        /// <summary>設定前テキスト入力値</summary>
        private String[] txtSelect;
        /// <summary>制御パラメータINDEX値</summary>
        private int indexParam_ = -1;
        /// <summary>不感帯特性INDEX値</summary>
        private int indexHys_ = -1;
        /// <summary>制御パラメータ入力パターン</summary>
        private int gamen = -1;

        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AVPControlConf()
        {
            // Captions and message texts throughout the class are looked up by key through this
            // resource manager.
            rm = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // Shared log writer; DataSet, sendContorlConf and CheckMsg each write one entry under
            // the screen title.
            log = LogOut.GetInstance();
            session = app_.getSession();
        }

        /// <summary>
        /// 画面表示を行います。
        /// </summary>
        /// <returns>false固定</returns>
        public override Boolean designDisplay()
        {
            // Builds the only page of this screen: seventeen labels, seven text boxes, two
            // drop-downs and four buttons. Visibility is left to the layout methods, which DataSet
            // and setScreen call later.
            this.title_ = rm.GetString("10359");
            // alScreenObject holds one ScreenControl per page; only sc is added, so the screen has
            // a single page.
            ArrayList alScreenObject = new ArrayList();
            // 画面情報
            sc = GetInstance();
            // ラベル設定
            sc.LabelList[0] = new AVPForm.ColControl(false, true, 1, rm.GetString("10360"));           // 位置決め器パラメータ
            // Label 2 has no text box of its own. From label 3 on, DataSet pairs captions with
            // boxes and units: labels 3, 4, 5 with boxes 0, 1, 2 and units 6, 7, 8; labels 9, 10,
            // 11 with boxes 3, 4, 5 and units 12, 13, 14; label 15 with box 6 and unit 16.
            sc.LabelList[1] = new AVPForm.ColControl(false, true, 1, rm.GetString("10361"));           // 制御入力-開度特性
            sc.LabelList[2] = new AVPForm.ColControl(false, true, 1, rm.GetString("10378"));           // 比例ゲイン
            sc.LabelList[3] = new AVPForm.ColControl(false, true, 1, rm.GetString("10379"));           // 積分ゲイン
            sc.LabelList[4] = new AVPForm.ColControl(false, true, 1, rm.GetString("10380"));           // 微分ゲイン
            sc.LabelList[5] = new AVPForm.ColControl(false, true, 1, rm.GetString("10381"));           // 制御ゲイン
            sc.LabelList[6] = new AVPForm.ColControl(false, true, 1, rm.GetString("10382"));           // %
            sc.LabelList[7] = new AVPForm.ColControl(false, true, 1, rm.GetString("10383"));           // %/s
            sc.LabelList[8] = new AVPForm.ColControl(false, true, 1, rm.GetString("10383"));           // %/s
            sc.LabelList[9] = new AVPForm.ColControl(false, true, 1, rm.GetString("10384"));           // 開度CUT条件比例ゲイン
            sc.LabelList[10] = new AVPForm.ColControl(false, true, 1, rm.GetString("10385"));          // 開度CUT条件積分ゲイン
            sc.LabelList[11] = new AVPForm.ColControl(false, true, 1, rm.GetString("10386"));          // 開度CUT条件微分ゲイン
            sc.LabelList[12] = new AVPForm.ColControl(false, true, 1, rm.GetString("10382"));          // %
            sc.LabelList[13] = new AVPForm.ColControl(false, true, 1, rm.GetString("10383"));          // %/s
            sc.LabelList[14] = new AVPForm.ColControl(false, true, 1, rm.GetString("10383"));          // %/s
            sc.LabelList[15] = new AVPForm.ColControl(false, true, 1, rm.GetString("10387"));          // 開度CUT条件制御ゲイン
            sc.LabelList[16] = new AVPForm.ColControl(false, true, 1, rm.GetString("10388"));          // %
            // テキスト設定
            sc.TextBoxList[0] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10379"), "0", "19999");      // 積分ゲイン
            // sendContorlConf writes each box to one gain. Boxes 0 to 2 go to kp, ti and kd and
            // boxes 3 to 5 to gkp, gti and gkd. Box 6, divided by 100, goes to gpe.
            sc.TextBoxList[1] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10380"), "0", "19999");      // 微分ゲイン
            sc.TextBoxList[2] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10381"), "0", "19999");      // 制御ゲイン
            sc.TextBoxList[3] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10384"), "0", "19999");      // 開度CUT条件比例ゲイン
            sc.TextBoxList[4] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10385"), "0", "19999");      // 開度CUT条件積分ゲイン
            sc.TextBoxList[5] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10386"), "0", "19999");      // 開度CUT条件微分ゲイン
            sc.TextBoxList[6] = new AVPForm.ColControl(false, true, 2, "", 0, null, true, "1", rm.GetString("10387"), "0", "19999");      // 開度CUT条件制御ゲイン
            // コンボ設定
            sc.PullDownList[0] = new AVPForm.ColControl(false, true, 0, "", 0, getParamList());        // 制御パラメータ
            // The rest of the class works with drop-down indexes, not texts. Combo 0 runs from 0
            // to 12 in getParamList order, and combo 1 from 0 to 2 in getPakingTypeList order.
            sc.PullDownList[1] = new AVPForm.ColControl(false, true, 0, "", 0, getPakingTypeList());   // 制御入力-開度特性
            // ボタン設定
            sc.CmdButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10038"));        // 戻る
            // Button positions 0 to 3 match the cases handled in btnCommand_Click.
            sc.CmdButtonList[1] = new AVPForm.ColControl(true, true, 1, rm.GetString("10039"));        // データ収集
            sc.CmdButtonList[2] = new AVPForm.ColControl(true, true, 1, rm.GetString("10040"));        // 設定
            sc.CmdButtonList[3] = new AVPForm.ColControl(true, true, 1, rm.GetString("10041"));        // 不揮発性メモリ保存
            alScreenObject.Add(sc);
            this.alScreenObject = alScreenObject;
            this.page = 0;
            // screenControl is read back from alScreenObject[0], where sc was stored. setScreen,
            // which uses screenControl, and the layout methods, which use sc, therefore reach the
            // same control lists.
            this.screenControl = (AVPForm.ScreenControl) this.alScreenObject[this.page];
            return false;
        }

        /// <summary>
        /// 画面の収集処理を行います。
        /// </summary>
        /// <returns>読込結果（true：成功、false：失敗）</returns>
        public override Boolean collectdata()
        {
            // Initial collection. readData(0) uses cached database values when all eight read
            // flags are set; otherwise the stored control parameter decides whether anything is
            // read. It ends in DataSet on success.
            Boolean Results = false;
            Results = this.readData(0);
            return Results;
        }

        /// <summary>
        /// データリード処理を行う。
        /// </summary>
        /// <returns>読込結果（true：成功、false：失敗）</returns>
        private Boolean readData(int defFlg)
        {
            // defFlg 0 is the normal collection path: it takes the parameter from the database and
            // ends in DataSet. Any other value is the drop-down path used by setScreen: it takes
            // the parameter from indexParam_ and ends in DataSet2. The result is true when every
            // needed value is present afterwards.
            Boolean Results = false;
            Byte wkParam = 0;
            Byte wk_p_a_action = 0;
            Byte wk_flow_chara = 0;
            Byte wk_valve_chara = 0;
            Byte wk_control_conf = 0;
            SFNComm.FLP wk_gpid_kp = new SFNComm.FLP();
            SFNComm.FLP wk_gpid_ti = new SFNComm.FLP();
            SFNComm.FLP wk_gpid_kd = new SFNComm.FLP();
            SFNComm.FLP wk_gpid_gpe = new SFNComm.FLP();
            SFNComm.FLP wk_gpid_gkp = new SFNComm.FLP();
            SFNComm.FLP wk_gpid_gti = new SFNComm.FLP();
            SFNComm.FLP wk_gpid_gkd = new SFNComm.FLP();
            // db and com are both taken from comStack_ and kept in fields. collectdata1 and
            // sendContorlConf read the db field without assigning it first, so they use the
            // instance stored by an earlier call such as this one.
            db = (AVPDatabase) comStack_.db;
            com = (AVPCommunication) comStack_;

            // All eight flags set means the configuration and all seven gains are already held in
            // the database, so nothing is read and the screen is filled from what is there.
            if (db.pg_conf_readflg && db.gpid_kp_readflg &&
                db.gpid_ti_readflg && db.gpid_kd_readflg &&
                db.gpid_gpe_readflg && db.gpid_gkp_readflg &&
                db.gpid_gti_readflg && db.gpid_gkd_readflg)
            {
                Results = true;
            }
            else
            {
                // Example: setScreen calls this after the user picks index 0 in combo 0, with
                // indexParam_ already 0. The gains are then read even if the parameter stored in
                // the device is not 0.
                if (defFlg == 0)
                {
                    wkParam = db.getParam();
                }
                else
                {
                    wkParam = (Byte) this.indexParam_;
                }
                // Gains are read only for parameter 0. For any other value the method reports
                // success without contacting the device; the layouts used for nonzero parameters
                // hide every gain box.
                if (wkParam == 0)
                {
                    // Current database values are captured before any read, so the failure branch
                    // below can write them back if a read in this chain fails.
                    wk_p_a_action = db.p_a_action;
                    wk_flow_chara = db.flow_chara;
                    wk_valve_chara = db.valve_chara;
                    wk_control_conf = db.control_conf;
                    wk_gpid_kp = db.gpid_kp;
                    wk_gpid_ti = db.gpid_ti;
                    wk_gpid_kd = db.gpid_kd;
                    wk_gpid_gpe = db.gpid_gpe;
                    wk_gpid_gkp = db.gpid_gkp;
                    wk_gpid_gti = db.gpid_gti;
                    wk_gpid_gkd = db.gpid_gkd;

                    // プログレスバーを取り込んで8に設定する
                    comStack_.showProgress(8);
                    // The progress bar has eight steps, one per item below. An item whose flag is
                    // already set advances the bar by one instead of being read.
                    UInt64 abs_time;
                    // readOk carries a failure forward. Once one read returns false, every later
                    // item is skipped entirely: it is neither read nor counted on the progress
                    // bar.
                    Boolean readOk = true;
                    if (db.pg_conf_readflg)
                    {
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        readOk = com.read_positioner_conf(true, 1, out abs_time);
                    }

                    if (readOk)
                    {
                        if (db.gpid_kp_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_kp(true, 1, out abs_time);
                        }
                    }

                    if (readOk)
                    {
                        if (db.gpid_ti_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_ti(true, 1, out abs_time);
                        }
                    }

                    if (readOk)
                    {
                        if (db.gpid_kd_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_kd(true, 1, out abs_time);
                        }
                    }

                    if (readOk)
                    {
                        if (db.gpid_gpe_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_gpe(true, 1, out abs_time);
                        }
                    }

                    if (readOk)
                    {
                        if (db.gpid_gkp_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_gkp(true, 1, out abs_time);
                        }
                    }

                    if (readOk)
                    {
                        if (db.gpid_gti_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_gti(true, 1, out abs_time);
                        }
                    }

                    if (readOk)
                    {
                        if (db.gpid_gkd_readflg)
                        {
                            comStack_.setProgressValue();
                        }
                        else
                        {
                            readOk = com.read_gpid_gkd(true, 1, out abs_time);
                        }
                    }
                    // True only if each of the eight items was either already flagged or read
                    // successfully.
                    Results = readOk;

                    // プログレスバーを閉じる
                    comStack_.closeProgress();
                }
                else
                {
                    // Nonzero parameter: success without any communication.
                    Results = true;
                }
            }
            // テーブルにデータセット
            if (Results)
            {
                // DataSet also runs pattern detection, sets both drop-downs, writes the log and
                // resets the change baseline. DataSet2 only refreshes the text boxes and the gain
                // layout, leaving the drop-downs and the baseline as they are.
                if (defFlg == 0)
                {
                    // 第一引数が0の場合は、再取得しないのでテーブルから取得
                    this.DataSet();
                }
                else
                {
                    this.DataSet2();
                }
            }
            // エラーが発生した場合は、取得フラグをすべてfalse（未取得）に更新
            else
            {
                // Results can only be false after the parameter-0 read chain, so the captured
                // values exist here. All eight flags are cleared, including ones set before this
                // call, so the next readData reads every item again. The captured values are then
                // written back.
                db.pg_conf_readflg = false;
                db.gpid_kp_readflg = false;
                db.gpid_ti_readflg = false;
                db.gpid_kd_readflg = false;
                db.gpid_gpe_readflg = false;
                db.gpid_gkp_readflg = false;
                db.gpid_gti_readflg = false;
                db.gpid_gkd_readflg = false;
                db.p_a_action = wk_p_a_action;
                db.flow_chara = wk_flow_chara;
                db.valve_chara = wk_valve_chara;
                db.control_conf = wk_control_conf;
                db.gpid_kp = wk_gpid_kp;
                db.gpid_ti = wk_gpid_ti;
                db.gpid_kd = wk_gpid_kd;
                db.gpid_gpe = wk_gpid_gpe;
                db.gpid_gkp = wk_gpid_gkp;
                db.gpid_gti = wk_gpid_gti;
                db.gpid_gkd = wk_gpid_gkd;
            }
            return Results;
        }

        /// <summary>
        /// パターン判定
        /// </summary>
        private void gamenChange()
        {
            // Derives the layout and both drop-down indexes from the database, then applies the
            // layout. The branches are tried in order, so parameter 1 with getHYS() from 3 to 5
            // takes precedence over the general 1-to-9 case. For a parameter outside 0 to 9 no
            // branch runs, and indexParam_, indexHys_ and gamen keep their previous values.
            db = (AVPDatabase)comStack_.db;
            int parm = db.getParam(); //取得した制御パラメータ
            int indexHys = db.getHYS();  // 取得した不感帯特性
            String ge = db.getGE(); // 取得した開度CUT条件

            /** パターン1 */
            if (parm == 1 && 3 <= indexHys && indexHys <= 5)
            {
                // Example: parameter 1 with getHYS() 4 maps to combo index 11. The values 3, 4 and
                // 5 map to 10, 11 and 12, mirroring makeControlConf, which sends indexes 10 to 12
                // as parameter 1 with codes 3 to 5.
                if (indexHys == 3)
                {
                    indexParam_ = 10;
                }
                else if (indexHys == 4)
                {
                    indexParam_ = 11;
                }
                else if (indexHys == 5)
                {
                    indexParam_ = 12;
                }
                // Layout 2 hides combo 1; setCombo still writes this 0 into it.
                indexHys_ = 0;

                this.diplayParamHys();
            }
            /** パターン2 */
            else if (1 <= parm && parm <= 9)
            {
                indexParam_ = parm;

                // The low three bits of control_conf hold the characteristic code. Codes 0, 1 and
                // 2 become combo indexes 2, 1 and 0, the reverse of makeControlConf, and any other
                // code falls back to index 0. Example: control_conf 0x29 has low bits 1, which
                // gives index 1.
                Byte control2 = (Byte)(db.control_conf & 0x07);
                if (0 <= control2 && control2 <= 2)
                {
                    if (control2 == 0)
                    {
                        indexHys_ = 2;
                    }
                    else if (control2 == 1)
                    {
                        indexHys_ = 1;
                    }
                    else if (control2 == 2)
                    {
                        indexHys_ = 0;
                    }
                }
                else
                {
                    indexHys_ = 0;
                }

                this.displayParam();
            }
            /** パターン3 */
            else if (parm == 0 && !ge.Equals(" 0.0000"))
            {
                // Parameter 0 splits on the exact text of getGE(). The string " 0.0000", with its
                // leading space, selects layout 4, and any other text selects layout 3. DataSet2
                // decides the same split by parsing the number instead.
                indexParam_ = parm;
                indexHys_ = 0;

                this.diplayParamNotGE();
            }
            /** パターン4 */
            else if (parm == 0 && ge.Equals(" 0.0000"))
            {
                indexParam_ = parm;
                indexHys_ = 0;

                this.diplayParamGE();
            }
        }

        /// <summary>
        /// ボタンクリックを行います。
        /// </summary>
        /// <param name="index"></param>
        /// <returns>0：正常終了、2：ホーム</returns>
        public override int btnCommand_Click(int index)
        {
            // Only button 0 can move to another screen: nextpage becomes 2 when nothing was edited
            // or the user confirms leaving. Button 1 re-reads from the device after the same
            // check, asked with the data-collection message. Buttons 2 and 3 run without a change
            // check, and their results are not returned.
            int nextpage = 0;
            switch (index)
            {
                case 0:
                    if (preCheck(0) == 0)
                    {
                        nextpage = 2;
                    }
                    break;

                case 1:
                    if (preCheck(1) == 0)
                    {
                        this.collectdata1();
                    }
                    break;

                case 2:
                    this.sendContorlConf();
                    break;

                case 3:
                    this.nonVol();
                    break;
            }
            return nextpage;
        }

        /// <summary>
        /// メニューボタンクリックを行います。
        /// </summary>
        /// <param name="index"></param>
        /// <returns>正常終了：0</returns>
        public override int btnMenu_Click(int index)
        {
            // No menu actions on this screen; returns 0.
            return 0;
        }

        /// <summary>
        /// 取扱説明書表示を行います。
        /// デバイスに該当するパスを取得し表示処理を行います。
        /// </summary>
        public override void dispManual()
        {
            // Looks up the manual path for the AVP device and passes it to manualShow together
            // with MANUAL_DYNAMIC_CHARA.
            string file_path = base.getFilePath(AVPConstant.DEVICE_AVP);
            this.manualShow(file_path, AVPConstant.MANUAL_DYNAMIC_CHARA);
        }

        /// <summary>
        /// 表示内容チェック処理を行います。
        /// </summary>
        /// <returns>false固定</returns>
        public override Boolean show()
        {
            // Returns false unconditionally.
            return false;
        }

        /// <summary>
        /// ドロップダウンの値を変更した場合に動的変更を行います。
        /// </summary>
        /// <param name="index"></param>
        /// <returns>正常終了：0</returns>
        public override int selectChange(int index)
        {
            // Indexes 1 and 2 both go to setScreen, which reads combo 0's index itself, so the two
            // cases behave alike. Other indexes are ignored.
            switch (index)
            {
                case 1:
                    this.setScreen();
                    break;
                case 2:
                    this.setScreen();
                    break;
            }

            return 0;
		}

		/// <summary>
		/// ホームボタンクリック
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{
			// preCheck(0) returns 0 when nothing changed or the user agreed to leave, and 1 when
			// the user chose to stay.
			return preCheck(0);
		}
		/// <summary>
		/// 一覧ボタンクリック
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			// Same change check as btnHome_Click.
			return preCheck(0);
		}
		/// <summary>
		/// 設定ボタンクリック
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			// Same change check as btnHome_Click.
			return preCheck(0);
		}
		/// <summary>
		/// 閲覧ボタンクリック
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			// Same change check as btnHome_Click.
			return preCheck(0);
		}

        /// <summary>
        /// 画面にデータセットする
        /// </summary>
        private void DataSet()
        {
            // gamenChange must run before the boxes are filled and before setCombo. It sets
            // indexParam_ and indexHys_, and the visibility that decides which parts the log line
            // below includes.
            this.gamenChange(); // パターン判定
            db = (AVPDatabase) base.ComStack.db;

            // Box values come from the database getters as strings. getGE's text in box 6 is what
            // setScreen later compares with " 0.0000".
            this.sc.TextBoxList[0].Value = db.getP();
            this.sc.TextBoxList[1].Value = db.getI();
            this.sc.TextBoxList[2].Value = db.getD();
            this.sc.TextBoxList[3].Value = db.getGP();
            this.sc.TextBoxList[4].Value = db.getGI();
            this.sc.TextBoxList[5].Value = db.getGD();
            this.sc.TextBoxList[6].Value = db.getGE();
            // setCombo runs before the log line is built, because the log reads each combo's item
            // at the index set here.
            this.setCombo();

            // The log line starts with combo 0's caption and selected item. Each visible caption
            // then adds its box value and unit. Example: in layout 4, labels 1 and 9 to 14 are
            // hidden, so the entry holds the parameter, boxes 0 to 2 and box 6.
            var strBld = new StringBuilder();
            strBld.Append(sc.LabelList[0].Value + " " + sc.PullDownList[0].ListItem[sc.PullDownList[0].Listindex]);
            if (sc.LabelList[1].Visible)
            {
                strBld.Append(", " + sc.LabelList[1].Value + " " + sc.PullDownList[1].ListItem[sc.PullDownList[1].Listindex]);
            }
            if (sc.LabelList[3].Visible)
            {
                strBld.Append(", " + sc.LabelList[3].Value + " " + sc.TextBoxList[0].Value + " " + sc.LabelList[6].Value);
            }
            if (sc.LabelList[4].Visible)
            {
                strBld.Append(", " + sc.LabelList[4].Value + " " + sc.TextBoxList[1].Value + " " + sc.LabelList[7].Value);
            }
            if (sc.LabelList[5].Visible)
            {
                strBld.Append(", " + sc.LabelList[5].Value + " " + sc.TextBoxList[2].Value + " " + sc.LabelList[8].Value);
            }
            if (sc.LabelList[9].Visible)
            {
                strBld.Append(", " + sc.LabelList[9].Value + " " + sc.TextBoxList[3].Value + " " + sc.LabelList[12].Value);
            }
            if (sc.LabelList[10].Visible)
            {
                strBld.Append(", " + sc.LabelList[10].Value + " " + sc.TextBoxList[4].Value + " " + sc.LabelList[13].Value);
            }
            if (sc.LabelList[11].Visible)
            {
                strBld.Append(", " + sc.LabelList[11].Value + " " + sc.TextBoxList[5].Value + " " + sc.LabelList[14].Value);
            }
            if (sc.LabelList[15].Visible)
            {
                strBld.Append(", " + sc.LabelList[15].Value + " " + sc.TextBoxList[6].Value + " " + sc.LabelList[16].Value);
            }

            log.write_log(this.title_, strBld.ToString());

            // This snapshot is the baseline checkChange compares against. It is refreshed only
            // when DataSet runs (successful readData(0), collectdata1 or send), not after a
            // drop-down change.
            this.cmbSelect = new int[]{this.indexParam_, this.indexHys_};
            this.txtSelect = new String[]{ sc.TextBoxList[0].Value, sc.TextBoxList[1].Value, sc.TextBoxList[2].Value
                                  , sc.TextBoxList[3].Value, sc.TextBoxList[4].Value, sc.TextBoxList[5].Value, sc.TextBoxList[6].Value};
        }

        /// <summary>
        /// 動的変更時に画面にデータセットする
        /// </summary>
        private void DataSet2()
        {
            // Used after a drop-down change to parameter 0. It fills all seven boxes and picks
            // layout 3 or 4 by parsing GE as a number, so "0", "0.0" and " 0.0000" all give layout
            // 4. The drop-downs, the log and the baseline are left untouched.
            db = (AVPDatabase) base.ComStack.db;
            this.sc.TextBoxList[0].Value = db.getP();
            this.sc.TextBoxList[1].Value = db.getI();
            this.sc.TextBoxList[2].Value = db.getD();
            this.sc.TextBoxList[3].Value = db.getGP();
            this.sc.TextBoxList[4].Value = db.getGI();
            this.sc.TextBoxList[5].Value = db.getGD();
            this.sc.TextBoxList[6].Value = db.getGE();
            if (double.Parse(db.getGE()) != 0)
            {
                this.diplayParamNotGE();
            }
            else
            {
                this.diplayParamGE();
            }
        }

        /// <summary>
        /// コンボボックスのIndex番号をセットする
        /// </summary>
        private void setCombo()
        {
            // Both indexes come from gamenChange. indexHys_ is written even in layouts that hide
            // combo 1.
            this.sc.PullDownList[0].Listindex = this.indexParam_;
            this.sc.PullDownList[1].Listindex = this.indexHys_;
        }

        /// <summary>
        /// 動的表示（関連表示1系統）
        /// ・位置決め器パラメータ : 1～9（コンボボックス)
        /// ・制御入力－開度特性 : （同上）
        /// ・不感帯特性 : 無効
        /// </summary>
        private void displayParam()
        {
            // Layout 1, for parameters 1 to 9: both drop-downs and their captions are shown, and
            // no gain boxes. gamen records the layout for checkChange, makeControlConf,
            // sendContorlConf and setScreen.
            this.sc.LabelList[0].Visible = true;
            this.sc.LabelList[1].Visible = true;
            this.sc.LabelList[2].Visible = false;
            this.sc.LabelList[3].Visible = false;
            this.sc.LabelList[4].Visible = false;
            this.sc.LabelList[5].Visible = false;
            this.sc.LabelList[6].Visible = false;
            this.sc.LabelList[7].Visible = false;
            this.sc.LabelList[8].Visible = false;
            this.sc.LabelList[9].Visible = false;
            this.sc.LabelList[10].Visible = false;
            this.sc.LabelList[11].Visible = false;
            this.sc.LabelList[12].Visible = false;
            this.sc.LabelList[13].Visible = false;
            this.sc.LabelList[14].Visible = false;
            this.sc.LabelList[15].Visible = false;
            this.sc.LabelList[16].Visible = false;
            this.sc.TextBoxList[0].Visible = false;
            this.sc.TextBoxList[1].Visible = false;
            this.sc.TextBoxList[2].Visible = false;
            this.sc.TextBoxList[3].Visible = false;
            this.sc.TextBoxList[4].Visible = false;
            this.sc.TextBoxList[5].Visible = false;
            this.sc.TextBoxList[6].Visible = false;
            this.sc.PullDownList[0].Visible = true;
            this.sc.PullDownList[1].Visible = true;
            this.gamen = 1;
        }

        /// <summary>
        /// 動的表示（不感帯特性200%）
        /// ・位置決め器パラメータ : 10~12（コンボボックス)
        /// ・制御入力－開度特性 : 無効
        /// ・不感帯特性 : 無効
        /// </summary>
        private void diplayParamHys()
        {
            // Layout 2, for combo indexes 10 to 12: only combo 0 and its caption stay visible.
            // makeControlConf ignores combo 1 for these indexes.
            this.sc.LabelList[0].Visible = true;
            this.sc.LabelList[1].Visible = false;
            this.sc.LabelList[2].Visible = false;
            this.sc.LabelList[3].Visible = false;
            this.sc.LabelList[4].Visible = false;
            this.sc.LabelList[5].Visible = false;
            this.sc.LabelList[6].Visible = false;
            this.sc.LabelList[7].Visible = false;
            this.sc.LabelList[8].Visible = false;
            this.sc.LabelList[9].Visible = false;
            this.sc.LabelList[10].Visible = false;
            this.sc.LabelList[11].Visible = false;
            this.sc.LabelList[12].Visible = false;
            this.sc.LabelList[13].Visible = false;
            this.sc.LabelList[14].Visible = false;
            this.sc.LabelList[15].Visible = false;
            this.sc.LabelList[16].Visible = false;
            this.sc.TextBoxList[0].Visible = false;
            this.sc.TextBoxList[1].Visible = false;
            this.sc.TextBoxList[2].Visible = false;
            this.sc.TextBoxList[3].Visible = false;
            this.sc.TextBoxList[4].Visible = false;
            this.sc.TextBoxList[5].Visible = false;
            this.sc.TextBoxList[6].Visible = false;
            this.sc.PullDownList[0].Visible = true;
            this.sc.PullDownList[1].Visible = false;
            this.gamen = 2;
        }

        /// <summary>
        /// 動的表示（関連表示2系統）
        /// ・位置決め器パラメータ : 0（コンボボックス)
        /// ・制御入力－開度特性 : 無効
        /// ・不感帯特性 : （上記からのみアクセス）
        /// ・通常モードの場合
        ///   比例ゲイン　　　　　：活性
        ///   積分ゲイン　　　　　：活性
        ///   微分ゲイン　　　　　：活性
        ///   制御ゲイン　　　　　：無効
        ///   開度CUT条件比例ゲイン ：活性
        ///   開度CUT条件積分ゲイン ：活性
        ///   開度CUT条件微分ゲイン ：活性
        ///   開度CUT条件制御ゲイン ：無効
        /// </summary>
        private void diplayParamNotGE()
        {
            // Layout 3, parameter 0 with GE text other than " 0.0000": every label, all seven
            // boxes and combo 0 are shown; only combo 1 and its caption are hidden. checkChange
            // then compares all seven boxes.
            this.sc.LabelList[0].Visible = true;
            this.sc.LabelList[1].Visible = false;
            this.sc.LabelList[2].Visible = true;
            this.sc.LabelList[3].Visible = true;
            this.sc.LabelList[4].Visible = true;
            this.sc.LabelList[5].Visible = true;
            this.sc.LabelList[6].Visible = true;
            this.sc.LabelList[7].Visible = true;
            this.sc.LabelList[8].Visible = true;
            this.sc.LabelList[9].Visible = true;
            this.sc.LabelList[10].Visible = true;
            this.sc.LabelList[11].Visible = true;
            this.sc.LabelList[12].Visible = true;
            this.sc.LabelList[13].Visible = true;
            this.sc.LabelList[14].Visible = true;
            this.sc.LabelList[15].Visible = true;
            this.sc.LabelList[16].Visible = true;
            this.sc.TextBoxList[0].Visible = true;
            this.sc.TextBoxList[1].Visible = true;
            this.sc.TextBoxList[2].Visible = true;
            this.sc.TextBoxList[3].Visible = true;
            this.sc.TextBoxList[4].Visible = true;
            this.sc.TextBoxList[5].Visible = true;
            this.sc.TextBoxList[6].Visible = true;
            this.sc.PullDownList[0].Visible = true;
            this.sc.PullDownList[1].Visible = false;
            this.gamen = 3;
        }

        /// <summary>
        /// 動的表示（使用不可背景色に黒）
        /// ・位置決め器パラメータ : 0（コンボボックス)
        /// ・制御入力－開度特性 : 無効
        /// ・不感帯特性 : （上記からのみアクセス）
        /// ・高精度モードの場合
        ///   比例ゲイン　　　　　：無効
        ///   積分ゲイン　　　　　：無効
        ///   微分ゲイン　　　　　：無効
        ///   制御ゲイン　　　　　：活性
        ///   開度CUT条件比例ゲイン ：無効
        ///   開度CUT条件積分ゲイン ：無効
        ///   開度CUT条件微分ゲイン ：無効
        ///   開度CUT条件制御ゲイン ：活性
        /// </summary>
        private void diplayParamGE()
        {
            // Layout 4, parameter 0 with GE text " 0.0000": captions 9 to 14 and boxes 3 to 5 are
            // hidden, leaving boxes 0 to 2 and 6. sendContorlConf still writes all seven boxes in
            // this layout; the hidden ones keep the values last loaded into them.
            this.sc.LabelList[0].Visible = true;
            this.sc.LabelList[1].Visible = false;
            this.sc.LabelList[2].Visible = true;
            this.sc.LabelList[3].Visible = true;
            this.sc.LabelList[4].Visible = true;
            this.sc.LabelList[5].Visible = true;
            this.sc.LabelList[6].Visible = true;
            this.sc.LabelList[7].Visible = true;
            this.sc.LabelList[8].Visible = true;
            this.sc.LabelList[9].Visible = false;
            this.sc.LabelList[10].Visible = false;
            this.sc.LabelList[11].Visible = false;
            this.sc.LabelList[12].Visible = false;
            this.sc.LabelList[13].Visible = false;
            this.sc.LabelList[14].Visible = false;
            this.sc.LabelList[15].Visible = true;
            this.sc.LabelList[16].Visible = true;
            this.sc.TextBoxList[0].Visible = true;
            this.sc.TextBoxList[1].Visible = true;
            this.sc.TextBoxList[2].Visible = true;
            this.sc.TextBoxList[3].Visible = false;
            this.sc.TextBoxList[4].Visible = false;
            this.sc.TextBoxList[5].Visible = false;
            this.sc.TextBoxList[6].Visible = true;
            this.sc.PullDownList[0].Visible = true;
            this.sc.PullDownList[1].Visible = false;
            this.gamen = 4;
        }

        /// <summary>
        /// 収集の処理を行います。
        /// </summary>
        /// <returns>収集結果（true：成功、false：失敗）</returns>
        public Boolean collectdata1()
        {
            // Unlike readData, this ignores the read flags and reads the configuration on every
            // call. The seven gains are read only when db then reports parameter 0; otherwise the
            // bar is stepped seven times so its eight steps finish.
            com = (AVPCommunication) comStack_;
            Boolean ret = false;
            // プログレスバーを取り込んで8に設定する
            comStack_.showProgress(8);
            UInt64 abs_time;
            if (com.read_positioner_conf(true, 1, out abs_time))
            {
                int param = db.getParam(); //取得した制御パラメータ
                if (param != 0)
                {
                    for (int count = 0; count < 7; count++)
                    {
                        comStack_.setProgressValue();
                    }
                    ret = true;
                }
                else if (	com.read_gpid_kp(true, 1, out abs_time) && com.read_gpid_ti(true, 1, out abs_time) && com.read_gpid_kd(true, 1, out abs_time)
                        &&  com.read_gpid_gpe(true, 1, out abs_time) && com.read_gpid_gkp(true, 1, out abs_time) && com.read_gpid_gti(true, 1, out abs_time) && com.read_gpid_gkd(true, 1, out abs_time))
                {
                    // Reached only when all seven gain reads in the condition succeeded; && stops
                    // at the first failure and leaves ret false.
                    ret = true;
                }
            }
            // The progress bar closes on success and failure alike. On success DataSet re-derives
            // the layout from the database and resets the change baseline.
            comStack_.closeProgress();
            if (ret)
            {
                this.DataSet();
            }
            return ret;
        }

        /// <summary>
        /// 設定の処理を行います。
        /// </summary>
        /// <returns>設定結果（true：成功、false：失敗）</returns>
        private Boolean sendContorlConf()
        {
            // Nothing is sent unless the user answers Yes to a question whose default is the
            // second button. Either answer is logged with the question text.
            Boolean ret = false;
            com = (AVPCommunication) comStack_;
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // ログ出力
                log.write_log(this.title_, rm.GetString("10078") + ", " + rm.GetString("10079"));

                // プログレスバーを取り込んで8に設定する
                comStack_.showProgress(8);
                UInt64 abs_time;
                // The configuration byte goes first, with the other three settings passed
                // unchanged from the database. Gains follow only if this write succeeds.
                if (com.write_positioner_conf(1, db.p_a_action, db.flow_chara,
                                db.valve_chara, this.makeControlConf(), out abs_time))
                {
                    // Layouts 1 and 2 show no gain boxes, so only the configuration is sent. The
                    // bar is stepped seven times to finish its eight steps.
                    if (this.gamen == 1 || this.gamen == 2)
                    {
                        for (int count = 0; count < 7; count++)
                        {
                            comStack_.setProgressValue();
                        }
                        ret = true;
                    }
                    else
                    {
                        // Boxes are parsed with double.Parse at each write, so text that is not a
                        // number throws. Writes made earlier in the chain stay sent.
                        if (com.write_gpid_kp(1, double.Parse(sc.TextBoxList[0].Value), out abs_time)
                            && com.write_gpid_ti(1, double.Parse(sc.TextBoxList[1].Value), out abs_time)
                            && com.write_gpid_kd(1, double.Parse(sc.TextBoxList[2].Value), out abs_time))
                        {
                            // Box 6 is divided by 100 before sending, so 5 is sent as 0.05; the
                            // other boxes are sent as parsed.
                            Double ge = double.Parse(sc.TextBoxList[6].Value) / 100;
                            if (com.write_gpid_gpe(1, ge, out abs_time)
                                && com.write_gpid_gkp(1, double.Parse(sc.TextBoxList[3].Value), out abs_time)
                                && com.write_gpid_gti(1, double.Parse(sc.TextBoxList[4].Value), out abs_time)
                                && com.write_gpid_gkd(1, double.Parse(sc.TextBoxList[5].Value), out abs_time))
                            {
                                ret = true;
                            }
                        }
                    }
                }
                // プログレスバーを閉じる
                comStack_.closeProgress();
                // A successful send reloads through DataSet, which re-runs pattern detection from
                // the database and makes the sent values the new baseline.
                if (ret)
                {
                    this.DataSet();
                }
            }
            else
            {
                // ログ出力
                log.write_log(this.title_, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
            return ret;
        }

        /// <summary>
        /// チェック処理です。
        /// 変更チェック
        /// </summary>
        /// <returns>変更チェック結果（true：変更なし、false：変更有り）</returns>
        private Boolean checkChange()
        {
            // Compares the controls with DataSet's snapshot; what is compared depends on the
            // current layout. Layout 1 compares both combos and layout 2 combo 0. Layout 3 adds
            // all seven boxes to combo 0, and layout 4 adds boxes 0 to 2 and 6. Any other gamen,
            // such as the initial -1, compares nothing and reports no change.
            Boolean ret = true;
            int cmbSelectLength = 0;
            if (this.gamen == 1)
            {
                cmbSelectLength = 2;
            }
            else if (this.gamen == 2)
            {
                cmbSelectLength = 1;
            }
            else if (this.gamen == 3)
            {
                cmbSelectLength = 1;
                for (int count = 0; count < 7; count++)
                {
                   if (!this.txtSelect[count].Equals(this.sc.TextBoxList[count].Value))
                   {
                      ret = false;
                      break;
                   }
                }
            }
            else if (this.gamen == 4)
            {
                cmbSelectLength = 1;
                for (int count = 0;count < 3;count++)
                {
                    if (!this.txtSelect[count].Equals(this.sc.TextBoxList[count].Value))
                    {
                        ret = false;
                        break;
                    }
                }
                // Box 6 is checked on its own because boxes 3 to 5, hidden in layout 4, are
                // skipped.
                if(!this.txtSelect[6].Equals(this.sc.TextBoxList[6].Value))
                {
                    ret = false;
                }
            }
            // Example: the snapshot holds combo 0 at 1 and the user picks 10, so setScreen
            // switches to layout 2. This loop compares cmbSelect[0] = 1 with 10 and reports a
            // change.
            for (int count = 0; count < cmbSelectLength; count++)
            {
                if (this.cmbSelect[count] != this.sc.PullDownList[count].Listindex)
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 変更チェックをし、変更されていた場合に遷移を促すメッセージを表示する。
        /// </summary>
        /// <param name="msgNo">変更後の遷移先画面</param>
        /// <returns>0：正常、1：異常</returns>
        private int preCheck(int msgNo)
        {
            // No question is asked when nothing changed; otherwise the user's answer in CheckMsg
            // decides the result.
            int Result = 0;
            if (!checkChange())
            {
                Result = this.CheckMsg(msgNo);
            }
            return Result;
        }
        #region チェック処理用部品

        /// <summary>
        /// メッセージを表示する。
        /// </summary>
        /// <param name="msgNo">変更後の遷移先画面</param>
        /// <returns>0：正常、1：異常</returns>
        private int CheckMsg(int msgNo)
        {
            // msgNo 0 is used by navigation and button 0, and 1 by the data-collection button; any
            // other value shows an empty question. Yes returns 0 and No returns 1, and either
            // answer is logged with the question.
            int Result = 0;
            string message = "";
            switch (msgNo)
            {
                // 遷移後の画面を見る。
                case 0:
                    message = rm.GetString("10165");
                    break;
                // データ収集
                case 1:
                    message = rm.GetString("10600");
                    break;
            }
            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.title_, message + ", " + rm.GetString("10079"));
            }
            else
            {
                Result = 1;
                log.write_log(this.title_, message + ", " + rm.GetString("10080"));
            }
            return Result;
        }

        #endregion

        /// <summary>
        /// ドロップダウンリスト生成（制御パラメータ）
        /// </summary>
        /// <returns>文字列配列</returns>
        private String[] getParamList()
        {
            // The array order defines combo 0's indexes. makeControlConf sends 0 to 9 as the
            // parameter itself, and 10 to 12 as parameter 1 with characteristic codes 3 to 5.
            String[] list = new string[] {
                rm.GetString("10362"),// ０：パターン４
                rm.GetString("10363"),// １：開度特性に従う１次遅れ
                rm.GetString("10364"),// ２：開度特性に従う２次遅れ
                rm.GetString("10365"),// ３：開度特性に従う３次遅れ
                rm.GetString("10366"),// ４：開度特性に従う４次遅れ
                rm.GetString("10367"),// ５：外部設定１次遅れ
                rm.GetString("10368"),// ６：外部設定２次遅れ
                rm.GetString("10369"),// ７：外部設定３次遅れ
                rm.GetString("10370"),// ８：外部設定４次遅れ
                rm.GetString("10371"),// ９：他社参考
                rm.GetString("10372"),// 10：不感帯特性200%
                rm.GetString("10373"),// 11：不感帯特性400%
                rm.GetString("10374")// 12：不感帯特性600%
            };
            return list;
        }

        /// <summary>
        /// ドロップダウンリスト生成（制御入力－開度特性）
        /// </summary>
        /// <returns>文字列配列</returns>
        private String[] getPakingTypeList()
        {
            // Combo 1's index is not the code that is sent: makeControlConf maps indexes 0, 1 and
            // 2 to codes 2, 1 and 0.
            String[] list = new string[] {
                rm.GetString("10375"),// ０：片側ｌｉｎｅａｒ
                rm.GetString("10376"),// １：ｌｉｎｅａｒ
                rm.GetString("10377")// ２：等％
            };
            return list;
        }

        /// <summary>
        /// 位置決め器制御パラメータをまとめます。
        /// </summary>
        /// <returns></returns>
        private Byte makeControlConf()
        {
            // The byte is the parameter shifted left three bits plus a three-bit characteristic
            // code. Examples: index 11 gives (1 << 3) + 4 = 12. Index 5 in layout 1 with combo 1
            // at 1 gives (5 << 3) + 1 = 41. Index 0 gives 0 + 2 = 2.
            db = (AVPDatabase)comStack_.db;

            Byte ret = 0; // 送信用制御パラメータ
            Byte Param = 0;
            Byte P_a_Char = 0;

            Param = (Byte)sc.PullDownList[0].Listindex;
            if (0 <= Param && Param <= 9)
			{
				Param = (Byte)sc.PullDownList[0].Listindex;
                // Combo 1 is read only in layout 1. In the other layouts, indexes 0 to 9 get code
                // 2 whatever combo 1 holds.
                if (this.gamen == 1 && this.sc.PullDownList[1].Listindex == 0)
                {
                    P_a_Char = 2;//片側ｌｉｎｅａｒ
                }
                else if (this.gamen == 1 && this.sc.PullDownList[1].Listindex == 1)
                {
                    P_a_Char = 1;//ｌｉｎｅａｒ
                }
                else if (this.gamen == 1 && this.sc.PullDownList[1].Listindex == 2)
                {
                    P_a_Char = 0;//等％
                }
                else 
                {
                    P_a_Char = 2;//片側ｌｉｎｅａｒ
                }
            }
            else if (Param == 10)
            {
                // Indexes 10 to 12 are sent as parameter 1. gamenChange recognizes them on the way
                // back by pairing parameter 1 with getHYS() 3 to 5.
                Param = 1;
                P_a_Char = 3;// 不感帯特性200%
            }
            else if (Param == 11)
            {
                Param = 1;
                P_a_Char = 4;// 不感帯特性400%
            }
            else if (Param == 12)
            {
                Param = 1;
                P_a_Char = 5;// 不感帯特性600%
            }
            // After the shift the low three bits are zero, so adding a code from 0 to 5 cannot
            // carry into the parameter bits.
            Param = (byte)(Param << 3);
            ret = (byte)(Param + P_a_Char);

            return ret;
        }

        /// <summary>
        /// 動的表示による画面切り替え
        /// </summary>
        private void setScreen()
        {
            // Works from the layout shown before the change (gamen) and the new combo 0 index.
            // wkparam keeps the old index so a failed read can put combo 0 back. indexParam_ is
            // updated first because readData(1) reads the parameter from it.
            int wkparam = this.indexParam_; // 任意の操作簡の位置決め器パラメータを保持
            this.indexParam_ = this.screenControl.PullDownList[0].Listindex;
            String wkge = this.screenControl.TextBoxList[6].Value;
            if (this.gamen == 1)
            {
                // From layout 1, indexes 1 to 9 leave the layout as it is, 10 to 12 switch to
                // layout 2, and 0 loads the gains.
                if (this.screenControl.PullDownList[0].Listindex == 10
                    || this.screenControl.PullDownList[0].Listindex == 11
                    || this.screenControl.PullDownList[0].Listindex == 12)
                {
                    this.diplayParamHys();
                }
                else if (this.screenControl.PullDownList[0].Listindex == 0)
                {
                    // 変数引数があるのでメソッドで実装
                    if (!this.readData(1))
                    {
                        // 通信エラー時はコンボボックスを巻き戻す
                        this.indexParam_ = wkparam;
                        this.screenControl.PullDownList[0].Listindex = wkparam;
                        return;
                    }
                    // readData(1) has just filled box 6 through DataSet2, and the layout is chosen
                    // again here from that text.
                    wkge = this.screenControl.TextBoxList[6].Value;
                    if (wkge.Equals(" 0.0000"))
                    {
                        this.diplayParamGE();
                    }
                    else
                    {
                        this.diplayParamNotGE();
                    }
                }
            }
            else if (this.gamen == 2)
            {
                // From layout 2, choosing 1 to 9 resets combo 1 to index 0, which is sent as code
                // 2, before showing layout 1. Another index from 10 to 12 keeps layout 2.
                if (1 <= this.screenControl.PullDownList[0].Listindex
                    && this.screenControl.PullDownList[0].Listindex <= 9)
                {
                    this.screenControl.PullDownList[1].Listindex = 0;
                    this.displayParam();
                }
                else if (this.screenControl.PullDownList[0].Listindex == 0)
                {
                    // 変数引数があるのでメソッドで実装
                    if (!this.readData(1))
                    {
                        // 通信エラー時はコンボボックスを巻き戻す
                        this.indexParam_ = wkparam;
                        this.screenControl.PullDownList[0].Listindex = wkparam;
                        return;
                    }
                    wkge = this.screenControl.TextBoxList[6].Value;
                    if (wkge.Equals(" 0.0000"))
                    {
                        this.diplayParamGE();
                    }
                    else
                    {
                        this.diplayParamNotGE();
                    }
                }
            }
            else if (this.gamen == 3)
            {
                // From layouts 3 and 4 the gains are already on screen, so index 0 re-picks layout
                // 3 or 4 from box 6 as currently shown, including any typed value, without
                // reading.
                if (this.screenControl.PullDownList[0].Listindex == 10
                    || this.screenControl.PullDownList[0].Listindex == 11
                    || this.screenControl.PullDownList[0].Listindex == 12)
                {
                    this.diplayParamHys();
                }
                else if (1 <= this.screenControl.PullDownList[0].Listindex
                    && this.screenControl.PullDownList[0].Listindex <= 9)
                {
                    this.screenControl.PullDownList[1].Listindex = 0;
                    this.displayParam();
                }
                else
                {
                    wkge = this.screenControl.TextBoxList[6].Value;
                    if (wkge.Equals(" 0.0000"))
                    {
                        this.diplayParamGE();
                    }
                    else
                    {
                        this.diplayParamNotGE();
                    }
                }
            }
            else if (this.gamen == 4)
            {
                // Same handling as layout 3.
                if (this.screenControl.PullDownList[0].Listindex == 10
                    || this.screenControl.PullDownList[0].Listindex == 11
                    || this.screenControl.PullDownList[0].Listindex == 12)
                {
                    this.diplayParamHys();
                }
                else if (1 <= this.screenControl.PullDownList[0].Listindex
                    && this.screenControl.PullDownList[0].Listindex <= 9)
                {
                    this.screenControl.PullDownList[1].Listindex = 0;
                    this.displayParam();
                }
                else
                {
                    wkge = this.screenControl.TextBoxList[6].Value;
                    if (wkge.Equals(" 0.0000"))
                    {
                        this.diplayParamGE();
                    }
                    else
                    {
                        this.diplayParamNotGE();
                    }
                }
            }
        }
    }
}
