/*
 * Shows and writes the damping setting as one drop-down of ten values on a CorrectForm page. The
 * device keeps it in db.conf_damp, whose low 7 bits hold one of ten codes from 0x00 to 0x1B in
 * steps of 3, mapped by position to the list entries. Bit 7 is carried over unchanged on writes.
 * setdata turns the cached byte into a list index (pullDownIndex) for designDisplay and for a read
 * through collectdata1; writeDamping turns the selection back into a byte. preCheck asks before
 * dropping an edit, comparing against pullDownIndex before the first write and against the
 * database byte after it.
 */
using System;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Resources;

namespace Selrinia.GTX.form
{
    public class GTXDamping : CorrectForm
    {
        private ResourceManager rm;
        GTXDatabase db;
        LogOut log;
        /// <summary>
        /// List index that setdata last derived from conf_damp; it keeps its old value, 0 at first,
        /// when the byte matches no code.
        /// </summary>
        Int32 pullDownIndex = 0;
        /// <summary>
        /// Index derived by checkChange1 once a write has happened; it too keeps its old value when
        /// no code matches.
        /// </summary>
        Int32 pullDownIndex1 = 0;
        /// <summary>
        /// Set by the first write attempt, whether or not it succeeded, and never cleared; from
        /// then on preCheck uses checkChange1.
        /// </summary>
        bool writeFlg = false;

        public GTXDamping()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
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
            db = (GTXDatabase)comStack_.db;

            // Example: conf_damp 0x8C gives 0x0C, which is dampData[4], so pullDownIndex becomes 4
            // and the list shows '1'.
            byte cmbData = (byte)(db.conf_damp & 0x7f);
            Byte[] dampData = { 0x00, 0x03, 0x06, 0x09, 0x0c, 0x0f, 0x12, 0x15, 0x18, 0x1b };
            byte mask = 0x7f;
            byte mask1;
            if (cmbData > mask)
            {
                mask1 = (byte)(mask & cmbData);
            }
            else
                mask1 = cmbData;

            // Linear search over the ten codes; a value such as 0x04 matches none and leaves
            // pullDownIndex as it was.
            for (Int32 ii = 0; ii < 10; ii++)
            {
                byte val = dampData[ii];
                if (mask1 == val)
                {
                    pullDownIndex = ii;
                    break;
                }
            }
            return false;
        }

        private bool collectdata1()
        {
            bool ret = false;
             db = (GTXDatabase)comStack_.db;
            comStack_.showProgress(1);
            UInt64 flag;
            // Only a successful read updates pullDownIndex, moves the list selection and writes
            // the log line; the out flag is not used.
            if (comStack_.read_conf_damp(true, 1, out flag))
            {
                ret = true;
                setdata();
                this.pullDown[8].Listindex = pullDownIndex;
            }
            comStack_.closeProgress();
            // Log line: label caption, the selected value, then resource 10238, the same text
            // shown by label[18].
            if (ret) log.write_log(Title, label[9].Caption + " " + this.pullDown[8].ListItem[pullDownIndex] + " " + rm.GetString("10238"));


            return ret;
        }

