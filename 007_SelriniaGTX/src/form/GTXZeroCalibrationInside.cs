/*
 * Reads the current zero-point error through comStack_ and appends it, with a timestamp, to a
 * calibration history text file. The host form calls designDisplay to fill the shared
 * ScreenControl, then collectdata, which reads the value into curZero_ and formats the label
 * values through dataSet. selectChange reruns dataSet after a unit change and raises ChgUnitFlg so
 * the host form rebuilds the panel. Command index 1 points the session at the history menu, and
 * index 2 asks for confirmation and then appends the shown timestamp and value through writeData.
 */
using System;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// GTXZeroCalibrationInside Form
    /// ゼロ点校正履歴生成（現在のゼロ点誤差を校正履歴ファイルへ反映する）
    /// </summary>
    public class GTXZeroCalibrationInside : GTXZeroCalibrationInsideForm
    {
        /// <summary>
        /// 校正履歴画面・グラフ画面と同じフォルダ
        /// </summary>
        private const string STR_HISTORY_DIR = "\\My Documents\\CPadCorrDstj";

        // ＜リソース＞
        private System.Resources.ResourceManager rm;

        // ＜共通モジュール＞
        private Selrinia.Comm.SFCabst.LogOut log;

        // ＜表示装飾情報保存＞
        private GTXHistoryForm.ScreenControl sc;

        /// <summary>
        /// Re-read from comStack_.db in designDisplay, dataSet and selectChange, so writeData uses
        /// whichever database object the last of those calls stored.
        /// </summary>
        private GTXDatabase db;

        // ＜ゼロ点誤差＞
        private float curZero_ = 0;

        /// <summary>
        /// GTXZeroCalibrationInside クラスのインスタンスを初期化
        /// </summary>
        public GTXZeroCalibrationInside()
            : base()
        {
            // リソース
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // ﾒｯｾｰｼﾞ出力ｵﾌﾞｼﾞｪｸﾄ取得
            log = Selrinia.Comm.SFCabst.LogOut.GetInstance();

            // 表示様式生成
            sc = this.GetInstance();
        }

        #region 分類Ｂ

        /// <summary>
        /// Display 領域 入力
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool designDisplay()
        {
            db = (GTXDatabase)this.comStack_.db;

            //ﾌﾟﾙﾀﾞｳﾝﾘｽﾄの生成
            System.Collections.ArrayList allunit = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            // One unit name per entry of the application unit list, in the same order, so a
            // pulldown index is also an index into that list and the value that selectChange
            // copies into db.Unit.
            string[] unitListItem = new string[allunit.Count];
            for (int i = 0; i < allunit.Count; i++)
            {
                unitListItem[i] = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaName;
            }

            // The same resource string serves as the window title and as the caption of the value
            // row, and dataSet repeats it in the log line.
            title_ = rm.GetString("10348");

            // 表題部
            // 対象
            this.sc.LabelList[0] = new GTXHistoryForm.ColControl(true, true, 0, rm.GetString("10034"), 0, null, false, "0");
            // Even label slots carry resource captions and odd slots start empty; dataSet later
            // fills slot 1 with the unit text, slot 3 with the timestamp and slot 5 with the zero
            // value. Slots 6 to 17 keep the defaults from GetInstance.
            this.sc.LabelList[1] = new GTXHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");
            // 本日
            this.sc.LabelList[2] = new GTXHistoryForm.ColControl(true, true, 0, rm.GetString("10350"), 0, null, false, "0");
            this.sc.LabelList[3] = new GTXHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");
            // ゼロ点校正値
            this.sc.LabelList[4] = new GTXHistoryForm.ColControl(true, true, 0, rm.GetString("10348"), 0, null, false, "0");
            this.sc.LabelList[5] = new GTXHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");

            // プルダウンリスト部
            // 単位
            this.sc.PullDownList[0] = new GTXHistoryForm.ColControl(true, true, 1, "", db.Unit, unitListItem, false, "0");

            // ボタン部
            // 戻る
            this.sc.CmdButtonList[0] = new GTXHistoryForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0");
            // 反映
            this.sc.CmdButtonList[1] = new GTXHistoryForm.ColControl(true, true, 1, rm.GetString("10040"), 0, null, false, "0");

            // The host form reads screenControl from this list by page; with a single entry, page
            // has to stay 0.
            System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();
            alScreenObject.Add(sc);

            // Base格納
            this.alScreenObject = alScreenObject;
            page = 0;
            this.screenControl = (GTXHistoryForm.ScreenControl)this.alScreenObject[page];

            return false;
        }

        /// <summary>
        /// データ収集（ゼロ点誤差の読込み）
        /// </summary>
        /// <returns>読込みに成功した場合 true</returns>
        public override bool collectdata()
        {
            ulong status;

            // The progress display surrounds only the read, and closeProgress runs whether or not
            // the read succeeded.
            comStack_.showProgress(1);
            // Success is judged by ret alone. On false, dataSet is skipped, the labels keep their
            // earlier text, and the host form's initialize treats the false return as an error.
            bool ret = comStack_.read_errat0_data(true, 1, out status, out curZero_);
            comStack_.closeProgress();

            if (ret)
            {
                this.dataSet();
            }
            return ret;
        }

        /// <summary>
        /// Formats the three value labels from curZero_ and the current unit and writes them to the
        /// log. The timestamp always has the 16-character form yyyy/MM/dd HH:mm, and writeData puts
        /// it first on each history line.
        /// </summary>
        private void dataSet()
        {
            db = (GTXDatabase)this.comStack_.db;
            this.sc.LabelList[1].Value = db.getURL(db.Unit);
            this.sc.LabelList[3].Value = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            // The value is rounded by ToHalfAdjust to two decimal places, and resource string
            // 10361 is appended as its suffix; the graph screen draws the same suffix beside its
            // zero line.
            this.sc.LabelList[5].Value = db.ToHalfAdjust(curZero_, 2) + rm.GetString("10361");

            // ListItem is indexed by the pulldown's Listindex, so Listindex must lie inside the
            // unit list whenever this runs.
            log.write_log(this.title_, rm.GetString("10034") + " " + this.sc.LabelList[1].Value + " " + this.sc.PullDownList[0].ListItem[this.sc.PullDownList[0].Listindex]
                + ", " + rm.GetString("10348") + " " + this.sc.LabelList[5].Value);
        }

        #endregion

        #region 分類s

        /// <summary>
        /// メニューボタンイベント処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>0固定</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// コマンドボタンイベント処理
        /// </summary>
        /// <param name="index">コマンドボタンインデックス</param>
        /// <returns>1:画面遷移、0:再表示、-1:何もしない</returns>
        public override int btnCommand_Click(int index)
        {
            // -1 comes back for any index other than 1 and 2, and for index 2 when the user
            // declines or nothing is written.
            int ret = -1;
            switch (index)
            {
                case 1:
                    // 戻る
                    SessionContext session = app_.getSession();
                    // Both session values are set because, after btnControl receives 1, the host
                    // form's initialize reads SESSION_NEXT_DISPLAY and builds the history menu
                    // panel instead of this one.
                    session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHistoryMenu);
                    session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu);
                    ret = 1;
                    break;
                case 2:
                    // 反映
                    if (writeData())
                    {
                        // 0 means redisplay in the host's btnControl; the shown values are not
                        // read again after writing.
                        ret = 0;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// selectChange イベントの ハンドラ
        /// </summary>
        /// <param name="index">リストボックスインデックス</param>
        /// <returns>常に 0 を返す</returns>
        public override int selectChange(int index)
        {
            // 単位
            if (index == 1)
            {
                // db.Unit takes the pulldown selection before dataSet runs, so getURL formats the
                // unit just chosen.
                db = (GTXDatabase)this.comStack_.db;
                db.Unit = sc.PullDownList[0].Listindex;
                this.dataSet();
                // On its next GotFocus in mode F, the host form sees this flag, rebuilds this
                // panel and clears the flag.
                this.ChgUnitFlg = true;
            }
            return 0;
        }

        /// <summary>
        /// PreProces イベントの ハンドラ
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool show()
        {
            return false;
        }

        #endregion

        #region サブメニューボタン

        /// <summary>
        /// メインメニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 集計メニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 設定メニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// システムメニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnView_Click(int index)
        {
            return 0;
        }
        #endregion

        #region 操作説明（機能固有）
        /// <summary>
        /// 操作説明（機能固有）
        /// </summary>
        public override void dispManual()
        {
            string filePath = this.getFilePath(Constant.DEVICE_GTX);
            this.manualShow(filePath, Constant.MANUAL_ZERO_INSIDE);
        }
        #endregion

        #region ﾌﾟﾗｲﾍﾞｰﾄﾒｿｯﾄﾞ

        /// <summary>
        /// ゼロ点校正値を校正履歴ファイルへ追記する
        /// </summary>
        /// <returns>追記した場合 true</returns>
        private bool writeData()
        {
            // Returns false when the user declines. Exceptions from creating the folder or opening
            // and writing the file are not caught here and reach the caller.
            bool retvalue = false;
            string msg = rm.GetString("10078");

            // The second button is the default choice, so nothing is written unless Yes is chosen
            // explicitly.
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.log.write_log(this.Title, msg + ", " + rm.GetString("10079"));

                // 校正日時(16桁) + 区切り + ゼロ点校正値
                string data = this.sc.LabelList[3].Value + " " + this.sc.LabelList[5].Value;

                // CreateDirectory does nothing when the folder already exists, so the first write
                // creates it and later writes reuse it.
                System.IO.Directory.CreateDirectory(STR_HISTORY_DIR);
                // There is one file per prom number and trimmed id. For example, prom number 12
                // with id "AB  " gives C_12_AB.txt in the history folder.
                string historyFileName = STR_HISTORY_DIR + "\\C_" + db.getPromNo() + "_" + db.id.TrimEnd() + ".txt";
                // The true argument opens the file for appending, so each confirmed write adds
                // exactly one line and earlier entries stay. A line is the timestamp, a space,
                // then the value with its suffix.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(historyFileName, true, Selrinia.Comm.SFCabst.StringUtil.encode());
                sw.WriteLine(data);
                sw.Close();
                retvalue = true;
            }
            else
            {
                this.log.write_log(this.Title, msg + ", " + rm.GetString("10080"));
            }
            return retvalue;
        }

        #endregion
    }
}
