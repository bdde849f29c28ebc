/*
 * Shows and edits the device's DE configuration as three drop-downs (fail-safe mode, DE format, PV
 * type) on a CorrectForm page. designDisplay builds the labels, lists and command buttons from
 * resource strings and the cached GTXDatabase values. A read fetches the configuration through the
 * communication stack. DataSet then copies it into the lists, logs it and snapshots the three
 * selections in cmbSelect. A write combines the three selections into one byte after a Yes answer.
 * Leaving the page or reading again goes through preCheck, which compares the lists with the
 * snapshot and asks before edits are dropped.
 */
using System;
using System.Text;
using Selrinia.Comm.SFCabst.form;
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
    public class GTXDEConf : CorrectForm
    {
        #region member

        /// <summary>
        /// Device resource manager, the source of every caption, message and log text on this page.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;
        /// <summary>
        /// Listindex of pullDown[3], [4] and [5] as of the last read or write, set by DataSet and
        /// fncSend; checkChange compares the lists against it slot by slot.
        /// </summary>
        private int[] cmbSelect;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GTXDEConf()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        /// <summary>
        /// Show: デバイスフォームの表示可否
        /// </summary>
        /// <returns>表示可能な場合 true</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// btnCommand_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
            // Command indices run from 1: 1 back, 2 read, 3 write, 4 non-volatile store. Only a
            // completed back navigation returns 1; every other path returns 0.
            int ret = 0;
            switch (index)
            {
                // 戻る
                case 1:
                    // preCheck returns 0 when nothing changed or the user answered Yes, and 1 when
                    // they declined, in which case the page stays open.
                    if (preCheck(Constant.PRE_INI) == 0)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    break;
                // 読込み
                case 2:
                    // A read overwrites the lists, so the same confirmation comes first, with the
                    // read message instead of the leave message.
                    if (preCheck(Constant.PRE_READ) == 0)
                        collectdata2();
                    break;
                // 書込み
                case 3:
                    // Listindex -1 means DataSet met a PV type of 3 or more, which has no list
                    // entry; the write is refused with an error message until an entry is picked.
                    if (pullDown[5].Listindex == -1)
                        CommonCommand.ErrorMessage(rm.GetString("10293"),"");
                    else
                        fncSend();
                    break;
                // 不揮発化
                case 4:
                    nonVol();
                    break;
            }
            return ret;
        }

        public override int btnMenu_Click(int index)
        {
            // Only index 1 navigates, yet the method returns 1 for every index and makes no
            // unsaved-edit check.
            int ret = index;

            // Previousメニュー
            switch (ret)
            {
                case 1:
                    prevMenu();
                    break;
            }
            return 1;
        }

        /// <summary>
        /// コンボボックス変更イベント
        /// </summary>
        /// <returns></returns>
        public override int selectChange()
        {
            return 0;
        }

        private void DataSet()
        {
            GTXDatabase db = (GTXDatabase)ComStack.db;

            //FS_DIAG
            pullDown[3].Listindex = db.getFSMode();

            //DE_FORMAT
            pullDown[4].Listindex = db.getDEFormat();

            string pvTypeStr = "";
            // Example: getFSMode() 1 and getPVType() 2 select 'B/O High' and the third PV entry
            // (resource 10318), and the log shows that entry's text.
            int pvType = db.getPVType();
            // Types 3 and above have no entry in the list, so the selection is cleared and the log
            // shows an empty type.
            if (pvType < 3)
            {
                pullDown[5].Listindex = db.getPVType();
                pvTypeStr = pullDown[5].ListItem[pullDown[5].Listindex].ToString();
            }
            else
            {
                pullDown[5].Listindex = -1;
            }

            //ログ出力
            string[] fsMode = {"B/O Low",
                               "B/O High",
                               "LKG",  
                               "FSO@ B/O Low", 
                               "FSO@ B/O High",     
                               "FSO@ LKG"};

            // The fail-safe text in the log is taken from the local fsMode array by the list
            // index, not from the list items; the three captions come from label[10] to label[12]
            // set in designDisplay.
            log.write_log(title_, label[10].Caption + " " + fsMode[pullDown[3].Listindex].ToString() + ", "
                                + label[11].Caption + " " + pullDown[4].ListItem[pullDown[4].Listindex].ToString() + ", "
                                + label[12].Caption + " " + pvTypeStr);

            //保持
            cmbSelect = new int[]{pullDown[3].Listindex,
                                  pullDown[4].Listindex,
                                  pullDown[5].Listindex};
        }

        /// <summary>
        /// collectdata:データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            bool ret = false;
            comStack_.showProgress(1);
            ulong flag;
            // Only the boolean result matters; the out flag is not used. Progress is shown before
            // the call and closed after it on both outcomes.
            if (comStack_.read_de_conf(true, 1, out flag))
            {
                ret = true;
            }
            comStack_.closeProgress();

            // A failed read leaves the page at once through btnMenu_Click(1), that is prevMenu; a
            // successful one fills the lists and takes the snapshot.
            if (!ret)
                btnMenu_Click(1);
            else
                DataSet();

            return ret;
        }

        /// <summary>
        /// collectdata:データ収集
        /// </summary>
        /// <returns></returns>
        public bool collectdata2()
        {
            bool ret = false;
            comStack_.showProgress(1);
            ulong flag;
            if (comStack_.read_de_conf(true, 1, out flag))
            {
                ret = true;
            }
            comStack_.closeProgress();

            // Unlike collectdata, a failed read does not leave the page: DataSet still runs on
            // whatever the database holds and retakes the snapshot, and btnCommand_Click ignores
            // the returned result.
            DataSet();

            return ret;
        }

        /// <summary>
        /// designDisplay: 初期化設定
        /// </summary>
        /// <returns>true：初期化成功、false：初期化失敗</returns>
        public override bool designDisplay()
        {
            // The three lists are created with the cached database values passed to them, before
            // any read on this page; DataSet later sets Listindex directly.
            GTXDatabase db = (GTXDatabase)comStack_.db;
            string[] fsTypeStr = {"B/O Low",
                               "B/O High",
                               "LKG",  
                               "FSO, B/O Low", 
                               "FSO, B/O High",     
                               "FSO, LKG"};

            string[] deviceStr = { rm.GetString("10157"), 
                                   rm.GetString("10158") };

            string[] pvStr = { rm.GetString("10316"),    
                               rm.GetString("10317"),  
                               rm.GetString("10318") };

            title_ = rm.GetString("10075");                // DE
            label[10] = new ColControl(rm.GetString("10154"), "", 0, true, 0, null);
            label[11] = new ColControl(rm.GetString("10155"), "", 0, true, 0, null);
            label[12] = new ColControl(rm.GetString("10156"), "", 0, true, 0, null);

            pullDown[3] = new ColControl("", "", 0, true, db.getFSMode(), fsTypeStr);
            pullDown[4] = new ColControl("", "", 0, true, db.getDEFormat(), deviceStr);
            pullDown[5] = new ColControl("", "", 0, true, db.getPVType(), pvStr);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            String path = getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_DECONF);
        }

        /// <summary>
        /// 書込み
        /// </summary>
        /// <returns></returns>
        private bool fncSend()
        {
            bool flag = false;
            //確認メッセージ
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2)
                                       == System.Windows.Forms.DialogResult.Yes)
            {
                //ログ出力（確認メッセージ:はい）
                log.write_log(title_, rm.GetString("10078") + ", " + rm.GetString("10079"));

                GTXDatabase db = (GTXDatabase)comStack_.db;
                // getDEConf1 derives the single configuration byte from the three current list
                // indices, in the order fail-safe, format, PV type.
                byte wrtByte = db.getDEConf1(this.pullDown[3].Listindex, this.pullDown[4].Listindex, this.pullDown[5].Listindex);
                comStack_.showProgress(1);
                UInt64 retVal;
                // The snapshot below is retaken whether or not the write succeeded, so afterwards
                // preCheck treats these selections as saved. The result in flag is returned but
                // btnCommand_Click does not use it.
                if (comStack_.write_de_conf(1, wrtByte, out retVal) )
                {
                    flag = true;
                }
                comStack_.closeProgress();

                //保持
                cmbSelect = new int[]{pullDown[3].Listindex,
                                      pullDown[4].Listindex,
                                      pullDown[5].Listindex};
            }
            else
                //ログ出力（確認メッセージ:いいえ）
                log.write_log(title_, rm.GetString("10078") + ", " + rm.GetString("10080"));

            return flag;

        }

        /// <summary>
        /// チェンジチェック
        /// </summary>
        /// <returns></returns>
        private bool checkChange()
        {
            // Returns true when all three lists still match cmbSelect, meaning nothing changed;
            // pullDown[3 + ii] pairs lists 3, 4, 5 with slots 0, 1, 2. Example: snapshot {1,0,2}
            // with pullDown[4] now at 1 returns false at ii = 1.
            bool ret = true;

            for (int ii = 0; ii < 3; ii++)
            {
                if (cmbSelect[ii] != pullDown[3 + ii].Listindex)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// プリチェック
        /// </summary>
        /// <param name="msgNo">メッセージNO</param>
        /// <returns>チェック結果</returns>
        private int preCheck(int msgNo)
        {
            int retVal = 0;

            // checkChange returns true for unchanged, so the question is only asked when an edit
            // would be lost.
            if (!checkChange())
            {
                return CheckMsg(msgNo);
            }

            return retVal;
        }

        /// <summary>
        /// チェックメッセージ
        /// </summary>
        /// <param name="msgNo">メッセージNO</param>
        /// <returns>チェック結果</returns>
        private int CheckMsg(int msgNo)
        {
            int retVal = 0;
            string msg = "";

            // PRE_INI selects the leave-page question (10165) and PRE_READ the re-read question
            // (10341).
            switch (msgNo)
            {
                case Constant.PRE_INI:
                    msg = rm.GetString("10165");
                    break;
                case Constant.PRE_READ:
                    msg = rm.GetString("10341");
                    break;
                default:
                    break;
            }
            // The dialog's default is Button2. Yes returns 0 (go on) and any other answer returns
            // 1 (stay); the answer is logged with text 10079 or 10080 appended.
            if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) ==
                            System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                retVal = 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }
            return retVal;
        }

        /// <summary>
        /// コンボボックス変更イベント
        /// </summary>
        /// <param name="index">コントロールインデックス</param>
        /// <returns>0：正常終了、1：エラー</returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// btnHome_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // The home, setting, summary and view buttons all return preCheck's result: 0 when
            // unchanged or confirmed, 1 when declined.
            return preCheck(Constant.PRE_INI);
        }

        /// <summary>
        /// btnSetting_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return preCheck(Constant.PRE_INI);
        }

        /// <summary>
        /// btnSummary_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return preCheck(Constant.PRE_INI);
        }

        /// <summary>
        /// btnView_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return preCheck(Constant.PRE_INI);
        }
    }
}
