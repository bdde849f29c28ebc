/*
 * Shows and edits three DIGITAL EXCITE settings (FS MODE, DE FORMAT and PV) in pulldowns 3 to 5,
 * reading them from the device through comStack_ and its ATTDatabase cache. designDisplay builds
 * the labels, lists and buttons. collectdata or collectdata2 reads the device configuration, and
 * DataSet copies the cached values into the pulldowns, logs them and saves their indexes in
 * cmbSelect. fncSend packs the three selected indexes into one byte, writes it, then runs DataSet
 * again. The exit and refresh buttons and the home, setting, summary and view handlers first run
 * preCheck, which asks for confirmation only when the pulldowns differ from cmbSelect.
 */
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using SFCabst = Selrinia.Comm.SFCabst;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// DIGITAL EXCITEの設定画面クラス
    /// </summary>
    public class ATTDEConf : SFCabst.form.CorrectForm
    {
        /// <summary>
        ///リソースマネージャー
        ///</summary>
        private ResourceManager rm;
        /// <summary>
        ///エラーログクラス
        /// </summary>
        private SFCabst.LogOut log;

        /// <summary>
        /// 選択項目保持用
        /// </summary>
        private int[] cmbSelect;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ATTDEConf()
            : base()
        {
            //リソースマネージャー取得
            this.rm = (ResourceManager)app_.getAttribute(SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            //エラーログインターフェースクラスのインスタンスを取得
            this.log = SFCabst.LogOut.GetInstance();
        }

        /// <summary>
        /// 画面表示処理
        /// </summary>
        /// <returns>処理結果（true：実行、false：設定失敗）</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 共通ボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        public override int btnCommand_Click(int index)
        {
            // Stays 0 unless the exit case actually leaves the screen, so a caller can tell a
            // completed exit from a declined one or from any other button.
            int ret = 0;

            //ボタンの取得
            switch (index)
            {
                //終了
                case 1:
                    // preCheck gives 0 when nothing changed since the last DataSet or when the
                    // user confirms discarding the edits; a 1 (declined) keeps the screen open and
                    // ret at 0.
                    if (this.preCheck(0) == 0)
                    {
                        this.prevMenu();
                        ret = 1;
                    }
                    break;
                //最新データ表示
                case 2:
                    // A refresh overwrites unsent pulldown edits, so the same check runs with
                    // message 1 before the device is read again.
                    if (this.preCheck(1) == 0)
                    {
                        this.collectdata2();
                    }
                    break;
                //設定送信
                case 3:
                    // An index of -1 means DataSet found a PV value outside the three list entries
                    // or nothing is selected; sending is refused with an error instead of packing
                    // -1 into the configuration byte.
                    if (this.pullDown[5].Listindex == -1)
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10293"), ""); 
                    }
                    else
                    {
                        this.fncSend();
                    }
                    break;
                //非独立確認
                case 4:
                    // Runs without preCheck, so pending pulldown edits are not compared before it.
                    this.nonVol();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// メニューボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        public override int btnMenu_Click(int index)
        {
            // Always returns 1 whatever the index; only index 1 acts, going back without the
            // unsaved-change question that the exit command button asks.
            int ret = index;
            //ボタンの取得
            switch (ret)
            {
                //前の画面
                case 1:
                    this.prevMenu();
                    break;
            }
            return 1;
        }


        /// <summary>
        /// 選択項目変更時処理
        /// </summary>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// データをコントロールにセット
        /// </summary>
        private void DataSet()
        {
            // Every value below comes from the database cache filled by the last device read, not
            // from the device itself.
            ATTDatabase db = (ATTDatabase)this.ComStack.db;

            //FS MODE
            this.pullDown[3].Listindex = db.getFSMode();

            //DE FORMAT
            this.pullDown[4].Listindex = db.getDEFormat();

            //PV
            string curPVSetting = "";
            int pv = db.getPVType();
            // Only values 0 to 2 are treated as list positions; anything else clears the selection
            // so the send button refuses it.
            if (pv < 3)
            {
                // The PV list built in designDisplay has three entries, one for each value that
                // passes this check.
                this.pullDown[5].Listindex = db.getPVType();
                // Keeps the caption of the selected PV entry for the history line; it stays empty
                // when the value was out of range.
                curPVSetting = this.pullDown[5].ListItem[this.pullDown[5].Listindex].ToString();
            }
            else
            {
                this.pullDown[5].Listindex = -1;
            }

            //履歴用FS MODE名称
            string[] fsmodeLog = new string[] {"B/O Low", "B/O High", "LKG", "FSO@ B/O Low", "FSO@ B/O High", "FSO@ LKG"};

            //履歴保存
            this.log.write_log(this.title_, 
                this.label[10].Caption + " " + fsmodeLog[this.pullDown[3].Listindex].ToString()  //FMODE
                + ", " + this.label[11].Caption + " " + this.pullDown[4].ListItem[this.pullDown[4].Listindex].ToString()  //DE FORMAT 
                + ", " + this.label[12].Caption + " " + curPVSetting             //PV
                );

            //各選択項目を記録
            this.cmbSelect = new int[] { this.pullDown[3].Listindex, this.pullDown[4].Listindex, this.pullDown[5].Listindex };
        }

        /// <summary>
        /// 既設定データ取得処理
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public override bool collectdata()
        {

            // Unlike collectdata2, a failed read here goes back to the previous screen through
            // btnMenu_Click(1).
            bool blrResult = false;
            //プログレスバー表示
            this.comStack_.showProgress(1);
            //Deviceアクセス
            ulong status;
            // The progress bar is opened before the read and closed after it whatever the outcome,
            // so closeProgress has to stay outside this if.
            if (this.comStack_.read_de_conf(true, 1, out status))
            {
                blrResult = true;
            }

            //プログレスバーを閉じる
            this.comStack_.closeProgress();
            // Failure navigates away; success fills the pulldowns and resets the cmbSelect
            // snapshot through DataSet.
            if (!blrResult)
            {
                //エラーの場合は前画面へ戻る
                this.btnMenu_Click(1);
            }
            else
            {
                this.DataSet();
            }
            return blrResult;
        }

        /// <summary>
        /// 既設定データ取得処理(エラー時の画面遷移なし)
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public bool collectdata2()
        {
            // Same read as collectdata, but a failure keeps this screen and its current values;
            // the refresh button calls it after preCheck(1).
            bool blrResult = false;
            //プログレスバー表示
            this.comStack_.showProgress(1);
            //Deviceアクセス
            ulong status;
            if (this.comStack_.read_de_conf(true, 1, out status))
            {
                blrResult = true;
            }

            //プログレスバーを閉じる
            this.comStack_.closeProgress();
            // Only a successful read refreshes, so after a failed refresh both the pulldowns and
            // cmbSelect stay as they were.
            if (blrResult)
            {
                this.DataSet();
            }
            return blrResult;
        }

        /// <summary>
        /// 画面に表示する項目名称、選択項目名称、ボタン名称を、リソースより取得し、初期化する。
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public override bool designDisplay()
        {
            // Initial pulldown indexes are taken raw from the database here; DataSet later
            // replaces an out-of-range PV with -1.
            ATTDatabase db = (ATTDatabase)this.comStack_.db;
            //リスト情報定義
            string[] fsmode = new string[] {"B/O Low", "B/O High", "LKG", "FSO, B/O Low", "FSO, B/O High", "FSO, LKG"};
            string[] atmpfmt = new string[] { rm.GetString("10157"), rm.GetString("10158") };
            // Three PV entries; DataSet accepts raw values up to 2, one for each entry.
            string[] pvmode = new string[] { rm.GetString("10318"), rm.GetString("10319"), rm.GetString("10320") };
            
            //ラベルコントロール初期化
            this.title_ = rm.GetString("10075");
            // Labels 10 to 12 caption pulldowns 3 to 5 in order, and DataSet reuses these captions
            // as prefixes in the history line.
            this.label[10] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10154"), "", 0, true, 0, null);
            this.label[11] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10155"), "", 0, true, 0, null);
            this.label[12] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10156"), "", 0, true, 0, null);

            //プルダウンコントロール初期化
            this.pullDown[3] = new SFCabst.form.CorrectForm.ColControl(
                               "", "", 0, true, db.getFSMode(), fsmode);
            this.pullDown[4] = new SFCabst.form.CorrectForm.ColControl(
                               "", "", 0, true, db.getDEFormat(), atmpfmt);
            this.pullDown[5] = new SFCabst.form.CorrectForm.ColControl(
                               "", "", 0, true, db.getPVType(), pvmode);

            //ボタンコントロール初期化
            this.commandButton[0] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            this.commandButton[1] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            this.commandButton[2] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            this.commandButton[3] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;
        }

        /// <summary>
        /// ヘルプボタンクリック時の処理
        /// </summary>
        public override void dispManual()
        {
            //マニュアルファイル取得
            string manualPath = getFilePath(SFCabst.Constant.DEVICE_ATT);
            manualShow(manualPath, SFCabst.Constant.MANUAL_DECONF);
        }

        /// <summary>
        /// 設定送信のファンクション
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        private bool fncSend()
        {
            bool blrResult = false;
            //設定送信確認
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2)
                 == DialogResult.Yes)
            {
                //'QuestionMessageの戻り値がYesであれば処理を行う
                //ログ書込み
                log.write_log(
                    this.title_,
                    (rm.GetString("10078") + ", " + rm.GetString("10079"))
                    );

                //送信データをdbクラスから作成
                ATTDatabase db = (ATTDatabase)this.comStack_.db;
                // The raw list positions are passed as they are, so reordering an entry list in
                // designDisplay changes the byte that is sent.
                byte conf1 = db.getDEConf1(
                     this.pullDown[3].Listindex, this.pullDown[4].Listindex, this.pullDown[5].Listindex);
                //プログレスバー表示
                this.comStack_.showProgress(1);
                ulong status;
                // On a failed write the pulldowns keep the user's choices and cmbSelect keeps the
                // old snapshot, so preCheck still asks before leaving.
                if (this.comStack_.write_de_conf(1, conf1, out status))
                {
                    blrResult = true;
                }

                //プログレスバーを閉じる
                this.comStack_.closeProgress();
                // DataSet reloads the pulldowns from the database cache and resets cmbSelect to
                // what it loaded.
                if (blrResult)
                {
                    //表示の更新
                    this.DataSet();
                }
            }
            else
            {
                //QuestionMessageの戻り値がNoの場合は何もしない
                log.write_log(
                    this.title_,
                    (rm.GetString("10078") + ", " + rm.GetString("10080"))
                    );
            }
            // True only when the user confirmed and the write succeeded; a No answer just logs and
            // returns false.
            return blrResult;
        }

        /// <summary>
        /// 選択項目の変更有無チェック
        /// </summary>
        /// <returns>処理結果（true：変更無し、false：変更有り）</returns>
        private bool checkChange()
        {
            // Example: cmbSelect {2, 0, 1} with pulldowns now at {2, 1, 1} gives false at i = 1;
            // the loop stops at the first difference.
            bool ret = true;
            for (int i = 0; i < 3; i++)
            {
                // cmbSelect is filled only by DataSet, so this comparison assumes a successful
                // read has already run.
                if (this.cmbSelect[i] != this.pullDown[3 + i].Listindex)
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns 0 without asking while the pulldowns match cmbSelect; otherwise returns
        /// CheckMsg's answer, 0 to go on and 1 to stay.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = 0;
            if (!checkChange())
            {
                return this.CheckMsg(msgNo);
            }

            return ret;
        }

        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string checkMsg = "";
            // msgNo 0 is passed for exit and navigation, 1 for refresh; any other value leaves the
            // question text empty.
            switch (msgNo)
            {
                case 0: checkMsg = this.rm.GetString("10165"); break;
                case 1: checkMsg = this.rm.GetString("10331"); break;
            }

            //質問メッセージ
            if (CommonCommand.QuestionMessage(checkMsg, "", MessageBoxDefaultButton.Button2)
                 == DialogResult.Yes)
            {
                //はい
                //ログ書き込み
                this.log.write_log(this.title_, checkMsg + ", " + this.rm.GetString("10079")); //項目の値は初期化しました。
            }
            else
            {
                //いいえ
                ret = 1;
                //ログ書き込み
                this.log.write_log(this.title_, checkMsg + ", " + this.rm.GetString("10080")); //入力値を持続しました。
            }

            // 0 after Yes, 1 after No; both answers are logged as the question text followed by
            // the 10079 or 10080 string.
            return ret;
        }

        #region 2.30用新nonVol遷移
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// The home, setting, summary and view handlers all hand back preCheck(0), which is 1 when
        /// the user chose to stay with unsent pulldown changes.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return this.preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return this.preCheck(0);
        }
        #endregion

    }
}
