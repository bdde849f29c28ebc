/*
 * Read-only screen that shows one text chosen by getFsDir from two database values. collectdata
 * only redisplays what the database already holds. The read button first reads the basic and
 * alternate databases from the device, then redisplays only if both reads succeeded. Each display
 * also writes the row title and the shown text to the log.
 */
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    public class PTGFailSafeDir : SeparateSetting
    {
        ResourceManager rm_;
        LogOut log_;
        public PTGFailSafeDir()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }

        /// <summary>
        /// Index 0 goes back and returns 1. Index 1 re-reads and returns 0, as does any other
        /// index, which does nothing.
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            int btnNo = index;

            switch (btnNo)
            {
                case 0:		// 戻る
                    base.prevMenu();
                    return 1;
                case 1: // 読込
                    collectdata2();
                    break;
            }
            return 0;
        }

        public override bool collectdata()
        {
            DataSet();
            return true;
        }

        /// <summary>
        /// データ収集処理（読込みボタン押下）
        /// </summary>
        /// <returns></returns>
        bool collectdata2()
        {
            bool ret = false;
            comStack_.showProgress(2);
            ulong errorcode;
            // The alternate read runs only after the basic read succeeds. Both share one progress
            // display, opened with 2 where the single-read screens pass 1.
            if (comStack_.readBasicDatabase(true, 1, out errorcode)
                && comStack_.readAltDatabase1(true, 1, out errorcode)
                )
            {
                ret = true;
            }
            comStack_.closeProgress();

            if (ret)
            {
                DataSet();
            }
            return ret;
        }

        private void DataSet()
        {
            setMidLabelCaption(0, getFsDir());
            writeLog();
        }

        /// <summary>
        /// Example: net_bal 0 with range_fs 0 gives text 10261, 0 with 1 gives 10262, and net_bal 1
        /// gives 10263 whatever the range. Any other combination returns an empty string, so the
        /// label shows nothing.
        /// </summary>
        string getFsDir()
        {
            string ret="";
            int net_bal;
            int range_fs;
            PTGDatabase db = (PTGDatabase)base.ComStack.db;
            net_bal = db.getMt_NB();
            range_fs = db.getTypeRange_FS();
            if (net_bal == 0)
            {
                if (range_fs == 0)
                {
                    ret = rm_.GetString("10261");
                }
                else if (range_fs == 1)
                {
                    ret = rm_.GetString("10262");
                }
            }
            else if (net_bal == 1)
            {
                ret = rm_.GetString("10263");
            }
            return ret;
        }

        /// <summary>
        /// Sets the title, the row 0 caption and the command button texts. Only the first two
        /// buttons get text; the last two entries are empty strings.
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm_.GetString("10259");
            setTitle(0, rm_.GetString("10260"));
            cmdButton_ = new string[]{rm_.GetString("10038"),
                                    rm_.GetString("10039"),
                                    "",
                                    ""};

            return false;
        }

        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(path, Constant.MANUAL_FAIL_SAFE_DIR);
        }

        #region --- 未使用 ---
        public override int midButton_Click(int index)
        {
            return 0;
        }

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        public override int rightButton_Click(int index)
        {
            return 0;
        }

        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        public override void timerRenew()
        {
        }
        public override bool show()
        {
            return false;
        }
        #endregion --- 未使用 ---


        /// <summary>
        /// Logs row 0's title together with the text DataSet has just put in its label, so it must
        /// run after setMidLabelCaption.
        /// </summary>
        void writeLog()
        {
            log_.write_log(Title,
                  getTitle(0) + " " + getMidLabelCaption(0));
        }

        #region --- 未使用 ---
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
        #endregion --- 未使用 ---
    }
}
