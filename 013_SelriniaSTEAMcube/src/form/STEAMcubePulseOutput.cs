/*
 * Drives a device's pulse output from a button menu: the fixed fractions 0, 0.25, 0.5, 0.75 and
 * 1.0, a typed percentage, or a clear. A write asks the user to confirm, sends the value through
 * com_, and re-reads status with read_status2. Only when both calls succeed does it refresh
 * label[1] from the database and log the outcome. designDisplay must run before any button
 * handler, because that is where com_ is taken from comStack_ and the labels are built. Leaving
 * the screen goes through checkBack, which can offer to clear an active output first and whose
 * answer becomes the return codes of the navigation handlers.
 */
#region Using directives

using System;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form ;

#endregion

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// 
    /// </summary>
    public class STEAMcubePulseOutput : TwoColumnsForm
    {
        #region properties

        /// <summary>
        /// Source of every caption, prompt and log text; it is fetched in the constructor from an
        /// application attribute.
        /// </summary>
        private ResourceManager rm_;
        private  LogOut log ;
        /// <summary>
        /// Same object as comStack_, cast to the device type; it stays null until designDisplay
        /// runs.
        /// </summary>
        private STEAMcubeCommunication com_;
        /// <summary>
        /// Last fraction that was written successfully; DataSet passes it to db.getOutput to get
        /// the value shown in label[1].
        /// </summary>
        protected float ot_ = 0;

        #endregion 

        #region constructor
        /// <summary>
        /// 
        /// </summary>
        public STEAMcubePulseOutput()
        {
            // The session result is discarded; only the resource manager and the shared log
            // instance are kept.
            app_.getSession();
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        #endregion

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Menu buttons 1 to 5 map to the fractions in the case comments, 6 to the typed value and
        /// 10 to clear. The method returns 3 only after a successful typed-value write and 0 in
        /// every other case, including a fixed write that fails or is declined.
        /// </summary>
        public override int btnMenu_Click(int index)
        {            
            switch (index)
            {
                case 1: // 0%
                    setOutput(0.0f, rm_.GetString("10513"));
                    break;
                case 2: // 25%
                    setOutput(0.25f, rm_.GetString("10514"));
                    break;
                case 3: // 50%
                    setOutput(0.50f, rm_.GetString("10515"));
                    break;
                case 4: // 75%
                    setOutput(0.75f, rm_.GetString("10516"));
                    break;
                case 5: // 100%
                    setOutput(1.0f, rm_.GetString("10517"));
                    break;
                case 6: // any%
                    // setAnyValue already steps back with prevMenu when it fails, so only its
                    // success changes the return code.
                    if (setAnyValue() == true)
                    {
                        return (3);
                    }
                    break;
                case 10: //clr
                    clearOutput();
                    break;
                default:
                    break;
            }
                
            return (0);
        }

        /// <summary>
        /// Only command 9 acts. A checkBack result of 0 steps back with prevMenu and returns 1, and
        /// 2 (a status read or clear failed) returns 2. A result of 1 (the user declined to clear)
        /// returns 3, which keeps the form open.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            switch (index)
            {
                case 9: // back
                    int chk = checkBack();
                    if (chk == 0)
                    {
                        base.prevMenu();
                        ret = 1;
                    }
                    else if (chk == 2)
                    {
                        ret = 2; // Alarm Menu
                    }
                    else
                    {
                        ret = 3; // remain in this form
                    }
                    break;
                default:
                    break;
            }
            return (ret);
        }

        /// <summary>
        /// Home, Setting, Summary and View share tapMenuButton for index 9 and return 0 for any
        /// other index.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            int ret = 0;
            if (index == 9)
            {
                ret = tapMenuButton();
            }
            return (ret);
        }

        public override int btnSetting_Click(int index)
        {
            int ret = 0;
            if (index == 9)
            {
                ret = tapMenuButton();
            }
            return (ret);
        }

        public override int btnSummary_Click(int index)
        {
            int ret = 0;
            if (index == 9)
            {
                ret = tapMenuButton();
            }
            return (ret);
        }

        public override int btnView_Click(int index)
        {
            int ret = 0;
            if (index == 9)
            {
                ret = tapMenuButton();
            }
            return (ret);
        }

        /// <summary>
        /// The mapping differs from btnCommand_Click: checkBack 2 gives 1, checkBack 1 gives 2, and
        /// 0 (nothing active, or cleared) gives 0.
        /// </summary>
        private int tapMenuButton()
        {
            int ret = 0;
            int chk = checkBack();
            if (chk == 2)
            {
                // goto alarm menu form                
                ret = 1;
            }
            else if (chk == 1)
            {
                // goto prev form                
                ret = 2;
            }
            return(ret);
        }

        /// <summary>
        /// Confirms with No as the default button. A declined prompt is logged and still returns
        /// true, so false means only that the device write or the status re-read failed.
        /// </summary>
        private bool setOutput(float mode, string msg)
        {
            bool bRet = false;

            string caption = string.Format(rm_.GetString("10519"), msg).ToString();
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(caption + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // write comm log
                log.write_log(title_, caption + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                // The progress display opens before the device calls and closes whether or not
                // they succeed.
                comStack_.showProgress(2);
                ulong bRead;
                // && short-circuits, so status is re-read only after the write succeeds; ot_ and
                // the display change only when both succeed.
                if (com_.set_pulse_output_direct(1, mode, out bRead) &&
                    com_.read_status2(true, 1, out bRead))
                {
                    ot_ = mode;
                    DataSet();
                    bRet = true;
                }
                comStack_.closeProgress();

                if (bRet == true)
                {
                    // The percentage is logged as mode * 100, e.g. 0.25 becomes 25.
                    log.write_log(Title, rm_.GetString("10520") + " " + (mode * 100).ToString() + rm_.GetString("10393"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, caption + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Follows the same confirm-then-send pattern as setOutput. A declined prompt also returns
        /// true here.
        /// </summary>
        private bool clearOutput()
        {
            bool bRet = false;
            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("10522") + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // write comm log
                log.write_log(title_, rm_.GetString("10522") + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(2);
                ulong bReadAdr;
                if (com_.clr_pulse_output(1, out bReadAdr))
                {
                    // label[1] is reset to the blank text as soon as the clear succeeds, even if
                    // the status read after it fails; success and the log entry need both calls.
                    label[1].Caption = rm_.GetString("10212");
                    if (com_.read_status2(true, 1, out bReadAdr))
                    {
                        bRet = true;
                    }
                }
                comStack_.closeProgress();

                if (bRet == true)
                {
                    log.write_log(Title, rm_.GetString("10523"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, rm_.GetString("10522") + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// There is nothing to collect, so it reports true.
        /// </summary>
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private void DataSet()
        {
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            string ss = db.getOutput(ot_);
            double temp = System.Convert.ToDouble(ss);
            // Values within ±199.97 inclusive show the database string; e.g. 250.0 or -200 shows
            // Constant.OVER_FLOW instead.
            if ((-199.97 <= temp) && (199.97 >= temp))
            {
                label[1].Caption = db.getOutput(ot_);
            }
            else
            {
                label[1].Caption = Constant.OVER_FLOW;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            // Must run before any handler, because it binds com_ and sets the title.
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10437");

            txtCommandButton = new string[3] {rm_.GetString("10038"), "", ""};
            // topButton indexes 0 to 5 and 9 share captions with btnMenu_Click cases 1 to 6 and
            // 10, one higher.
            topButton[0] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10513"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            topButton[1] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10514"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            topButton[2] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10515"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            topButton[3] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10516"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            topButton[4] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10517"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            topButton[5] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10222"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            topButton[9] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10223"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            label[0] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10518"), "", TwoColumnsForm.constType.ctLabel, true, 0, null);
            // label[1] is the value field; it starts with the blank text, and DataSet and
            // clearOutput overwrite it.
            label[1] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10212"), "", TwoColumnsForm.constType.ctValue, true, 0, null);
            label[2] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10201"), "", TwoColumnsForm.constType.ctLabel, true, 0, null);
            commandButton[0] = new Selrinia.Comm.SFCabst.form.TwoColumnsForm.ColControl(rm_.GetString("10038"), "", TwoColumnsForm.constType.ctButton, true, 0, null);
            return false;
        }

        public override void dispManual()
        {
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            // Opens this mode's manual page, using the device's file path.
            base.manualShow(path, STEAMcubeConstant.MANUAL_PULSE_OUTPUT_MODE);
        }

        /// <summary>
        /// Returns 0 when the pulse output is not active, or was cleared and status re-read. It
        /// returns 1 when the user declined to clear it, and 2 when a status read or the clear
        /// failed.
        /// </summary>
        private int checkBack()
        {
            int ret = 2;
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            ulong bReadAdr;
            bool bRead = true;
            // status2 is refreshed from the device only when bit 0 of db.gs is set; otherwise the
            // cached db.status2 is used as it is.
            int i = db.gs & 1;
            if (i == 1)
            {
                comStack_.showProgress(1);
                if (com_.read_status2(true, 1, out bReadAdr) == false)
                {
                    bRead = false;
                }
                comStack_.closeProgress();
            }
            if (bRead == true)
            {
                // Bit 0x80 of status2[2] decides whether the clear prompt appears; e.g. 0x81 &
                // 0x80 = 0x80 prompts, while 0x01 gives 0 and returns 0.
                byte b = db.status2[2];
                int func = 0x80;
                int i1 = b & func;
                if (i1 == func)
                {
                    if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("10535"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log.write_log(title_, rm_.GetString("10535") + ", " + rm_.GetString("10232"));
                        comStack_.showProgress(2);
                        // A failed clear shows a message and leaves ret at 2.
                        if (com_.clr_pulse_output(1, out bReadAdr) == false)
                        {
                            Selrinia.Comm.SFCabst.CommonCommand.InformationMessage(rm_.GetString("10501"), "");
                            log.write_log(Title, rm_.GetString("10501") + ", " + rm_.GetString("10232"));
                        }
                        else
                        {
                            log.write_log(Title, rm_.GetString("10536"));
                            if (com_.read_status2(true, 1, out bReadAdr))
                            {
                                ret = 0;
                            }
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        log.write_log(title_, rm_.GetString("10535") + ", " + rm_.GetString("10175"));
                        ret = 1;
                    }
                }
                else
                {
                    ret = 0;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the typed percentage from label[3] and divides it by 100, e.g. "40" gives 0.4.
        /// float.Parse throws if the caption is not a number. Unlike setOutput, no confirmation
        /// prompt is shown.
        /// </summary>
        private bool setAnyValue()
        {
            bool bRet = false;
            ulong bReadAdr;
            float mode = float.Parse(label[3].Caption) / 100;
            comStack_.showProgress(2);
            if (com_.set_pulse_output_direct(1, mode, out bReadAdr) &&
                com_.read_status2(true, 1, out bReadAdr))
            {
                ot_ = mode;
                DataSet();
                bRet = true;
            }
            comStack_.closeProgress();

            // On failure the form steps back with prevMenu.
            if (bRet == false)
            {
                base.prevMenu();
            }
            else
            {
                // Logs the typed caption text, not mode * 100.
                log.write_log(title_, rm_.GetString("10520") + " " + label[3].Caption + rm_.GetString("10393"));
                writeLog();
            }

            return bRet;
        }

        /// <summary>
        /// Logs the label text, the current value in label[1] and the unit label, so it must run
        /// after label[1] has been updated.
        /// </summary>
        private void writeLog()
        {
            // writeLog
            log.write_log(Title,rm_.GetString("10518")
                                + " "
                                + label[1].Caption
                                + " "
                                + rm_.GetString("10201"));
        }
    }
}
