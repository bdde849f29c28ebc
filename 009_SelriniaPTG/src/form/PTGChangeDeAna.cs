/*
 * Shows the device's current DE mode and, on menu index 7, switches it after two confirmations.
 * designDisplay builds the controls, then DataSet fills label 26 from the mode that
 * PTGDatabase.getDEMode returns and logs it. The switch is a fixed chain on comStack_: read the
 * configuration, let the database change it, write de_conf1 back, poll writeNVM, then
 * write_switch_mode. Each step runs only if the one before returned true.
 */
namespace Selrinia.PTG.form
{
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    public class PTGChangeDeAna : CorrectForm
    {
        /// <summary>
        /// Device resource manager taken from an application attribute; prompts, captions and log
        /// texts are looked up in it by numeric key.
        /// </summary>
        private ResourceManager rm;

        public PTGChangeDeAna()
        {
            this.rm = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// Only index 1 acts: it goes back to the previous menu and returns 1. Any other index
        /// returns 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int num = index;
            if (num == 1)
            {
                base.prevMenu();
                return 1;
            }
            return 0;
        }

        public override int btnHome_Click(int index) => 
            0;

        /// <summary>
        /// Acts only on index 7. It returns 9 after going home, either on success or when
        /// write_switch_mode fails, and returns 0 otherwise.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int num = 0;
            LogOut outSelf = LogOut.GetInstance();
            if (index == 7)
            {
                string str2;
                string msg;
                PTGDatabase comStackDb = (PTGDatabase) this.comStack_.db;
                // Mode 0 picks one pair of texts and any other mode value picks the other. str2 is
                // the first question, and msg is logged only after a successful switch.
                int dEMode = comStackDb.getDEMode();
                if (dEMode == 0)
                {
                    str2 = this.rm.GetString("10324");
                    msg = this.rm.GetString("10326");
                }
                else
                {
                    str2 = this.rm.GetString("10325");
                    msg = this.rm.GetString("10327");
                }
                if (CommonCommand.QuestionMessage(str2, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Each answer is logged as the question text plus 10079 when confirmed or
                    // 10080 when declined.
                    outSelf.write_log(this.Title, str2 + ", " + this.rm.GetString("10079"));
                    if (CommonCommand.QuestionMessage(this.rm.GetString("10394"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ulong num6;
                        outSelf.write_log(this.Title, this.rm.GetString("10394") + ", " + this.rm.GetString("10079"));
                        bool flag = false;
                        this.comStack_.showProgress(4);
                        ulong nvmStatus = 0UL;
                        // The database copy is changed only after a successful read, and it is
                        // written only after that change. A failed read or write leaves flag
                        // false, so no completion message is shown.
                        if (this.comStack_.read_de_conf(true, 1, out num6))
                        {
                            comStackDb.changeDE_ANA();
                            if (this.comStack_.write_de_conf(1, comStackDb.de_conf1, out num6))
                            {
                                bool nvmOk = true;
                                // Polls while writeNVM returns true with nvmStatus 1, advancing
                                // progress and sleeping 3000 ms between rounds. Example: statuses
                                // 1, 1, 0 give two 3 s waits and end with nvmOk true. A false
                                // return ends with nvmOk false.
                                while (true)
                                {
                                    if (!this.comStack_.writeNVM(1, out num6, out nvmStatus))
                                    {
                                        nvmOk = false;
                                        break;
                                    }
                                    if (nvmStatus != 1UL)
                                    {
                                        break;
                                    }
                                    this.comStack_.setAddProgressValue();
                                    Thread.Sleep(0xbb8);
                                }
                                if (nvmOk)
                                {
                                    // On failure, progress closes and the form goes home returning
                                    // 9, with no completion message or log entry.
                                    if (!this.comStack_.write_switch_mode(1, out num6))
                                    {
                                        this.comStack_.closeProgress();
                                        base.homeNoMsg();
                                        return 9;
                                    }
                                    // Waits 8000 ms after the switch command before success is
                                    // reported.
                                    Thread.Sleep(0x1f40);
                                    flag = true;
                                }
                            }
                        }
                        this.comStack_.closeProgress();
                        if (flag)
                        {
                            this.WriteLog(msg);
                            CommonCommand.InformationMessage(this.rm.GetString("10166"), "");
                            outSelf.write_log(this.Title, this.rm.GetString("10166") + ", OK");
                            base.homeNoMsg();
                            num = 9;
                        }
                    }
                    else
                    {
                        outSelf.write_log(this.Title, this.rm.GetString("10394") + ", " + this.rm.GetString("10080"));
                    }
                }
                else
                {
                    outSelf.write_log(this.Title, str2 + ", " + this.rm.GetString("10080"));
                }
            }
            return num;
        }

        public override int btnSetting_Click(int index) => 
            0;

        public override int btnSummary_Click(int index) => 
            0;

        public override int btnView_Click(int index) => 
            0;

        public override bool collectdata() => 
            true;

        /// <summary>
        /// Mode 0 shows resource 10345 and any other value shows 10004. It writes to label 26's
        /// Caption, so that label must already exist.
        /// </summary>
        protected void DataSet()
        {
            LogOut outSelf = LogOut.GetInstance();
            PTGDatabase comStackDb = (PTGDatabase) this.comStack_.db;
            int dEMode = comStackDb.getDEMode();
            string str = "";
            if (dEMode == 0)
            {
                base.label[0x1a].Caption = this.rm.GetString("10345");
                str = this.rm.GetString("10345");
            }
            else
            {
                base.label[0x1a].Caption = this.rm.GetString("10004");
                str = this.rm.GetString("10004");
            }
            outSelf.write_log(this.Title, this.rm.GetString("10344") + " " + str);
        }

        public override bool designDisplay()
        {
            base.title_ = this.rm.GetString("10074");
            base.topButton[6] = new CorrectForm.ColControl(this.rm.GetString("10159"), "", 1, true, 0, null);
            base.label[0x19] = new CorrectForm.ColControl(this.rm.GetString("10344"), "", 0, true, 0, null);
            // Label 26 is created empty here so that DataSet, called next, can set its caption.
            base.label[0x1a] = new CorrectForm.ColControl("", "", 0, true, 0, null);
            this.DataSet();
            base.commandButton[0] = new CorrectForm.ColControl(this.rm.GetString("10038"), "", 1, true, 0, null);
            return false;
        }

        public override void dispManual()
        {
            string filePath = base.getFilePath(PTGConstant.DEVICE_PTG);
            base.manualShow(filePath, Constant.MANUAL_DEANA);
        }

        public override int selectChange(int index) => 
            0;

        public override int selectChange() => 
            0;

        public override bool show() => 
            false;

        private void WriteLog(string msg)
        {
            LogOut.GetInstance().write_log(this.Title, msg);
        }
    }
}
