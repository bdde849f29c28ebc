/*
 * Lets the user view and change the device's FT setting through one pulldown, pullDown[14], which
 * offers "50" and "60". getSelectFtIndex turns the cached db.ft into a list position, both in
 * designDisplay and in DataSet after each read or write, and that position is also stored in
 * BaseIndex. inputChk compares the pulldown against BaseIndex and asks before leaving or
 * refreshing with an unsent change. sendData turns the selected text back into a byte through
 * ftValueList and writes it with collectdata3, after which DataSet reloads the selection from the
 * database.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using SFCabst = Selrinia.Comm.SFCabst;


namespace Selrinia.ATT.form
{
    public class ATTFilter : Selrinia.Comm.SFCabst.form.CorrectForm
    {
        /// <summary>
        ///リソースマネージャー
        ///</summary>
        private ResourceManager rm;

        /// <summary>
        /// FTの取りを設定
        /// </summary>
        private int[] ftValueList = new int[] { 1, 0, 255 };
                
        //コンストラクタです
        public ATTFilter()
            : base()
        {
            this.rm = (ResourceManager)app_.getAttribute(SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// デバイスごとに表示する項目名称、選択項目名称、ボタン名称を、リソースより取得し、初期化する。
        /// </summary>
        /// <returns>
        /// True  :取得したリソース初期化を行った場合
        /// False :取得したリソース初期化を行わなかった場合
        /// </returns>
        public override bool designDisplay()
        {
            ATTDatabase adb = (ATTDatabase)this.comStack_.db;

            //タイトルをセットする。
            this.title_ = rm.GetString("10290");


            //リソースマネージャーのインスタンスを取得する
            //リソースに定義されたメニュー名を表示する。

            //ボタンコントロール初期化
            this.commandButton[0] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            this.commandButton[1] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            this.commandButton[2] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            this.commandButton[3] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            //リストマネージャーから項目名称を所得し、ラベルを構成
            this.label[10] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10292"), "", 0, true, 0, null);    // Filter
            // The 10292 and 10291 strings reappear in each history line, in the form 10292:value
            // 10291.
            this.label[22] = new SFCabst.form.CorrectForm.ColControl(rm.GetString("10291"), "", 1, true, 0, null);    // GP

            //FTコンボボックスの初期化　はじめは規定値を登録。ただし、デバイスのFT値を使って更新する。
            string[] ft = new string[] { "50", "60" };
            int m = 0;
            // Example: db.ft 0 maps to "60", found at position 1, so the pulldown opens on 60 and
            // BaseIndex becomes 1; an unmapped db.ft gives -1 and nothing is selected.
            m = getSelectFtIndex(ft);
            this.pullDown[14] = new SFCabst.form.CorrectForm.ColControl("", "", 0, true, m, ft);

            //選択index初期値
            this.BaseIndex = m;
            return true;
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
        /// 既設定データ取得処理
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public override bool collectdata()
        {
            // Only logs the current selection; unlike collectdata2, no device read happens here.
            string ft = "";
            if (this.pullDown[14].Listindex != -1)
            {
                ft = this.pullDown[14].ListItem[this.pullDown[14].Listindex];
            }
            this.write_log(this.rm.GetString("10292") + ":"
                         + ft + " "
                         + this.rm.GetString("10291"));

            return true;
        }

        /// <summary>
        /// 戻る処理
        /// </summary>
        /// <returns>常に0を返却する。</returns>
        public override int btnMenu_Click(int index)
        {
            // Does nothing for any index.
            return 0;
        }

        /// <summary>
        /// 共通ボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        public override int btnCommand_Click(int index)
        {
            switch (index)
            {
                //おわり
                case 1:
                    if (this.inputChk(0) == 0)
                    {
                        this.prevMenu();
                        // Returns 1 only after leaving; a declined confirmation falls through to
                        // return 0 and the screen stays.
                        return 1;
                    }
                    return 0;
                //最新データ表示
                case 2:
                    if (this.inputChk(1) == 0)
                    {
                        this.collectdata2();
                    }
                    break;
                //設定送信
                case 3:
                    // -1 means db.ft matched neither 50 nor 60, so sending is refused with error
                    // 10308.
                    if (this.pullDown[14].Listindex != -1)
                    {
                        this.sendData();
                    }
                    else
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10308"), "");
                    }
                    break;
                // nonVol runs without the inputChk comparison.
                case 4:
                    this.nonVol();
                    break;
            }

            return 0;
        }

        /// <summary>
        /// 選択項目変更時処理(index付きのグラフ設定対応)
        /// </summary>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// 選択項目変更時処理
        /// </summary>
        /// <param name="index">選択されたコンボボックスのIndex</param>
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// ヘルプボタンクリック時の処理
        /// </summary>
        public override void dispManual()
        {
            //マニュアルファイル取得
            string manualPath = getFilePath(SFCabst.Constant.DEVICE_ATT);
            manualShow(manualPath, SFCabst.Constant.MANUAL_FILTER);
        }

        /// <summary>
        /// 最新データ取得処理
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public bool collectdata2()
        {
            bool blrResult = false;
            //プログレスバー表示
            this.comStack_.showProgress(2);
            //Deviceアクセス
            ulong status = 0;
            // The second read runs only if the first succeeds, because && short-circuits; status
            // holds the value from whichever call set it last.
            if (this.comStack_.readBasicDatabase(true, 1, out status)
                && this.comStack_.readAltDatabase1(true, 1, out status) )
            {
                blrResult = true;
            }
            //プログレスバーを閉じる
            this.comStack_.closeProgress();
            // Whether DataSet runs depends on status being 0, not on blrResult; status starts at
            // 0, so the out value of the last call made decides.
            if (status == 0)
            {
                this.DataSet();
            }
            return blrResult;
        }

        /// <summary>
        /// FT設定送信処理
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public bool collectdata3(byte ft)
        {
            ATTDatabase adb = (ATTDatabase)this.comStack_.db;
            bool blrResult = false;
            //プログレスバー表示
            this.comStack_.showProgress(1);
            //Deviceアクセス
            ulong status = 0;
            // Sends the chosen FT byte together with the serial number adb.sn from the cached
            // database.
            if (this.comStack_.write_stt_config(1, ft, adb.sn, out status))
            {
                blrResult = true;
            }
            //プログレスバーを閉じる
            this.comStack_.closeProgress();

            // As in collectdata2, the refresh depends on status being 0 rather than on the
            // returned flag.
            if (status == 0)
            {
                this.DataSet();
            }
            return blrResult;
        }

        /// <summary>
        /// データをコントロールにセット
        /// </summary>
        private void DataSet()
        {
            // FTの更新
            int selindex = getSelectFtIndex(this.pullDown[14].ListItem);
            // BaseIndex is reset to the loaded position so that inputChk treats the device value
            // as unchanged.
            this.pullDown[14].Listindex = selindex;
            this.BaseIndex = selindex;

            // ログを記載
            string ft = "";
            if (this.pullDown[14].Listindex != -1)
            {
                ft = this.pullDown[14].ListItem[this.pullDown[14].Listindex];
            }
            this.write_log(this.rm.GetString("10292") + ":"
                         + ft + " "
                         + this.rm.GetString("10291"));
        }

        /// <summary>
        /// FTが規定の値であるかをチェックする。
        /// </summary>
        /// <returns>TRUE（規定値）</returns>
        private bool chkFt()
        {
            bool returnFlg = false;
            ATTDatabase db = (ATTDatabase)this.comStack_.db;

            // Returns true when db.ft equals 1, 0 or 255; the loop keeps going after a match,
            // which does not change the result.
            for (int i = 0; i < this.ftValueList.Length; i++)
            {
                if (db.ft == this.ftValueList[i])
                {
                    returnFlg = true;
                }
            }

            return returnFlg;
        }

        /// <summary>
        /// 現在選択されているFTindexを取得する。
        /// </summary>
        /// <remarks>
        /// FTのクラス内での値から、FTコンボボックスのIndexを得る。
        /// </remarks>
        private int getSelectFtIndex(string[] pulldown)
        {
            int index = 0;
            ATTDatabase db = (ATTDatabase)this.comStack_.db;
            //FTの取得

            string ft = "";
            // Only 1 and 0 have list captions; any other db.ft leaves ft empty, and the result is
            // -1.
            switch (db.ft)
            {
                case 1:
                    ft = "50";
                    break;
                case 0:
                    ft = "60";
                    break;
            }

            if (ft.Equals(""))
            {
                index = -1;
            }
            else
            {
                // pullDownを検索して、検出できた場合にその番号を返す。
                for (int i = 0; i < pulldown.Length; i++)
                {
                    // If the mapped caption is missing from the given list, index stays 0 rather
                    // than -1.
                    if (pulldown[i] == ft)
                    {
                        index = i;
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// 「設定送信」時、設定の確認をとり、送信を行う
        /// </summary>
        private void sendData()
        {
            // 設定送信
            if (CommonCommand.QuestionMessage(this.rm.GetString("10205"), this.rm.GetString("10101"), MessageBoxDefaultButton.Button2)
             == DialogResult.Yes)
            {
                this.write_log(this.rm.GetString("10205") + ", " + this.rm.GetString("10079"));
                //値の送信
                ATTDatabase db = (ATTDatabase)this.comStack_.db;

                // db.ft is kept as the byte to send when the selected caption matches none of the
                // branches below.
                byte ft = db.ft;
                int selindex = this.pullDown[14].Listindex;
                // selindex is not -1 here, because btnCommand_Click calls sendData only when a
                // position is selected.
                string selitem = this.pullDown[14].ListItem[selindex];
                if (selitem.Equals("50"))
                {
                    // ftValueList reverses getSelectFtIndex's switch: position 0 (value 1) stands
                    // for "50" and position 1 (value 0) for "60".
                    ft = (byte)this.ftValueList[0];
                }
                else if (selitem.Equals("60"))
                {
                    ft = (byte)this.ftValueList[1];
                }
                else if (selitem.Equals("no filter"))
                {
                    ft = (byte)this.ftValueList[2];
                }

                // The result is not used further; collectdata3 already refreshes the pulldown when
                // status is 0.
                if (this.collectdata3(ft))
                {
                    //何もしない
                }
            }
            else
            {
                // A No answer only logs, and the selection stays unsent.
                this.write_log(this.rm.GetString("10205") + ", " + this.rm.GetString("10080"));
            }
        }

        /// <summary>
        /// 独立のメニューへ遷移の確認処理
        /// </summary>
        /// <param name="msgNo">メッセージ番号</param>
        private int inputChk(int msgNo)
        {
            int ret = 0;
            string checkMsg = "";

            // No question is asked while the selection equals BaseIndex; otherwise 0 means the
            // user confirmed and 1 means the edit is kept.
            if (this.pullDown[14].Listindex != this.BaseIndex)
            {
                switch (msgNo)
                {
                    // msgNo 0 comes from exit and navigation, 1 from refresh; other values give an
                    // empty question.
                    case 0: checkMsg = this.rm.GetString("10165"); break;
                    case 1: checkMsg = this.rm.GetString("10331"); break;
                }

                //前の画面に戻りますか？
                if (CommonCommand.QuestionMessage(checkMsg, "", MessageBoxDefaultButton.Button2)
                     == DialogResult.Yes)
                {
                    //はい
                    //ログ書き込み
                    this.write_log(checkMsg + ", " + this.rm.GetString("10079")); //項目の値は初期化しました。
                }
                else
                {
                    //いいえ
                    ret = 1;
                    //ログ書き込み
                    this.write_log(checkMsg + ", " + this.rm.GetString("10080")); //入力値を持続しました。
                }
            }

            return ret;
        }

        /// <summary>
        /// 履歴を書き込む。
        /// </summary>
        /// <param name="str">履歴文字</param>
        private void write_log(string str)
        {
            //エラーログインターフェースクラスのインスタンスを取得
            SFCabst.LogOut log = SFCabst.LogOut.GetInstance();
            //履歴書き込み
            log.write_log(this.Title, str);
        }

        #region 2.30用新nonVol遷移
        /// <summary>
        /// The navigation handlers return inputChk(0), so they report 1 when the user keeps an
        /// unsent FT change.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return this.inputChk(0);
        }

        public override int btnSetting_Click(int index)
        {
            return this.inputChk(0);
        }

        public override int btnSummary_Click(int index)
        {
            return this.inputChk(0);
        }

        public override int btnView_Click(int index)
        {
            return this.inputChk(0);
        }
        #endregion

    }
}
