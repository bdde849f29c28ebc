/*
 * Shows and edits a device's lower and upper range values in a unit the user picks, reading from
 * and writing to the device through comStack_ and its DSTJDatabase. designDisplay builds the unit
 * combobox and the rows. show and rightCombobox_Change rescale the displayed values whenever the
 * unit changes. collectdata, collectdata3 and collectdata2 read status, range and output/input
 * values into the grid. The base fields Work1, Work2 and Work3 carry LRV, URV and URL in the
 * displayed unit from one method to the next. localLrv and localSpan are multiplied by the device
 * URL and a unit coefficient to get displayed values, and BeforeUnit must still hold the previous
 * unit index when selectChangeSet runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.Datalink;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using System.Resources;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// パラメータ項目設定クラス
    /// </summary>
    public class DSTJRange : SeparateSetting
    {
        #region 内部変数定義
        /// <summary> レンジ </summary>
        protected double range_;
        /// <summary> LRV </summary>
        protected float out_ = float.NaN;
        /// <summary> SPAN </summary>
        protected float inp_ = float.NaN;
        /// <summary> リソース </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Taken once in the constructor; inputCheck and write_log fetch their own LogOut instance
        /// instead of using this field.
        /// </summary>
        private LogOut log;


        /// <summary>
        /// LRV on the scale the getLocal* methods expect: they multiply it by db.url and
        /// db.getCoefficient(unit) to get the value shown in that unit. DataSet loads it from
        /// db.lrv, and selectChangeSet recomputes it from Work1 with calLRV.
        /// </summary>
        private double localLrv;
        /// <summary>
        /// Span on the same scale as localLrv; the displayed URV is (localLrv + localSpan) times
        /// URL times coefficient. DataSet sets it from db.span, and selectChangeSet sets it through
        /// calSpan.
        /// </summary>
        private double localSpan;

        /// <summary>
        /// LocalDataSet fills these: beforelrv and beforeurv get the LRV and URV text as shown in
        /// the cells, and chalrv and chaurv get the database's own text for the same unit.
        /// </summary>
        protected string beforelrv = "";
        protected string beforeurv = "";
        protected string chalrv = "";
        protected string chaurv = "";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DSTJRange()
        {
            // Every prompt, title and caption in this form is looked up through this resource
            // manager; selectChangeSet reloads it from the same attribute.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            log = LogOut.GetInstance();
        }
        #endregion

        #region [A] 基本インターフェイス実装メソッド

        /// <summary>
        /// 		初期表示時の処理
        /// </summary>
        /// <returns>bool</returns>
        public override bool show()
        {
            Unit unit = new Unit();
            String unitName = "";

            //サブユニットか判別
            SessionContext session = app_.getSession();
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // The last chosen unit is kept in the session. rightCombobox_Change writes it there,
            // and designDisplay falls back to the device default when it is missing.
            unit = (Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);

            // Only type "AP" lists units by selriniaSubname. Every other type uses selriniaName.
            // designDisplay, getSelectIndex and getSelectUnit must apply the same rule, or a name
            // will not match its list entry.
            if ("AP".Equals(db.getTypeName()))
            {
                //サブユニットを利用
                unitName = unit.selriniaSubname;
            }
            else
            {
                //サブユニットを利用しない
                unitName = unit.selriniaName;
            }

            this.setRecycleFlg(0, true);

            this.setMidRecycleFlg(0, true);

            // Puts the unit name into row 0's combobox; getRightlValue(0) later reads it back to
            // label rows 1 to 3 and 6.
            this.setRightValue(0, unitName);

            this.setMidRecycleFlg(1, true);

            this.selectChangeSet();

            //2008/3/28 長さの単位表示不具合対応
            this.BeforeUnit = db.Unit;

            return false;
        }
        /// <summary>
        /// 		コマンドボタン押下時の処理
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>正常に処理を行った場合、0</returns>
        public override int cmdButton_Click(int index)
        {
            // Index 0 returns to the previous menu, 1 reads range and output/input values, 2
            // writes the edited LRV and span, and 3 calls nonVol. Indices 0 and 1 first pass
            // through preCheck, which asks the user only when the shown LRV or URV text differs
            // from the database.
            switch (index)
            {
                case 0:
                    // preCheck gives 0 when nothing changed or the user answered Yes. Only then is
                    // the menu left and 1 returned; otherwise the case breaks and 0 is returned.
                    if (preCheck(0) == 0)
                    {
                        //input
                        prevMenu();
                        return 1;
                    }
                    break;

                case 1:
                    // collectdata3 overwrites the LRV and URV cells through DataSet, so edited
                    // values are checked with message 1 before the read.
                    if (preCheck(1) == 0)
                    {
                        //send
                        collectdata3();
                    }
                    break;

                case 2:
                    // inputCheck asks for its own confirmation and always returns true, so its
                    // result is not used here.
                    inputCheck();

                    break;

                case 3:
                    nonVol();
                    break;

            }


            // 全てパスを許可する
            return 0;
        }
        /// <summary>
        /// 		中央のボタン押下時の処理
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>正常に処理を行った場合、0</returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }
        /// <summary>
        /// 		中央のコンボボックス変更時の処理
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>正常に処理を行った場合、0</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }
        /// <summary>
        /// 		右側のボタンが押下された場合
        ///         入出力値取得ボタン
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int rightButton_Click(int index)
        {
            // Index 4 is the footer-row button that designDisplay captions with setRightValue(4,
            // ...). It refreshes only the output and input rows and then logs those two rows.
            if (index == 4)
            {
                collectdata2();

                //ログ出力用
                writeIOLog();
            }

            return 0;
        }
        /// <summary>
        /// 		右側のコンボボックスが変更された場合
        ///         長さの単位
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int rightCombobox_Change(int index)
        {
            // Only the unit combobox in row 0 is handled; any other index returns 0 with nothing
            // changed.
            if (index == 0)
            {
                DSTJDatabase db = (DSTJDatabase)comStack_.db;

                SessionContext session = app_.getSession();

                //使っているデータ
                string unitName = getRightlValue(0);
                // getSelectUnit returns a fresh Unit when no list entry matches the name, and that
                // Unit is what goes into the session.
                Unit unit = getSelectUnit(unitName);
                // designDisplay reads this session value back, so the choice is restored when the
                // form is built again.
                session.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);

                //セットしたデータ
                db.Unit = this.getSelectIndex(unitName);

                // 2009/3/31 フレームワーク変更点
                // <DOOR>変更要求_60  グラフ画面の変更

                //2008/7/2 表示単位変更バグ対応
                //変換式を再表示する前に、単位の体結果を変え、保存させておく必要がある
                this.selectChangeSet();

                // Logged after selectChangeSet, so the log records values already converted to the
                // new unit. BeforeUnit is updated only after this, because calLRV and calSpan
                // divide by the multiplier of the previous unit.
                write_log();

                //2008/3/28 長さの単位表示不具合対応
                this.BeforeUnit = db.Unit;

            }
            return 0;
        }
        /// <summary>
        /// 		ホームコマンドが押下された場合。
        /// 		メニューへ戻る時に使用して下さい。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // Index 0 passes preCheck's result on, so 1 (user declined) keeps the form open. Index
            // 9 calls checkBack, whose result is ignored, and returns 0. Every other index returns
            // 0.
            switch (index)
            {
                // 入力へ戻るボタン以外
                case 0:
                    return preCheck(0);
                case 9:
                    checkBack();
                    break;
                default:
                    return 0;

            }

            return 0;
        }

        /// <summary>
        /// 		設定ボタン押下時
        /// 		入力画面へ遷移する
        /// </summary>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            // The settings, summary and view buttons share one rule: 0 when the shown LRV and URV
            // match the database or the user confirms, and 1 when the user declines.
            return preCheck(0);
        }

        /// <summary>
        /// 		サマリボタン押下時
        /// 		入力画面へ遷移する
        /// </summary>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 		閲覧ボタン押下時
        /// 		入力画面へ遷移する
        /// </summary>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }


        #endregion

        #region 固有メソッド
        /// <summary>
        /// LRV,URV,SPANの取得と表示
        /// 
        /// </summary>
        private void DataSet()
        {

            // Fills the LRV and URV cells and the span and URL labels with database text for
            // db.Unit. It then copies LRV, URV and URL as doubles into Work1 to Work3, which
            // getSpan, inputCheck and selectChangeSet read later.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            //現在設定されているユニットのLRV
            setMidValue(0, db.getLRV(db.Unit));
            //現在設定されているユニットのURV
            setMidValue(1, db.getURV(db.Unit));
            //現在設定されているユニットのSPAN
            setMidLabelCaption(2, db.getSPAN(db.Unit));

            //2007/12/19 Rev1.01 URV表示
            setMidLabelCaption(3, db.getURL(db.Unit));



            //2008/3/28 長さの単位表示不具合対応
            //下位4桁で対応
            base.Work1 = db.getLRVDouble(db.Unit);
            base.Work2 = db.getURVDouble(db.Unit);
            base.Work3 = db.getURLDouble(db.Unit);

            // Here localLrv and localSpan come straight from the database's lrv and span values,
            // not from the Work fields; the getLocal* methods multiply these by URL and the unit
            // coefficient.
            localLrv = db.lrv.FLP2Double();
            localSpan = db.span.FLP2Double();

            //現在使っている単位の表示
            string unitName = getRightlValue(0);

            // An empty combobox value leaves the unit labels of rows 1 to 3 unchanged.
            if (unitName != "")
            {
                setRightLabelCaption(1, unitName);
                setRightLabelCaption(2, unitName);
                setRightLabelCaption(3, unitName);
            }

        }


        /// <summary>
        /// 出力値、入力値、SPANの取得と表示
        /// 
        /// </summary>
        private void DataSet2()
        {
            // out_ stays NaN until collectdata2 or collectdata3 has read output and input.
            // float.Equals treats NaN as equal to NaN, so rows 5 and 6 are skipped until then.
            if (!out_.Equals(float.NaN))
            {

                DSTJDatabase db = (DSTJDatabase)comStack_.db;

                String output = db.getOutput(out_);

                double output_d = Convert.ToDouble(output);

                // Output from -199.97 to 199.97 inclusive is shown as text; anything beyond shows
                // Constant.OVER_FLOW. For example 150.00 is shown and 200.00 is not. LocalDataSet2
                // has no such limit.
                if ((-199.97 <= output_d) && (199.97 >= output_d))
                {
                    setMidLabelCaption(5, output);
                }
                else
                {
                    setMidLabelCaption(5, Constant.OVER_FLOW);
                }

                //UNIT?
                setMidLabelCaption(6, db.getInput(db.Unit, inp_));
            }

            // After the unit label, row 2's span label is recomputed by getSpan from Work1 and
            // Work2, which replaces the database span text that DataSet wrote.
            string unitName = getRightlValue(0);

            if (unitName != "")
            {
                setRightLabelCaption(6, unitName);
            }

            //入出力の検証結果
            setMidLabelCaption(2, getSpan());
        }

        /// <summary>
        /// 入出力の検証結果取得
        /// </summary>
        /// <returns></returns>
        private string getSpan()
        {   
        
            // Starts as OVER_FLOW and keeps that value when either the LRV or the URV cell is not
            // numeric. Otherwise the span is Work2 minus Work1, not the difference of the cell
            // texts. For example, Work1 = 10 and Work2 = 50 give 40, formatted by
            // FLP.Convert2SFNString.
            string getspan = Constant.OVER_FLOW;

            if (

                Check.checkIsNumeric(getMidValue(0).Trim()) &&
                Check.checkIsNumeric(getMidValue(1).Trim()) 
                )
            {

                FLP flp = new FLP();
                getspan = flp.Convert2SFNString(base.Work2 - base.Work1);
            }

            return getspan;
        }


        /// <summary>
        /// 全体のデータ収集
        /// 
        /// </summary>
        /// <returns>true:通信成功　/ false:通信失敗</returns>
        public override bool collectdata()
        {
            // bComm starts true, so when gs bit 0 is clear no communication happens and the method
            // still succeeds and fills the grid.
            bool bRet = false;
            bool bsetFlg = false;
            bool bComm = true;


            
            DSTJDatabase dB = (DSTJDatabase)comStack_.db;

            //読み込み許可
            int Flg = dB.gs & 1;
            // Bit 0 of gs decides whether the status is read at all; when it is clear, no progress
            // bar is shown and the method goes straight to display.
            if (Flg == 1)
            {
            
                comStack_.showProgress(2);
                
                ulong Dirstatus = 0;

                // 状態報告要求
                if ( comStack_.readStatus( true , 1 , out Dirstatus ) )
                {
                    // dB.status is tested after readStatus returns true. When bit 0x08 of its
                    // second byte is set, the user is asked before clr_output_mode is sent.
                    byte[] status = dB.status;
                    byte b = status[1];
                    int iByteMask = (0x08);
                    int iRet = b & iByteMask;

                    //2008/3/24 同調通信テスト追加
                    //通説とちらかの状態で出力モードになっているのか判断
                    if (iRet == iByteMask)
                    {
                        //強制クリア

                        
                        // リセット確認画面の表示
                        if (CommonCommand.QuestionMessage(rm.GetString("10319"), "",
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // Each answer is logged with the prompt text plus resource 10079,
                            // which every Yes branch in this class appends; No branches append
                            // 10080.
                            log.write_log(base.Title, rm.GetString("10319") + ", " + rm.GetString("10079"));

                            //リセット実行
                            if (comStack_.clr_output_mode(1, out Dirstatus))
                            {
                                // bsetFlg remembers a successful clear so the completion message
                                // is logged only after the progress bar is closed.
                                bsetFlg = true;
                            }
                            else
                            {
                                //通信失敗
                                bComm = false;
                            }                                                        

                        }
                        else
                        {
                            // Declining cancels the read: bComm becomes false, and the code below
                            // leaves through prevMenu.
                            log.write_log(base.Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
                            
                            //2008.3.31 完了時にプログレスバー消えない対応
                            this.comStack_.setProgressValue();

                            //送信キャンセル
                            bComm = false;
                        }
                    }
                    else
                    {
                        this.comStack_.setProgressValue();
                    }
                }
                else
                {
                    //通信失敗
                    bComm = false;
                }
                
            }

            //通信成功
            bRet = bComm;
          

            // The progress bar is closed on every path before any message is logged or the grid is
            // filled.
            comStack_.closeProgress();

            if (bsetFlg)
            {
                log.write_log(base.Title, rm.GetString("10227"));
            }

            //プログレスバーを止める。

            if (bRet)
            {
                //各データの表示
                DataSet();
                // On success the grid is filled from the database and logged. Any failure or
                // cancel leaves through prevMenu and returns false.
                write_log();
            }
            else
            {
                prevMenu();
            }
            return bRet;
            }
        

        
        /// <summary>
        /// 入出力値およびスパンが読出し専用
        /// </summary>
        /// <returns></returns>
        public bool collectdata3()
        {
            // Reads the range block first, using readLRVSpan when comStack_.Mode is 1 and
            // readBasicDatabase otherwise, and then reads output and input. A failed range read
            // closes the progress bar and returns false at once.
            bool bRet = false;
            

            //通信許可
            comStack_.showProgress(3);

            ulong DIRstatus;

            if (comStack_.Mode == 1)
            {
                if (!(comStack_.readLRVSpan(true, 1, out DIRstatus)))
                {                 
                    //通信失敗
                    comStack_.closeProgress();
                    
                    return bRet;
                }
            }
            else
            {
                // 基本諸特性読出し
                if (!(comStack_.readBasicDatabase(true, 1, out DIRstatus)))
                {
                
                    //通信失敗
                    comStack_.closeProgress();

                    return bRet;
                }
            }

            float OUT;
            float INP;

            // 測定出力値読出し
            if (comStack_.readOutput(1, out DIRstatus, out OUT))
            {
                 

                    // 入力感度比読出し
                if (comStack_.readInput(1, out DIRstatus, out INP))
                {

                    // out_ and inp_ change only when both readOutput and readInput succeed, so a
                    // failed readInput keeps the earlier pair.
                    out_ = OUT;
                    inp_ = INP;

                    //通信成功
                    bRet = true;                    

                    //各データの表示
                    DataSet();

                    // DataSet has to run first: it refreshes Work1 and Work2, which getSpan inside
                    // DataSet2 subtracts for the span label.
                    DataSet2();
                }
            }
                comStack_.closeProgress();

                if (bRet)
                {
                    // Logging happens only after a full read; a failed read logs nothing.
                    write_log();
                }
            
            
            return bRet;
            }



        /// <summary>
        /// 出力値取得
        /// </summary>
        /// <returns></returns>
        protected bool collectdata2()
        {
            // Refreshes only the output and input rows. There is no range read and no DataSet
            // call, so Work1, Work2 and the LRV/URV cells stay as they are. Neither
            // rightButton_Click nor inputCheck uses the return value.
            bool bRet = false;

            //通信許可
            comStack_.showProgress(2);
            
            ulong QRIRstatus;

            float OUT;
            float INP;
            
            // 測定出力値読出し
            if (comStack_.readOutput(1, out QRIRstatus, out OUT))
            {                
                // 入力感度比読出し
                if (comStack_.readInput(1, out QRIRstatus, out INP))
                {
                    out_ = OUT;
                    inp_ = INP;

                    //通信成功
                    bRet = true;

                    //各データの表示
                    DataSet2();
                }

            }

            comStack_.closeProgress();

            return bRet;
        }



        /// <summary>
        /// 入力チェック
        /// </summary>
        protected  bool inputCheck()
        {
            

            // ログ管理のインスタンスを生成します。
            LogOut logOut = LogOut.GetInstance();
            ResourceManager resMngr_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            bool bRet = false;

            //ｘ１０に戻したもの
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            // Converts the displayed LRV (Work1) and URV (Work2) for db.Unit back to the values
            // sent to the device. The span is derived from both, so Work1 and Work2 have to
            // reflect the cells at this point.
            double llrv = db.getValue_LRV(db.Unit, base.Work1);
            double lspan = db.getValue_SPAN(db.Unit, base.Work2, base.Work1);

            // Nothing is sent unless the user answers Yes; a No answer is only logged.
            if (CommonCommand.QuestionMessage(resMngr_.GetString("10078"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                logOut.write_log(base.Title, resMngr_.GetString("10078") + ", " + resMngr_.GetString("10079"));
                
                
                //おくる！
                //2007/9/19 Rev1.00 送る値を１０倍に変換
                if (sendLrvSpan(llrv, lspan))
                {
                    // リモートシール解除の確認画面の表示
                    if (CommonCommand.QuestionMessage(resMngr_.GetString("10337"), "",
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {

                        // After a successful write, a second Yes refreshes output and input
                        // through collectdata2; a No is only logged.
                        logOut.write_log(base.Title, resMngr_.GetString("10337") + ", " + resMngr_.GetString("10079"));

                        collectdata2();
                    }
                    else
                    {
                        logOut.write_log(base.Title, resMngr_.GetString("10337") + ", " + resMngr_.GetString("10080"));
                    }

                    // Runs after every successful write, whatever the second answer was; a failed
                    // write logs only the first answer.
                    write_log();
                }
            }
            else
            {
                logOut.write_log(base.Title, resMngr_.GetString("10078") + ", " + resMngr_.GetString("10080"));
            }

            // The result is true whether or not anything was sent.
            bRet = true;

            return bRet;
        }
        /// <summary>
        /// LRV、SPANの書き込み
        /// Rev1.1 パラメータ型を変更
        /// LRVになにのUNIT系かわからないので、SPAN保存場所に近くに変更
        /// </summary>
        /// <param name="lrv">LRVの送信値</param>
        /// <param name="span">SPANの送信値</param>
        /// <returns></returns>
        protected bool sendLrvSpan(double lrv, double span)
        {
            bool bRet = false;

            // Both values go out in one writeLRVSpan call. On success DataSet reloads the grid, so
            // the cells then show the database values rather than the typed ones.
            comStack_.showProgress(1);
            
            ulong DRremote;

            //この時点で圧力単位から選択されている単位に変更してから行うべき。

            // LRV、SPANの書き込み命令
            //2007/5/25 ポジション書込み要求へ変更
            if (comStack_.writeLRVSpan(1, lrv, span, out DRremote))
            {
                //各データの表示
                DataSet();

                //通信成功
                bRet = true;
            }

            comStack_.closeProgress();

            return bRet;
        }
        #endregion

        #region [A] 拡張インターフェイス実装メソッド
        /// <summary>
        /// 		基本フォーム、専用フォームの個別フィールドを
        /// 		設定してください。
        ///
        ///		return : false 表示できません
        ///		         true  表示できました
        /// </summary>
        public override bool designDisplay()
        {
            // [ＤＭシーケンス]
            ResourceManager rm;
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            string typeUnit = "";
            string sessionUnit = "";
            Unit units = new Unit();

            // The positions in APPLICATION_UNITS are the unit indices stored in db.Unit and
            // BeforeUnit. The combobox items are built in the same order, so item i is unit i.
            ArrayList unitSlct = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

            //セレクトボックス
            String[] box_select = new String[unitSlct.Count];

            for (int i = 0; i < unitSlct.Count; i++)
            {

                //サブユニットか判別
                if ("AP".Equals(db.getTypeName()))
                {
                    //サブユニットを利用
                    box_select[i] = ((Unit)unitSlct[i]).selriniaSubname;
                }
                else
                {
                    //サブユニットを利用しない
                    box_select[i] = ((Unit)unitSlct[i]).selriniaName;
                }

            }

            //セッションに保存された単位
            SessionContext sessionContext = app_.getSession();

            Unit sessionunit = (Unit)sessionContext.getAttribute(Constant.SESSION_CURRENT_UNIT);

            // A missing session unit, or one whose selriniaName is null or empty, falls back to
            // the device default unit. If that name matches no entry either, getSelectUnit returns
            // a new Unit.
            if (sessionunit == null || sessionunit.selriniaName == null || "".Equals(sessionunit.selriniaName))
            {
                //デバイスから取得
                typeUnit = db.getDefaultUnit();
                units = getSelectUnit(typeUnit);

            }
            else
            {
                //前路画面から取得
                units = sessionunit;
            }

            //サブユニットか判別
            if ("AP".Equals(db.getTypeName()))
            {
                //サブユニットを利用
                sessionUnit = units.selriniaSubname;
            }
            else
            {
                //サブユニットを利用しない
                sessionUnit = units.selriniaName;
            }

            //ユニット値
            db.Unit = this.getSelectIndex(sessionUnit);
            // Keeps BeforeUnit equal to db.Unit, so a later selectChangeSet starts from the unit
            // just shown.
            this.BeforeUnit = db.Unit;

            //レンジ
            range_ = units.selriniaMultiplier;

            //タイトル
            title_ = rm.GetString("10032");

            

            //タイトル行 固定
            createRows(0, rm.GetString("10006"),
                RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.combobox, box_select);

            //選択行 固定
            createRows(1, rm.GetString("10010"),
                RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
                                 
            //フッター行 固定
            createRows(4, "",
                RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);

            // Rows are addressed by the same indices everywhere: 0 LRV with the unit combobox, 1
            // URV, 2 span, 3 URL, 4 footer button, 5 output, 6 input. Every unit-labelled row gets
            // the session unit name.
            setRightValue(0, sessionUnit);

            setRightLabelCaption(1, sessionUnit);
            setTitle(2, rm.GetString("10033"));
            setRightLabelCaption(2, sessionUnit);

            setTitle(3, rm.GetString("10034"));
            setRightLabelCaption(3, sessionUnit);

            // 2009/3/31 フレームワーク変更点
            // <DOOR>変更要求_60  グラフ画面の変更
            setRightValue(4, rm.GetString("10077"));


            setTitle(5, rm.GetString("10008"));
            // Row 5's unit label is a fixed resource string rather than the unit name, and
            // DataSet2 never relabels it.
            setRightLabelCaption(5, rm.GetString("10013"));

            setTitle(6, rm.GetString("10009"));
            setRightLabelCaption(6, sessionUnit);

            //ボタンの名称
            cmdButton_ = new String[]{
                                    rm.GetString("10038"),
                                    rm.GetString("10039"),
                                    rm.GetString("10040"),
                                    rm.GetString("10041")                                    
                                };

            return false;
        }


        ////ハード依存出力処理---------------------------------------------
        ///
        /// <summary>
        /// ログを取得する
        /// 
        /// </summary>
        /// <returns></returns>
        private void write_log()
        {

            // Writes one log line of title, value and unit for rows 0 to 3, 5 and 6, leaving out
            // the footer row 4. Row 0 takes its unit from the combobox value, and the others take
            // it from their right labels.
            LogOut logOut = LogOut.GetInstance();

            // 2009/3/31 フレームワーク変更点
            // <DOOR>変更要求_60  グラフ画面の変更
            logOut.write_log(Title,
                getTitle(0) + " " + getMidValue(0) + " " + getRightlValue(0) + ", "
                + getTitle(1) + " " + getMidValue(1) + " " + getRightLabelCaption(1) + ", "
                + getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", "
                + getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) + ", "
                + getTitle(5) + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5) + ", "
                + getTitle(6) + " " + getMidLabelCaption(6) + " " + getRightLabelCaption(6));
                        
        }

        /// <summary>
        /// ログを取得する 出力と入力
        /// 
        /// </summary>
        /// <returns></returns>
        private void writeIOLog()
        {

            // Same format as write_log, limited to the output and input rows.
            log.write_log(Title,
                getTitle(5) + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5) + ", "
                + getTitle(6) + " " + getMidLabelCaption(6) + " " + getRightLabelCaption(6));

        }

        public override void dispManual()
        {
            //2009/2/22 マニュアル切替対応
            string path = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(path, Constant.MANUAL_RANGE);

        }
        #endregion


        public override void timerRenew()
        {
        
        }


        /// <summary>
        /// 使用したい単位から単位番号をかえす
        /// </summary>
        /// <param name="slctName"></param>
        /// <returns></returns>
        private int getSelectIndex(String slctName)
        {
            // Returns 0 when no name matches, so an unknown name selects the first unit in the
            // list.
            int iSls = 0;

            //サブユニットか判別
            String unitName = "";

            ArrayList unitSlct = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

            DSTJDatabase dB = (DSTJDatabase)comStack_.db;

            for (int i = 0; i < unitSlct.Count; i++)
            {
                //サブユニットか判別
                if ("AP".Equals(dB.getTypeName()))
                {
                    //サブユニットを利用
                    unitName = ((Unit)unitSlct[i]).selriniaSubname;
                }
                else
                {
                    //サブユニットを利用しない
                    unitName = ((Unit)unitSlct[i]).selriniaName;
                }

                // String == is an ordinal, case-sensitive comparison, and the first matching
                // position wins when names repeat.
                if (unitName == slctName)
                {
                    iSls = i;
                    break;
                }


            }

            return iSls;
        }

        /// <summary>
        /// 使用したい単位からユニットをかえす
        /// </summary>
        /// <param name="slctName"></param>
        /// <returns></returns>
        private Unit getSelectUnit(String slctName)
        {
            // This new Unit is what the method returns when no entry's name matches slctName.
            Unit unit1c = new Unit();

            String unitName = "";
                        
            ArrayList unitSlct = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

            DSTJDatabase dB = (DSTJDatabase)comStack_.db;

            for (int i = 0; i < unitSlct.Count; i++)
            {

                //サブユニットか判別
                if ("AP".Equals(dB.getTypeName()))
                {
                    //サブユニットを利用
                    unitName = ((Unit)unitSlct[i]).selriniaSubname;
                }
                else
                {
                    //サブユニットを利用しない
                    unitName = ((Unit)unitSlct[i]).selriniaName;
                }

                if (unitName == slctName)
                {
                    unit1c = (Unit)unitSlct[i];
                    break;
                }
            }

            return unit1c;
        }




        /// <summary>
        /// 変更チェック
        /// </summary>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            // Returns 0 without any prompt when changeCheck finds the shown LRV and URV equal to
            // the database text. Otherwise the CheckMsg answer decides: 0 for Yes, 1 for No.
            int preCheck = 0;

            if (changeCheck() == 0)
            {
                return CheckMsg(msgNo);
            }

            return preCheck;
        }

        /// <summary>
        /// 変更チェックあり
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            int iret = 0;

            String check = "";

            // msgNo 0 and 1 pick the message. Any other value leaves check empty, and the question
            // is still shown.
            switch (msgNo)
            {
                case 0: //10165,65 変更チェック
                    check = rm.GetString("10165");
                    break;

                case 1: //変更あったら
                    check = rm.GetString("10341");
                    break;
            }


            // A Yes answer returns 0 so the caller goes ahead. Both answers are logged with the
            // message followed by resource 10079 or 10080.
            if (CommonCommand.QuestionMessage(check, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, check + ", " + rm.GetString("10079"));

                iret = 0;
            }
            else
            {
                iret = 1;

                log.write_log(title_, check + ", " + rm.GetString("10080"));
            }

            return iret;
        }

        /// <summary>
        /// 入力画面で使用される変更チェック
        /// 
        /// </summary>
        /// <returns></returns>
        private int changeCheck()
        {
            int iRet = 0;

            DSTJDatabase db = (DSTJDatabase)comStack_.db;


            // Compares the database text for db.Unit with the cell text, so any difference in
            // formatting also counts as a change. 1 means unchanged and 0 means changed.
            if (db.getLRV(db.Unit).Equals(getMidValue(0)) &&
                db.getURV(db.Unit).Equals(getMidValue(1)))
            {
                iRet = 1;
            }
            else
            {
                iRet = 0;
            }


            return iRet;
        }


        /// <summary>
        /// 戻る場合の処理
        /// </summary>
        /// <returns></returns>
        private bool checkBack()
        {
            ResourceManager resMngr_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
           
            bool bRet = true;

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Tests the status already held in the database without calling readStatus first. When
            // bit 0x08 of the second byte is set, the reset prompt is shown.
            byte[] status = db.status;
            byte b = status[1];
            int iByteMask = (0x08);
            int iRet = b & iByteMask;

            if (iRet == iByteMask)
            {

                // リセット確認画面の表示
                if (CommonCommand.QuestionMessage(resMngr_.GetString("10315"), "",
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, resMngr_.GetString("10315") + ", " + resMngr_.GetString("10079"));
 
                    //プログレスバー設定
                    comStack_.showProgress(1);

                    ulong DIRstatus;

                    // A failed clear makes the result false. On success the completion message is
                    // logged after the progress bar closes.
                    if (!comStack_.clr_output_mode(1, out DIRstatus))
                    {

                        bRet = false;
                    }

                    comStack_.closeProgress();

                    if (bRet)
                    {
                        log.write_log(base.Title, resMngr_.GetString("10227")); 
                    }
                }
                else
                {
                    log.write_log(title_, resMngr_.GetString("10315") + ", " + resMngr_.GetString("10080"));

                    bRet = true;
                }
            }

            return bRet;
        }



        /// <summary>
        /// 単位の 変更
        /// </summary>
        protected void selectChangeSet()
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);



            // Converts Work1 and Work2, which are in the unit at BeforeUnit, into multiples of the
            // device URL, and LocalDataSet then rebuilds the display in db.Unit. Example: Work1 =
            // 10, Work2 = 50, URL 100 and multiplier 1 give localLrv 0.1 and localSpan 0.4. With
            // coefficient 10 the grid then shows LRV 100, URV 500, span 400 and URL 1000.
            localLrv = calLRV(base.Work1);

            // calSpan needs the localLrv just computed, so this line has to follow the previous
            // one.
            localSpan = calSpan(base.Work2, localLrv);

            //各データの表示
            LocalDataSet();

            //各データの表示
            LocalDataSet2();
        }

        /// <summary>
        /// 単位変更したら、設定値も一緒に変わってほしいので、
        /// その際の単位変更を算出する（表示だけ）
        /// </summary>
        /// <param name="lrv"></param>
        /// <returns></returns>
        private double calLRV(double lrv)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            ArrayList unitSlct = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

            // BeforeUnit must be a valid index into the unit list, or the ArrayList indexer throws
            // ArgumentOutOfRangeException. A URL or multiplier of zero gives an infinite or NaN
            // result, because this is double division.
            double multiplier = ((Unit)unitSlct[BeforeUnit]).selriniaMultiplier;

            //送信値
            lrv = (lrv / ((db.url.FLP2Double() * multiplier)));

            return lrv;
        }

        private double calSpan(double urv, double wlrv)
        {
            double span = 0.0;

            DSTJDatabase db = (DSTJDatabase)comStack_.db;            

            ArrayList unitSlct = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);

            double multiplier = ((Unit)unitSlct[BeforeUnit]).selriniaMultiplier;

            // URL is scaled by the previous unit's multiplier, so urv / url is URV as a multiple
            // of URL; subtracting wlrv leaves the span, e.g. 50 / 100 - 0.1 = 0.4.
            double url = db.url.FLP2Double() * multiplier;

            span = (urv / url) - wlrv;

            return span;
        }

        private void LocalDataSet()
        {

            // Fills the LRV, URV, span and URL cells from localLrv and localSpan in db.Unit. It
            // then stores the same LRV, URV and URL as doubles in Work1 to Work3, so later
            // conversions and getSpan start from them.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            //現在設定されているユニットのLRV
            setMidValue(0, getLocalLRV(db.Unit));
            //現在設定されているユニットのURV
            setMidValue(1, getLocalURV(db.Unit));
            //現在設定されているユニットのSPAN
            setMidLabelCaption(2, getLocalSPAN(db.Unit));
            setMidLabelCaption(3, getLocalURL(db.Unit));
                       

            //2008/3/28 長さの単位表示不具合対応
            base.Work1 = getLocalLRVDouble(db.Unit);
            base.Work2 = getLocalURVDouble(db.Unit);
            base.Work3 = getLocalURLDouble(db.Unit);

            chalrv = db.getLRV(db.Unit);
            chaurv = db.getURV(db.Unit);


            // Read back after the setMidValue calls above, so these hold exactly the text the
            // cells now show.
            beforelrv = getMidValue(0);
            beforeurv = getMidValue(1);

            //現在使っている単位の表示
            string unitName = getRightlValue(0);

            if (unitName != "")
            {
                setRightLabelCaption(1, unitName);
                setRightLabelCaption(2, unitName);
                setRightLabelCaption(3, unitName);
            }

        }

        private void LocalDataSet2()
        {
            // Uses the same NaN gate as DataSet2, but the output goes through getLocalOutput
            // without the -199.97 to 199.97 check, and the span label is not recomputed.
            if (!out_.Equals(float.NaN))
            {

                DSTJDatabase db = (DSTJDatabase)comStack_.db;


                String output = getLocalOutput(out_);
                setMidLabelCaption(5, output);

                //UNIT?
                setMidLabelCaption(6, getLocalInput(db.Unit, inp_));
            }


            string unitName = getRightlValue(0);

            if (unitName != "")
            {
                setRightLabelCaption(6, unitName);
            }

        }

        public string getLocalLRV(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Displayed LRV = localLrv times URL times the coefficient of the given unit: 0.1, 100
            // and 10 give 100, formatted by FLP.Convert2SFNString.
            double slctdata = localLrv * db.url.FLP2Double() * db.getCoefficient(unit);



            FLP flp = new FLP();

            return flp.Convert2SFNString(slctdata);
        }

        public double getLocalLRVDouble(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Same product as getLocalLRV, unformatted, for storing in Work1.
            double slctdata = localLrv * db.url.FLP2Double() * db.getCoefficient(unit);

            FLP flp = new FLP();

            return slctdata;
        }


        public string getLocalURV(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // URV is LRV plus span in URL multiples, scaled the same way: (0.1 + 0.4) times 100
            // times 10 = 500.
            double slctdata = (localLrv + localSpan) * db.url.FLP2Double() * db.getCoefficient(unit);

            FLP flp = new FLP();

            return flp.Convert2SFNString(slctdata);
        }

        public double getLocalURVDouble(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Unformatted form of getLocalURV, stored in Work2.
            double slctdata = (localLrv + localSpan) * db.url.FLP2Double() * db.getCoefficient(unit);

            FLP flp = new FLP();

            return slctdata;
        }


        public string getLocalSPAN(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Span scales like LRV: 0.4 times 100 times 10 = 400.
            double slctdata = localSpan * db.url.FLP2Double() * db.getCoefficient(unit);


            FLP flp = new FLP();

            return flp.Convert2SFNString(slctdata);
        }

        public string getLocalURL(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // URL in the given unit is the device URL times that unit's coefficient alone, e.g.
            // 100 times 10 = 1000.
            double slctdata = db.url.FLP2Double() * db.getCoefficient(unit);

            FLP flp = new FLP();

            return flp.Convert2SFNString(slctdata);
        }

        public double getLocalURLDouble(int unit)
        {

            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // Unformatted form of getLocalURL, stored in Work3.
            double slctdata = db.url.FLP2Double() * db.getCoefficient(unit);

            return slctdata;
        }

        public string getLocalOutput(float ot)
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // 2009/7/15 指摘事項対応
            double coef = System.Math.Pow(10, 2);

            // The output is multiplied by 100 and rounded to two decimals, with halves going away
            // from zero. For ot = 0.123456, val is 12.3456; 1234.56 + 0.5 floors to 1235, which
            // gives 12.35. Zero takes the Ceiling branch. "F2" formats with the current culture's
            // decimal separator.
            double val = ot * 100;

            return ((val > 0  ? System.Math.Floor(val * coef + 0.5) : System.Math.Ceiling(val * coef - 0.5)) / coef).ToString("F2");
        }

        public string getLocalInput(int unit, float inp)
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // The input value scales like LRV: inp times URL times the coefficient of the unit.
            double slctdata = inp * db.url.FLP2Double() * db.getCoefficient(unit);
            
            FLP flp = new FLP();

            return flp.Convert2SFNString(slctdata);
        }
    }
}
