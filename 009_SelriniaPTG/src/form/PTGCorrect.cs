/*
 * Runs correction commands on the device through comStack_ and shows its output and input
 * readings. collectdata reads both values and, when the status bytes flag it, offers to clear an
 * output mode; on failure it goes back to the previous menu. show and selectChange redraw the
 * labels from the cached Output and Input. Menu indices 1 to 4 each confirm, run one device
 * command (correct_input, correct_lrv, correct_span or correct_reset) and then offer a re-read
 * through collectdata5. The unit index is shared between the pull-down, comStackDb.Unit and the
 * session, and unitChgFlg lets one redraw pass without a log entry.
 */
namespace Selrinia.PTG.form
{
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.com;
    using Selrinia.Comm.SFCabst.form;
    using System;
    using System.Collections;
    using System.Resources;
    using System.Windows.Forms;

    public class PTGCorrect : CorrectForm
    {
        private const string STR_HISTORY_DIR = "\\My Documents\\CPadCorrPtg";
        private ResourceManager rm;
        private LogOut log;
        /// <summary>
        /// Set by show() after its own DataSet call, so the next DataSet call, from whichever
        /// caller, skips write_log once. DataSet clears it on every call.
        /// </summary>
        private bool unitChgFlg;

        public PTGCorrect()
        {
            this.rm = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
            this.unitChgFlg = false;
        }

        /// <summary>
        /// Index 1 goes back and returns 1, index 2 re-reads output and input into the labels, and
        /// index 4 calls nonVol. All indices except 1 return 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int num = index;
            switch (num)
            {
                case 1:
                    base.prevMenu();
                    return 1;

                case 2:
                    this.collectdata5();
                    break;

                case 4:
                    base.nonVol();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Index 9 runs checkBack first. Its result is not used, so every index returns 0.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int num2 = 0;
            switch (index)
            {
                case 0:
                    num2 = 0;
                    break;

                case 9:
                    this.checkBack();
                    num2 = 0;
                    break;
            }
            return num2;
        }

