/*
 * Drives a screen that forces the device output to a fixed fraction (0, 25, 50, 75 or 100 percent)
 * or to a typed value, or clears the forced output, and then shows the output read back. Each
 * change asks for confirmation with No as the default. It writes the setting through comStack_,
 * then calls readOutput and passes the returned value through ot_ to DataSet, which formats it
 * into label[1]. Every device exchange sits between showProgress and closeProgress, and the count
 * passed equals the number of device calls in that block. Leaving by BACK or EXIT first runs
 * checkBack, which can clear the output mode when a status bit is set.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    public class DSTJOutputMode: TwoColumnsForm
    {
        /// <summary>
        /// Fetched from the application attributes in the constructor; every caption, prompt and
        /// log text below is looked up through it by numeric key.
        /// </summary>
        private ResourceManager rm_ = null;

        LogOut log = null;

        /// <summary>
        /// Raw value last returned by readOutput; DataSet converts it to display text through the
        /// device database, so it must be set before DataSet runs.
        /// </summary>
        protected float ot_ = 0.0f;

        public DSTJOutputMode()
        {
            app_.getSession();
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Cases 1 to 5 send fixed fractions from 0.0 to 1.0 of full output. Case 6 sends the
        /// user's value and returns 3 only when that write and the read-back succeed, otherwise 0.
        /// Case 10 clears the forced output. Any other index does nothing and returns 0.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            switch (index)
            {
                case 1:
                    setOutput(0.0, rm_.GetString("10328"));//0% OUTPUT
                    break;

                case 2:
                    setOutput(0.25, rm_.GetString("10329"));//25% OUTPUT
                    break;

                case 3:
                   setOutput(0.5, rm_.GetString("10330"));//50% OUTPUT
                    break;

                case 4:
                    setOutput(0.75, rm_.GetString("10331"));//75% OUTPUT
                    break;

                case 5:
                    setOutput(1.0, rm_.GetString("10332"));//100% OUTPUT
                    break;

                case 6:
                    if (setAnyValue())
                    {
                        return 3;
                    }
                    break;

                case 10:
                    clearOutput();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// BACK runs checkBack and then prevMenu whatever checkBack returns, and reports 1 to the
        /// caller. READ OUTPUT rereads the value and stays on this screen even when the read fails,
        /// reporting 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int flow_mode = 0;
            switch (index)
            {
                case 1://BACK
                    checkBack();
                    prevMenu();
                    flow_mode = 1;
                    break;

                case 2://READ OUTPUT
                    collectdata1();
                    break;
            }
            return flow_mode;
        }

        /// <summary>
        /// Both cases return 0; EXIT only adds the checkBack step before the caller acts.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int flow_mode = 0;
            switch (index)
            {
                case 0://HOME
                    break;

                case 9://EXIT
                    checkBack();
                    break;
            }

            return flow_mode;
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

        /// <summary>
        /// The prompt inserts msg into format string 10224. On Yes it writes mode, reads the output
        /// back and refreshes label[1], and true means both device calls succeeded. A No answer is
        /// logged and also returns true, so false signals only a failed device exchange. The
        /// success log shows mode as a percentage, e.g. 0.25 × 100 gives 25.
        /// </summary>
        private bool setOutput(double mode, string msg)
        {
            bool flag = false;

            if (CommonCommand.QuestionMessage(string.Format(rm_.GetString("10224"), msg).ToString() + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

                comStack_.showProgress(2);
                ulong err_code;
                float period;
                if (comStack_.set_output_mode(1, mode, out err_code))
                {
                    if (comStack_.readOutput(1, out err_code, out period))
                    {
                        ot_ = period;
                        DataSet();
                        flag = true;
                    }
                }
                // Reached on every path after showProgress, so the progress display closes even
                // when set_output_mode or readOutput fails.
                comStack_.closeProgress();

                if (flag)
                {
                    log.write_log(Title, rm_.GetString("10225") + " " + (mode * 100).ToString() + rm_.GetString("10393"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() + rm_.GetString("10161") + ", " + rm_.GetString("10080"));

                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Follows the same confirm, write, read-back and log sequence as setOutput, but calls
        /// clr_output_mode instead of sending a fraction.
        /// </summary>
        private bool clearOutput()
        {
            bool flag = false;

            if (CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, rm_.GetString("10226") + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

                comStack_.showProgress(2);
                ulong err_code;
                float period;
                if (comStack_.clr_output_mode(1, out err_code))
                {
                    if (comStack_.readOutput(1, out err_code, out period))
                    {
                        ot_ = period;
                        DataSet();
                        flag = true;
                    }
                }
                comStack_.closeProgress();

                if (flag)
                {
                    log.write_log(Title, rm_.GetString("10227"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, rm_.GetString("10226") + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                flag = true;
            }

            return flag;
        }

        /// <summary>
        /// Reads the current output once when the screen loads; on failure it returns to the
        /// previous menu instead of leaving an empty value on screen.
        /// </summary>
        public override bool collectdata()
        {
            bool rtn_flag = false;

            comStack_.showProgress(1);
            ulong err_code;
            float period;
            if (comStack_.readOutput(1, out err_code, out period))
            {
                ot_ = period;
                DataSet();
                rtn_flag = true;
            }
            comStack_.closeProgress();


            if (!rtn_flag)
            {
                prevMenu();
            }
            else
            {
                writeLog();
            }

            return rtn_flag;
        }

        /// <summary>
        /// Same read as collectdata, used by READ OUTPUT; a failure keeps the screen and the old
        /// caption in place.
        /// </summary>
        protected bool collectdata1()
        {
            bool rtn_flag = false;

            comStack_.showProgress(1);
            ulong err_code;
            float period;
            if (comStack_.readOutput(1, out err_code, out period))
            {
                ot_ = period;
                DataSet();
                rtn_flag = true;
            }
            comStack_.closeProgress();

            if (rtn_flag)
            {
                writeLog();
                
            }

            return rtn_flag;
        }

        private void DataSet()
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            
            string str_output = db.getOutput(ot_);

            double dbl_output = Convert.ToDouble(str_output);

            if ((-199.97 <= dbl_output) && (199.97 >= dbl_output))
            {
                label[1].Caption = db.getOutput(ot_);
            }
            else
            {
                label[1].Caption = Constant.OVER_FLOW;
            }
        }

        /// <summary>
        /// label[0] and label[2] frame label[1], the empty value slot that DataSet fills; writeLog
        /// repeats the same three pieces in one log line.
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm_.GetString("10066");//Outpt Mode

            //page bottom buttons
            commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true, 0, null);//BACK
            commandButton[1] = new ColControl(rm_.GetString("10039"), "", 1, true, 0, null);//READ OUTPUT

            //menu buttons
            topButton[0] = new ColControl(rm_.GetString("10217"), "", 1, true, 0, null);//0% OUTPUT
            topButton[1] = new ColControl(rm_.GetString("10218"), "", 1, true, 0, null);//25% OUTPUT
            topButton[2] = new ColControl(rm_.GetString("10219"), "", 1, true, 0, null);//50% OUTPUT
            topButton[3] = new ColControl(rm_.GetString("10220"), "", 1, true, 0, null);//75% OUTPUT
            topButton[4] = new ColControl(rm_.GetString("10221"), "", 1, true, 0, null);//100% OUTPUT
            topButton[5] = new ColControl(rm_.GetString("10222"), "", 1, true, 0, null);//ANY OUTPUT
            topButton[9] = new ColControl(rm_.GetString("10223"), "", 1, true, 0, null);//Clr OUTPUT

            label[0] = new ColControl(rm_.GetString("10008"), "", 0, true, 0, null);//S.no
            label[1] = new ColControl("", "", 2, true, 0, null);
            label[2] = new ColControl(rm_.GetString("10201"), "", 0, true, 0, null);

            txtCommandButton = new string[] {rm_.GetString("10038"),"",""};
            return false;
        }

        public override void dispManual()
        {
            string device_filename = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(device_filename, Constant.MANUAL_OUTPUTMODE);
        }

        private void dispAny()
        {
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
        }

        /// <summary>
        /// Reads the status block and returns false with no prompt if that read fails. Otherwise,
        /// when bit 0x08 of status[1] is set (e.g. 0x0C &amp; 0x08 = 0x08), it asks prompt 10315
        /// and on Yes clears the output mode. It returns true when the status read worked and no
        /// clear was needed, the user declined, or the clear succeeded.
        /// </summary>
        private bool checkBack()
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            ulong err_code;
            bool flag = false;
            bool flag_c = true;

            comStack_.showProgress(1);
            if (!comStack_.readStatus(true,1,out err_code))
            {
                flag_c = false;
            }
            	   	
            comStack_.closeProgress();

            if (flag_c)
            {
                if ((db.status[1] & (byte)0x08) == (byte)0x08)
                {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10315"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10079"));

                        //clear OUTPUT
                        comStack_.showProgress(1);
                        if (!comStack_.clr_output_mode(1, out err_code))
                        {
                            flag_c = false;
                        }
                        comStack_.closeProgress();
                        // Logged only when clr_output_mode succeeded; a failed clear makes the
                        // method return false.
                        if (flag_c)
                        {
                            log.write_log(Title, rm_.GetString("10227"));
                        }
                    }
                    else
                    {
                        log.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10080"));
                    }
                }
                flag = flag_c;
            }

            return flag;
        }

        /// <summary>
        /// Takes the caption of label[3] as a percentage and divides it by 100, so "37.5" is sent
        /// as 0.375; double.Parse throws on text that is not a number. Unlike setOutput there is no
        /// confirmation prompt, and a failed write or read-back returns to the previous menu.
        /// </summary>
        private bool setAnyValue()
        {
            bool flag = false;
            ulong err_code;
            float period;
            double mode_value = double.Parse(label[3].Caption)/100;

            comStack_.showProgress(2);
            if (comStack_.set_output_mode(1, mode_value, out err_code))
            {
                if (comStack_.readOutput(1, out err_code, out period))
                {
                    ot_ = period;
                    DataSet();
                    flag = true;
                }
            }
            comStack_.closeProgress();

            if (!flag)
            {
                prevMenu();
            }
            else
            {
                log.write_log(title_, rm_.GetString("10225") + " " + label[3].Caption + rm_.GetString("10393"));
                writeLog();
            }

            return flag;
        }

       /// <summary>
       /// Logs the value shown in label[1] between the texts of label[0] and label[2]; it is called
       /// after each successful read so the log follows the display.
       /// </summary>
       private void writeLog()
        {
            log.write_log(this.Title, rm_.GetString("10008") + " " + label[1].Caption + " " + rm_.GetString("10201"));
        }
    }
}
