/*
 * Screen for reading and writing the damping setting kept in the low seven bits of db.conf_damp.
 * The ten items of pullDown[8] match the ten codes in no_data by position, so item i stands for
 * no_data[i]. setdata turns the stored code into a list position. writeDamping turns the selected
 * position back into a code and keeps conf_damp's top bit. pullDownIndex, the position last
 * decoded, is the baseline for change checks until writeFlg is set. After that, checkChange1
 * decodes a fresh baseline from conf_damp.
 */
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    public class PTGDamping : CorrectForm
    {
        ResourceManager rm;
        PTGDatabase db;
        LogOut log;
        /// <summary>
        /// List position decoded by setdata. It keeps its previous value, starting at 0, when the
        /// code matches no table entry.
        /// </summary>
        int pullDownIndex = 0;
        /// <summary>
        /// Position decoded by checkChange1 from the current conf_damp. It is likewise left
        /// unchanged when no entry matches.
        /// </summary>
        int pullDownIndex1 = 0;
        /// <summary>
        /// Set once writeDamping has sent a value, whether or not the write succeeded. From then on
        /// preCheck uses checkChange1.
        /// </summary>
        bool writeFlg = false;

        public PTGDamping()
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
        /// Nothing is read here; designDisplay works from the values already in the database.
        /// </summary>
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// Looks up the low seven bits of conf_damp in no_data and stores the matching index.
        /// Example: conf_damp 0x8f gives 0x0f, which is no_data[5], so pullDownIndex becomes 5 and
        /// the list shows "2". Always returns false.
        /// </summary>
        private bool setdata()
        {
            db = (PTGDatabase)comStack_.db;

            byte srcData = (byte)(db.conf_damp & 0x7f);
            byte[] no_data = { 0x00, 0x03, 0x06, 0x09, 0x0c, 0x0f, 0x12, 0x15, 0x18, 0x1b };

            byte datMask = (0x7f);
            byte dat;
            if (srcData > datMask)
            {
                dat = (byte)(datMask & srcData);
            }
            else
            {
                dat = srcData;
            }

            for (int i = 0; i < 10; i++)
            {
                byte wkDat = no_data[i];
                if (dat == wkDat)
                {
                    pullDownIndex = i;
                    break;
                }
            }

            return false;
        }

        /// <summary>
        /// The read command depends on comStack_.Mode. Mode 1 reads only the damping configuration,
        /// mode 0 reads only the basic database, and any other mode reads nothing but still counts
        /// as success. On success the list moves to the decoded position, and the value is logged
        /// after the progress display closes.
        /// </summary>
        private bool collectdata1()
        {
            bool ret = false;

            PTGDatabase db = (PTGDatabase)comStack_.db;
            int md = comStack_.Mode;

            comStack_.showProgress(1);
            ulong errorcode;
            if ((md != 1 || comStack_.read_conf_damp(true, 1, out errorcode))
                && (md != 0 || comStack_.readBasicDatabase(true, 1, out errorcode)))
            {
                ret = true;
                setdata();
                base.pullDown[8].Listindex = pullDownIndex;
            }
            comStack_.closeProgress();

            if (ret)
            {
                log.write_log(Title, Title + " " + pullDown[8].ListItem[pullDownIndex] + " " + rm.GetString("10238"));
            }
            return ret;
        }

        private void DataSet()
        {
            PTGDatabase db = (PTGDatabase)comStack_.db;
            byte date = (byte)(db.conf_damp & 0x7f);
            log.write_log(Title, date.ToString());
        }

        /// <summary>
        /// setdata runs first so that pullDownIndex is ready before the list is built and
        /// positioned. The starting value is then logged.
        /// </summary>
        public override bool designDisplay()
        {
            setdata();

            title_ = rm.GetString("10237");

            label[9] = new ColControl(rm.GetString("10237"), "", 0, true, 0, null);

            // The texts are in the same order as no_data, so str[i] is shown for code no_data[i].
            string[] str = { "0", "0.16", "0.32", "0.48", "1", "2", "4", "8", "16", "32" };
            pullDown[8] = new ColControl("", "", 1, true, 0, str);
            this.pullDown[8].Listindex = pullDownIndex;

            label[18] = new ColControl(rm.GetString("10238"), "", 1, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            log.write_log(Title, Title + " " + pullDown[8].ListItem[pullDownIndex] + " " + rm.GetString("10238"));
            return false;
        }

        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Case 1 goes back and case 2 re-reads, each only if preCheck allows it. Case 3 writes
        /// without a change check, and case 4 calls nonVol. Returns 1 only when going back.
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
                        base.prevMenu();
                        ret = 1;
                    }
                    break;
                case 2:
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;
                case 3:
                    writeDamping();
                    break;
                case 4:
                    nonVol();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns true when the list position differs from pullDownIndex. Example: baseline 5 with
        /// the list at 7 gives true.
        /// </summary>
        bool checkChange()
        {
            bool ret = true;
            int index = this.pullDown[8].Listindex;

            if (index == pullDownIndex)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Decodes conf_damp again, without the extra mask check in setdata, into pullDownIndex1.
        /// It then compares the list with that value and returns true on a difference.
        /// pullDownIndex is not touched.
        /// </summary>
        bool checkChange1()
        {
            bool ret = true;
            db = (PTGDatabase)comStack_.db;

            byte srcData = (byte)(db.conf_damp & 0x7f);
            byte[] no_data = { 0x00, 0x03, 0x06, 0x09, 0x0c, 0x0f, 0x12, 0x15, 0x18, 0x1b };

            byte dat = (byte)srcData;

            for (int i = 0; i < 10; i++)
            {
                byte wkDat = no_data[i];
                if (dat == wkDat)
                {
                    pullDownIndex1 = i;
                    break;
                }
            }

            int index = this.pullDown[8].Listindex;

            if (index == pullDownIndex1)
            {
                ret = false;
            }

            return ret;
        }

        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// On Yes, the selected position becomes its table code and is added to conf_damp's top
        /// bit. Example: conf_damp 0x83 with position 4 gives 0x80 + 0x0c = 0x8c. A position
        /// outside 0 to 9 leaves the code at 0, so only the top bit is sent.
        /// </summary>
        private void writeDamping()
        {
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)	//書込み実行要求回答：そのとおり
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(1);
                ulong errorcode;
                int index = pullDown[8].Listindex;
                db = (PTGDatabase)comStack_.db;
                byte date = (byte)(db.conf_damp&0x80);
                byte date1 = 0;
                switch (index)
                {
                    case 0:
                        date1 = 0x00;
                        break;
                    case 1:
                        date1 = 0x03;
                        break;
                    case 2:
                        date1 = 0x06;
                        break;
                    case 3:
                        date1 = 0x09;
                        break;
                    case 4:
                        date1 = 0x0c;
                        break;
                    case 5:
                        date1 = 0x0f;
                        break;
                    case 6:
                        date1 = 0x12;
                        break;
                    case 7:
                        date1 = 0x15;
                        break;
                    case 8:
                        date1 = 0x18;
                        break;
                    case 9:
                        date1 = 0x1b;
                        break;
                }
                // All codes are below 0x80, so this addition never carries into the preserved top
                // bit; it works like a bitwise OR.
                date1 = (byte)(date + date1);
                bool written = comStack_.write_conf_damping(1, date1, out errorcode);
                writeFlg = true;
                comStack_.closeProgress();
                // A failed write is reported by the communication stack (comm_exec).
                if (written)
                {
                    log.write_log(Title, Title + " " + pullDown[8].ListItem[index] + " " + rm.GetString("10238"));
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }

        }

        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);

            base.manualShow(path, Constant.MANUAL_DAMPING);
        }

        public override int selectChange(int index)
        {
            int ret = 0;



            return ret;
        }

        /// <summary>
        /// Returns 0 to proceed. When the current baseline shows a change, it returns CheckMsg's
        /// answer instead.
        /// </summary>
        int preCheck(int msgNo)
        {
            int ret = 0;
            if (writeFlg)
            {
                if (checkChange1())
                    return CheckMsg(msgNo);
            }
            else
            {
                if (checkChange())
                {
                    ret = CheckMsg(msgNo);
                }
            }
            return ret;
        }

        /// <summary>
        /// msgNo 0 is passed before leaving the screen and 1 before re-reading. The answer is
        /// logged, and 1 is returned for No.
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
        /// <summary>
        /// The home, setting, summary and view buttons all return preCheck(0), so a declined prompt
        /// gives 1.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int ret = 0;
            ret = preCheck(0);
            return ret;
        }

        public override int btnSetting_Click(int index)
        {
            int ret = 0;
            ret = preCheck(0);
            return ret;
        }

        public override int btnSummary_Click(int index)
        {
            int ret = 0;
            ret = preCheck(0);
            return ret;
        }

        public override int btnView_Click(int index)
        {
            int ret = 0;
            ret = preCheck(0);
            return ret;
        }
    }
}