        /// <summary>
        /// Menu indices 1 to 4 each start a confirm-then-run sequence. Index 4 is handled by
        /// btnMenuClick14, and any other index does nothing.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int num = index;
            switch (num)
            {
                case 1:
                    this.btnMenuClick1();
                    break;

                case 2:
                    this.btnMenuClick2();
                    break;

                case 3:
                    this.btnMenuClick3();
                    break;

                case 4:
                    this.btnMenuClick14();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// The answer is logged with 10079 or 10080 appended. collectInput then asks its own
        /// re-read question.
        /// </summary>
        private void btnMenuClick1()
        {
            if (CommonCommand.QuestionMessage(this.rm.GetString("10117"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.correspond_write_log(this.rm.GetString("10117") + ", " + this.rm.GetString("10079"));
                this.collectInput();
                return;
            }
            this.correspond_write_log(this.rm.GetString("10117") + ", " + this.rm.GetString("10080"));
        }

        private void btnMenuClick2()
        {
            if (CommonCommand.QuestionMessage(this.rm.GetString("10118"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.correspond_write_log(this.rm.GetString("10118") + ", " + this.rm.GetString("10079"));
                this.collectLRV();
                return;
            }
            this.correspond_write_log(this.rm.GetString("10118") + ", " + this.rm.GetString("10080"));
        }

        /// <summary>
        /// The re-read question (10121) is asked only when the user confirms and collectdata3
        /// returns true. Yes runs collectdata5.
        /// </summary>
        private void btnMenuClick3()
        {
            if (CommonCommand.QuestionMessage(this.rm.GetString("10119"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.correspond_write_log(this.rm.GetString("10119") + ", " + this.rm.GetString("10079"));
                if (this.collectdata3())
                {
                    if (CommonCommand.QuestionMessage(this.rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10079"));
                        this.collectdata5();
                        return;
                    }
                    this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10080"));
                }
            }
            else
            {
                this.correspond_write_log(this.rm.GetString("10119") + ", " + this.rm.GetString("10080"));
            }
        }

        /// <summary>
        /// Same sequence as btnMenuClick3, but with correct_reset through collectdata4 and
        /// confirmation text 10120.
        /// </summary>
        private void btnMenuClick14()
        {
            if (CommonCommand.QuestionMessage(this.rm.GetString("10120"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.correspond_write_log(this.rm.GetString("10120") + ", " + this.rm.GetString("10079"));
                if (this.collectdata4())
                {
                    if (CommonCommand.QuestionMessage(this.rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10079"));
                        this.collectdata5();
                        return;
                    }
                    this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10080"));
                }
            }
            else
            {
                this.correspond_write_log(this.rm.GetString("10120") + ", " + this.rm.GetString("10080"));
            }
        }

        public override int btnSetting_Click(int index) => 
            0;

        public override int btnSummary_Click(int index) => 
            0;

        public override int btnView_Click(int index) => 
            0;

        /// <summary>
        /// The return value follows correct_span's result, while the 10125 log entry depends only
        /// on abst being 0 afterwards.
        /// </summary>
        public bool collectdata3()
        {
            bool flag = false;
            base.comStack_.showProgress(1);
            ulong abst = 0UL;
            if (base.comStack_.correct_span(1, out abst))
            {
                flag = true;
            }
            base.comStack_.closeProgress();
            if (abst == 0L)
            {
                this.correspond_write_log(this.rm.GetString("10125"));
            }
            return flag;
        }

        /// <summary>
        /// Same pattern as collectdata3, using correct_reset and log text 10126.
        /// </summary>
        public bool collectdata4()
        {
            bool flag = false;
            base.comStack_.showProgress(1);
            ulong abst = 0UL;
            if (base.comStack_.correct_reset(1, out abst))
            {
                flag = true;
            }
            base.comStack_.closeProgress();
            if (abst == 0L)
            {
                this.correspond_write_log(this.rm.GetString("10126"));
            }
            return flag;
        }

        /// <summary>
        /// readInput runs only if readOutput returned true. Both write abst, so the test below sees
        /// the last call's code. Output, Input and the labels change only when that code is 0, and
        /// the return value tells whether both reads returned true.
        /// </summary>
        private bool collectdata5()
        {
            bool flag = false;
            base.comStack_.showProgress(2);
            ulong abst = 0UL;
            float output = 0f;
            float input = 0f;
            if (base.comStack_.readOutput(1, out abst, out output) && base.comStack_.readInput(1, out abst, out input))
            {
                flag = true;
            }
            base.comStack_.closeProgress();
            if (abst == 0L)
            {
                base.Output = output;
                base.Input = input;
                this.DataSet(output, input, base.pullDown[2].Listindex);
            }
            return flag;
        }

        /// <summary>
        /// Reads output and input. When bit 0 of gs is set, it also reads status and tests bit
        /// value 8 of status[1]. Example: status[1] = 0x0C gives 0x0C &amp; 8 = 8, so the user is
        /// asked whether to clear the output mode. 0x04 gives 0 and the load succeeds. A false
        /// result from a failed read, failed readStatus or declined prompt goes back through
        /// btnCommand_Click(1).
        /// </summary>
        public override bool collectdata()
        {
            bool flag = false;
            ulong errorCode = 0UL;
            float output = 0f;
            float input = 0f;
            bool flag2 = false;
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            base.comStack_.showProgress(6);
            if (base.comStack_.readOutput(1, out errorCode, out output) && base.comStack_.readInput(1, out errorCode, out input))
            {
                if ((comStackDb.gs & 1) == 1)
                {
                    if (base.comStack_.readStatus(true, 1, out errorCode))
                    {
                        byte[] status = comStackDb.status;
                        int index = 1;
                        int num3 = 8;
                        if ((status[index] & num3) == num3)
                        {
                            if (CommonCommand.QuestionMessage(this.rm.GetString("10319"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                this.log.write_log(base.Title, this.rm.GetString("10319") + "\n" + this.rm.GetString("10079"));
                                // After the output mode is cleared, input and output are read
                                // again so the labels show the values that follow the change.
                                if (base.comStack_.clr_output_mode(1, out errorCode) && base.comStack_.readInput(1, out errorCode, out input) && base.comStack_.readOutput(1, out errorCode, out output))
                                {
                                    flag2 = true;
                                    flag = true;
                                }
                            }
                            else
                            {
                                this.log.write_log(base.Title, this.rm.GetString("10319") + ", " + this.rm.GetString("10080"));
                                // Declining fills the progress to 100 but leaves flag false, so
                                // the form returns to the previous menu.
                                base.comStack_.setProgressValue(100);
                            }
                        }
                        else
                        {
                            base.comStack_.setProgressValue(100);
                            flag = true;
                        }
                    }
                }
                else
                {
                    base.comStack_.setProgressValue(100);
                    flag = true;
                }
            }
            base.comStack_.closeProgress();
            if (flag)
            {
                if (flag2)
                {
                    this.log.write_log(base.Title, this.rm.GetString("10227"));
                }
                // The labels and the cached Output and Input change only when the last device call
                // left errorCode 0.
                if (errorCode == 0UL)
                {
                    base.Output = output;
                    base.Input = input;
                    this.DataSet(output, input, base.pullDown[2].Listindex);
                }
            }
            else
            {
                this.btnCommand_Click(1);
            }
            return flag;
        }

        /// <summary>
        /// Runs recovery_reset with progress argument 1 and logs 10371 only when it returns true.
        /// </summary>
        public bool collectdata6()
        {
            bool flag = false;
            base.comStack_.showProgress(1);
            ulong errorCode = 0UL;
            if (base.comStack_.recovery_reset(true, 1, out errorCode))
            {
                flag = true;
            }
            base.comStack_.closeProgress();
            if (flag)
            {
                this.correspond_write_log(this.rm.GetString("10371"));
            }
            return flag;
        }

        /// <summary>
        /// A reading is needed first. If readInput returns false or sets errorCode, nothing is
        /// corrected and false is returned. A reading whose magnitude exceeds 0.05 needs an extra
        /// confirmation: 0.08 prompts and -0.03 does not. Declining skips correct_input.
        /// </summary>
        public bool collectInput()
        {
            bool flag = false;
            ulong errorCode = 0UL;
            float num2 = 0f;
            base.comStack_.db.lrv.FLP2Double();
            base.comStack_.db.span.FLP2Double();
            bool flag2 = false;
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            base.comStack_.showProgress(2);
            if (base.comStack_.readInput(1, out errorCode, out num2) && (errorCode == 0UL))
            {
                bool proceed = true;
                if (Math.Abs(num2) > 0.05)
                {
                    if (CommonCommand.QuestionMessage(this.rm.GetString("10122"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.correspond_write_log(this.rm.GetString("10122") + ", " + this.rm.GetString("10079"));
                    }
                    else
                    {
                        this.correspond_write_log(this.rm.GetString("10122") + ", " + this.rm.GetString("10080"));
                        proceed = false;
                    }
                }
                if (proceed && base.comStack_.correct_input(1, out errorCode))
                {
                    flag2 = true;
                    flag = true;
                }
            }
            base.comStack_.closeProgress();
            // flag2 and flag are set together, so the success log and the re-read question both
            // follow a true correct_input result.
            if (flag2)
            {
                this.correspond_write_log(this.rm.GetString("10123"));
            }
            if (flag)
            {
                if (CommonCommand.QuestionMessage(this.rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10079"));
                    this.collectdata5();
                }
                else
                {
                    this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10080"));
                }
            }
            return flag;
        }

        /// <summary>
        /// Same flow as collectInput, but the reading is compared with the database LRV. An LRV of
        /// 4.0 and an input of 4.1 differ by 0.1, which is more than 0.05, so the user must confirm
        /// before correct_lrv runs.
        /// </summary>
        public bool collectLRV()
        {
            bool flag = false;
            ulong errorCode = 0UL;
            float num2 = 0f;
            double num3 = base.comStack_.db.lrv.FLP2Double();
            base.comStack_.db.span.FLP2Double();
            bool flag2 = false;
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            base.comStack_.showProgress(2);
            if (base.comStack_.readInput(1, out errorCode, out num2) && (errorCode == 0UL))
            {
                bool proceed = true;
                if (Math.Abs((double) (num3 - num2)) > 0.05)
                {
                    if (CommonCommand.QuestionMessage(this.rm.GetString("10122"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.correspond_write_log(this.rm.GetString("10122") + ", " + this.rm.GetString("10079"));
                    }
                    else
                    {
                        this.correspond_write_log(this.rm.GetString("10122") + ", " + this.rm.GetString("10080"));
                        proceed = false;
                    }
                }
                if (proceed && base.comStack_.correct_lrv(1, out errorCode))
                {
                    flag2 = true;
                    flag = true;
                }
            }
            base.comStack_.closeProgress();
            if (flag2)
            {
                this.correspond_write_log(this.rm.GetString("10124"));
            }
            if (flag)
            {
                if (CommonCommand.QuestionMessage(this.rm.GetString("10121"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10079"));
                    this.collectdata5();
                }
                else
                {
                    this.correspond_write_log(this.rm.GetString("10121") + ", " + this.rm.GetString("10080"));
                }
            }
            return flag;
        }

        /// <summary>
        /// Uses the status bytes already held in the database, with no new readStatus. If bit value
        /// 8 of status[1] is clear, it returns true at once. Otherwise it asks whether to clear the
        /// output mode and returns true if declined. It returns false only when clr_output_mode
        /// fails.
        /// </summary>
        private bool checkBack()
        {
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            bool flag = true;
            byte[] status = comStackDb.status;
            int index = 1;
            int num2 = 8;
            if ((status[index] & num2) == num2)
            {
                if (CommonCommand.QuestionMessage(this.rm.GetString("10315"), "", MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    this.log.write_log(base.title_, this.rm.GetString("10315") + ", " + this.rm.GetString("10080"));
                    return true;
                }
                this.log.write_log(base.title_, this.rm.GetString("10315") + ", " + this.rm.GetString("10079"));
                base.comStack_.showProgress(1);
                ulong errorCode = 0UL;
                if (!base.comStack_.clr_output_mode(1, out errorCode))
                {
                    flag = false;
                }
                base.comStack_.closeProgress();
                if (flag)
                {
                    this.log.write_log(base.Title, this.rm.GetString("10227"));
                }
            }
            return flag;
        }

        private void correspond_write_log(string str)
        {
            LogOut.GetInstance().write_log(base.Title, str);
        }

        /// <summary>
        /// Builds four top buttons, command buttons in slots 0, 1 and 3, labels 3 to 7 and the unit
        /// pull-down. Labels 4 and 7 start empty until DataSet fills them. All fourteen
        /// ButtonEnabled entries are true.
        /// </summary>
        public override bool designDisplay()
        {
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            base.title_ = this.rm.GetString("10065");
            base.topButton[0] = new CorrectForm.ColControl(this.rm.GetString("10113"), "", 1, true, 0, null);
            base.topButton[1] = new CorrectForm.ColControl(this.rm.GetString("10114"), "", 1, true, 0, null);
            base.topButton[2] = new CorrectForm.ColControl(this.rm.GetString("10115"), "", 1, true, 0, null);
            base.topButton[3] = new CorrectForm.ColControl(this.rm.GetString("10116"), "", 1, true, 0, null);
            base.ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true };
            base.commandButton[0] = new CorrectForm.ColControl(this.rm.GetString("10038"), "", 1, true, 0, null);
            base.commandButton[1] = new CorrectForm.ColControl(this.rm.GetString("10039"), "", 1, true, 0, null);
            base.commandButton[3] = new CorrectForm.ColControl(this.rm.GetString("10041"), "", 1, true, 0, null);
            base.label[3] = new CorrectForm.ColControl(this.rm.GetString("10008"), "", 0, true, 0, null);
            base.label[4] = new CorrectForm.ColControl("", "", 2, true, 0, null);
            base.label[5] = new CorrectForm.ColControl(this.rm.GetString("10013"), "", 0, true, 0, null);
            base.label[6] = new CorrectForm.ColControl(this.rm.GetString("10009"), "", 0, true, 0, null);
            base.label[7] = new CorrectForm.ColControl("", "", 2, true, 0, null);
            // Each unit in the application list gives one pull-down entry in the same order, so a
            // pull-down index can index this list directly.
            ArrayList list = (ArrayList) this.app_.getAttribute(Constant.APPLICATION_UNITS);
            string[] listItem = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Type "AP" lists each unit by selriniaSubname. Every other type uses
                // selriniaName.
                if ("AP".Equals(comStackDb.getTypeName()))
                {
                    listItem[i] = ((Unit) list[i]).selriniaSubname;
                }
                else
                {
                    listItem[i] = ((Unit) list[i]).selriniaName;
                }
            }
            // comStackDb.Unit picks the starting entry, which is the index that selectChange
            // stores.
            base.pullDown[2] = new CorrectForm.ColControl("", "", 0, true, comStackDb.Unit, listItem);
            return true;
        }

        public override void dispManual()
        {
            string filePath = base.getFilePath(PTGConstant.DEVICE_PTG);
            base.manualShow(filePath, Constant.MANUAL_CORRECT);
        }

        /// <summary>
        /// The text from getOutput is parsed only for a range check. Values from -199.97 to 199.97
        /// inclusive are shown as given: 199.97 shows, but 200.00 shows PTGConstant.OVER_FLOW.
        /// Label 7 shows the input as getInput formats it for the given unit index.
        /// </summary>
        private void DataSet(float ot, float inp, int selectIndex)
        {
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            string outputString = comStackDb.getOutput(ot);
            double num = Convert.ToDouble(outputString);
            if ((-199.97 <= num) && (199.97 >= num))
            {
                base.label[4].Caption = outputString;
            }
            else
            {
                base.label[4].Caption = PTGConstant.OVER_FLOW;
            }
            base.label[7].Caption = comStackDb.getInput(selectIndex, inp);
            // Logging is skipped once after show(), and the flag is cleared in either case.
            if (!this.unitChgFlg)
            {
                this.write_log();
            }
            this.unitChgFlg = false;
        }

        /// <summary>
        /// The log line joins the texts of labels 3, 5 and 6 with the captions of labels 4 and 7
        /// and the name of the selected unit.
        /// </summary>
        private void write_log()
        {
            LogOut outSelf = LogOut.GetInstance();
            outSelf.write_log(base.Title, string.Concat(new string[] { this.rm.GetString("10008"), " ", base.label[4].Caption, " ", this.rm.GetString("10013"), ", ", this.rm.GetString("10009"), " ", base.label[7].Caption, " ", base.pullDown[2].ListItem[base.pullDown[2].Listindex] }));
        }

        /// <summary>
        /// Redraws the labels from the cached Output and Input using the new pull-down index. It
        /// then stores that unit in the session and its index in comStackDb.Unit, which show and
        /// designDisplay read as the starting index.
        /// </summary>
        public override int selectChange()
        {
            this.DataSet(base.Output, base.Input, base.pullDown[2].Listindex);
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            SessionContext session = this.app_.getSession();
            ArrayList list = (ArrayList) this.app_.getAttribute(Constant.APPLICATION_UNITS);
            Unit unit = (Unit) list[base.pullDown[2].Listindex];
            session.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);
            comStackDb.Unit = base.pullDown[2].Listindex;
            return 0;
        }

        public override int selectChange(int index) => 
            0;

        /// <summary>
        /// Restores the pull-down to comStackDb.Unit and redraws from cached values. It then sets
        /// unitChgFlg so the next DataSet call does not log a second time.
        /// </summary>
        public override bool show()
        {
            PTGDatabase comStackDb = (PTGDatabase) base.comStack_.db;
            base.pullDown[2].Listindex = comStackDb.Unit;
            base.pullDown[2].RecycleFlg = true;
            this.DataSet(base.Output, base.Input, comStackDb.Unit);
            this.unitChgFlg = true;
            return false;
        }
    }
}
