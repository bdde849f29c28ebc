/*
 * Shows the zero-point calibration graph screen. designDisplay labels two command buttons,
 * collectdata loads up to 100 valid rows from the device's history text file into HistList, and
 * btnCommand_Click either hands over to the history screen or flips the graph scale. The history
 * file is named from db.getPromNo() and the trimmed db.id under STR_HISTORY_DIR, which is the same
 * path DSTJZeroCalibrationHistory builds, so both screens read one file. Each row must pass
 * checkHistoryData before collectdata slices it at fixed positions, so the two methods must agree
 * on the row layout. Screen changes are made by writing session attributes and returning 1 from
 * btnCommand_Click.
 */
using System;

using Selrinia.Comm.SFCabst;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// DSTJZeroCalibrationGraph Form
    /// </summary>
    public class DSTJZeroCalibrationGraph : DSTJZeroCalibrationGraphForm
    {
        /// <summary>
        /// Folder of the history files. DSTJZeroCalibrationHistory holds the same value, and the
        /// two must match for both screens to share the files.
        /// </summary>
        private const string STR_HISTORY_DIR = "\\My Documents\\CPadCorrDstj";
        /// <summary>
        /// Upper bound on the rows placed in HistList. collectdata stops at the first 100 valid
        /// rows in file order, and later rows are not shown.
        /// </summary>
        private const long LNG_HISTORY_MAXCOUNT = 100;

        // ＜リソース＞
        private System.Resources.ResourceManager rm;

        // ＜共通モジュール＞
        private Selrinia.Comm.SFCabst.LogOut log;

        // ＜SessionContext＞
        private Selrinia.Comm.SFCabst.SessionContext session;

        // ＜表示装飾情報保存＞
        private DSTJHistoryForm.ScreenControl sc;

        /// <summary>
        /// DSTJZeroCalibrationGraph クラスのインスタンスを初期化
        /// </summary>
        public DSTJZeroCalibrationGraph()
            : base()
        {
            // リソース
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // ﾒｯｾｰｼﾞ出力ｵﾌﾞｼﾞｪｸﾄ取得
            log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            // セッション取得
            session = app_.getSession();

            // 表示様式生成
            sc = GetInstance();
            // The graph starts at scale kind 0, and changeScale toggles it between 0 and 1.
            scaleKind = 0;
        }

        #region 分類Ｂ

        /// <summary>
        /// Display 領域 入力
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool designDisplay()
        {
            // タイトル
            title_ = rm.GetString("10347");

            // ＜画面表示様式の決定＞
            System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

            // 指定データ、ゼロ点校正データ表示、グラフ表示
            sc.CmdButtonList[0] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10372"), 0, null, false, "0");
            // Fills the second of the two button slots that designDisplay labels. btnCommand_Click
            // acts on indices 1 and 2 only.
            sc.CmdButtonList[1] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10373"), 0, null, false, "0");

            // The single ScreenControl becomes page 0. The lines below select it as the active
            // screenControl, so page must stay inside alScreenObject.
            alScreenObject.Add(sc);

            // Base格納
            this.alScreenObject = alScreenObject;
            page = 0;
            // Casting the chosen page back hands the base the ScreenControl whose CmdButtonList
            // was just filled.
            this.screenControl = (DSTJHistoryForm.ScreenControl)this.alScreenObject[page];

            // 固定
            return false;
        }

        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns>成功時 true : 失敗時 false</returns>
        public override bool collectdata()
        {
            // 文字列配列
            System.Collections.ArrayList holdReturn = new System.Collections.ArrayList();
            bool setReturn = true;
            string oneLine = "";
            int size = 0;
            DSTJDatabase db = (DSTJDatabase)this.comStack_.db;
            
            // Builds a name of the form \C_<prom>_<id>.txt, with trailing spaces removed from the
            // id. DSTJZeroCalibrationHistory.getHistoryFileName uses the same rule, and both must
            // change together.
            string filename = "\\C_" + db.getPromNo() + "_" + db.id.TrimEnd() + ".txt";
            string historyFileName = STR_HISTORY_DIR + filename;
      
            //ｺﾝﾄﾛｰﾙに表示
            HistList.Clear();

            // A missing file is not an error: holdReturn stays empty, HistList stays cleared and
            // the method still returns true.
            if (System.IO.File.Exists(historyFileName) == true)
            {
                System.IO.FileStream fs = System.IO.File.OpenRead(historyFileName);
                // Reads with the encoding from StringUtil.encode(), the same one
                // DSTJZeroCalibrationHistory.deleteData writes with, so a rewritten file reads
                // back the same way.
                System.IO.StreamReader sr = new System.IO.StreamReader(fs, Selrinia.Comm.SFCabst.StringUtil.encode());

                while ((oneLine = sr.ReadLine()) != null)
                {
                    holdReturn.Add(oneLine);
                }
                sr.Close();
                fs.Close();
            }
            // All lines are read first and filtered afterwards, so an invalid line is skipped
            // without ending the loop.
            size = holdReturn.Count;

            // ゼロ校正履歴取得開始
            for (int i = 0; i < size; i++)
            {
                // ゼロ点校正データが正しいかチェック
                if (checkHistoryData((string)holdReturn[i]) == true)
                {
                    // A checked row has at least 18 characters. Characters 0 to 15 hold the
                    // timestamp, character 16 is skipped as a separator, and the value starts at
                    // 17.
                    string time = holdReturn[i].ToString().Substring(0, 16);
                    string calibVal = holdReturn[i].ToString().Substring(17);
                    // Takes the year from characters 0-3, the month from 5-6, the day from 8-9,
                    // the hour from 11-12 and the minute from 14-15, with seconds set to 0.
                    // Characters 4, 7, 10 and 13 are not read.
                    DateTime dt = new DateTime(Int32.Parse(time.Substring(0, 4)), Int32.Parse(time.Substring(5, 2)), Int32.Parse(time.Substring(8, 2)), Int32.Parse(time.Substring(11, 2)), Int32.Parse(time.Substring(14, 2)), 0);
                    // Removes the resource text under key 10361 before parsing, the same step
                    // checkHistoryData takes, so a row that passed the check parses here too.
                    double val  = Double.Parse(calibVal.Replace(rm.GetString("10361"), "").Trim());

                    Selrinia.Comm.SFCabst.HistoryZeroCalib history = new Selrinia.Comm.SFCabst.HistoryZeroCalib(dt, val);
                    HistList.Add(history);
                    // Checked after each add, so HistList ends with at most LNG_HISTORY_MAXCOUNT
                    // entries.
                    if (HistList.Count >= LNG_HISTORY_MAXCOUNT)
                    {
                        break;
                    }
                }
            }

            // setReturn is never changed, so the method returns true even when nothing was loaded.
            return setReturn;
        }

        #endregion

        #region 分類Ｓ

        /// <summary>
        /// メニューボタンイベント処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>0固定</returns>
        public override int btnMenu_Click(int index)
        {
            int ret = index;
            // Both listed cases only break, so every index returns 0.
            switch (index)
            {
                // メモリ
                case 1:
                    break;
                // ログ
                case 2:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// コマンドボタンイベント処理
        /// </summary>
        /// <param name="index">コマンドボタンインデックス</param>
        /// <returns>画面遷移時 1、それ以外 0</returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            int itemindex = index;
            switch (itemindex)
            {
                // Returns the 1 from displayZeroHistory, which asks the caller for a screen
                // change.
                case 1:
                    // ゼロ点校正履歴表示
                    ret = this.displayZeroHistory();
                    break;
                // Returns the 0 from changeScale, so no screen change is requested.
                case 2:
                    // グラフのスケール変更（最大値・目安値・最小値、最大値・最小値）
                    ret = this.changeScale();
                    break;
            }
            // Any index other than 1 or 2 returns 0.
            return ret;
        }
        /// <summary>
        /// selectChange イベントの ハンドラ
        /// </summary>
        /// <param name="index">リストボックスインデックス</param>
        /// <returns>0固定</returns>
        public override int selectChange(int index)
        {
            return 0;
        }
        #endregion

        #region ﾒﾆｭｰﾎﾞﾀﾝ

        /// <summary>
        /// メインメニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">コマンドボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnHome_Click(int index)
        {
            // 共通メニューでのみ実装

            return 0;
        }

        /// <summary>
        /// 集計メニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnSummary_Click(int index)
        {
            // 共通メニューでのみ実装

            return 0;
        }

        /// <summary>
        /// 設定メニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnSetting_Click(int index)
        {
            // 共通メニューでのみ実装

            return 0;
        }

        /// <summary>
        /// システムメニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnView_Click(int index)
        {
            // 共通メニューでのみ実装

            return 0;
        }
        #endregion

        #region ﾒﾙｸﾏｰｸ

        /// <summary>
        /// 前処理メルクマーク管理呼出処理
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool show()
        {
            return false;
        }

        #endregion

        #region 操作説明（機能固有）
        /// <summary>
        /// 操作説明（機能固有）
        /// </summary>
        public override void dispManual()
        {
            // 装置での操作説明のファイルパス
            string filePath = this.getFilePath(Constant.DEVICE_DSTJ);

            //  ガイダンス名の生成
            string guidanceManual = Constant.MANUAL_ZERO_HISTORY;
            // 　操作説明引け
            this.manualShow(filePath, guidanceManual);
            return;
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 前回ゼロ調整データかどうか判断
        /// </summary>
        /// <param name="data">ヒストリデータ</param>
        /// <returns>正しいデータの場合 true</returns>
        private bool checkHistoryData(string data)
        {
            bool ret = false;
            string day = "";        // 校正日時
            string calibVal = "";   // 校正値
            DSTJDatabase db = (DSTJDatabase)this.comStack_.db;

            try
            {
                // Shorter rows give false at once. The 18 covers the 16-character timestamp, one
                // separator and at least one value character.
                if (data.Length >= 18)
                {
                    // 区切り文字ﾁｪｯｸ
                    day = data.Substring(0, 16);                        // 校正日時
                    // The parsed value is unused; DateTime.Parse is called so that a bad timestamp
                    // throws, and the catch turns that into false.
                    System.DateTime tmpdt = DateTime.Parse(day);
                    calibVal = data.Substring(17);                      // ゼロ点校正値
                    double dZeroCalib = Double.Parse(calibVal.Replace(rm.GetString("10361"), "").Trim());

                    // ゼロ点校正値が小数点第2位までか
                    string valueStr = db.ToHalfAdjust(dZeroCalib, 2);
                    // The row is accepted only when the value equals its own
                    // db.ToHalfAdjust(value, 2) result parsed back, so the stored number must come
                    // through that call unchanged.
                    if (Double.Parse(valueStr) == dZeroCalib)
                    {
                        ret = true;
                    }
                }
            }
            catch
            {
                // 何もしない
            }

            // Any exception leaves ret false, including one from a null row or a failed parse.
            return ret;
        }

        /// <summary>
        /// 履歴指定画面を起動する。
        /// </summary>
        /// <returns>int</returns>
        private int displayZeroHistory()
        {
            // Refreshes the session field before the hand-over attributes are written.
            session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayZeroCalibHistory);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroCalibHistory);
            // Marks the graph as the origin. DSTJZeroCalibrationHistory.collectdata shows its
            // no-data message and points back to the menu only when the origin is ROOT_MENU, so
            // arriving from here skips both.
            session.setAttribute(Constant.SESSION_ROOT_GMN, Constant.ROOT_GRAPH);

            return 1;
        }

        /// <summary>
        /// グラフのスケール（最大値・目安値・最小値、最大値・最小値）を変更する。
        /// </summary>
        /// <returns>0固定</returns>
        private int changeScale()
        {
            // スケールの初期値は、最大値・目安値・最小値を表示
            if (scaleKind == 0)
            {
                // 最大値・最小値を表示
                scaleKind = 1;
            }
            else
            {
                // 最大値・目安値・最小値を表示
                scaleKind = 0;
            }
            // Any scaleKind other than 0 is reset to 0, so the value is always 0 or 1 after a
            // call.
            return 0;
        }
        #endregion
    }
}
