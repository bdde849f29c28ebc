/*
 * Shows and edits the device's DE configuration: three pull-downs for failsafe mode, digital event
 * format and PV error mode, plus a label for the current DE mode. collectdata reads the
 * configuration from the device, or reuses the copy already flagged as read in AVPDatabase.
 * DataSet then copies the database values into the ScreenControl built by GetInstance. writeDE
 * packs the three pull-down indexes into one byte and writes it. Menu 5 toggles the DE mode
 * through a read, modify, write, NVM-store and switch-mode sequence. Navigation and re-reading go
 * through preCheck, which compares the pull-downs with the database and asks before edits are
 * discarded.
 */
using System.Windows.Forms;
using System.Resources;
using System.Collections;
using System.Threading;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
    public class AVPDE : AVPDEForm
    {
        private ResourceManager rm;
        private LogOut log;
        /// <summary>
        /// Assigned in collectdata, DataSet and checkChange. btnMenu_Click and writeDE use it as
        /// left by an earlier call to one of those.
        /// </summary>
        private AVPDatabase db;
        private SessionContext session;
        private ScreenControl sc;
        /// <summary>
        /// Set only around the collectdata call for command 2, which forces a device read instead
        /// of using the cached configuration.
        /// </summary>
        private bool readFlg = false;
        
        public AVPDE()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
            session = app_.getSession();
            sc = GetInstance();
        }
        
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Returns preCheck's result: 0 when nothing changed or the user confirmed, 1 when the user
        /// declined.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnMenu_Click(int index)
        {
            // result stays 0 after a declined dialog or a failed read, write or NVM step. It
            // becomes 4 after a successful change and also when write_switch_mode fails.
            int result = 0;
            switch (index)
            {
                    // DE mode change
                case 5: 
                    string msg = "";
                    string logmsg = "";

                    // The prompt and the log text are chosen by the current DE mode: 0 versus any
                    // other value.
                    if (db.getDEMode() == 0) {
                        msg = rm.GetString("10592");
                        logmsg = rm.GetString("10594");
                    }
                    else
                    {
                        msg = rm.GetString("10593");
                        logmsg = rm.GetString("10595");
                    }

                    // Only an explicit No ends the flow here; any other answer continues to the
                    // second confirmation.
                    if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        log.write_log(title_, msg + ", " + rm.GetString("10080"));
                        return result;
                    }

                    log.write_log(title_, msg + ", " + rm.GetString("10079"));

                    // DE Mode Changeコマンド
                    if (CommonCommand.QuestionMessage(rm.GetString("10410"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        bool flg = false;
                        log.write_log(Title, rm.GetString("10410") + ", " + rm.GetString("10079"));
                        AVPCommunication comStack = (AVPCommunication)comStack_;
                        
                        // 進捗ダイアログ表示
                        comStack.showProgress(4);

                        // Write DE Conf.
                        ulong nvmStatus = 0;
                        ulong err = 0;
                        // Reads the configuration first, so changeDE_ANA works on current device
                        // values before de_conf1 is written back.
                        if (comStack.read_de_conf(true, 1, out err))
                        {
                            db.changeDE_ANA();

                            if (comStack.write_de_conf(1, db.de_conf1, out err))
                            {
                                bool nvmOk = true;
                                // Polls writeNVM. A failed call stops the loop with nvmOk false,
                                // and a status other than 1 ends the wait. Status 1 advances the
                                // progress bar and waits 3 seconds before asking again; there is
                                // no limit on the number of polls.
                                do
                                {
                                    if (comStack.writeNVM(1, out err, out nvmStatus) == false)
                                    {
                                        nvmOk = false;
                                        break;
                                    }
                                    if (nvmStatus != 1)
                                    {
                                        break;
                                    }
                                    // 進捗ステップ加算
                                    comStack_.setAddProgressValue();
                                    System.Threading.Thread.Sleep(3000);

                                }while (true);
                                
                                if(nvmOk)
                                {
                                    if (comStack.write_switch_mode(1, out err)==false)
                                    {
                                        result = 4;
                                    }
                                    else
                                    {
                                        // Write Switch Mode（Progrmのコマンド実行でデバイスのリセット処理が入る。リセット中は
                                        // 通信を行うことが出来ないため待機させる。）
                                        System.Threading.Thread.Sleep(8000);
                                        flg = true;
                                    }
                                }
                            }
                        }
                        comStack.closeProgress();
                        
                        // log出力
                        if (flg)
                        {
                            log.write_log(Title, logmsg);
                            CommonCommand.InformationMessage(rm.GetString("10166"), "");
                            log.write_log(Title, rm.GetString("10166") + ", OK");
                            result = 4;
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("10410") + ", " + rm.GetString("10080"));
                    }
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Index 1 returns 2 only when preCheck allows it. Index 2 forces a fresh device read after
        /// preCheck shows its second message.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int iRet = 0;
            switch (index)
            {
                case 1:
                    if(preCheck(0) == 0)
                    {
                        iRet = 2;
                    }
                    break;
                case 2:
                    if (preCheck(1) == 0)
                    {
                        readFlg = true;
                        collectdata();
                        readFlg = false;
                    }
                    break;
                case 3:
                    writeDE();
                    break;
                case 4:
                    nonVol();
                    break;
            }
            
            return iRet;
        }
        public override int selectChange(int i)
        {
            return 0;
        }

        // キャッシュ有無のチェック
        public override bool collectdata()
        {
            // When readFlg is false and the database already holds a read configuration, no device
            // call is made. In either case DataSet and writeLog run only on success, so a failed
            // read leaves the screen unchanged.
            bool rtn = false;
            db = (AVPDatabase)comStack_.db;
           
            if (db.de_conf_readflg && (readFlg == false))
            {
                rtn = true;
            }
            else
            {
                ulong err;
                AVPCommunication comStack = (AVPCommunication)comStack_;
                comStack.showProgress(1);
                if (comStack.read_de_conf(true, 1, out err))
                {
                    rtn = true;
                }
                comStack.closeProgress();
           }

           if (rtn)
           {
                DataSet();
                writeLog();
           }
           return rtn;
        }

        // DE Conf書込み
        private void writeDE()
        {
            // After confirmation, getDEConf1 packs the three pull-down indexes into one byte. The
            // screen is refreshed from the database only if the write succeeds, but writeLog runs
            // either way and logs the pull-downs as they stand.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                ulong err;
                AVPCommunication comStack = (AVPCommunication)comStack_;

                byte conf1 = db.getDEConf1(sc.PullDownList[0].Listindex, sc.PullDownList[1].Listindex, sc.PullDownList[2].Listindex);

                // 進捗ダイアログ表示
                comStack.showProgress(1);
                if (comStack.write_de_conf(1, conf1, out err))
                {
                    DataSet();
                }
                comStack.closeProgress();

                // ログ出力
                writeLog();
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }
        /// <summary>
        /// Copies the database values into the controls, overwriting any edits in the pull-downs.
        /// </summary>
        private void DataSet()
        {
            db = (AVPDatabase)comStack_.db;
            // Failsafe Mode
            sc.PullDownList[0].Listindex = db.getFSMode();

            // Digital Event Format
            sc.PullDownList[1].Listindex = db.getDEFormat();

            // PV ERROR Mode
            int pvType = db.getPVType();
            // The PV list has three entries, so a type of 3 or more clears the selection to -1;
            // for example, type 3 shows no item.
            if (pvType < 3)
            {
                sc.PullDownList[2].Listindex = db.getPVType();
            }
            else { sc.PullDownList[2].Listindex = -1; }

            // DE Normal/AntiVibration mode
            if (db.getDEMode() == 0)
            {
                sc.LabelList[6].Value = rm.GetString("10610");
            }
            else
            {
                sc.LabelList[6].Value = rm.GetString("10611");
            }
 
        }

        /// <summary>
        /// Sets up a single page holding sc and returns false. The fsmode names here contain
        /// commas, unlike the copy in writeLog.
        /// </summary>
        public override bool designDisplay()
        {
            string[] fsmode = {
                                    "B/O Low",
                                    "B/O High",
                                    "LKG",
                                    "FSO, B/O Low",
                                    "FSO, B/O High",
                                    "FSO, LKG"
                              };

            string[] defmt = {
                                   rm.GetString("10157"),
                                   rm.GetString("10158")
                             };

            string[] pv = { 
                              rm.GetString("10589"),
                              rm.GetString("10590"),
                              rm.GetString("10591")};


            title_ = rm.GetString("10405");
           
            ArrayList al = new ArrayList();

            sc.LabelList[0] = new ColControl(true,true,1, rm.GetString("10075"));
            
             sc.LabelList[5] = new ColControl(true, true, 1, rm.GetString("10609"));
             sc.LabelList[6] = new ColControl(true, true, 1, "");
 
            // Failsafe Mode
            sc.LabelList[1] = new ColControl(true, true, 1, rm.GetString("10154"));
            sc.PullDownList[0] = new ColControl(true, true, 1, "", 0, fsmode);

            // Digital Event Format
            sc.LabelList[2] = new ColControl(true, true, 1, rm.GetString("10155"));
            sc.PullDownList[1] = new ColControl(true, true, 1, "", 0, defmt);

            // PV ERROR
           sc.LabelList[3] = new ColControl(true, true, 1, rm.GetString("10156"));
           sc.PullDownList[2] = new ColControl(true, true, 1, "", 0, pv);


            sc.LabelList[4] = new ColControl(true, true, 1, rm.GetString("10406"));

            // DEMode Change
             sc.ButtonList[0] = new ColControl(true, true, 1, rm.GetString("10407"));


            sc.CmdButtonList[0] = new ColControl(true, true, 1, rm.GetString("10038"));
            sc.CmdButtonList[1] = new ColControl(true, true, 1, rm.GetString("10039"));
            sc.CmdButtonList[2] = new ColControl(true, true, 1, rm.GetString("10040"));
            sc.CmdButtonList[3] = new ColControl(true, true, 1, rm.GetString("10041"));

            al.Add(sc);
            alScreenObject = al;

            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];
            
            return false;
        }

        public override void dispManual()
        {
            string fileName = getFilePath(AVPConstant.DEVICE_AVP);
            manualShow(fileName, AVPConstant.MANUAL_DE);

        }

        /// <summary>
        /// Returns true when any pull-down index differs from its database value. When getPVType is
        /// 3 or more, DataSet leaves pull-down 2 at -1, so this reports a change even if the user
        /// edited nothing.
        /// </summary>
        private bool checkChange()
        {
            db = (AVPDatabase)comStack_.db;
            
            bool flg = true;
            int fsmode = db.getFSMode();
            int defmt = db.getDEFormat();
            int pv = db.getPVType();

            int fsmode2 = sc.PullDownList[0].Listindex;
            int defmt2 = sc.PullDownList[1].Listindex;
            int pv2 = sc.PullDownList[2].Listindex;

            if (fsmode == fsmode2 && defmt == defmt2 && pv == pv2)
            {
              // ﾌｨｰﾙﾄﾞ値が変更なし
                flg = false;
            }
            return flg;
        }

        /// <summary>
        /// With no change it returns 0 without asking; otherwise msgNo chooses the prompt shown by
        /// CheckMsg.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int rtn = 0;
            if (checkChange()) return CheckMsg(msgNo);
            return rtn;
        }

       // メッセージ
        private int CheckMsg(int msgNo)
        {
            
            // msgNo 0 and 1 each select a resource key, and any other value leaves msg empty. A
            // Yes answer returns 0; any other answer returns 1.
            int rtn = 0; string msg = "";

            switch (msgNo)
            {
                case 0:
                    msg = rm.GetString("10165");
                    break;
                case 1:
                    msg = rm.GetString("10600");
                    break;
                default:
                    break;
            }


            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079")); ;
            }
            else
            {
                rtn = 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }

            return rtn;
        }

        // Log出力
        private void writeLog()
        {
            // These mode names use '@' in place of commas, so a value adds no extra ', ' to this
            // comma-separated log line.
            string[] fsmode = {
                                    "B/O Low",
                                    "B/O High",
                                    "LKG",
                                    "FSO@ B/O Low",
                                    "FSO@ B/O High",
                                    "FSO@ LKG"
                              };
            // Pull-downs 0 and 1 are indexed directly, so each must hold a valid selection here;
            // only pull-down 2 is checked for -1.
            string msg = sc.LabelList[4].Value + ", " +sc.LabelList[5].Value + " " + sc.LabelList[6].Value +", " 
                       + rm.GetString("10075") + ", " +
                       rm.GetString("10154") + " " + fsmode[sc.PullDownList[0].Listindex].ToString() + ", " +
                       rm.GetString("10155") + " " + sc.PullDownList[1].ListItem[sc.PullDownList[1].Listindex].ToString() + ", ";

            string pv = "";
            if (sc.PullDownList[2].Listindex != -1)
            {
                pv = sc.PullDownList[2].ListItem[sc.PullDownList[2].Listindex].ToString();
            }

            msg = msg + rm.GetString("10156") + " " + pv;
            
            log.write_log(Title, msg);
        } 
    }
}
