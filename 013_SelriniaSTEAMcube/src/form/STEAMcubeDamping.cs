/*
 * Shows and edits one damping setting, held in the low seven bits of the database byte conf_damp,
 * as a six-item pull-down. setdata looks the masked byte up in a fixed six-byte table and stores
 * the matching position, which designDisplay and collectdata1 put into pullDown[8]. writeDamping
 * goes the other way: it takes the table byte at the selected position and keeps the top bit of
 * conf_damp. preCheck guards reading and leaving the screen, and asks for confirmation when the
 * selection differs from the database. Before any write it compares against the index from the
 * last setdata; after a write it compares against the index checkChange1 recomputes from the
 * database.
 */
using System;
using System.Resources;
using Selrinia.Comm.Datalink;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.STEAMcube.form
{
    public class STEAMcubeDamping : CorrectForm
    {
        /// <summary>
        /// Pull-down position that setdata matched from conf_damp, or -1 when the byte is in no
        /// table entry. preCheck compares the current selection with it until a write has happened.
        /// </summary>
        private int pullDownIndex = -1;
        /// <summary>
        /// Position that checkChange1 recomputes from the database on each call; preCheck uses it
        /// only after a successful write.
        /// </summary>
        private int pullDownIndex1 = -1;
        private ResourceManager rm;
        private STEAMcubeDatabase db;
        private LogOut log;

        /// <summary>
        /// Set true by writeDamping once write_conf_damping succeeds. Nothing in this class resets
        /// it, so from then on preCheck compares against checkChange1's fresh lookup.
        /// </summary>
        bool writeFlg = false;

        public STEAMcubeDamping()
        {
            // The device resource manager supplies every caption and message string this class
            // looks up by numeric key.
            this.rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        public override bool collectdata()
        {
            return true;
        }

        private bool setdata()
        {
            db = (STEAMcubeDatabase)comStack_.db;
            // Only the low seven bits carry the damping code; writeDamping keeps the top bit aside
            // and restores it.
            byte temp = (byte)(db.conf_damp & 0x7F);//0111 1111
            // The screen works with the table position, not the byte: entry i pairs with pull-down
            // item i built in designDisplay. For example, a masked value equal to damping[3] gives
            // pullDownIndex 3.
            byte[] damping = { 0x00, 0x0f, 0x12, 0x15, 0x18, 0x1b };
            byte cmp = 0x7F;//0111 1111
            byte wk;
            if (temp > cmp)
            {
                wk = (byte)(cmp & temp);// 0111 1111
            }
            else
            {
                wk = temp;
            }
            //データベースの値はインデックスで持っていないので
            this.pullDownIndex = -1;
            for (int i = 0; i < 6; i++)
            {
                // When no entry matches, pullDownIndex stays -1.
                byte data = damping[i];
                if (wk == data)
                {
                    this.pullDownIndex = i;
                    break;
                }
            }
            // Always returns false; callers use only the pullDownIndex it sets.
            return false;
        }
        private bool collectdata1()
        {
            bool result = false;
            db = (STEAMcubeDatabase)comStack_.db;

            // Progress is shown around the blocking read and closed whether or not the read
            // succeeds.
            comStack_.showProgress(1);
            UInt64 err;

            // On success setdata re-derives pullDownIndex from the freshly read conf_damp and the
            // pull-down is reset to it, so a following checkChange reports no change.
            if (comStack_.readBasicDatabase(true, 1, out err))
            {
                result = true;
                this.setdata();//画面展開

                this.pullDown[8].Listindex = pullDownIndex;
            }
            comStack_.closeProgress();

            if (result == true)
            {
                // Resource 10212 is logged when the value matched no table entry, which keeps
                // ListItem from being indexed with -1.
                string sub_title1 = rm.GetString("10212");
                if (this.pullDown[8].Listindex != -1)
                {
                    sub_title1 = this.pullDown[8].ListItem[pullDownIndex];
                }
                // The log line is the label caption, the selected item or the fallback text, then
                // resource 10238, in the same shape designDisplay writes.
                log.write_log(base.Title, label[9].Caption + " " + sub_title1 + " " + rm.GetString("10238"));
            }
            return result;
        }
        private void DataSet()
        {
            STEAMcubeDatabase sd = (STEAMcubeDatabase)comStack_.db;
            // Logs the masked damping byte as a decimal number, not the list item text.
            byte wk = (byte)(sd.conf_damp & 0x7F);//0111 1111           
            log.write_log(base.Title, wk.ToString());

        }
        public override bool designDisplay()
        {
            // setdata must run before the pull-down is built so that Listindex gets the database's
            // position rather than the initial -1.
            this.setdata();
            title_ = rm.GetString("10058");

            this.label[9] = new ColControl(rm.GetString("10237"), "", 0, true, 0, null);            
            // Items are in the same order as the byte table in setdata, checkChange1 and
            // writeDamping; reordering any one of them breaks the mapping.
            this.pullDown[8] = new ColControl("", "", 1, true, 0, new string[] { "0", "2", "4", "8", "16", "32" });
            this.pullDown[8].Listindex = pullDownIndex;

            this.label[18] = new ColControl(rm.GetString("10238"), "", 1, true, 0, null);            

            this.commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            this.commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            this.commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            this.commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);
     
            string sub_title = rm.GetString("10212");// 未設定
            if (this.pullDown[8].Listindex != -1)
            {
                sub_title = this.pullDown[8].ListItem[pullDownIndex];
            }
            log.write_log(base.Title, label[9].Caption + " " + sub_title + " " + rm.GetString("10238"));

            return false;
        }

        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        public override int btnCommand_Click(int index)
        {
            // Stays END_STATUS unless the back case navigates, in which case 1 is returned.
            int curStatus = Constant.END_STATUS;
            switch (index)
            {
                case 1://戻る
                    {
                        // Back leaves the screen only when preCheck returns 0, that is, when
                        // nothing changed or the user answered Yes.
                        if (preCheck(0) == 0)
                        {
                            base.prevMenu();
                            curStatus = 1;
                        }
                        break;
                    }
                case 2://読込
                    {
                        // A read overwrites the pull-down, so the user is asked to confirm an
                        // unsaved edit with message 10341 first.
                        if (preCheck(1) == 0)
                        {
                            collectdata1();
                        }                        
                        break;
                    }
                case 3://書込
                    {
                        // With no selection there is no table byte to send, so the write is
                        // refused with information message 10471.
                        if (this.pullDown[8].Listindex == -1)
                        {
                            CommonCommand.InformationMessage(rm.GetString("10471"), "");//該当するデータがありません
                            break;
                        }
                        this.writeDamping();                      
                        break;
                    }
                case 4://動特性タブ選択
                    {                        
                        base.nonVol();//メインメニューに戻りたくない                        

                        break;
                    }                    
            }
            return curStatus;
        }
        private bool checkChange()
        {
            bool ret = true;

            // True when the selection differs from the position setdata last derived, including
            // when only one side is -1.
            int idx = this.pullDown[8].Listindex;
            
            if (idx == pullDownIndex)
            {
                ret = false;
            }

            return ret;
        }

        private bool checkChange1()
        {
            bool ret = true;

            // Unlike pullDownIndex, this reads conf_damp at call time, so the comparison reflects
            // whatever the database holds after a write.
            db = (STEAMcubeDatabase)comStack_.db;
            byte temp = (byte)(db.conf_damp & 0x7F);//0111 1111
            byte[] damping = { 0x00, 0x0f, 0x12, 0x15, 0x18, 0x1b };

            byte wk = temp;
            //データベースの値はインデックスで持っていないので
            this.pullDownIndex1 = -1;
            for (int i = 0; i < 6; i++)
            {
                byte data = damping[i];
                if (wk == data)
                {
                    this.pullDownIndex1 = i;
                    break;
                }
            }

            int idx = this.pullDown[8].Listindex;

            if (idx == pullDownIndex1)
            {
                ret = false;
            }

            return ret;
        }
        public override int selectChange()
        {
            return (0);
        }
        private void writeDamping()
        {
            // Only a Yes answer writes; any other answer falls through to the log line with
            // resource 10080 at the end.
            DialogResult res = CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2);
            if (res == DialogResult.Yes)
            {                
                log.write_log(base.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                
                comStack_.showProgress(1);
                UInt64 err;
                int change_status = this.pullDown[8].Listindex;

                db = (STEAMcubeDatabase)comStack_.db;
                // Keeps only the top bit of the current byte, so the write changes just the
                // seven-bit damping code.
                byte temp = (byte)(db.conf_damp & 0x80);//1000 0000

                byte[] damping = { 0x00, 0x0f, 0x12, 0x15, 0x18, 0x1b };
                byte wk = 0;
                // Each case copies the table byte at the selected position. A position outside 0
                // to 5 leaves wk at 0; btnCommand_Click's -1 check keeps an empty selection from
                // reaching this point.
                switch (change_status)
                {
                    case 0:
                        {
                            wk = damping[0];
                            break;
                        }
                    case 1:
                        {
                            wk = damping[1];
                            break;
                        }
                    case 2:
                        {
                            wk = damping[2];
                            break;
                        }
                    case 3:
                        {
                            wk = damping[3];
                            break;
                        }
                    case 4:
                        {
                            wk = damping[4];
                            break;
                        }
                    case 5:
                        {
                            wk = damping[5];
                            break;
                        }
                    default:
                        break;
                }
                // For example, with the top bit of conf_damp set and position 1 chosen, wk becomes
                // 0x80 + damping[1].
                wk = (byte)(temp + wk);

                // On failure progress is closed and the method returns without setting writeFlg or
                // logging the new value.
                if (comStack_.write_conf_damping(1, wk, out err) == false)
                {
                    comStack_.closeProgress();
                    return;
                }

                writeFlg = true;

                comStack_.closeProgress();

                // Logs the item text at the same position that was written.
                log.write_log(base.Title, label[9].Caption + " " 
                    + this.pullDown[8].ListItem[change_status]
                    + " " + rm.GetString("10238"));
                return;
            }
            log.write_log(base.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));            
        }
        public override void dispManual()
        {
            string fileName = base.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(fileName, Constant.MANUAL_DAMPING);
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// Returns END_STATUS when nothing changed or the user confirms, and END_STATUS + 1 when
        /// the user declines; callers then stay on the screen.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int ret = Constant.END_STATUS;

            if(writeFlg == true)
            {
                if (checkChange1() == true)
                {
                    return CheckMsg(msgNo);
                }
                return ret;
            }
            else
            { 
                if (checkChange() == true)
                {
                    ret = CheckMsg(msgNo);
                }
            }
            return ret;
        }

        /// <summary>
        /// msgNo 0 picks the leave-screen question and 1 the read question; any other value asks
        /// with an empty message.
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int status = Constant.END_STATUS;
            string msg = "";

            switch (msgNo)                                                     
            {
                case 0:
                    {
                        msg = rm.GetString("10165");//戻る確認
                        break;
                    }
                case 1:
                    {
                        msg = rm.GetString("10341");
                        break;
                    }
            }

            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                //「はい」ボタンが押された
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                //「いいえ」ボタンが押された
                //コマンドが押された画面から遷移しないように。
                status = Constant.END_STATUS + 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }

            return status;
        }

        /// <summary>
        /// Home, Setting, Summary and View all run the same change check with the leave-screen
        /// question, and the returned status tells the caller whether to navigate.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int status = Constant.END_STATUS;
            status = preCheck(0);
            return status;
        }

        public override int btnSetting_Click(int index)
        {
            int status = Constant.END_STATUS;
            status = preCheck(0);
            return status;
        }

        public override int btnSummary_Click(int index)
        {
            int status = Constant.END_STATUS;
            status = preCheck(0);
            return status;
        }

        public override int btnView_Click(int index)
        {
            int status = Constant.END_STATUS;
            status = preCheck(0);
            return status;
        }
    }
}
