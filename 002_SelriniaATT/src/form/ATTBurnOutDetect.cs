/*
 * Edits a single device setting through a two-entry pull-down and sends the choice back to the
 * device as a configuration byte. designDisplay sets the list position from the database flag
 * through getIndex. The read command refreshes the database with collectdata2 and then realigns
 * the list with DataSet. send turns the list position into a byte through makeSn and writes it.
 * checkChange compares the list position with the one the database flag implies, so preCheck asks
 * for confirmation before leaving or re-reading only when the two differ.
 */
using System.Windows.Forms;
using Selrinia.Comm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
    public class ATTBurnOutDetect : CorrectForm
    {
        #region Var
        /// <summary>
        /// Resource table for every caption and message, taken from the application's attributes in
        /// the constructor; designDisplay and every prompt depend on it being set first.
        /// </summary>
        System.Resources.ResourceManager rm_;

        /// <summary>
        /// Shared log instance; each confirmation answer and each displayed value is written
        /// through it, with the screen title as the first argument.
        /// </summary>
        LogOut log_;

        #endregion Var

        #region Constructor
        public ATTBurnOutDetect()
        {
            rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }
        #endregion Constructor

        #region Implementation of Controller

        /// <summary>
        /// Returns false and does nothing else; the screen's controls are built in designDisplay.
        /// </summary>
        public override bool show()
        {
            return false;
        }

        public override bool designDisplay()
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            Title = rm_.GetString("10286");

            commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm_.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm_.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm_.GetString("10041"), "", 1, true, 0, null);
      
            label[10] = new ColControl(rm_.GetString("10289"), "", 0, true, 0, null);

            string[] items;
            items = new string[] { rm_.GetString("10287"), rm_.GetString("10288") };
 
            // The starting index comes from the device flag through getIndex, so on open the list
            // shows the stored setting and checkChange reports no change.
            pullDown[11] = new ColControl("", "", 1, true, getIndex(), items);
          
            return true;
        }

        /// <summary>
        /// Swaps 0 and 1 and maps every other value to 1. For 0 and 1 the swap undoes itself, so
        /// getIndex uses it to turn a flag into a list index and makeSn uses it to turn the index
        /// back into a flag; for example, flag 0 gives index 1, and index 1 gives flag 0.
        /// </summary>
        private int getOnOff(int sn_f)
        {
            int ret = 1;
            if (sn_f == 0)
                ret = 1;
            else if (sn_f == 1)
                ret = 0;
            return ret;
        }

        /// <summary>
        /// The list index that shows the device's setting (the sensor type page lists other items).
        /// </summary>
        protected virtual int getIndex()
        {
            return getOnOff(((ATTDatabase)comStack_.db).getSN_F());
        }

        /// <summary>
        /// The configuration byte sent for the chosen list entry.
        /// </summary>
        protected virtual byte makeSn()
        {
            // Example: list index 0 becomes flag 1, which db.makeSn turns into the byte that send
            // writes.
            return ((ATTDatabase)comStack_.db).makeSn(getOnOff(pullDown[11].Listindex));
        }

        public void DataSet()
        {
            ATTDatabase db = (ATTDatabase)comStack_.db;
            // Called after a re-read so the list shows the freshly read flag; afterwards
            // checkChange returns false again.
            pullDown[11].Listindex = getIndex();
        }

        public override bool collectdata()
        {
            // Only logs the current caption and selection; reading the device happens in
            // collectdata2 through the read command.
            write_log();
            return true;
        }

        /// <summary>
        /// Returns true only when the basic read succeeds and, in mode 0, the alternate read also
        /// succeeds. In mode 1 the progress bar is advanced instead of making a second read, and
        /// any other mode keeps the basic read's result. The progress window is closed on every
        /// path.
        /// </summary>
        private bool collectdata2() 
        {
            bool fResult = false;

            comStack_.showProgress(2);
            ulong status;
    
            if (comStack_.readBasicDatabase(true, 1, out status))
            {
                fResult = true;
                switch (comStack_.Mode)
                {
                    case 1:
                        comStack_.setProgressValue();
                        break;
                    case 0:
                        if (!comStack_.readAltDatabase1(true, 1, out status)) fResult = false;
                        break;
                }
            }

            comStack_.closeProgress();

            return fResult;
        }

        private bool send()
        {
            bool fResult = false;
            // Nothing is written unless the user answers Yes; either answer is logged.
            if (CommonCommand.QuestionMessage(rm_.GetString("10205"), 
                                              "",
                                              MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
             
                log_.write_log(Title,rm_.GetString("10205")+", "+rm_.GetString("10079"));

                ulong status;
                ATTDatabase db = (ATTDatabase)comStack_.db;

                comStack_.showProgress(1);

                // The byte is built from the list position, not from the database flag, so the
                // unsent selection is what reaches the device.
                byte sn = makeSn();

                // db.ft is passed unchanged along with the new byte; when the write fails, fResult
                // stays false and the value log is skipped.
                if (comStack_.write_stt_config(1, comStack_.db.ft, sn, out status))
                    fResult = true;
             
                comStack_.closeProgress();

                if (fResult) write_log();

            }
            else
            {
                log_.write_log(Title, rm_.GetString("10205") + ", " + rm_.GetString("10080"));
            }

            return fResult;
        }

        public override void dispManual()
        {

            string filePath = getFilePath(Constant.DEVICE_ATT);
            manualShow(filePath, Constant.MANUAL_BURN_OUT_DETECT);
        }

        public override int btnCommand_Click(int index)
        {
            // Returns 1 only when the back command actually leaves the screen; every other path
            // returns 0.
            int nextMode = 0;

            switch (index)
            {
                case 1:	// 戻る
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        nextMode = 1;
                    }
                    break;

                case 2: // 読込
                    // A re-read discards any unsent selection, so preCheck confirms first.
                    if (preCheck(1) == 0)
                    {
                        collectdata2();
                        DataSet();
                        write_log();
                    }
                    break;

                case 3: // 送信
                    send();
                    break;

                case 4:
                    nonVol();
                    break;

            }
            return nextMode;
        }

        /// <summary>
        /// Returns true when the list position differs from the position the current database flag
        /// implies, meaning there is an unsent edit.
        /// </summary>
        private bool checkChange()
        {
            bool flg = false;
            ATTDatabase db = (ATTDatabase)comStack_.db;
            int sn_f = getIndex();

            int change = pullDown[11].Listindex;

            if (change != sn_f)
                flg = true;

            return flg;
        }

        /// <summary>
        /// Returns 0 when nothing changed or the user agrees to discard the edit, and 1 when the
        /// user declines; callers go ahead only on 0. msgNo selects which message CheckMsg shows.
        /// </summary>
        private int preCheck(int msgNo)
        {
            int retCode = 0;
            if (checkChange())
            {
                return CheckMsg(msgNo);
            }
            return retCode;
        }

        /// <summary>
        /// Any msgNo other than 0 or 1 leaves the question text empty.
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int retCode = 0;
            string mes="";
            switch (msgNo)
            {
                case 0:
                    mes = rm_.GetString("10165");	// 変更前データを送信していませんがｷｬﾝｾﾙしてもよろしいでしょうか？
                    break;
                case 1:
                    mes = rm_.GetString("10331");	// 読込前データに戻してもよろしいですか？
                    break;
            }
            if (CommonCommand.QuestionMessage(mes, 
                                              rm_.GetString("20067"),	// 変更値確認
                                              MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                log_.write_log(title_, mes + ", " + rm_.GetString("10079"));
            }
            else
            {
                retCode = 1;
                log_.write_log(title_, mes + ", " + rm_.GetString("10080"));
            }
            return retCode;
        }

        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        public override int selectChange()
        {
            return 0;
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// Each footer navigation goes through the same unsent-change check as the back command.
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

        #endregion

        /// <summary>
        /// Logs the label caption with the text of the selected entry, so Listindex must be within
        /// the list's items.
        /// </summary>
        private void write_log()
        {
            log_.write_log(Title,label_[10].Caption + " "+pullDown[11].ListItem[pullDown[11].Listindex].ToString());
        }
    }
}
