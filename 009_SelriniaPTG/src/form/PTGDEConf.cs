/*
 * Screen that reads, shows and writes a device configuration made of three choices, held in
 * pullDown[3], pullDown[4] and pullDown[5]. collectdata reads the configuration from the device.
 * DataSet then copies the database values into the lists, logs them and saves the three list
 * positions in cmbSelect. fncSend packs the current positions into one byte through the database,
 * writes it and replaces the snapshot. Before leaving or re-reading, preCheck compares the lists
 * with the snapshot and asks for confirmation when they differ.
 */
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    public class PTGDEConf : CorrectForm
    {
        ResourceManager rm;
        LogOut log;

        /// <summary>
        /// Positions of pullDown[3], [4] and [5], in that order, saved after each DataSet and each
        /// confirmed write. The field stays null until DataSet has run, so checkChange relies on a
        /// successful read having happened first.
        /// </summary>
        int[] cmbSelect;

        public PTGDEConf()
            : base()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Case 1 goes back, returning 1, and case 2 re-reads; both do so only if preCheck returns
        /// 0. Case 3 writes only when a PV type is selected. Case 4 stores to non-volatile memory.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            // フォーム固有ボタン処理
            switch (index)
            {
                case 1:
                    if (preCheck(0) == 0)
                    {
                        // 前画面（戻る）
                        base.prevMenu();
                        ret = 1;
                    }
                    break;
                case 2:
                    if (preCheck(1) == 0)
                    {
                        // 読込み
                        collectdata2();
                    }
                    break;
                case 3:
                    // 書込み
                    if (pullDown[5].Listindex == -1)
                    {
                        CommonCommand.ErrorMessage(rm.GetString("10293"), "");
                    }
                    else
                    {
                        fncSend();
                    }
                    break;
                case 4:
                    // 不揮発性メモリへ格納
                    nonVol();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Only index 1 acts: it goes back without the change check. Every index returns 1.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int btnNo = index;

            switch (btnNo)
            {
                case 1:		// Ｅｘｉｔ(前画面に戻る)
                    base.prevMenu();
                    break;
                default:
                    break;
            }

            return 1;
        }

        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// 画面表示
        /// </summary>
        private void DataSet()
        {
            // The database is refreshed by read_de_conf before this runs, both in collectdata and
            // in collectdata2.
            PTGDatabase db = (PTGDatabase)base.ComStack.db;
            pullDown[3].Listindex = db.getFSMode();
            pullDown[4].Listindex = db.getDEFormat();
            string pv = "";
            // Only codes below 3 are used as list positions, matching the three list entries.
            // Otherwise there is no selection and the PV text in the log stays empty.
            int pvIndex = db.getPVType();
            if (pvIndex < 3)
            {
                pullDown[5].Listindex = db.getPVType();
                pv = pullDown[5].ListItem[pullDown[5].Listindex].ToString();
            }
            else
            {
                pullDown[5].Listindex = -1;
            }

            // The log text for pullDown[3] comes from this array rather than from the list items,
            // indexed by the same position. That position must therefore lie between 0 and 5.
            string[] modeStr = { "B/O Low", "B/O High", "LKG", "FSO@ B/O Low", "FSO@ B/O High", "FSO@ LKG" };

            // pullDown[4]'s current item is indexed directly, so this expects getDEFormat to have
            // returned 0 or 1 for its two-item list.
            log.write_log(title_, label[10].Caption + " " + modeStr[pullDown[3].Listindex].ToString() + ", "
                + label[11].Caption + " " + pullDown[4].ListItem[pullDown[4].Listindex].ToString() + ", "
                + label[12].Caption + " " + pv);

            // 初回選択状態ログ用に変更前の情報を保持
            cmbSelect = new int[] { pullDown[3].Listindex,
                                    pullDown[4].Listindex,
                                    pullDown[5].Listindex};
        }

        /// <summary>
        /// Read made when the screen opens. On success DataSet fills the lists and the snapshot. On
        /// failure, btnMenu_Click(1) goes back to the previous menu and cmbSelect is left unset.
        /// </summary>
        public override bool collectdata()
        {
            bool ret = false;
            comStack_.showProgress(1);
            ulong errorcode;
            if (comStack_.read_de_conf(true, 1, out errorcode))
            {
                ret = true;
            }
            comStack_.closeProgress();
            if (!ret)
            {
                btnMenu_Click(1);
            }
            else
            {
                DataSet();
            }
            return ret;
        }

        /// <summary>
        /// データ収集処理（読込みボタン押下）
        /// </summary>
        /// <returns></returns>
        public bool collectdata2()
        {
            bool ret = false;
            comStack_.showProgress(1);
            ulong errorcode;
            if (comStack_.read_de_conf(true, 1, out errorcode))
            {
                ret = true;
            }
            comStack_.closeProgress();
            // Unlike collectdata, DataSet runs even when the read fails. The lists and the
            // snapshot are then refreshed from whatever the database already holds.
            DataSet();
            return ret;
        }

        /// <summary>
        /// Builds three labels, three pull-downs and four command buttons. Each pull-down gets its
        /// item texts and the matching database value as the fifth argument. pullDown[3] uses fixed
        /// texts, the other two use resource strings. Always returns false.
        /// </summary>
        public override bool designDisplay()
        {

            PTGDatabase db = (PTGDatabase)comStack_.db;
            string[] str1;
            string[] str2;
            string[] str3;
            str1 = new string[] { "B/O Low", "B/O High", "LKG", "FSO, B/O Low", "FSO, B/O High", "FSO, LKG" };

            str2 = new string[] { rm.GetString("10157"), rm.GetString("10158") };


            str3 = new string[] { rm.GetString("10316"), rm.GetString("10317"), rm.GetString("10318") };

            title_ = rm.GetString("10075");
            label[10] = new ColControl(rm.GetString("10154"), "", 0, true, 0, null);
            label[11] = new ColControl(rm.GetString("10155"), "", 0, true, 0, null);
            label[12] = new ColControl(rm.GetString("10156"), "", 0, true, 0, null);
            pullDown[3] = new ColControl("", "", 0, true, db.getFSMode(), str1);
            pullDown[4] = new ColControl("", "", 0, true, db.getDEFormat(), str2);
            pullDown[5] = new ColControl("", "", 0, true, db.getPVType(), str3);
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            return false;
        }

        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);

            manualShow(path, Constant.MANUAL_DECONF);
        }

        /// <summary>
        /// After a Yes answer, db.getDEConf1 combines the three positions into one byte, and
        /// write_de_conf sends it. The snapshot is replaced after the attempt whatever its result.
        /// Returns whether the write succeeded, and false when the user declines.
        /// </summary>
        private bool fncSend()
        {
            bool ret = false;
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)	//書込み実行要求回答：そのとおり
            {
                log.write_log(title_, rm.GetString("10078") + ", " + rm.GetString("10079"));

                PTGDatabase db = (PTGDatabase)comStack_.db;
                byte data = db.getDEConf1(pullDown[3].Listindex,
                                          pullDown[4].Listindex,
                                          pullDown[5].Listindex);
                comStack_.showProgress(1);
                ulong errorcode;
                if (comStack_.write_de_conf(1, (byte)data, out errorcode))
                {
                    ret = true;
                }
                comStack_.closeProgress();

                // 次の比較のための変更後の情報を保持
                cmbSelect = new int[] { pullDown[3].Listindex,
                                    pullDown[4].Listindex,
                                    pullDown[5].Listindex};
            }
            else
            {
                log.write_log(title_, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
            return ret;
        }
        /// <summary>
        /// Returns true when all three positions still equal cmbSelect, and false at the first
        /// difference. Example: snapshot {2,0,1} and lists {2,1,1} give false at i = 1.
        /// </summary>
        bool checkChange()
        {
            bool ret = true;
            for (int i = 0; i < 3; i++)
            {
                if (cmbSelect[i] != pullDown[3 + i].Listindex)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns 0 right away when nothing changed. Otherwise it returns CheckMsg's answer: 0 for
        /// Yes, 1 for No.
        /// </summary>
        int preCheck(int msgNo)
        {
            int ret = 0;
            if (!checkChange())
            {
                return CheckMsg(msgNo);
            }
            return ret;
        }
        /// <summary>
        /// msgNo 0 is passed before leaving the screen and 1 before re-reading; any other value
        /// shows an empty message. The prompt is logged together with the text for the answer
        /// given.
        /// </summary>
        int CheckMsg(int msgNo)
        {
            int ret = 0;
            string msg = "";
            switch (msgNo)
            {
                case 0:
                    msg = rm.GetString("10165");
                    break;
                case 1:
                    msg = rm.GetString("10341");
                    break;
            }
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }
            return ret;
        }

        public override int selectChange(int index)
        {
            return 0;
        }


        /// <summary>
        /// The home, setting, summary and view buttons all return preCheck(0). They give 1 when
        /// there are changes and the user answers No.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }
    }
}
