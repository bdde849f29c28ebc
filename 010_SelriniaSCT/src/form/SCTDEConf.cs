/*
 * Builds a settings screen that shows a device configuration held in SCTDatabase as eight
 * pulldowns, eleven labels and four command buttons, lets the user edit it, and writes it back as
 * two bytes. SCTDEConfForm supplies a placeholder layout, which the SCTDEConf constructor keeps in
 * sc_; designDisplay then fills that layout from resource strings and database values. Reading
 * (collectdata, reRead) and sending (sendData) both end in setData, which copies the database back
 * into the pulldowns, followed by writeLog. sc_ is the screen state shared by every method, and
 * preCheck compares it with the database so the navigation buttons can ask before edits are lost.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// Abstract base that requires four navigation handlers from each subclass, exposes two float
    /// values as Input and Output, and builds an empty screen layout.
    /// </summary>
    public abstract class SCTDEConfForm : SCTForm
    {
        /// <summary>
        /// Backing field for Input, protected so subclasses can reach it without the property;
        /// output_ follows the same pattern for Output.
        /// </summary>
        protected float input_;

        protected float output_;

        /// <summary>
        /// Each navigation handler receives a button index and returns an int to its caller;
        /// SCTDEConf returns 1 when the user chooses to keep unsaved edits.
        /// </summary>
        public abstract int btnHome_Click(int index);
        
        public abstract int btnSummary_Click(int index);

        public abstract int btnSetting_Click(int index);

        public abstract int btnView_Click(int index);

        public SCTDEConfForm()
        {
        }

        public float Input
        {
            set
            {
                this.input_ = value;
            }
            get
            {
                return this.input_;
            }
        }

        public float Output
        {
            set
            {
                this.output_ = value;
            }
            get
            {
                return this.output_;
            }
        }

        /// <summary>
        /// Returns a new ScreenControl with 11 label slots, 8 pulldown slots and 4 command-button
        /// slots, each filled with an identical placeholder ColControl so that no slot is null.
        /// Every call builds fresh arrays, so two callers never share controls;
        /// SCTDEConf.designDisplay later overwrites every slot.
        /// </summary>
        public SCTForm.ScreenControl GetInstance()
        {
            SCTForm.ScreenControl sc = new SCTForm.ScreenControl();
            sc.LabelList=new SCTForm.ColControl[11];
            for (int i = 0; i < sc.LabelList.Length; i++)
            {
                sc.LabelList[i] = new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f);
            }
            sc.PullDownList=new SCTForm.ColControl[8];
            for (int i = 0; i < sc.PullDownList.Length; i++)
            {
                sc.PullDownList[i] = new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f);
            }
            sc.CmdButtonList=new SCTForm.ColControl[4];
            for (int i = 0; i < sc.CmdButtonList.Length; i++)
            {
                sc.CmdButtonList[i] = new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f);
            }

            return sc;
        }
    }

    /// <summary>
    /// Concrete configuration screen. Pulldown slots 0 to 2 hold the values from getFSMode,
    /// getDEFormat and getPVType. Slots 3 to 7 hold the on/off choices for the PV2, PV3, SV1, SV2
    /// and SV3 output modes, where index 0 means the database value is not OUTPUT_OFF and index 1
    /// means it is.
    /// </summary>
    public class SCTDEConf : SCTDEConfForm
    {
        ResourceManager rm_;
        LogOut log_;
        SCTDatabase db_;
        SessionContext session_;

        /// <summary>
        /// Layout taken once in the constructor and reused for the life of the screen;
        /// designDisplay, setData and the visibility helpers write into it, and sendData, preCheck
        /// and writeLog read the user's choices from it.
        /// </summary>
        SCTForm.ScreenControl sc_;
        /// <summary>
        /// Assigned from comStack_ at the start of each read or send, so it holds nothing until one
        /// of those has run.
        /// </summary>
        SCTCommunication com_;

        public SCTDEConf()
        {
            // Every caption and message on this screen is looked up by id through rm_, so this
            // application attribute must be set before designDisplay runs.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            // Starts from the placeholder layout; designDisplay replaces every slot with real
            // controls.
            sc_ = GetInstance();
        }        
        
        /// <summary>
        /// Builds the screen from resources and the current database contents, registers sc_ as the
        /// only page, and returns false.
        /// </summary>
        public override bool designDisplay()
        {
            // db_ is refreshed here because getFSMode and the other reads below depend on it;
            // every helper that reads the database refreshes it the same way.
            db_ = (SCTDatabase)comStack_.db;

            title_ = rm_.GetString("10075");

            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // Labels 0 to 2 caption the three main pulldowns; labels 3 to 10 belong to the
            // multi-PV rows that setPVTypeVisible shows or hides.
            sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10154"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10155"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10156"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20174"), 0, null, false, "0", "", "", "", "", 0f);
            
            sc_.LabelList[4] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20177"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[5] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20178"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[6] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20179"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[7] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20175"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[8] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20180"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[9] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20181"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.LabelList[10] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20182"), 0, null, false, "0", "", "", "", "", 0f);
            // writeLog indexes its own six-entry list with this pulldown's Listindex, so the two
            // lists must stay the same length and in the same order.
            string[] lineList = new String[]{rm_.GetString("20192"),rm_.GetString("20193"),rm_.GetString("20194"),rm_.GetString("20195"),rm_.GetString("20196"),rm_.GetString("20197")};

            string[] displaydigitList = new String[]{rm_.GetString("10157"),rm_.GetString("10158")};

            string[] pvtype = new String[]{rm_.GetString("10316"),rm_.GetString("10317"),rm_.GetString("10318"),rm_.GetString("20183")};

            // Shared by pulldowns 3 to 7: entry 0 is selected when an output mode is not
            // OUTPUT_OFF, entry 1 when it is.
            string[] outputmode = new String[]{rm_.GetString("20175"),rm_.GetString("20176")};

            // pulldown List
            sc_.PullDownList[0] = new SCTForm.ColControl(true, true, 0, "", db_.getFSMode(), lineList, false, "0", "", "", "", "", 0f);
            sc_.PullDownList[1] = new SCTForm.ColControl(true, true, 0, "", db_.getDEFormat(), displaydigitList, false, "0", "", "", "", "", 0f);
            sc_.PullDownList[2] = new SCTForm.ColControl(true, true, 0, "", db_.getPVType(), pvtype, false, "0", "", "", "", "", 0f);
            // Maps each output mode to a pulldown index, with OUTPUT_OFF giving 1 and any other
            // value giving 0; for example, if getOutPutMode(OUTPUT_MODE_PV2) equals OUTPUT_OFF,
            // pulldown 3 starts on entry 1. selId is reset to 0 before each of the five checks so
            // that an earlier 1 does not carry over.
            int selId = 0;
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_OFF)
            {
                selId = 1;
            }
            sc_.PullDownList[3] = new SCTForm.ColControl(true, true, 0, "", selId, outputmode, false, "0", "", "", "", "", 0f);
            selId = 0;
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_OFF)
            {
                selId = 1;
            }
            sc_.PullDownList[4] = new SCTForm.ColControl(true, true, 0, "", selId, outputmode, false, "0", "", "", "", "", 0f);
            selId = 0;
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1) == SCTConstant.OUTPUT_OFF)
            {
                selId = 1;
            }
            sc_.PullDownList[5] = new SCTForm.ColControl(true, true, 0, "", selId, outputmode, false, "0", "", "", "", "", 0f);
            selId = 0;
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV2) == SCTConstant.OUTPUT_OFF)
            {
                selId = 1;
            }
            sc_.PullDownList[6] = new SCTForm.ColControl(true, true, 0, "", selId, outputmode, false, "0", "", "", "", "", 0f);
            selId = 0;
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3) == SCTConstant.OUTPUT_OFF)
            {
                selId = 1;
            }
            sc_.PullDownList[7] = new SCTForm.ColControl(true, true, 0, "", selId, outputmode, false, "0", "", "", "", "", 0f);

            // command button
            sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0f);

            // Only one page is registered, so page 0 is the whole screen.
            list.Add(sc_);
            alScreenObject = list;
            base.page = 0;
            base.screenControl = (SCTForm.ScreenControl)alScreenObject[base.page];

            return false;
        }

        public override void dispManual()
        {
            string url = getFilePath(SCTConstant.DEVICE_SCT);
            manualShow(url, SCTConstant.MANUAL_DE_CONF);
        }

        /// <summary>
        /// Reads the device configuration into the database, and only on success refreshes the
        /// pulldowns and logs them; reRead performs the same steps.
        /// </summary>
        public override bool collectdata()
        {
            bool result = false;
            ulong nvmId = 0;
            com_ = (SCTCommunication)comStack_;
            comStack_.showProgress(1);

            if (((CommunicationStack)com_).read_de_conf(true, 1, out nvmId))
            {
                result = true;
            }

            // Progress is closed on both the success and the failure path, before setData touches
            // the screen.
            comStack_.closeProgress();

            if (result)
            {
                setData();
                writeLog();
            }

            return result;
        }

        public override bool show()
        {   
            return false;
        }

        /// <summary>
        /// Handles the four command buttons by slot index. Only back can return a non-zero value:
        /// it returns 2 once checkChange reports no unsaved edits or the user agrees to discard
        /// them. Every other path, including an unknown index, returns 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int jump = index;
            switch (jump)
            {
                // 戻る
                case 0:
                    if (checkChange(rm_.GetString("10165")))
                    {
                        return 2;
                    }
                    break;
                // 再読込
                case 1:
                    // Reread overwrites unsaved edits, so it first asks through checkChange, as
                    // back does.
                    if (checkChange(rm_.GetString("10341")))
                    {
                        reRead();
                    }
                    break;
                // 送信
                case 2:
                    // Send asks its own confirmation inside sendData and has no checkChange step.
                    sendData();
                    break;
                // 不揮発処理へ
                case 3:
                    nonVol();
                    break;
            }

            return 0;
        }

        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Any pulldown change reapplies the multi-PV visibility and dependency rules without
        /// discarding the user's current choices.
        /// </summary>
        public override int selectChange(int index)
        {
            setLocalData();

            return 0;
        }

        /// <summary>
        /// Returns 1 when there are unsaved edits and the user declines to discard them, and 0
        /// otherwise; the three handlers below behave identically.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            if (!checkChange(rm_.GetString("10165")))
            {
                return 1;
            }

            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            if (!checkChange(rm_.GetString("10165")))
            {
                return 1;
            }

            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            if (!checkChange(rm_.GetString("10165")))
            {
                return 1;
            }

            return 0;
        }

        public override int btnView_Click(int index)
        {
            if (!checkChange(rm_.GetString("10165")))
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same read-then-refresh sequence as collectdata, used by the reread button after
        /// checkChange has passed.
        /// </summary>
        private bool reRead()
        {
            bool result = false;
            ulong nvmId = 0;
            com_ = (SCTCommunication)comStack_;
            comStack_.showProgress(1);

            if (((CommunicationStack)com_).read_de_conf(true, 1, out nvmId))
            {
                result = true;
            }

            comStack_.closeProgress();

            if (result)
            {
                setData();
                writeLog();
            }

            return result;
        }

        /// <summary>
        /// Asks for confirmation, packs pulldowns 0 to 2 and the device mode into byte 0 and the
        /// output choices into byte 1, writes both bytes, and on success reloads and logs the
        /// screen. Returns false when the user declines or the write fails.
        /// </summary>
        private bool sendData()
        {
            bool result = false;
            ulong nvmId = 0;
            com_ = (SCTCommunication)comStack_;
            // db_ must be current before the packing below, which reads getDEMode and de_conf2.
            db_ = (SCTDatabase)comStack_.db;

            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                //ログ
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));

                comStack_.showProgress(1);

                byte[] data = new byte[2];
                // The FS index is shifted into bit 5 and up, the format into bit 4, the device
                // mode into bit 2 and up, and the PV type sits in the low bits. For example, FS 2,
                // format 1, mode 0 and PV type 3 give 64 + 16 + 0 + 3 = 83. Convert.ToByte throws
                // OverflowException if the sum exceeds 255.
                data[0] = Convert.ToByte((sc_.PullDownList[0].Listindex << 5) + (sc_.PullDownList[1].Listindex << 4) + (db_.getDEMode() << 2) + (sc_.PullDownList[2].Listindex));
                
                data[1] = getMultiPVData();

                // After a successful write, setData reloads the pulldowns from the database
                // instead of keeping the local selections.
                if (com_.write_de_conf(1, data, out nvmId))
                {
                    result = true;
                }
                comStack_.closeProgress();

                if (result)
                {
                    setData();
                    writeLog();
                }
            }
            else
            {
                //ログ
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }

            return result;
        }

        /// <summary>
        /// Copies the database values into pulldowns 0 to 2 and lets setPVTypeVisible rebuild the
        /// multi-PV rows from the database, so local edits to every pulldown are replaced.
        /// </summary>
        private void setData()
        {
            db_ = (SCTDatabase)comStack_.db;
            sc_.PullDownList[0].Listindex = db_.getFSMode();
            sc_.PullDownList[1].Listindex = db_.getDEFormat();
            sc_.PullDownList[2].Listindex = db_.getPVType();
            setPVTypeVisible();

            // Under the saturated-steam formula, PV3 and SV3 are forced to entry 1 and locked;
            // this runs after setPVTypeVisible so it overrides whatever that method set.
            if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                sc_.PullDownList[4].Listindex = 1;
                sc_.PullDownList[4].Enabled = false;
                sc_.PullDownList[7].Listindex = 1;
                sc_.PullDownList[7].Enabled = false;
            }
        }

        /// <summary>
        /// Runs on each pulldown change. Unlike setData, it keeps the user's current main
        /// selections and calls setPVTypeVisible2, which reloads the output choices only when the
        /// multi-PV rows first appear.
        /// </summary>
        private void setLocalData()
        {
            db_ = (SCTDatabase)comStack_.db;
            setPVTypeVisible2();

            // Must run after setPVTypeVisible2, which can enable pulldown 7 when pulldown 4 is at
            // 0; forcing both back to 1 and disabling them keeps the saturated-steam lock across
            // changes.
            if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                sc_.PullDownList[4].Listindex = 1;
                sc_.PullDownList[4].Enabled = false;
                sc_.PullDownList[7].Listindex = 1;
                sc_.PullDownList[7].Enabled = false;
            }
        }

        /// <summary>
        /// log write
        /// </summary>
        private void writeLog()
        {
            // Only the first three entries come from resources and the last three are fixed text;
            // the list is indexed by pulldown 0's Listindex, so it must keep six entries in the
            // same order as the list in designDisplay.
            string[] lineList = new String[]{rm_.GetString("20192") ,rm_.GetString("20193") ,rm_.GetString("20194") 
                                           ,"FSO@B/O lo" ,"FSO@B/O hi" ,"FSO@ LKG"};
            string msg = "";
            // Each part is a label caption followed by the selected item text, so every Listindex
            // must be within its ListItem array or the indexing throws.
            string msg2 = sc_.LabelList[0].Value + " " + lineList[sc_.PullDownList[0].Listindex];
            string msg3 = ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
            string msg4 = ", " + sc_.LabelList[2].Value + " " + sc_.PullDownList[2].ListItem[sc_.PullDownList[2].Listindex];
            
            msg = msg2 + msg3 + msg4;
            // Output settings are logged only while the multi-PV rows are in use.
            if (sc_.PullDownList[2].Listindex == SCTConstant.PV_TYPE_MULTI_PV)
            {
                string msg5 = ", " + sc_.LabelList[3].Value;
                string msg6 = ", " + sc_.LabelList[4].Value + " " + sc_.LabelList[7].Value;
                string msg7 = ", " + sc_.LabelList[5].Value + " " + sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex];
                string msg8 = ", " + sc_.LabelList[6].Value + " " + sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex];
                // The parts are joined as msg5, msg6, then SV1, PV2, SV2, PV3 and SV3, so the log
                // alternates SV and PV choices instead of following pulldown order.
                string msg9 = " " + sc_.LabelList[8].Value + " " + sc_.PullDownList[5].ListItem[sc_.PullDownList[5].Listindex];
                string msg10 = " " + sc_.LabelList[9].Value + " " + sc_.PullDownList[6].ListItem[sc_.PullDownList[6].Listindex];
                string msg11 = " " + sc_.LabelList[10].Value + " " + sc_.PullDownList[7].ListItem[sc_.PullDownList[7].Listindex];
                //for log
                msg = msg + msg5 + msg6 + msg9 + msg7 + msg10 + msg8 + msg11;
            }

            log_.write_log(Title, msg);
        }

        /// <summary>
        /// Returns true when preCheck finds nothing to lose or the user answers Yes to msg, and
        /// returns false only when there are differences and the user declines; both answers are
        /// logged, and Button2 is passed as the default button.
        /// </summary>
        private bool checkChange(string msg)
        {
            if (!preCheck())
            {
                if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log_.write_log(Title, msg + ", " + rm_.GetString("10079"));
                }
                else
                {
                    log_.write_log(Title, msg + ", " + rm_.GetString("10080"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when pulldowns 0 to 2 equal the database values and each of pulldowns
        /// 3 to 7 passes its nested visibility test; any failed test leaves ret false and makes
        /// checkChange ask the user.
        /// </summary>
        private bool preCheck()
        {
            bool ret = false;
            db_ = (SCTDatabase)comStack_.db;
            if (sc_.PullDownList[0].Listindex == db_.getFSMode())
            {
                if (sc_.PullDownList[1].Listindex == db_.getDEFormat())
                {
                    if (sc_.PullDownList[2].Listindex == db_.getPVType())
                    {
                        if (!sc_.PullDownList[3].Visible || sc_.PullDownList[3].Listindex != db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2))
                        {
                            if (!sc_.PullDownList[4].Visible || sc_.PullDownList[4].Listindex != db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3))
                            {
                                if (!sc_.PullDownList[5].Visible || sc_.PullDownList[5].Listindex != db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1))
                                {
                                    if (!sc_.PullDownList[6].Visible || sc_.PullDownList[6].Listindex != db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV2))
                                    {
                                        if (!sc_.PullDownList[7].Visible || sc_.PullDownList[7].Listindex != db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3))
                                        {
                                            ret = true;                         
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// For the multi-PV type, shows labels 3 to 10 and pulldowns 3 to 7, reloads their on/off
        /// choices from the database with the same OUTPUT_OFF-to-1 mapping as designDisplay, and
        /// applies the dependency rules; for any other type, hides them without touching their
        /// indexes.
        /// </summary>
        private void setPVTypeVisible()
        {
            db_ = (SCTDatabase)comStack_.db;
            if (sc_.PullDownList[2].Listindex == SCTConstant.PV_TYPE_MULTI_PV)
            {
                sc_.LabelList[3].Visible = true;
                sc_.LabelList[4].Visible = true;
                sc_.LabelList[5].Visible = true;
                sc_.LabelList[6].Visible = true;
                sc_.LabelList[7].Visible = true;
                sc_.LabelList[8].Visible = true;
                sc_.LabelList[9].Visible = true;
                sc_.LabelList[10].Visible = true;
                sc_.PullDownList[3].Visible = true;
                sc_.PullDownList[4].Visible = true;
                sc_.PullDownList[5].Visible = true;
                sc_.PullDownList[6].Visible = true;
                sc_.PullDownList[7].Visible = true;

                int selId = 0;
                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_OFF)
                {
                    selId = 1;
                }
                sc_.PullDownList[3].Listindex = selId;
                selId = 0;
                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_OFF)
                {
                    selId = 1;
                }
                sc_.PullDownList[4].Listindex = selId;
                selId = 0;
                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1) == SCTConstant.OUTPUT_OFF)
                {
                    selId = 1;
                }
                sc_.PullDownList[5].Listindex = selId;
                selId = 0;
                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV2) == SCTConstant.OUTPUT_OFF)
                {
                    selId = 1;
                }
                sc_.PullDownList[6].Listindex = selId;
                selId = 0;
                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3) == SCTConstant.OUTPUT_OFF)
                {
                    selId = 1;
                }
                sc_.PullDownList[7].Listindex = selId;

                // SV2 depends on PV2 and SV3 depends on PV3: when the PV choice is at entry 1, the
                // matching SV is forced to 1 and disabled, and at entry 0 the SV is enabled with
                // its loaded value kept. For example, PV2 off in the database gives pulldown 3
                // index 1, so pulldown 6 becomes 1 and is locked.
                if (sc_.PullDownList[3].Listindex == 0)
                {
                    sc_.PullDownList[6].Enabled = true;
                }
                else
                {
                    sc_.PullDownList[6].Listindex = 1;
                    sc_.PullDownList[6].Enabled = false;
                }
                if (sc_.PullDownList[4].Listindex == 0)
                {
                    sc_.PullDownList[7].Enabled = true;
                }
                else
                {
                    sc_.PullDownList[7].Listindex = 1;
                    sc_.PullDownList[7].Enabled = false;
                }
            }
            else
            {
                sc_.LabelList[3].Visible = false;
                sc_.LabelList[4].Visible = false;
                sc_.LabelList[5].Visible = false;
                sc_.LabelList[6].Visible = false;
                sc_.LabelList[7].Visible = false;
                sc_.LabelList[8].Visible = false;
                sc_.LabelList[9].Visible = false;
                sc_.LabelList[10].Visible = false;
                
                sc_.PullDownList[3].Visible = false;
                sc_.PullDownList[4].Visible = false;
                sc_.PullDownList[5].Visible = false;
                sc_.PullDownList[6].Visible = false;
                sc_.PullDownList[7].Visible = false;
            }
        }

        /// <summary>
        /// Same rules as setPVTypeVisible, but label 3's visibility serves as a flag. The on/off
        /// choices are reloaded from the database only when the rows were hidden, so switching to
        /// multi-PV starts from device values while later changes keep the user's edits.
        /// </summary>
        private void setPVTypeVisible2()
        {
            db_ = (SCTDatabase)comStack_.db;
            if (sc_.PullDownList[2].Listindex == SCTConstant.PV_TYPE_MULTI_PV)
            {
                if (!sc_.LabelList[3].Visible)
                {

                    int selId = 0;
                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_OFF)
                    {
                        selId = 1;
                    }
                    sc_.PullDownList[3].Listindex = selId;
                    selId = 0;
                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_OFF)
                    {
                        selId = 1;
                    }
                    sc_.PullDownList[4].Listindex = selId;
                    selId = 0;
                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV1) == SCTConstant.OUTPUT_OFF)
                    {
                        selId = 1;
                    }
                    sc_.PullDownList[5].Listindex = selId;
                    selId = 0;
                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV2) == SCTConstant.OUTPUT_OFF)
                    {
                        selId = 1;
                    }
                    sc_.PullDownList[6].Listindex = selId;
                    selId = 0;
                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_SV3) == SCTConstant.OUTPUT_OFF)
                    {
                        selId = 1;
                    }
                    sc_.PullDownList[7].Listindex = selId;
                }

                sc_.LabelList[3].Visible = true;
                sc_.LabelList[4].Visible = true;
                sc_.LabelList[5].Visible = true;
                sc_.LabelList[6].Visible = true;
                sc_.LabelList[7].Visible = true;
                sc_.LabelList[8].Visible = true;
                sc_.LabelList[9].Visible = true;
                sc_.LabelList[10].Visible = true;
                sc_.PullDownList[3].Visible = true;
                sc_.PullDownList[4].Visible = true;
                sc_.PullDownList[5].Visible = true;
                sc_.PullDownList[6].Visible = true;
                sc_.PullDownList[7].Visible = true;

                // Reevaluated on every change, so setting PV2 or PV3 back to entry 0 re-enables
                // the matching SV pulldown and keeps its current index.
                if (sc_.PullDownList[3].Listindex == 0)
                {
                    sc_.PullDownList[6].Enabled = true;
                }
                else
                {
                    sc_.PullDownList[6].Listindex = 1;
                    sc_.PullDownList[6].Enabled = false;
                }
                if (sc_.PullDownList[4].Listindex == 0)
                {
                    sc_.PullDownList[7].Enabled = true;
                }
                else
                {
                    sc_.PullDownList[7].Listindex = 1;
                    sc_.PullDownList[7].Enabled = false;
                }
            }
            else
            {
                sc_.LabelList[3].Visible = false;
                sc_.LabelList[4].Visible = false;
                sc_.LabelList[5].Visible = false;
                sc_.LabelList[6].Visible = false;
                sc_.LabelList[7].Visible = false;
                sc_.LabelList[8].Visible = false;
                sc_.LabelList[9].Visible = false;
                sc_.LabelList[10].Visible = false;
                
                sc_.PullDownList[3].Visible = false;
                sc_.PullDownList[4].Visible = false;
                sc_.PullDownList[5].Visible = false;
                sc_.PullDownList[6].Visible = false;
                sc_.PullDownList[7].Visible = false;
            }
        }

        /// <summary>
        /// Builds byte 1 from the stored de_conf2. The mask 0x91 keeps bits 7, 4 and 0 as read and
        /// clears the rest, and each output pulldown at index 0 then sets its own bit.
        /// </summary>
        private byte getMultiPVData()
        {
            db_ = (SCTDatabase)comStack_.db;
            byte rst = (byte)(db_.de_conf2 & 0x91);

            //PV2
            if ((sc_.PullDownList[3].Listindex) == 0)
            {
                // The added bits are 64, 32, 8, 4 and 2 for PV2, PV3, SV1, SV2 and SV3, and none
                // overlaps the masked bits or another added bit, so += acts like a bitwise OR and
                // cannot overflow. For example, de_conf2 0xFF keeps 145, and with only PV2 and SV1
                // at 0 the result is 145 + 64 + 8 = 217; all five at 0 gives 255.
                rst += 64;
            }
            //PV3
            if ((sc_.PullDownList[4].Listindex) == 0)
            {
                rst += 32;
            }
            //SV1
            if ((sc_.PullDownList[5].Listindex) == 0)
            {
                rst += 8;
            }
            //SV2
            if ((sc_.PullDownList[6].Listindex) == 0)
            {
                rst += 4;
            }
            //SV3
            if ((sc_.PullDownList[7].Listindex) == 0)
            {
                rst += 2;
            }
            
            return rst;
        }
    }
}
