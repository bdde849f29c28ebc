/*
 * Runs the zero-point calibration history screen. It picks a unit for a pull-down list, shows
 * device information for that unit, loads the valid rows of the device's history file into
 * zeroCalibHistory, and lets the user delete one row. designDisplay takes the unit from the
 * session or from the database default and stores its list position in db.Unit. collectdata then
 * calls dataSet, which assigns the db field, before readFileDataSet, whose getHistoryFileName and
 * checkHistoryData read that field. A unit change is written back to the session, and a deletion
 * rewrites the whole file from the list in memory.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// DSTJZeroCalibrationHistory Form
    /// </summary>
    public class DSTJZeroCalibrationHistory : DSTJZeroCalibrationHistoryForm
    {
        /// <summary>
        /// Must equal the folder in DSTJZeroCalibrationGraph, which reads the same files.
        /// </summary>
        private const string STR_HISTORY_DIR = "\\My Documents\\CPadCorrDstj";

        // ＜リソース＞
        private System.Resources.ResourceManager rm;

        // ＜共通モジュール＞
        private Selrinia.Comm.SFCabst.LogOut log;

        // ＜SessionContext＞
        private Selrinia.Comm.SFCabst.SessionContext session;

        // ＜表示装飾情報保存＞
        private DSTJHistoryForm.ScreenControl sc;
        /// <summary>
        /// Assigned by dataSet, selectChange, getSelectIndex and getSelectUnit. show,
        /// getHistoryFileName and checkHistoryData read it, so one of those must have run first.
        /// </summary>
        private DSTJDatabase db;

        /// <summary>
        /// DSTJZeroCalibrationHistory クラスのインスタンスを初期化
        /// </summary>
        public DSTJZeroCalibrationHistory()
            : base()
        {
            // リソース
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // ﾒｯｾｰｼﾞ出力ｵﾌﾞｼﾞｪｸﾄ取得
            log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            // セッション取得
            session = app_.getSession();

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
            // Inside this method, the locals rm, db and session hide the fields of the same names.
            System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            //ﾌﾟﾙﾀﾞｳﾝﾘｽﾄの生成
            DSTJDatabase db = (DSTJDatabase)this.comStack_.db;
            string getdefunit = "";
            string getdef = "";
            Selrinia.Comm.SFCabst.Unit setunit = new Selrinia.Comm.SFCabst.Unit();
            System.Collections.ArrayList allunit = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            System.String[] unitListItem = new System.String[allunit.Count];
            for (int i = 0; i < allunit.Count; i++)
            {
                // Type AP lists each unit by selriniaSubname and any other type by selriniaName.
                // getSelectIndex and getSelectUnit match names by the same rule, so all three must
                // change together.
                if ("AP".Equals(db.getTypeName()))
                {
                    // APの場合は副名表示にする
                    unitListItem[i] = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaSubname;
                }
                else
                {
                    unitListItem[i] = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaName;
                }
            }

            // 単位（セッション）
            SessionContext session = app_.getSession();
            Selrinia.Comm.SFCabst.Unit unitHis = (Selrinia.Comm.SFCabst.Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);
            // A missing unit, or one whose selriniaName is null or empty, falls back to the
            // database default.
            if (unitHis == null || unitHis.selriniaName == null || "".Equals(unitHis.selriniaName))
            {
                // 単位が決まっていない場合はデフォルト表示
                getdefunit = db.getDefaultUnit();
                // getSelectUnit returns an empty Unit when no list entry carries the default name.
                setunit = getSelectUnit(getdefunit);
            }
            else
            {
                // 単位が決まっている場合は履歴を表示する
                setunit = unitHis;
            }

            // The search name follows the same AP rule as the list, so it can match an entry.
            // db.Unit becomes that entry's position, or 0 when nothing matches.
            if ("AP".Equals(db.getTypeName()))
            {
                // APの場合は副名表示にする
                getdef = setunit.selriniaSubname;
            }
            else
            {
                getdef = setunit.selriniaName;
            }

            // 単位の選択index
            db.Unit = getSelectIndex(getdef);

            title_ = rm.GetString("10347");
            // ＜画面表示様式の決定＞
            System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

            // 表題部
            // 対象
            this.sc.LabelList[0] = new DSTJHistoryForm.ColControl(true, true, 0, rm.GetString("10034"), 0, null, false, "0");
            // 値データ
            this.sc.LabelList[1] = new DSTJHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");

            // プルダウンリスト部
            // 単位
            this.sc.PullDownList[0] = new DSTJHistoryForm.ColControl(true, true, 1, "", db.Unit, unitListItem, false, "0");
          
            // ボタン部
            // 戻る
            this.sc.CmdButtonList[0] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0");
            // 本日
            this.sc.CmdButtonList[1] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10350"), 0, null, false, "0");
            //削除
            this.sc.CmdButtonList[2] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10351"), 0, null, false, "0");

            // sc was built once in the constructor; each designDisplay overwrites its slots and
            // makes it the only page.
            alScreenObject.Add(sc);


            // Base格納
            this.alScreenObject = alScreenObject;
            // Page 0 is the only valid page, because alScreenObject holds one entry.
            page = 0;
            this.screenControl = (DSTJHistoryForm.ScreenControl)this.alScreenObject[page];

            return false;
        }

        /// <summary>
        /// ファイルデータ読込
        /// </summary>
        /// <param name="msgFlg">データ0件時にメッセージを表示する場合 true</param>
        /// <returns>ファイルデータ</returns>
        private System.Collections.ArrayList readFileDataSet(bool msgFlg)
        {
            // Returned even when empty. Callers store the result as zeroCalibHistory.
            System.Collections.ArrayList fileDataSet = new System.Collections.ArrayList();
            string msg = "";
            string read_data = "";

            // ゼロ校正日時リストに履歴を取り出す
            string historyFileName = this.getHistoryFileName();

            //ﾌｧｲﾙの読込 
            if (System.IO.File.Exists(historyFileName) == true)
            {
                System.IO.FileStream fs = System.IO.File.OpenRead(historyFileName);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs, Selrinia.Comm.SFCabst.StringUtil.encode());
                // Each line is trimmed before the check and stored trimmed, so deleteData writes
                // back the trimmed forms.
                while ((read_data = sr.ReadLine()) != null)
                {
                    if (this.checkHistoryData(read_data.Trim()) == true)
                    {
                        // Lines that fail checkHistoryData are not kept. Because deleteData
                        // rewrites the file from this list, such lines leave the file at the next
                        // deletion.
                        fileDataSet.Add(read_data.Trim());
                    }
                }
                sr.Close();
            }

            // ファイルデータが0件の場合
            if (fileDataSet.Count <= 0)
            {
                // With msgFlg false an empty result is silent. collectdata sets it only when
                // arriving from the menu, and the delete path always passes false.
                if (msgFlg)
                {
                    msg = rm.GetString("10352");
                    Selrinia.Comm.SFCabst.CommonCommand.ErrorMessage(msg, "");
                    // ﾒｯｾｰｼﾞﾛｸﾞ出力
                    this.log.write_log(this.Title, msg + ", " + rm.GetString("10232"));
                }
            }
            return fileDataSet;
        }

        private void dataSet()
        {
            db = (DSTJDatabase)this.comStack_.db;
            // Puts db.getURL for the current db.Unit into the second label.
            this.sc.LabelList[1].Value = db.getURL(db.Unit);

            // Logs the label text, the device value and the selected pull-down item. Listindex
            // must lie inside ListItem for this lookup.
            log.write_log(this.title_, rm.GetString("10034") + " " + this.sc.LabelList[1].Value + " " + this.sc.PullDownList[0].ListItem[this.sc.PullDownList[0].Listindex]);
        }

        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns>固定 true</returns>
        public override bool collectdata()
        {
            // メニュー画面からの遷移の場合、true。
            bool msgFlg = false;
            SessionContext session = app_.getSession();
            // DSTJZeroCalibrationGraph writes ROOT_GRAPH here, which leaves msgFlg false.
            string beforeRootGmn = (string)session.getAttribute(Constant.SESSION_ROOT_GMN);
            if (Constant.ROOT_MENU.Equals(beforeRootGmn))
            {
                msgFlg = true;
            }

            // 画面項目設定
            this.dataSet();

           
            // ファイルデータを読込
            this.zeroCalibHistory = this.readFileDataSet(msgFlg);


            // データがない場合はメニュー画面へ戻る
            if (msgFlg)
            {
                // Only when arriving from the menu with nothing loaded is the next screen set back
                // to the history menu. True is returned either way.
                if ((this.zeroCalibHistory == null) || (this.zeroCalibHistory.Count <= 0))
                {
                    this.displayHistoryMenu();
                    return true;
                }
            }

            return true;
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
            // Stays -1 for an unknown index and for a deletion that did not happen.
            int ret = -1;
            bool retflg;
            int itemindex = index;
            switch (itemindex)
            {
                // Index 1 goes back to the history menu and index 2 goes to the graph. Both return
                // 1 for a screen change; index 3 deletes.
                case 1:
                    // 戻る
                    this.displayHistoryMenu();
                    ret = 1;
                    break;
                case 2:
                    //本日
                    this.displayHistoryGraph();
                    ret = 1;
                    break;
                case 3:
                    // 削除
                    if (deleteData() == true)
                    {
                        // After a deletion the list is reloaded from the rewritten file without
                        // the empty-data message, and 0 is returned.
                        this.zeroCalibHistory_ = this.readFileDataSet(false);
                        ret = 0;
                    }
                    break;
            }
            return ret;//return 1 で画面遷移、return 0 で再表示、return -1 で何もしない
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
                // ﾌﾟﾙﾀﾞｳﾝのｾﾚｸﾄindex設定
                db = (DSTJDatabase)this.comStack_.db;

                SessionContext session = app_.getSession();
                // The unit name is the text of the selected item, so it follows the same AP rule
                // that filled the list.
                string getdef = sc.PullDownList[0].ListItem[sc.PullDownList[0].Listindex];
                Selrinia.Comm.SFCabst.Unit setunit = getSelectUnit(getdef);
                // Storing the unit in the session lets the next designDisplay start with it
                // instead of the default.
                session.setAttribute(Constant.SESSION_CURRENT_UNIT, setunit);

                db.Unit = getSelectIndex(getdef);
                // Refreshes the device label and logs the new choice.
                this.dataSet();
            }
            return 0;
        }

        /// <summary>
        /// PreProces イベントの ハンドラ
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool show()
        {
            // ﾌﾟﾙﾀﾞｳﾝﾘｽﾄ
            sc.PullDownList[0].Listindex = db.Unit;
            // 装置情報
            sc.LabelList[1].Value = db.getURL(db.Unit);
          
            
            // 単位変更時の表示更新のため
            this.ChgUnitFlg = true;
            // Before this return, the pull-down index and the device label were reset from
            // db.Unit, which needs the db field already assigned.
            return false;
        }

        #endregion

        #region サブメニューボタン

        /// <summary>
        /// メインメニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">コマンドボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnHome_Click(int index)
        {
            // サブメニューでのみ実装

            return 0;
        }

        /// <summary>
        /// 集計メニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnSummary_Click(int index)
        {
            // サブメニューでのみ実装

            return 0;
        }

        /// <summary>
        /// 設定メニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnSetting_Click(int index)
        {
            // サブメニューでのみ実装

            return 0;
        }

        /// <summary>
        /// システムメニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public override int btnView_Click(int index)
        {
            // サブメニューでのみ実装

            return 0;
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

        #region ﾌﾟﾗｲﾍﾞｰﾄﾒｿｯﾄﾞ

        /// <summary>
        /// 選択済み単位indexを取得する
        /// </summary>
        /// <param name="slctName">選択単位名</param>
        /// <returns>単位index</returns>
        private int getSelectIndex(string slctName)
        {
            // An unmatched name, or an empty unit list, gives index 0, the first unit.
            int selectindex = 0;

            string itemname = "";
            System.Collections.ArrayList allunit = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            db = (DSTJDatabase)this.comStack_.db;
            for (int i = 0; i < allunit.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    // APの場合は副名表示にする
                    itemname = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaSubname;
                }
                else
                {
                    itemname = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaName;
                }
                // If two units share a name, the first match wins.
                if (itemname == slctName)
                {
                    selectindex = i;
                    break;
                }
            }
            return selectindex;
        }

        /// <summary>
        /// 選択済み単位情報を取得する
        /// </summary>
        /// <param name="slctName">選択単位名</param>
        /// <returns>単位情報</returns>
        private Selrinia.Comm.SFCabst.Unit getSelectUnit(string slctName)
        {
            // Returned as it is when nothing matches, so callers get an empty Unit rather than
            // null.
            Selrinia.Comm.SFCabst.Unit unitInfo = new Selrinia.Comm.SFCabst.Unit();
            string itemname = "";
            System.Collections.ArrayList allunit = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            db = (DSTJDatabase)this.comStack_.db;
            for (int i = 0; i < allunit.Count; i++)
            {
                if ("AP".Equals(db.getTypeName()))
                {
                    // APの場合は副名表示にする
                    itemname = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaSubname;
                }
                else
                {
                    itemname = ((Selrinia.Comm.SFCabst.Unit)allunit[i]).selriniaName;
                }
                if (itemname == slctName)
                {
                    // Returns the list's own Unit object for the first match.
                    unitInfo = (Selrinia.Comm.SFCabst.Unit)allunit[i];
                    break;
                }
            }
            return unitInfo;
        }

        /// <summary>
        /// ゼロ校正データ選択機能
        /// </summary>
        private void displayHistoryMenu()
        {
            SessionContext session = app_.getSession();
            // Only sets session attributes. The caller's return value decides whether the screen
            // actually changes.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHistoryMenu);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu);
        }
        private void displayHistoryGraph()
        {
            SessionContext session = app_.getSession();
            // Same hand-over as displayHistoryMenu, pointing at the graph screen.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayZeroCalibGraph);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroCalibGraph);
        }

        /// <summary>
        /// 選択された削除を行う
        /// </summary>
        /// <returns>削除した場合 true</returns>
        private bool deleteData()
        {
            bool retvalue = false;
            string msg = "";
            string data = "";

            int index = -1;
            //ｲﾝﾃﾞｯｸｽ保持
            index = DelIndex;

            // A DelIndex of -1 means no row is selected: an error box is shown and false is
            // returned without touching the file.
            if (index == -1)
            {
                // ﾒｯｾｰｼﾞ生成
                msg = rm.GetString("10353");
                // 「OK」のみの表示
                Selrinia.Comm.SFCabst.CommonCommand.ErrorMessage(msg, "");
                // ﾒｯｾｰｼﾞﾛｸﾞ出力
                this.log.write_log(this.Title, msg + ", " + rm.GetString("10232"));
            }
            else
            {
                // 選択されているデータを表示
                data = zeroCalibHistory[index].ToString().Substring(2);
                // The confirmation text uses the selected row from character 2 onward. With
                // Japanese, the quoted row comes before the resource text; other languages put it
                // after and end with a question mark.
                if (Constant.PRM_LANG_JP.Equals(Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage()))
                {
                    msg = "'" + data + "'" + rm.GetString("10354");
                }
                else
                {
                    msg = rm.GetString("10354") + " '" + data + "'?";
                }
                // ﾒｯｾｰｼﾞﾎﾞｯｸｽ表示
                if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {


                    // OKﾎﾞﾀﾝ押下時は、ﾌｧｲﾙの行を削除

                    // ﾒｯｾｰｼﾞﾛｸﾞ出力
                    this.log.write_log(this.Title, msg + ", " + rm.GetString("10079"));


                    // The question box defaults to its second button, and only Yes reaches here. A
                    // null list leaves the file untouched and returns false.
                    if (this.zeroCalibHistory != null)
                    {
                        // ﾘｽﾄの削除
                        zeroCalibHistory.RemoveAt(index);
                        // ﾌｧｲﾙに書き込む

                        string historyFileName = this.getHistoryFileName();



                        System.IO.StreamWriter sw;
                        // Opened with append false, so the file is overwritten with the remaining
                        // rows in list order, in the same encoding the readers use.
                        sw = new System.IO.StreamWriter(historyFileName, false, Selrinia.Comm.SFCabst.StringUtil.encode());
                        for (int i = 0; i < zeroCalibHistory.Count; i++)
                        {

                            data = zeroCalibHistory[i].ToString();
                            sw.WriteLine(data);

                        }
                        sw.Close();
                        // True makes btnCommand_Click reload the list from the file.
                        retvalue = true;
                    }


                }
                else
                {
                    // ﾒｯｾｰｼﾞﾛｸﾞ出力
                    this.log.write_log(this.Title, msg + ", " + rm.GetString("10080"));
                }

            }
            return retvalue;
        }

        /// <summary>
        /// ヒストリファイル名を取得する。
        /// </summary>
        /// <returns>ヒストリファイル名</returns>
        private string getHistoryFileName()
        {
            string filename;
            string history;
  
                // Same rule as DSTJZeroCalibrationGraph.collectdata: \C_, then db.getPromNo(), an
                // underscore, db.id without trailing spaces, and .txt. It reads the db field.
                filename = "\\C_" + db.getPromNo() + "_" + db.id.TrimEnd() + ".txt";
               history = STR_HISTORY_DIR + filename;
            
            return history;
        }

        /// <summary>
        /// ゼロ調整データかどうかのチェック
        /// </summary>
        /// <param name="data">ゼロ調整データ</param>
        /// <returns>正しいデータの場合 true</returns>
        private bool checkHistoryData(string data)
        {
            bool ret = false;
            string day = "";        // 校正日時
            string calibVal = "";   // 校正値

            try
            {
                // Same checks as DSTJZeroCalibrationGraph.checkHistoryData: at least 18
                // characters, a timestamp in characters 0-15 that DateTime.Parse accepts, and a
                // value from character 17 that parses once the resource text is removed.
                if (data.Length >= 18)
                {
                    // 区切り文字ﾁｪｯｸ
                    day = data.Substring(0, 16);                        // 校正日時
                    System.DateTime tmpdt = DateTime.Parse(day);
                    calibVal = data.Substring(17);                      // ゼロ点校正値
                    double dZeroCalib = Double.Parse(calibVal.Replace(rm.GetString("10361"), "").Trim());

                    // ゼロ点校正値が小数点第2位までか
                    string valueStr = db.ToHalfAdjust(dZeroCalib, 2);
                    // The value must equal its db.ToHalfAdjust(value, 2) result parsed back. db
                    // here is the field, so it must already be assigned.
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

            // Any exception, such as one from a null line or a failed parse, gives false.
            return ret;
        }

        #endregion
    }
}
