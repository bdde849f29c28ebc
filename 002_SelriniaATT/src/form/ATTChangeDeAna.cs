/*
 * Changes the device's mode setting after two Yes answers, using getDEMode to pick the question
 * and completion text for the current mode. Menu button 7 drives the whole sequence: read the
 * configuration, let changeDE_ANA change it in the database, and write it back. It then commits to
 * non-volatile memory, polling until the status leaves 1, sends the mode switch and returns to the
 * home screen. designDisplay only builds a caption and a label that DataSet fills with the current
 * mode, so no navigation button asks about unsent changes.
 */
using System.Windows.Forms;
using System.Threading;

using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
    public class ATTChangeDeAna : CorrectForm
    {
        /// <summary>
        /// Resource table for every caption and message, taken from application attributes in the
        /// constructor.
        /// </summary>
        System.Resources.ResourceManager rm;

        public ATTChangeDeAna()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        #region
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Returns 9 once the home screen has been requested, either after success or when the
        /// final switch command fails. Returns 0 otherwise, including after a refusal or an earlier
        /// communication failure; those end without a message, apart from closing the progress
        /// window.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int retCode = 0;
            LogOut log = LogOut.GetInstance();
            if (index == 7)
            {
                string mes = "";
                string mesOK = "";

                ATTDatabase db = (ATTDatabase)comStack_.db;
                // Mode 0 and every other mode get different question and completion strings; mesOK
                // is logged only after success.
                if ( db.getDEMode()==0 ) {
                    mes = rm.GetString("10321");
                    mesOK = rm.GetString("10325");
                }
                else {
                    mes = rm.GetString("10322");
                    mesOK = rm.GetString("10326");
                }
                if (CommonCommand.QuestionMessage(mes, "", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    log.write_log(Title, mes + ", " + rm.GetString("10079"));

                    // A second Yes is needed; declining either question only logs the answer.
                    if (CommonCommand.QuestionMessage(rm.GetString("10344"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        log.write_log(Title, rm.GetString("10344") + ", " + rm.GetString("10079"));
                        bool fResult = false;
                        comStack_.showProgress(4);
                        ulong nvm_status = 0;
                        ulong status;
                        // Each step runs only if the previous one succeeded (read, change in the
                        // database object, write), so a failed step skips the rest and leaves
                        // fResult false.
                        if (comStack_.read_de_conf(true, 1, out status)) {
                            db.changeDE_ANA();

                            if (comStack_.write_de_conf(1, db.de_conf1, out status))
                            {
                                bool fNVM = true;
                                // Polls the non-volatile write. nvm_status 1 means keep waiting,
                                // so the progress bar advances and the call repeats after 3
                                // seconds. Any other status ends the wait with fNVM still true,
                                // and a failed call ends it with fNVM false.
                                while (true)
                                {
                                    if (!comStack_.writeNVM(1, out status, out nvm_status))
                                    {
                                        fNVM = false;
                                        break;
                                    }
                                    if (nvm_status != 1)
                                    {
                                        break;
                                    }
                                    comStack_.setAddProgressValue();
                                    System.Threading.Thread.Sleep(3000);
                                }
                                if (fNVM)
                                {
                                    // If the switch command fails, the progress window is closed
                                    // and the method leaves for home at once with 9, skipping the
                                    // success message and log.
                                    if (!comStack_.write_switch_mode(1, out status))
                                    {
                                        comStack_.closeProgress();
                                        homeNoMsg();
                                        return 9;
                                    }
                                    // Waits 8 seconds after the switch command before counting the
                                    // sequence as successful.
                                    System.Threading.Thread.Sleep(8000);

                                    fResult = true;
                                }
                            }
                        }
                        comStack_.closeProgress();

                        if (fResult)
                        {
                            // ﾛｸﾞ書込み
                            WriteLog(mesOK);
                            CommonCommand.InformationMessage(rm.GetString("10166"), "");
                            log.write_log(Title, rm.GetString("10166") + ",OK");
                            // After success the screen goes home without another prompt and the
                            // method returns 9.
                            homeNoMsg();
                            retCode = 9;
                        }
                    }else
                    {
                        log.write_log(Title, rm.GetString("10344") + ", " + rm.GetString("10080"));
                    }
                }
                else
                {
                    log.write_log(Title, mes + ", " + rm.GetString("10080"));
                }
            }
            return retCode;
        }

        public override int btnCommand_Click(int index)
        {
            // Only index 1 is handled: it returns to the previous menu and yields 1; every other
            // index yields 0.
            int retCode = index;
            if (retCode == 1)
            {
                prevMenu();
                return 1;
            }

            return 0;
        }

        public override int selectChange()
        {
            return 0;
        }
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// Mode 0 shows one caption and any other mode another; the same text is logged after the
        /// caption string of label[25].
        /// </summary>
        protected void DataSet()
        {
            LogOut log = LogOut.GetInstance();
            ATTDatabase db = (ATTDatabase)comStack_.db;
            int mode = db.getDEMode();
            string mode_str = "";
            if (mode == 0){
                label[26].Caption = rm.GetString("20109");		// 現在の状態：電圧パルス
                mode_str = rm.GetString("20109");
            }else{
                label[26].Caption = rm.GetString("10004");		// 現在の状態：電流アナログ
                mode_str = rm.GetString("10004");
            }

            log.write_log(Title, rm.GetString("20108") + " " + mode_str);
        }

        /// <summary>
        /// label[26] must exist before DataSet runs, because DataSet writes its caption.
        /// </summary>
        public override bool designDisplay()
        {
            // Title
            title_ = rm.GetString("10074");	// ﾃﾞｨｰｾﾝｻｱﾅﾛｸﾞ出力設定

            topButton[6] = new ColControl(rm.GetString("10159"), "", 1, true, 0, null);

            label[25] = new ColControl(rm.GetString("20108"), "", 0, true, 0, null);
            label[26] = new ColControl("", "", 0, true, 0, null);

            DataSet();

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);

            return false;
        }

        #endregion

        public override void dispManual()
        {

            string filePath = getFilePath(Constant.DEVICE_ATT);
            manualShow(filePath, Constant.MANUAL_DEANA);;
        }

        private void WriteLog(string msg)
        {
            LogOut lg = LogOut.GetInstance();
            lg.write_log(Title, msg);
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// The footer buttons return 0 with no confirmation, since this screen holds no unsent
        /// edits.
        /// </summary>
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