        void DataSet()
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // Logs only the low 7 bits of conf_damp as a decimal number; for example 0x8C is
            // logged as '12'.
            byte cmbbuf = (byte)(db.conf_damp & 0x7f);
            log.write_log(Title, cmbbuf.ToString());

        }

        public override bool designDisplay()
        {
            // setdata runs before the list is built so that it opens on the index for the cached
            // conf_damp; no device read happens here, and collectdata returns true without one.
            setdata();
            title_ = rm.GetString("10058");

            this.label[9] = new ColControl(rm.GetString("10237"), "", 0, true, 0, null);

           // Display values in the order of the dampData codes: index i stands for code 3*i, so
           // '0.48' is 0x09 and '32' is 0x1B.
           string[] str = {
                      "0",
                      "0.16",
                      "0.32",
                      "0.48",
                      "1",
                      "2",
                      "4",
                      "8",
                      "16",
                      "32"
                  };
            this.pullDown[8] = new ColControl("", "", 1, true, 0, str);
            this.pullDown[8].Listindex = pullDownIndex;
            this.label[18] = new ColControl(rm.GetString("10238"), "", 1, true, 0, null);
            this.commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            this.commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            this.commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            this.commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            log.write_log(Title, label[9].Caption + " " + this.pullDown[8].ListItem[pullDownIndex] + " " + rm.GetString("10238"));
            return false;
        }

        public override int btnMenu_Click(int index)
        {
            // Menu buttons do nothing on this page and always return 0.
            return 0;
        }

        public override int btnCommand_Click(int index)
        {
            // Command indices: 1 back, 2 read, 3 write, 4 non-volatile store. Only a completed
            // back navigation returns 1.
            int retVal = 0;
            switch (index)
            {
                case 1:
                    if (preCheck(Constant.PRE_INI) == 0)
                    {
                        prevMenu();
                        retVal = 1;
                    }
                    break;
                case 2:
                    if (preCheck(Constant.PRE_READ) == 0)
                        collectdata1();
                    break;
                case 3:
                    writeDamping();
                    break;
                case 4:
                    nonVol();
                    break;
            }
            return retVal;
        }
        private bool checkChange()
        {
            // Returns true when the list differs from pullDownIndex, meaning it was changed since
            // the last read or display; this is the opposite sense to checkChange in GTXDEConf.
            bool retVal = true;
            Int32 get;
            get = this.pullDown[8].Listindex;
            if (get == pullDownIndex)
            {
                retVal = false;
            }

            return retVal;
        }
        private bool checkChange1()
        {
            bool retVal = true;
            db = (GTXDatabase)comStack_.db;
            // Derives the index from the current conf_damp each time instead of using
            // pullDownIndex. Example: low bits 0x0F give pullDownIndex1 = 5, so a list still on
            // index 5 counts as unchanged.
            byte cmbData = (byte)(db.conf_damp & 0x7f);
            Byte[] dampData = { 0x00, 0x03, 0x06, 0x09, 0x0c, 0x0f, 0x12, 0x15, 0x18, 0x1b };
            byte val = cmbData;
            for (int ii = 0; ii < 10; ii++)
            {
                byte val1 = dampData[ii];
                if (val == val1)
                {
                    pullDownIndex1 = ii;
                    break;
                }
            }

            Int32 get;
            get = this.pullDown[8].Listindex;
            if (get == pullDownIndex1)
            {
                retVal = false;
            }

            return retVal;
        }
        public override int selectChange()
        {
            return 0;

        }
        private void writeDamping()
        {
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2)
                                     == System.Windows.Forms.DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                comStack_.showProgress(1);
                UInt64 flag;
                // An index outside 0 to 9, such as -1, matches no case and writes code 0x00.
                Int32 getIndex = this.pullDown[8].Listindex;
                db = (GTXDatabase)comStack_.db;
                // Bit 7 of the stored byte is kept and the selected code is added to it. Example:
                // conf_damp 0x85 with index 2 gives 0x80 + 0x06 = 0x86.
                byte cnf_ressp1 = (byte)(db.conf_damp & 0x80);
                byte w_data = 0x00;
                switch (getIndex)
                {
                    case 0: w_data = 0x00;
                        break;
                    case 1: w_data = 0x03;
                        break;
                    case 2: w_data = 0x06;
                        break;
                    case 3: w_data = 0x09;
                        break;
                    case 4: w_data = 0x0c;
                        break;
                    case 5:
                        w_data = 0x0f;
                        break;
                    case 6:
                        w_data = 0x12;
                        break;
                    case 7:
                        w_data = 0x15;
                        break;
                    case 8:
                        w_data = 0x18;
                        break;
                    case 9:
                        w_data = 0x1b;
                        break;
                }

                w_data = (byte)(cnf_ressp1 + w_data);
                bool written = comStack_.write_conf_damping(1, w_data, out flag);
                // Set right after the call regardless of its result, so from now on preCheck uses
                // checkChange1.
                writeFlg = true;
                comStack_.closeProgress();
                // A failed write is reported by the communication stack (comm_exec).
                if (written)
                {
                    log.write_log(Title, label[9].Caption + " " + this.pullDown[8].ListItem[getIndex] + " " + rm.GetString("10238"));
                }
            }
            else
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));

        }

        public override void dispManual()
        {
            String path = getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_DAMPING);
        }

        public override int selectChange(int index)
        {
            return 0;
        }
        private int preCheck(int msgNo)
        {
            int retVal = 0;
            // After any write, the list is compared with the database byte; before one, with the
            // index from the last read or display. In both cases the question is asked only when
            // the list differs, and a return of 1 means the user declined.
            if (writeFlg)
            {
                if (checkChange1())
                {
                    return CheckMsg(msgNo);
                }
                else
                    return 0;
            }

            if (checkChange())
            {
                retVal = CheckMsg(msgNo);
            }
            return retVal;
        }

        private int CheckMsg(int msgNo)
        {
            int retVal = 0;
            string msg = "";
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
            // The default button is Button2. Yes returns 0 and any other answer returns 1; the
            // answer is logged with text 10079 or 10080.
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
        public override int btnHome_Click(int index)
        {
            // The navigation buttons return preCheck's result: 0 when unchanged or confirmed, 1
            // when declined.
            int result = 0;
            result = preCheck(Constant.PRE_INI);
            return result;
        }

        public override int btnSetting_Click(int index)
        {
            int result = 0;
            result = preCheck(Constant.PRE_INI);
            return result;
        }

        public override int btnSummary_Click(int index)
        {
            int result = 0;
            result = preCheck(Constant.PRE_INI);
            return result;
        }

        public override int btnView_Click(int index)
        {
            int result = 0;
            result = preCheck(Constant.PRE_INI);
            return result;
        }
    }
}
