/*
 * Lets the user pick a range setting from one pull-down, read it from the device or send it, and
 * open the matching range screen. designDisplay builds a single ScreenControl page from sc_ with
 * the combo list, four menu buttons and four command buttons. The database value db_.analog_output
 * serves as the reference. setData copies it into the pull-down, and preCheck compares it with the
 * current selection, so that leaving, navigating or reading with a different selection first asks
 * for confirmation. setMenuBtnEnabled keeps the flow, pressure and temperature menu buttons in
 * step with the selection.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;

namespace Selrinia.STEAMcube.form
{
    public class STEAMcubeRange : STEAMcubeTwoColumnsForm
    {
        #region properties

        private ResourceManager rm_;
        private LogOut log_;
        private SessionContext session_;
        /// <summary>
        /// Screen control from GetInstance. designDisplay fills its label, pull-down and button
        /// lists, and every handler reads them, so handlers assume designDisplay has run.
        /// </summary>
        private STEAMcubeForm.ScreenControl sc_;
        /// <summary>
        /// db_ and com_ stay null until designDisplay takes them from comStack_.
        /// </summary>
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;
        #endregion

        #region constructor
        public STEAMcubeRange()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            sc_ = GetInstance();
        }
        #endregion

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10055");

            // Screen Control
            GetInstance();

            // This is a single page: alScreen holds only sc_, and page 0 selects it.
            ArrayList alScreen = new ArrayList();

            // SC1
            // Label
            sc_.LabelList[0] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 0,
                                                val: rm_.GetString("10416"));

            // Pull Down
            String[] combo = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_RANGE);
            // The pull-down starts at index 0; setData later overwrites it with the index that
            // matches the stored device value.
            sc_.PullDownList[0] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 0,
                                                val: "",
                                                items: combo,
                                                listindex: 0);

            // Command Button
            sc_.ButtonList[2] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10540"));

            // Menu buttons 2 to 5 pair with btnMenu_Click cases 2 to 5, which pick the flow,
            // pressure, temperature and peek display forms.
            sc_.ButtonList[3] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10541"));

            sc_.ButtonList[4] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10542"));

            sc_.ButtonList[5] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10543"));

            // Command buttons 0 to 3 map to btnCommand_Click: 0 leaves after preCheck, 1 reads, 2
            // sends and 3 calls nonVol.
            sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10038"));

            sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10039"));

            sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10040"));

            sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(
                                                enabled: true,
                                                visible: true,
                                                align: 1,
                                                val: rm_.GetString("10041"));

            alScreen.Add(sc_);

            alScreenObject = alScreen;
            page = 0;
            screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            // Refreshes the pull-down and button states from the database and logs the result; it
            // always returns true.
            setData();
            writeLog();

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            // Runs preCheck first, and if the user declines it returns 0 without touching the
            // session. Otherwise it stores the button's display form in the session and returns 1;
            // an index outside 2 to 5 stores null.
            int ret = 0;
            if (preCheck(0) == 0)
            {
                Object disp = null;
                switch (index)
                {
                    case 2:
                        disp = displayForms.displayFlowRange;
                        break;
                    
                    case 3: 
                        disp = displayForms.displayPressureRange;
                        break;

                    case 4: 
                        disp = displayForms.displayTemperatureRange;
                        break;

                    case 5: 
                        disp = displayForms.displayPeek;
                        break;
                }
                session_.setAttribute(Constant.SESSION_DISPLAYFORM, disp);
                ret = 1;
            }
            return (ret);
        }

        public override int btnCommand_Click(int index)
        {
            int ret = 0;
            // Command 0 returns 2 only when preCheck passes; every other command returns 0.
            int commandNo = index;      // Command No.

            switch (commandNo)
            {
                case 0:
                    if (preCheck(0) == 0)
                    {
                        ret = 2;
                    }
                    break;

                case 1:
                    // Read
                    if (preCheck(1) == 0)
                    {
                        // Reading overwrites the pull-down, so a differing selection is confirmed
                        // first, using the second prompt text.
                        readCommand();
                    }
                    break;

                // A Listindex of -1 means nothing is selected, and that case shows a message
                // instead of sending.
                case 2:
                    // Send 
                    if (sc_.PullDownList[0].Listindex == -1)
                    {
                        // not selected error
                        CommonCommand.InformationMessage(rm_.GetString("10559"), "");
                    }
                    else
                    {
                        sendData();
                    }
                    break;

                case 3:
                    // Non Volatile
                    base.nonVol();
                    break;

                default:
                    break;
            }
            return (ret);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            // Changing the selection does nothing at once; a difference is caught later by
            // preCheck.
            return (0);
        }


        public override void dispManual()
        {
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            base.manualShow(path, Constant.MANUAL_RANGE);
        }

        /// <summary>
        /// Navigation handlers ignore the index and return preCheck(0): 0 when the selection
        /// matches or the user confirms, and 1 when the user declines.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return preCheck(0);
        }
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override void setInputPadInfo(int index)
        {
            // nothing to do
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            // Always reports 0 here.
            return 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override bool setDPInputMode(double input)
        {
            // Both input-mode setters accept any value and report true, and clearCalibMode reports
            // 0.
            return (true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override bool setPPInputMode(double input)
        {
            return (true);
        }
        public override int clearCalibMode()
        {
            return (0);
        }

        /// <summary>
        /// read command
        /// </summary>
        /// <returns></returns>
        private bool readCommand()
        {
            // On a successful read, setData and writeLog refresh the screen from
            // db_.analog_output. A failed read just returns false, with no message.
            bool ret = false;
            // Read Command
            comStack_.showProgress(1);
            ulong retData;
            ret = com_.read_analog_output(true, 1, out retData);
            comStack_.closeProgress();

            if (ret == true)
            {
                setData();
                writeLog();
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool sendData()
        {
            // ret starts as true, so a declined prompt also returns true; only a failed write
            // returns false.
            bool ret = true;

            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);

                // getComboCode turns the list index into the byte code that write_analog_output
                // sends.
                byte b = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_RANGE, sc_.PullDownList[0].Listindex);
                ulong retData;
                ret = com_.write_analog_output(1, b, out retData);
                comStack_.closeProgress();

                if (ret == true)
                {
                    // On success the buttons follow the selection that was sent.
                    setMenuBtnEnabled(sc_.PullDownList[0].Listindex);
                    writeLog();
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private void setData()
        {
            int index = -1;
            // data set
            index = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_RANGE, db_.analog_output);
            sc_.PullDownList[0].Listindex = index;
            setMenuBtnEnabled(index);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        private void setMenuBtnEnabled(int index)
        {
            bool flow = false;
            bool pressure = false;
            bool temp = false;

            // Index 0, 1 or 2 enables exactly one of ButtonList[2], [3] and [4]; e.g. index 1
            // enables only ButtonList[3]. Any other index disables all three, and ButtonList[5] is
            // never changed here.
            switch (index)
            {
                case 0:
                    // flow
                    flow = true;
                    break;
                case 1:
                    pressure = true;
                    break;
                case 2:
                    temp = true;
                    break;

                default:
                    break;
            }

            sc_.ButtonList[2].Enabled = flow;
            sc_.ButtonList[3].Enabled = pressure;
            sc_.ButtonList[4].Enabled = temp;
        }

        private void writeLog()
        {
            String msg = "";
            String range = rm_.GetString("10212");

            // Logs the label text followed by the selected item, or followed by the blank resource
            // text when Listindex is -1.
            if (sc_.PullDownList[0].Listindex != -1)
            {
                range = sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            }
            msg = sc_.LabelList[0].Value + " " + range;

            // writeLog
            log_.write_log(Title, msg);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            int ret = 0;
            int selectFlow = 0;
            bool different = true;

            // Compares the stored range index with the pull-down. For example, stored 0 and
            // selected 2 differ, so CheckMsg prompts; equal indexes return 0 without a prompt.
            selectFlow = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_RANGE, db_.analog_output);
            if (selectFlow == sc_.PullDownList[0].Listindex)
            {
                different = false;
            }

            if (different == true)
            {
                ret = CheckMsg(msgNo);
            }
            return (ret);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string caption = "";

            // A msgNo of 0 or 1 picks the prompt text, and any other value leaves the caption
            // empty. The method returns 0 on Yes and 1 on No, logging the answer either way, with
            // No as the default button.
            switch (msgNo)
            {
                case 0:
                    caption = rm_.GetString("10165");
                    break;

                case 1:
                    caption = rm_.GetString("10341");
                    break;

                default:
                    break;
            }

            if (CommonCommand.QuestionMessage(caption, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, caption + ", " + rm_.GetString("10079"));
            }
            else
            {
                log_.write_log(title_, caption + ", " + rm_.GetString("10080"));
                ret = 1;
            }

            return (ret);
        }



    }
}
