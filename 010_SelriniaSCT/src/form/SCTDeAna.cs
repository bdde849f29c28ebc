/*
 * Shows the device's current mode, chosen by getDEMode, on a screen of resource captions, and from
 * menu slot 7 lets the user switch that mode after two confirmations. The switch reads the
 * configuration, has SCTDatabase.changeDE_ANA alter it, and writes de_conf1 back. It then polls
 * writeNVM until the device no longer reports 1, sends a switch-mode command and waits.
 * designDisplay must create label 26 before calling setData, which fills that label and logs the
 * mode.
 */
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using System.Threading;
using System.Windows.Forms;

namespace Selrinia.SCT.form
{
    public class SCTDeAna : CorrectForm
    {
        ResourceManager rm;

        public SCTDeAna()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Only index 7 does anything. It returns 9 after a successful switch, or after a failed
        /// switch-mode command, both following homeNoMsg. It returns 0 when the user declines
        /// either question or when the read, write or non-volatile step fails.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int jump = 0;
            LogOut log = LogOut.GetInstance();
            if (index == 7)
            {
                SCTDatabase db = (SCTDatabase)comStack_.db;
                int demode = db.getDEMode();
                string mode = "";
                string modeSv = "";
                // A mode of 0 selects one pair of question and completion texts, and any other
                // value selects the other pair; modeSv is logged only on success.
                if (demode == 0)
                {
                    mode = rm.GetString("10324");
                    modeSv = rm.GetString("10326");
                }
                else
                {
                    mode = rm.GetString("10325");
                    modeSv = rm.GetString("10327");
                }
                if (CommonCommand.QuestionMessage(mode,"", MessageBoxDefaultButton.Button2)==DialogResult.Yes)
                {
                    log.write_log(Title, mode + ", " + rm.GetString("10079"));
                    if (CommonCommand.QuestionMessage(rm.GetString("20277"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(Title, rm.GetString("20277") + ", " + rm.GetString("10079"));
                        bool result = false;
                        comStack_.showProgress(4);
                        // 書き換え実行
                        ulong nv=0;
                        ulong id = 0;

                        // The configuration is read fresh before changeDE_ANA so that the change
                        // applies to current device data; if the read or write fails, result stays
                        // false and the method falls through to closeProgress and returns 0
                        // without a message.
                        if (comStack_.read_de_conf(true, 1, out id))
                        {
                            db.changeDE_ANA();

                            if (comStack_.write_de_conf(1, db.de_conf1, out id))
                            {
                                bool ret = true;

                                // Polls with no retry limit: each pass that succeeds and reports
                                // nv equal to 1 advances the progress bar and waits 3 seconds. A
                                // failed writeNVM sets ret false and skips the switch, and any nv
                                // other than 1 ends polling as complete.
                                while (true)
                                {

                                    if (!comStack_.writeNVM(1, out id, out nv))
                                    {
                                        ret = false;
                                        break;
                                    }
                                    // NV書込み完了
                                    if (nv != 1)
                                    {
                                        break;
                                    }
                                    comStack_.setAddProgressValue();
                                    Thread.Sleep(3000);
                                }
                                // SW移行
                                if (ret)
                                {
                                    // After the switch command succeeds, the calling thread blocks
                                    // for 8 seconds before result is set.
                                    if (comStack_.write_switch_mode(1, out id))
                                    {
                                        Thread.Sleep(8000);
                                        result = true;
                                    }
                                    else
                                    {   // switch error.
                                        // A failed switch command returns 9 at once, after closing
                                        // progress and going home, with no completion message or
                                        // log.
                                        comStack_.closeProgress();
                                        homeNoMsg();
                                        return 9;
                                    }
                                }
                            }
                        }
                        comStack_.closeProgress();
                        // 書き換え成功
                        if (result)
                        {
                            WriteLog(modeSv);
                            CommonCommand.InformationMessage(rm.GetString("10166"), "");
                            log.write_log(Title, rm.GetString("10166") + ", OK");
                            homeNoMsg();
                            jump = 9;
                        }
                    }
                    else
                    {
                        log.write_log(Title, rm.GetString("20277") + ", " + rm.GetString("10080"));
                    }
                }
                else
                {
                    log.write_log(Title, mode + ", " + rm.GetString("10080"));
                }
            }
            return jump;
        }

        public override int btnCommand_Click(int index)
        {
            int jump = index;

            if (jump == 1)
            {
                // Command slot 1 goes to the previous menu and returns 1; every other index
                // returns 0.
                prevMenu();
                return 1;
            }

            return 0;
        }

        public override int selectChange()
        {
            return 0;
        }

        /// <summary>
        /// Returns true without reading from the device, so the displayed mode comes from whatever
        /// the database already holds.
        /// </summary>
        public override bool collectdata()
        {
            bool result = true;

            return result;
        }

        /// <summary>
        /// Writes the mode text into label 26 and logs it, so label 26 must already exist when this
        /// runs.
        /// </summary>
        protected void setData()
        {
            LogOut log = LogOut.GetInstance();
            SCTDatabase db = (SCTDatabase)comStack_.db;
            int demode = db.getDEMode();
            string mode = "";

            if (demode == 0)
            {
                label[26].Caption = rm.GetString("10345");
                mode = rm.GetString("10345");
            }
            else
            {
                label[26].Caption = rm.GetString("10004");
                mode = rm.GetString("10004");
            }
            log.write_log(Title, rm.GetString("10344") + " " + mode);
        }

        public override bool designDisplay()
        {
            title_ = rm.GetString("10074");
            // top button
            topButton[6] = new ColControl(rm.GetString("10159"), "", 1, true, 0, (string[])null);
            // label
            label[25] = new ColControl(rm.GetString("10344"), "", 0, true, 0, (string[])null);
            label[26] = new ColControl("", "", 0, true, 0, (string[])null);

            // Must follow the creation of label 26, which setData writes to.
            setData();
            // command button
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, (string[])null);
            return false;
        }

        public override void dispManual()
        {
            string url = getFilePath(SCTConstant.DEVICE_SCT);
            manualShow(url, SCTConstant.MANUAL_DE_ANA);
        }

        /// <summary>
        /// log write
        /// </summary>
        private void WriteLog(string msg)
        {
            LogOut log = LogOut.GetInstance();
            log.write_log(this.Title, msg);
        }

        public override int selectChange(int index)
        {
            return 0;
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
    }
}
