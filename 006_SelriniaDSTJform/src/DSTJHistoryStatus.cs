/*
 * Implements the status history screen. It reads the status record from the device through
 * comStack_, has the device database turn it into a list of entries, and logs them. It can also
 * save the entries to a text file or clear the record on the device. designDisplay builds one page
 * with four visible command buttons. collectdata rereads the history on each refresh; if the read
 * fails, it points the session back at the history menu. btnCommand_Click handles indexes 1 to 4:
 * return to the menu, reread, an optional save followed by a confirmed clear, and save alone.
 * historyStatus is the state shared between readStatus, which fills it, and saveData, which writes
 * it out.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// ステータス履歴画面クラスファイル
    /// </summary>
    public class DSTJHistoryStatus :DSTJHistoryStatusForm
    {
        /// <summary>
        /// A fixed absolute folder. It is both created by saveData and used as the start of the
        /// default file name offered in the save dialog.
        /// </summary>
        const string STR_STATUS_HISTORY_DIR = @"\My Documents\CPadDiagDstj";

        #region --- フィールド値 ---

            /// <summary></summary>
            ResourceManager rm;
            /// <summary></summary>
            LogOut log;
            /// <summary></summary>
            DSTJDatabase db;

        #endregion

        /// <summary>
        /// インスタンス生成
        /// </summary>
        public DSTJHistoryStatus()
        {
            // log is kept for the confirmation logging in btnCommand_Click, while write_log
            // fetches LogOut again on each call. rm must be non-null before designDisplay runs.
            this.rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
        }

        #region --- Helper ---

            /// <summary>
            /// 画面オブジェクトのデザイン
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            public override bool designDisplay()
            {
                // ウインドウID
                title_ = this.rm.GetString("10349");

                // デバイスのデータベース取得
                this.db = (DSTJDatabase)comStack_.db;

                // 画面クラスの生成
                ScreenControl[] scList = new ScreenControl[]{(DSTJHistoryStatus.ScreenControl)null};

                // 画面オブジェクト設定
                scList[0]= base.GetInstance();
                // All four command buttons are made visible and centred with align 1 and input
                // mode "0", replacing the mode "1" defaults from GetInstance.
                scList[0].CmdButtonList[0] = new ColControl (true , true , 1, this.rm.GetString("10038"), 0, null,false,"0","","","","",0);  //Homeボタン
                scList[0].CmdButtonList[1] = new ColControl (true , true , 1, this.rm.GetString("10039"), 0, null,false,"0","","","","",0);  //Summaryボタン
                scList[0].CmdButtonList[2] = new ColControl (true , true , 1, this.rm.GetString("10382"), 0, null,false,"0","","","","",0);  //Settingボタン
                scList[0].CmdButtonList[3] = new ColControl (true , true , 1, this.rm.GetString("10363"), 0, null,false,"0","","","","",0);  //Viewボタン

                // As in the menu screen, a single page is stored. page_ is set before the cast on
                // the following line reads the current entry.
                this.alScreenObject_ = new System.Collections.ArrayList(scList);
                this.page_ = 0;
                this.screenControl_ = (ScreenControl)alScreenObject[page];

                return true;
            }

            /// <summary>
            /// 各画面の表示を更新するために値を投げるメソッド
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            public override bool collectdata()
            {
                // デバイスのデータベース取得
                this.db = (DSTJDatabase)this.comStack_.db;

                // A failed read does not make collectdata fail. The session is pointed at the
                // history menu and true is still returned, so the navigation is carried only by
                // the session values.
                if(!this.readStatus())
                {
                    this.displayHistoryMenu();
                }
                return true;
            }

            /// <summary>
            /// 各画面の表示更新メソッド
            /// </summary>
            /// <returns>true[表示を更新しない],false[表示を更新する]</returns>
            public override bool show()
            {
                return true;
            }

            /// <summary>
            /// コマンドボタンの値を変更したときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            public override int selectChange(int index)
            {
                int ret = 0;

                return ret;
            }

            /// <summary>
            /// メニュー系のボタンをクリックしたときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnMenu_Click(int index)
            {
                int ret = 0;

                return ret;
            }

            /// <summary>
            /// コマンドボタンをクリックしたときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            public override int btnCommand_Click (int index)
            {
                int ret = 0;
                // デバイスのデータベース取得
                DSTJDatabase db = (DSTJDatabase)comStack_.db;

                int base_index = index;
                // Indexes 1 to 4 map to the command buttons; any other value returns 0 and does
                // nothing. Only case 1, and the declined clear in case 3, return a nonzero value.
                switch(base_index){
                    case 1:
                        ret = this.displayHistoryMenu();
                        break;

                    case 2:
                        // The result of the reread is not checked, so after a failed read
                        // historyStatus keeps the list it held before.
                        this.readStatus();
                        break;

                    case 3:
                        // 消すかどうか
                        bool isDeleteConfirm = true;
                        // The delete question text is fetched once and reused for the dialog and
                        // for both log lines, so the logged text always matches the prompt shown.
                        string deleteMessage = this.rm.GetString("10364");
                        // First question, with the second button as default. Yes runs saveData,
                        // and a false result from it skips the clear prompt. No only logs the
                        // answer and still leads to the clear prompt. Cancelling the file dialog
                        // inside saveData returns true, so that path also reaches the clear
                        // prompt.
                        if(CommonCommand.QuestionMessage(this.rm.GetString("10387"),"", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            this.log.write_log(Title, this.rm.GetString("10387") + ", " +  this.rm.GetString("10079"));
                            if(!this.saveData())
                            {
                                isDeleteConfirm = false;
                            }
                        }
                        else
                        {
                            this.log.write_log(Title, this.rm.GetString("10387") + ", " +  this.rm.GetString("10080"));
                        }
                        //初期化
                        if(isDeleteConfirm)
                        {
                            // Second confirmation, again defaulting to the second button. On Yes
                            // the device record is cleared, and only if the clear succeeds is it
                            // read back, so historyStatus shows the state after clearing. On No,
                            // ret becomes 1 and the refusal is logged.
                            if(CommonCommand.QuestionMessage(deleteMessage,"", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                            {
                                this.log.write_log(Title, deleteMessage + ", " +  this.rm.GetString("10079"));
                                if(this.clearStatus())
                                {
                                    this.readStatus();
                                }
                            }
                            else
                            {
                                ret = 1;
                                this.log.write_log(Title, deleteMessage + ", " +  this.rm.GetString("10080"));
                            }
                        }
                        break;
                    case 4:
                        // Saves the current historyStatus without contacting the device. The
                        // result is not checked and ret stays 0.
                        this.saveData();
                        break;
                }

                return ret;
            }

            /// <summary>
            /// Homeボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnHome_Click(int index)
            {
                return 0;
            }
            /// <summary>
            /// Summaryボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnSummary_Click (int index)
            {
                return 0;
            }

            /// <summary>
            /// Settingボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnSetting_Click (int index)
            {
                return 0;
            }

            /// <summary>
            /// Viewボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnView_Click (int index)
            {
                return 0;
            }

            /// <summary>
            /// マニュアルを起動する
            /// </summary>
            public override void dispManual ()
            {
                string fPath = this.getFilePath(Constant.DEVICE_DSTJ);
                this.manualShow(fPath, Constant.MANUAL_HISTORY_STATUS);
            }

            /// <summary>
            /// ステータス履歴を読み込む
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            private bool readStatus()
            {
                // ret starts false and becomes true only when the device read succeeds.
                // historyStatus is replaced only then, so on failure it keeps its previous value,
                // which is null before the first successful read.
                bool ret = false;
                // Progress is opened before the request and closed after it on both the success
                // and failure paths.
                comStack_.showProgress(1);

                // 送信リク
                ulong ver;
                byte[] dat;
                string str = "";
                // The boolean from read_status_record decides everything that follows; the raw
                // bytes in dat are handed to the database, which builds the entry list.
                if (comStack_.read_status_record(true, 1,out ver,out dat))
                {
                    this.historyStatus = this.db.getHistoryStatus(this, dat);
                    // Entries are joined with newlines and no separator before the first one. For
                    // three entries A, B and C the logged text is "A\nB\nC"; an empty list logs an
                    // empty string.
                    for(int i = 0; i < this.historyStatus.Count; i++){
                        if(str.Length > 0){
                            str += "\n";
                        }
                        str += this.historyStatus[i].ToString();
                    }
                    ret = true;
                }
                comStack_.closeProgress();
                // The entries are logged only after progress is closed, and only when the read
                // succeeded.
                if(ret){
                    this.write_log(str);
                }



                return ret;
            }

            /// <summary>
            /// ステータス履歴をクリアする
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            private bool clearStatus()
            {
                bool ret = false;
                // プログレスバー起動
                comStack_.showProgress(1);

                // 送信リク
                ulong ver;
                // Only the boolean result of clear_status_record is used; ver must be supplied as
                // an out argument but is never read.
                if (comStack_.clear_status_record(true, 1,out ver))
                {
                    ret = true;
                }
                comStack_.closeProgress();
                if(ret){
                    // The success message is logged only when the clear succeeded; on failure
                    // nothing is logged and false is returned.
                    this.write_log(rm.GetString("10365"));
                }
                return ret;
            }

            /// <summary>
            /// Same helper as in the menu screen: it fetches LogOut and tags the line with Title.
            /// </summary>
            private void write_log(string str)
            {
                LogOut log = LogOut.GetInstance();
                log.write_log(Title, str);
            }

            /// <summary>
            /// 履歴画面を表示する
            /// </summary>
            /// <returns>履歴画面を表示[1]</returns>
            private int displayHistoryMenu()
            {
                // Sets the display and next-display session values to the history menu and returns
                // 1; SESSION_ROOT_GMN is not touched.
                SessionContext session = app_.getSession();
                session.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayHistoryMenu);
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu);

                return 1;
            }

            /// <summary>
            /// データ保存処理[ファイル保存]
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            private bool saveData()
            {
                bool ret = false;

                string str1 = "";
                ResourceManager commRm;
                // The common resource manager, not the device one, supplies the overwrite, saved
                // and error messages used below.
                commRm = (ResourceManager)this.app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);

                // 結果格納フォルダ作成
                Directory.CreateDirectory(STR_STATUS_HISTORY_DIR);

                // One timestamp serves both the default file name, to the minute, and the second
                // line of the file, so the two always agree.
                DateTime dt = System.DateTime.Now;

                // The default name has the form \D_<prom number>_<id>_<yyyyMMddHHmm>. TrimEnd
                // removes only trailing whitespace from id, so an id of "AB  " contributes "AB".
                string str1_1 = @"\D_" + db.getPromNo() + "_" + db.id.TrimEnd() + "_" + dt.ToString("yyyyMMddHHmm");
                string pass = STR_STATUS_HISTORY_DIR + str1_1;
                // The replacements apply to the whole path, folder included: "/" becomes "~" and
                // "." becomes "_". For example, an id of "A.1/2" appears as "A_1~2". ".txt" is
                // appended only afterwards, so its dot is kept.
                pass = pass.Replace("/", "~");
                pass = pass.Replace(".", "_");

                SaveFileDialog fileDlg = new SaveFileDialog();

                fileDlg.FileName = pass + ".txt";
                fileDlg.Filter = "View File (*.txt)|*.txt";

                // Cancelling is logged and returns true without writing anything, so callers treat
                // a cancelled save like a successful one.
                if(fileDlg.ShowDialog() == DialogResult.Cancel)
                {
                    this.write_log(this.rm.GetString("10388"));
                    return true;
                }

                // The user may choose a path other than the default. fileName is the text after
                // the last backslash and is used only in messages; with no backslash, LastIndexOf
                // returns -1 and the whole path is used.
                string fullPath = fileDlg.FileName;
                string fileName = fullPath.Substring(fullPath.LastIndexOf ( "\\" ) +1);

                // ファイルの存在チェック
                if(File.Exists(fullPath))
                {
                    // An existing file is only logged here; no confirmation is asked. Because the
                    // StreamWriter is opened with append set to false, the file's contents are
                    // replaced.
                    this.write_log(commRm.GetString("00136") + ", " + this.rm.GetString("10079")); // ファイルＯＶＥＲＷＲＩＴＥ開始
                }

                // An IOException gets its own error message, and any other exception gets the
                // general one; in both cases ret stays false.
                try
                {
                    // ファイルオープン
                    StreamWriter sw = new StreamWriter(fullPath,false,StringUtil.encode());

                    // ファイルに書き込み
                    sw.WriteLine(Title);
                    // The file starts with two header lines, the screen Title and the save time,
                    // followed by one line per history entry.
                    sw.WriteLine(dt.ToString("yyyy/MM/dd HH:mm"));
                    // Reads historyStatus.Count. If no read has succeeded yet, historyStatus is
                    // null, and the resulting exception is reported through the general error
                    // message.
                    int length = historyStatus.Count;
                    for(int i = 0; i < length; i++){
                        // Replace makes one left-to-right pass without rescanning, so four spaces
                        // become two and three spaces also become two.
                        str1 = historyStatus[i].ToString();
                        // ステータス履歴画面のスペースを2→1へ
                        str1 = str1.Replace("  "," ");
                        sw.WriteLine(str1);
                    }

                    // ファイルを閉じる･
                    sw.Close();

                    // ログ出力
                    CommonCommand.InformationMessage(commRm.GetString("00137") + " " + fileName + " " + commRm.GetString("00138"),"");
                    // The log line repeats the text of the information dialog with ", OK"
                    // appended.
                    this.write_log(commRm.GetString("00137") + " " + fileName + " " + commRm.GetString("00138") + ", OK");
                    ret = true;
                }
                catch(IOException)
                {
                    // Covers I/O failures from opening or writing the file, for example a path
                    // that cannot be written.
                    CommonCommand.ErrorMessage(commRm.GetString("00159"),"");
                }
                catch(Exception){
                    // Any other exception, including a null historyStatus, ends here with the
                    // general error message.
                    CommonCommand.ErrorMessage(commRm.GetString("00160"),"");
                }

                return ret;
            }

        #endregion
    }
}
