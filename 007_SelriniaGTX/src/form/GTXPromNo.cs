/*
 * Shows one composed number for the GTX device, built from fields of the communication stack's
 * database, on a screen whose only button goes back. designDisplay creates the labels, and
 * collectdata fills the value from data already held without talking to the device. Command 2
 * reads the basic database from the device first and refreshes the value only when that read
 * succeeds. Each refresh also writes the shown value to the log.
 */
using System.Windows.Forms;
using System.Resources;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    public class GTXPromNo: CorrectForm
    {
        private ResourceManager rm = null;

        LogOut log = null;

        public GTXPromNo()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        public override int btnCommand_Click(int index)
        {
            int flow_mode = 0;
            // Only index 1 returns 1, after prevMenu; index 2 re-reads and still returns 0, as do
            // 3, 4 and any other index.
            switch (index)
            {
                case 1:
                    prevMenu();
                    flow_mode = 1;
                    break;

                case 2:
                    collectdata1();
                    break;

                case 3:
                    break;

                case 4:
                    break;

                default: break;
            }
            return flow_mode;
        }

        public override int selectChange()
        {
            return 0;
        }

        public override bool collectdata()
        {
            bool rtn_flag = true;

            DataSet();
            return rtn_flag;
        }


        private bool collectdata1()
        {
            bool rtn_flag = false;

            comStack_.showProgress(1);
            ulong err_code;
            if (comStack_.readBasicDatabase(true, 1, out err_code))
            {
                rtn_flag = true;
            }
            // The progress display is closed whether the read succeeded or not; on failure DataSet
            // is skipped, so label 17 keeps its previous value.
            comStack_.closeProgress();


            if (rtn_flag)
            {
                DataSet();
            }

            return rtn_flag;
        }

        public override bool designDisplay()
        {
            title_ = rm.GetString("10068");//Prom No.

            label[10] = new ColControl(rm.GetString("10068"), "", 0, true, 0, null);//Prom No.
            // Empty placeholder that DataSet fills with the composed number.
            label[17] = new ColControl("", "", 0, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);//BACK

            return false;
        }

        public override void dispManual()
        {
            string device_filename = getFilePath(Constant.DEVICE_GTX);
            manualShow(device_filename, Constant.MANUAL_PROM);
        }

        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }

        private void DataSet()
        {
            int wk_prom = 0;
            string wk_str = "";

            GTXDatabase db = (GTXDatabase)comStack_.db;

            // Each nibble of mx becomes its own decimal text, for example mx 0x25 gives "2" then
            // "5", so "25".
            wk_prom = (int)(comStack_.db.mx & 0xf0) >> 4;
            wk_str = wk_prom.ToString();

            wk_prom = (int)comStack_.db.mx & 0x0f;
            wk_str = wk_str + wk_prom.ToString();

            // Appends the first six characters of serial_no in two-character pairs, last pair
            // first: "ABCDEF" becomes "EFCDAB". serial_no must be at least six characters long, or
            // Substring throws.
            wk_str = wk_str + comStack_.db.serial_no.Substring(4, 2);
            wk_str = wk_str + comStack_.db.serial_no.Substring(2, 2);
            wk_str = wk_str + comStack_.db.serial_no.Substring(0, 2);

            // The top two bits give 0 to 3 and the low three bits give 0 to 7, so type_range 0xC5
            // adds "3" then "5".
            wk_prom = (int)(comStack_.db.type_range & (byte)0xC0) >> 6;
            wk_str = wk_str + wk_prom.ToString();

            wk_prom = (int)comStack_.db.type_range & 0x07;
            wk_str = wk_str + wk_prom.ToString();
            
            label[17].Caption = wk_str;

            // WriteLog reads label 17's caption, so it has to run after the caption is set.
            WriteLog();
        }

        private void WriteLog()
        {
            string out_str = rm.GetString("10068") + " " + label[17].Caption;

            log.write_log(this.Title, out_str);
        }

        public override int selectChange(int index)
        {
            return 0;
        }
    }
}
