/*
 * Runs a multi-page wizard that gathers a low-flow cutoff mode, a conformal damping choice, a
 * low-flow deadband percentage and a display mode, then writes them to the device. The constructor
 * shows the first page. Each btnNext_Click first saves the current page's choice into
 * MidLabelCaption1 to 4 through setFormInfo, then builds the next page. getWizard2 and getWizard3
 * jump straight to the summary page when an earlier choice leaves nothing more to ask.
 * designDisplay copies a typed deadband into caption 2 and the four captions into the summary
 * forms, and btnSend_Click encodes the captions into a damping byte and a cutoff byte for
 * sendConfDamp.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    public class GTXOutputWizard : WizardController
    {
        private ResourceManager rm = null;

        LogOut log = null;

        /// <summary>
        /// Set from comStack_.db only when Send is pressed. btnSend_Click and sendConfDamp read it,
        /// so sendConfDamp depends on that assignment having run first.
        /// </summary>
        GTXDatabase db = null;

        /// <summary>
        /// Session from the constructor; getWizard3 reads the user name from it for the deadband
        /// pad.
        /// </summary>
        SessionContext session = null;

        public GTXOutputWizard()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();

            session = app_.getSession();
            Title = rm.GetString("10059");//"Output Mode Wizard";
            // page here is a local set to 1, so the switch always shows the first page; getWizard1
            // then sets the page member to 2.
            int page = 1;
            switch (page)
            {
                case 1:
                    getWizard1();
                    break;
            }
        }

        /// <summary>
        /// Returns 0 only when the user confirmed and the writes succeeded; a refusal or a failed
        /// write returns 1.
        /// </summary>
        public override int btnSend_Click(int index)
        {
            db = (GTXDatabase)comStack_.db;

            int rtn_int = 1;
            if (CommonCommand.QuestionMessage(rm.GetString("10078"),
                            "",
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                // The top bit of the damping byte comes from the on/off choice, and the low seven
                // bits are kept from db.conf_damp. Example: db.conf_damp 0x85 with caption 1 not
                // equal to text 10208 gives 0x80 + 0x05 = 0x85; with caption 1 equal to 10208 it
                // gives 0x05.
                byte mask = 0x7f;
                byte conf_damp = 0x00;
                byte conf = 0x00;
                byte i_damp = 0x00;

                if (MidLabelCaption1.Equals(rm.GetString("10208"))) // Off
                {
                    conf = 0x00;
                }
                else// On
                {
                    conf = 0x80;
                }

                i_damp = (byte)(db.conf_damp & mask);
                conf_damp = (byte)(conf + i_damp);

                // Caption 2 equal to text 10213 gives 0xFF. Otherwise caption 3 (10214 or 10208)
                // and caption 4 (10215 or 10258) pick a value: 10214 with 10215 is 0x00, 10208
                // with 10215 is 0x01, 10214 with 10258 is 0x02, and 10208 with 10258 is 0x03. Any
                // other pair, such as the dash texts set when page one chose 10208, leaves 0.
                byte lfcm = 0;

                if (MidLabelCaption2.Equals(rm.GetString("10213")))
                {
                    lfcm = (byte)0xFF;
                }
                else
                {
                    if (MidLabelCaption3.Equals(rm.GetString("10214")) && MidLabelCaption4.Equals(rm.GetString("10215")))
                    {
                        lfcm = 0x00;
                    }
                    else if (MidLabelCaption3.Equals(rm.GetString("10208")) && MidLabelCaption4.Equals(rm.GetString("10215")))
                    {
                        lfcm = 0x01;
                    }

                    // This if stands apart from the chain above, but its pairs need caption 4 to
                    // be 10258 while the chain needs 10215, so at most one of them sets lfcm.
                    if (MidLabelCaption3.Equals(rm.GetString("10214")) && MidLabelCaption4.Equals(rm.GetString("10258")))
                    {
                        lfcm = 0x02;
                    }
                    else if (MidLabelCaption3.Equals(rm.GetString("10208")) && MidLabelCaption4.Equals(rm.GetString("10258")))
                    {
                        lfcm = 0x03;
                    }
                }

                if (sendConfDamp(conf_damp, lfcm))
                {
                    rtn_int = 0;
                }
                else
                {
                    rtn_int = 1;
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
                rtn_int = 1;
            }

            return rtn_int;
        }

        public override bool show()
        {
            return false;
        }

        public override bool collectdata()
        {
            return false;
        }

        /// <summary>
        /// Copies the first pad entry's input into caption 2; this is how the deadband typed on
        /// page four reaches sendConfDamp. When WizardObject is the summary list from getWizard5,
        /// forms 0 to 3 get captions 1 to 4 as their values, and any further forms are left alone.
        /// </summary>
        public override bool designDisplay()
        {
            if (WizardPadList != null)
            {
                if (WizardPadList.Count > 0)//for Pad entry
                {
                    WizardPadInfo padinfo = null;
                    for (int i = 0; i < WizardPadList.Count; i++)
                    {
                        padinfo = (WizardPadInfo)WizardPadList[i];

                        if (i == 0)
                        {
                            MidLabelCaption2 = padinfo.PadInput;
                        }
                    }
                }
            }

            //for Combo Form
            object obj = WizardObject;
            WizardComboForm WCform = null;
            // The type must match exactly, so only a WizardComboFormList itself, not a subclass,
            // fills the summary.
            if (obj.GetType().Equals(typeof(WizardComboFormList)))
            {
                WizardComboFormList WCFlist = (WizardComboFormList)obj;
                ArrayList formlist = WCFlist.formList;
                for (int i = 0; i < formlist.Count; i++)
                {
                    if (i == 0)
                    {
                        WCform = (WizardComboForm)formlist[i];
                        WCform.lblValue = MidLabelCaption1;
                    }
                    else if (i == 1)
                    {
                        WCform = (WizardComboForm)formlist[i];
                        WCform.lblValue = MidLabelCaption2;
                    }
                    else if (i == 2)
                    {
                        WCform = (WizardComboForm)formlist[i];
                        WCform.lblValue = MidLabelCaption3;
                    }
                    else if (i == 3)
                    {
                        WCform = (WizardComboForm)formlist[i];
                        WCform.lblValue = MidLabelCaption4;
                    }
                }
            }
            return false;
        }

        public override int btnCancel_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Indexes 2 to 5 name the page being left: setFormInfo saves its choice before the next
        /// page is built. Any other index does nothing, and every index returns 0.
        /// </summary>
        public override int btnNext_Click(int index)
        {
            if (index == 2)//page1
            {
                setFormInfo(index);
                getWizard2();
            }
            else if (index == 3)//page2
            {
                setFormInfo(index);
                getWizard3();
            }
            else if (index == 4)//page3
            {
                setFormInfo(index);
                getWizard4();
            }
            else if (index == 5)//page4
            {
                setFormInfo(index);
                getWizard5();
            }

            return 0;
        }

        public override int btnMenu_Click(int index)
        {
            // Index 99 rebuilds the conformal damping page as getWizard2 does, but with "1"
            // instead of "" as the last argument, and sets page 3.
            if (index == 99)
            {
                WizardComboPicture wizardComboPic = new WizardComboPicture(rm.GetString("10247"),//Pls select the conformal damping.
                                                                    rm.GetString("10248"),//On
                                                                    rm.GetString("10249"),//Off
                                                                    "0",
                                                                    "1");

                WizardObject = wizardComboPic;
                page = 3;
            }

            return 0;
        }

        public override void dispManual()
        {

            return;
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        //------------------------------------------------------

        private void getWizard1()
        {
            //set Component for Forms
            WizardCombo wizardCombo = new WizardCombo(rm.GetString("10245"),//Pls select the LF Cutoff mode.
                                                    rm.GetString("10208"),//Off
                                                    rm.GetString("10246"),//Override or Low Flow cutoff Mode
                                                    "");

            // setFormInfo(2) later reads this combo's SelectedValue, either 10208 or 10246.
            WizardObject = wizardCombo;
            page = 2;
        }

        /// <summary>
        /// Skips to the summary when Wizard_sw_ver is 49 or lower or page one chose 10208, keeping
        /// the captions setFormInfo(2) set. Example: version 45 with 10246 chosen keeps caption 2
        /// as 10213, so btnSend_Click computes lfcm 0xFF.
        /// </summary>
        public void getWizard2()
        {
            //set Component for Forms
            object obj = WizardObject;
            WizardCombo wizardCombo = (WizardCombo)obj;
            if (Wizard_sw_ver <= 49 ||
                wizardCombo.SelectedValue.Equals(rm.GetString("10208")))
            {
                //if LF Cutoff mode when Off.
                getWizard5();
                return;
            }

            WizardComboPicture wizardComboPic = new WizardComboPicture(rm.GetString("10247"),//Pls select the conformal mode.
                                                        rm.GetString("10248"),//On
                                                        rm.GetString("10249"),//Off
                                                        "0",
                                                        "");

            WizardObject = wizardComboPic;
            page = 3;
        }

        /// <summary>
        /// Skips to the summary when setFormInfo(3) stored 10213 in caption 2, which happens when
        /// On was chosen. Otherwise it shows the page-four combo plus a deadband pad with bounds
        /// "0" and "20", seeded from SeparateMidCaption2; designDisplay later copies the pad input
        /// into caption 2.
        /// </summary>
        public void getWizard3()
        {
            //set Component for Forms
            //if LF SW Deadband when Off.
            if (MidLabelCaption2.Equals(rm.GetString("10213")))//N/A
            {
                getWizard5();
                return;
            }

            WizardComboPicture wizardComboPic = new WizardComboPicture(rm.GetString("10250"),//After Setting, No Flow will be recognized below
                                            rm.GetString("10208"),//Off
                                            rm.GetString("10214"),//LFCM
                                            "1",
                                            "");

            WizardObject = wizardComboPic;
            page = 4;
            ArrayList padlist = new ArrayList();
            string userName = (string)session.getAttribute(Constant.SESSION_USERNAME);
            WizardPadInfo padinfo = new WizardPadInfo
                                            (rm.GetString("10251"),//SW Low Flow deadband (%) 0~20
                                            SeparateMidCaption2,
                                            "0", "20", "", Title, userName);
            padinfo.PadMode = "2";
            padlist.Add(padinfo);
            WizardPadList = padlist;
        }

        /// <summary>
        /// Clearing the pad list stops designDisplay from copying pad input into caption 2 on later
        /// pages.
        /// </summary>
        public void getWizard4()
        {
            //set Component for Forms
            WizardComboPicture wizardComboPic = new WizardComboPicture(rm.GetString("10252"),//No flow will be shown below
                                            rm.GetString("10215"),//zero
                                            rm.GetString("10216"),//Bi-Dir
                                            "2",
                                            "");

            WizardObject = wizardComboPic;
            page = 5;
            WizardPadList = null;
        }

        /// <summary>
        /// Builds the summary page: four combo forms whose values designDisplay fills from captions
        /// 1 to 4 in this order. Unlike the other page builders it does not set page.
        /// </summary>
        public void getWizard5()
        {
            //set Component for Forms
            WizardComboForm wizardCombo1 = new WizardComboForm(rm.GetString("10253"),//conformal Damping
                                                rm.GetString("10145"),
                                                "",
                                                "");
            WizardComboForm wizardCombo2 = new WizardComboForm(rm.GetString("10253"),//conformal Damping
                                                rm.GetString("10150"),
                                                "",
                                                rm.GetString("10201"));
            WizardComboForm wizardCombo3 = new WizardComboForm(rm.GetString("10253"),//conformal Damping
                                                rm.GetString("10151"),
                                                "",
                                                "");
            WizardComboForm wizardCombo4 = new WizardComboForm(rm.GetString("10253"),//conformal Damping
                                                rm.GetString("10152"),
                                                "",
                                                "");

            ArrayList wizardFormList = new ArrayList();
            wizardFormList.Add(wizardCombo1);
            wizardFormList.Add(wizardCombo2);
            wizardFormList.Add(wizardCombo3);
            wizardFormList.Add(wizardCombo4);

            WizardComboFormList WCFlist = new WizardComboFormList(wizardFormList);
            WizardObject = WCFlist;
            WizardPadList = null;

        }

        /// <summary>
        /// Index 2 sets caption 1 to 10208 or 10254 and resets captions 2 to 4 to 10213, 10208 and
        /// 10215, or to the dash text 10212 when 10208 was chosen. Index 3 sets caption 2 to 10213
        /// for On, and otherwise empties it for the pad. Index 4 copies the choice into caption 3.
        /// Index 5 stores 10258 for a 10216 choice, and otherwise the choice itself, in caption 4.
        /// </summary>
        private void setFormInfo(int index)
        {
            object obj = WizardObject;

            if (index == 2)
            {
                WizardCombo wCombo = (WizardCombo)obj;
                if (wCombo.SelectedValue.Equals(rm.GetString("10208")))//Off
                {
                    MidLabelCaption1 = rm.GetString("10208");

                }
                else
                {
                    MidLabelCaption1 = rm.GetString("10254");
                }
                MidLabelCaption2 = rm.GetString("10213");
                MidLabelCaption3 = rm.GetString("10208");
                MidLabelCaption4 = rm.GetString("10215");

                if (wCombo.SelectedValue.Equals(rm.GetString("10208")))//Off
                {
                    MidLabelCaption2 = rm.GetString("10212");//-
                    MidLabelCaption3 = rm.GetString("10212");//-
                    MidLabelCaption4 = rm.GetString("10212");//-

                    return;
                }
            }
            else if (index == 3)
            {
                WizardComboPicture P2wizardCombo = (WizardComboPicture)obj;
                if (P2wizardCombo.SelectedValue.Equals(rm.GetString("10248")))//On
                {
                    MidLabelCaption2 = rm.GetString("10213");
                    return;
                }
                else
                {
                    MidLabelCaption2 = "";
                    
                }
            }
            else if (index == 4)
            {
                WizardComboPicture P3wizardCombo = (WizardComboPicture)obj;
                MidLabelCaption3 = P3wizardCombo.SelectedValue;
            }
            else if (index == 5)
            {
                WizardComboPicture P4wizardCombo = (WizardComboPicture)obj;
                if (P4wizardCombo.SelectedValue.Equals(rm.GetString("10216")))
                {
                    MidLabelCaption4 = rm.GetString("10258");
                }
                else
                {
                    MidLabelCaption4 = P4wizardCombo.SelectedValue;
                }
                return;
            }

        }

        /// <summary>
        /// Writes conformal damping first, then the low-flow cutoff only when software version is
        /// 50 or higher. The progress count matches the number of writes. The deadband percent is
        /// sent as a fraction, e.g. "5" becomes 0.05. Caption 2's texts 10212 and 10213 (conformal
        /// damping on) carry no deadband, which is sent as 0.
        /// </summary>
        private bool sendConfDamp(
            byte conf_damp,
            byte lfcm)
        {
            double low_flow_len = 0;

            if (!rm.GetString("10212").Equals(MidLabelCaption2) && !rm.GetString("10213").Equals(MidLabelCaption2))
            {
                // double.Parse uses the current culture, so caption 2 has to hold a number in that
                // culture's format.
                low_flow_len = (double.Parse(MidLabelCaption2) / 100);
            }

            // Four 0xff bytes passed unchanged with the cutoff write.
            byte[] resvArea = { 0xff, 0xff, 0xff, 0xff };

            bool isSendConfDamp = false;

            if (db.sw_ver >=50) comStack_.showProgress(2);
            else comStack_.showProgress(1);

            ulong err_code;
            // The cutoff write is tried only after the damping write succeeds, and both results
            // fold into one flag. closeProgress runs either way.
            if (ComStack.write_conf_damping(1, conf_damp, out err_code))
            {
                if (db.sw_ver < 50 || ComStack.writeLowflowCutoff(1, lfcm, low_flow_len, resvArea, out err_code))
                {
                    isSendConfDamp = true;
                }
            }
            comStack_.closeProgress();
            return isSendConfDamp;
        }

    }
}
