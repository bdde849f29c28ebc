/*
 * Drives the adjustment and calibration screens of this form: PP adjustment, PT adjustment,
 * calibration, DP calibration, PP calibration and PT calibration. Each screen's state lives in the
 * object held by action_, which every method casts to that screen's own type. The initialize…Form
 * methods copy the object's screenControl lists into this form's control arrays. The click
 * handlers pass a fixed index to btnMenu_Click or btnCommand_Click and act on the returned code.
 * InTransitionFlg_, InOperationFlg_, selectFlg and clickBtnCode_ are shared by all these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT
{
	public partial class frmSCTIndividual : System.Windows.Forms.Form
    {
        #region ppadjustment Function
        /// <summary>
        /// Second PP-adjustment command button. Button N sends command index N-1 to the screen
        /// object, so this one sends 1. The result code goes to btnControl, which picks the form's
        /// next step.
        /// </summary>
        private void btnComPPAdjustment2_Click(System.Object sender, System.EventArgs e)
        {
            // Clicks are dropped while a screen transition is under way or while another handler
            // is running. InOperationFlg_ is set before the screen object is called and cleared
            // afterwards, so any handler fired during that call returns at once.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            int ret;
            Selrinia.SCT.form.SCTPPAdjustmentForm pp_obj;
            // action_ holds the current screen object. This cast throws InvalidCastException
            // unless the PP-adjustment screen is current, so the handler must only fire on that
            // screen.
            pp_obj = (Selrinia.SCT.form.SCTPPAdjustmentForm)this.action_;
            ret = pp_obj.btnCommand_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Third PP-adjustment command button, sending command index 2. Same guard and btnControl
        /// pattern as the second button.
        /// </summary>
        private void btnComPPAdjustment3_Click(System.Object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            int ret;
            Selrinia.SCT.form.SCTPPAdjustmentForm pp_obj;
            pp_obj = (Selrinia.SCT.form.SCTPPAdjustmentForm)this.action_;
            ret = pp_obj.btnCommand_Click(2);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Fourth PP-adjustment command button, sending command index 3.
        /// </summary>
        private void btnComPPAdjustment4_Click(System.Object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            int ret;
            Selrinia.SCT.form.SCTPPAdjustmentForm pp_obj;
            pp_obj = (Selrinia.SCT.form.SCTPPAdjustmentForm)this.action_;
            ret = pp_obj.btnCommand_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Handles a change in a PP-adjustment combo box. sender is ignored, so selectChange always
        /// gets 0 no matter which box changed. The current selections are written into the screen
        /// object before selectChange runs, so it sees the user's choice.
        /// </summary>
        private void cmbPPAdjustment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            // selectFlg is false while a screen is being refilled. Index changes caused by
            // clearing and reloading the combos are therefore not taken as user choices.
            if (selectFlg)
            {
                Selrinia.SCT.form.SCTPPAdjustmentForm pp_obj;
                int ret;
                pp_obj = (Selrinia.SCT.form.SCTPPAdjustmentForm)this.action_;
                getPPAdjustmentData();
                ret = pp_obj.selectChange(0);
                // A nonzero result from selectChange rebuilds the form through initialize(). Zero
                // only redraws this screen from the updated screen object.
                if (ret != 0)
                {
                    initialize();
                }
                else
                {
                    initializePPAdjustmentForm();
                }
            }
            InOperationFlg_ = false;
        }

        #endregion

        #region ptadjustment Function
        /// <summary>
        /// Fills the PT-adjustment screen from its screen object: buttons, labels, text boxes and
        /// command buttons get Text and Visible, and the combo boxes are refilled with their
        /// selections restored. It ends with the status image, the log status and focus.
        /// </summary>
        protected void initializePTAdjustmentForm()
        {
            // Turned off first so that focus and selection events raised while controls are
            // refilled are ignored by the handlers below. It is turned back on at the end.
            selectFlg   = false;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;       

            //title name
            lblText.Text = this.action_.Title;

       

            // Each loop walks a control array of this form and reads the model list at the same
            // index. Every screenControl list must have at least as many entries as its control
            // array, or an IndexOutOfRangeException ends the refresh.
            for (int i = 0; i < this.ptadjustmentButton_.Length; i++)
            {
                this.ptadjustmentButton_[i].Text     = pt_obj.screenControl.ButtonList[i].Value;
                this.ptadjustmentButton_[i].Visible  = pt_obj.screenControl.ButtonList[i].Visible;

            }

            for (int i = 0; i < this.ptadjustmentLabel_.Length; i++)
            {
                this.ptadjustmentLabel_[i].Text = pt_obj.screenControl.LabelList[i].Value;
                this.ptadjustmentLabel_[i].Visible = pt_obj.screenControl.LabelList[i].Visible;
            }

            for (int i = 0; i < this.ptadjustmentTextBox_.Length; i++)
            {
                this.ptadjustmentTextBox_[i].Text = pt_obj.screenControl.TextBoxList[i].Value;
                this.ptadjustmentTextBox_[i].Visible = pt_obj.screenControl.TextBoxList[i].Visible;
            }
            
            for (int i = 0; i < this.ptadjustmentCommandButton_.Length; i++)
            {
                this.ptadjustmentCommandButton_[i].Text = pt_obj.screenControl.CmdButtonList[i].Value;
                this.ptadjustmentCommandButton_[i].Visible = pt_obj.screenControl.CmdButtonList[i].Visible;
            }

            // Combo box copy
            int[] backupListIndex=new int[this.ptadjustmentComboBox_.Length];
            // Selections are read from the model before any combo is cleared. The restore below
            // then uses the indices the model held when this method began.
            for (int i=0;i<this.ptadjustmentComboBox_.Length;i++) {
                backupListIndex[i]=pt_obj.screenControl.PullDownList[i].Listindex;  // save now combobox's index
            }

            for (int i = 0; i < this.ptadjustmentComboBox_.Length; i++)
            {
                // Clear is only called when the box already holds items.
                if (this.ptadjustmentComboBox_[i].Items.Count > 0)
                {
                    this.ptadjustmentComboBox_[i].Items.Clear();
                }
                // Visible combos are refilled from ListItem in order. Hidden combos stay empty
                // with no selection, so getPTAdjustmentData later writes -1 into their Listindex.
                if (pt_obj.screenControl.PullDownList[i].Visible)
                {
                    this.ptadjustmentComboBox_[i].Visible = true;
                    for (int j = 0; j < pt_obj.screenControl.PullDownList[i].ListItem.Length; j++)
                    {
                        this.ptadjustmentComboBox_[i].Items.Add(pt_obj.screenControl.PullDownList[i].ListItem[j]);
                    }
                    // The saved index is restored only when it fits the refilled list. For
                    // example, with 3 items a saved 2 selects the last item, while a saved 3
                    // leaves the box unselected. A saved -1 passes the check and sets no
                    // selection.
                    if (this.ptadjustmentComboBox_[i].Items.Count > backupListIndex[i])
                        this.ptadjustmentComboBox_[i].SelectedIndex = backupListIndex[i];
                }
                else
                {
                    this.ptadjustmentComboBox_[i].Visible = false;
                }
            }
            

            // getGrossStatus() is used directly as an index into imageList1, so it must stay
            // within the image list's range.
            pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];

            
            // The same refresh writes the numeric value of db.gs into the shared LogOut instance's
            // Status.
            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;

            // Events are allowed again only after every control has been filled. Focus then goes
            // to the form itself, not to a text box, so no text box GotFocus handler runs here.
            selectFlg = true;
            this.Focus();

        }
        // get data from each form
        private void getPTAdjustmentData()
        {
            // Writes each combo's SelectedIndex, which is -1 when nothing is selected, into the
            // matching PullDownList entry. Combo i maps to list entry i.
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            for (int i = 0; i < this.ptadjustmentComboBox_.Length; i++)
            {
                pt_obj.screenControl.PullDownList[i].Listindex = this.ptadjustmentComboBox_[i].SelectedIndex;
            }
        }
        /// <summary>
        /// First PT-adjustment menu button, sending menu index 0. Menu button N sends N-1, and the
        /// result goes to btnControl.
        /// </summary>
        private void btnPTAdjustment1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            int ret;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            ret = pt_obj.btnMenu_Click(0);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Second PT-adjustment menu button, sending menu index 1.
        /// </summary>
        private void btnPTAdjustment2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            int ret;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            ret = pt_obj.btnMenu_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Runs only while selectFlg is true, so focus changes during a refresh are ignored. It
        /// does not check InTransitionFlg_ or InOperationFlg_. If text box slot 0 has InputVisible
        /// set in the model, the input pad is used; otherwise sipOn(1) is called.
        /// </summary>
        private void textBoxPTAdjustment1_GotFocus(object sender, System.EventArgs e)
		{
            if (selectFlg)
            {
                Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
                pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
                if (pt_obj.screenControl.TextBoxList[0].InputVisible)
                {
                    // setInputPadInfo(0) runs before showInputPad, so the screen object is set up
                    // for slot 0 before the pad is shown with this box and its model entry.
                    pt_obj.setInputPadInfo(0);
                    showInputPad(this.textBoxPTAdjustment1,pt_obj.screenControl.TextBoxList[0]);
                    // Once showInputPad returns, the text of every PT-adjustment text box is
                    // copied back into the model.
                    this.getDataPTAdjustment();
                }
                else
                {
                    sipOn(1);
                }

            }
		}

        /// <summary>
        /// Always calls sipOn(0), even while selectFlg is false. This pairs it with the sipOn(1)
        /// that a GotFocus can make.
        /// </summary>
        private void textBoxPTAdjustment1_LostFocus(object sender, System.EventArgs e)
        {
                sipOn(0);
        }

        /// <summary>
        /// Same as the first text box's handler, but for model slot 1 and textBoxPTAdjustment2.
        /// </summary>
        private void textBoxPTAdjustment2_GotFocus(object sender, System.EventArgs e)
        {
            if (selectFlg)
            {
                Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
                pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
                if (pt_obj.screenControl.TextBoxList[1].InputVisible)
                {
                    pt_obj.setInputPadInfo(1);
                    this.showInputPad(this.textBoxPTAdjustment2, pt_obj.screenControl.TextBoxList[1]);
                    this.getDataPTAdjustment();
                }
                else
                {
                    sipOn(1);
                }

            }
        }

        private void textBoxPTAdjustment2_LostFocus(object sender, System.EventArgs e)
        {
            sipOn(0);
        }

        /// <summary>
        /// Copies the Text of every PT-adjustment text box into TextBoxList[i].Value, not just the
        /// box that was edited. The model list must be at least as long as ptadjustmentTextBox_.
        /// </summary>
        private void getDataPTAdjustment()
        {
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            for (int i = 0; i < this.ptadjustmentTextBox_.Length; i++)
            {
                pt_obj.screenControl.TextBoxList[i].Value = this.ptadjustmentTextBox_[i].Text;
            }
        }
        //pt execute function

        private void btnComPTAdjustment1_Click(object sender, System.EventArgs e)
		{
            // The first PT-adjustment command button handles its own result instead of calling
            // btnControl.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            int ret;
            ret = pt_obj.btnCommand_Click(0);
            // Result 0 rebuilds the form with initialize(). Result 1 only records clickBtnCode_ 1.
            // Result 2 records clickBtnCode_ 2 and closes the form. Any other value changes
            // nothing.
            switch (ret)
            {
                case 0:
                    // The bool from initialize() is ignored here. The calibration menu handlers
                    // below close the form when it returns false.
                    initialize();
                    break;
                case 1:
                    clickBtnCode_ = 1;
                    break;
                case 2:
                    clickBtnCode_ = 2;
                    // clickBtnCode_ is set before Close, so the value is in place while the form
                    // closes.
                    this.Close();
                    break;
                default:
                    break;
            }
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Second PT-adjustment command button, sending command index 1 to btnControl's path.
        /// </summary>
        private void btnComPTAdjustment2_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            int ret;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            ret = pt_obj.btnCommand_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Third PT-adjustment command button, sending command index 2.
        /// </summary>
        private void btnComPTAdjustment3_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            int ret;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            ret = pt_obj.btnCommand_Click(2);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Fourth PT-adjustment command button, sending command index 3.
        /// </summary>
        private void btnComPTAdjustment4_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
            int ret;
            pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
            ret = pt_obj.btnCommand_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Same flow as the PP-adjustment combo handler. Selections are copied into the model,
        /// selectChange(0) is called whatever sender is, and then either the whole form or only
        /// this screen is rebuilt.
        /// </summary>
        private void cmbPTAdjustment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            if (selectFlg)
            {
                Selrinia.SCT.form.SCTPTAdjustmentForm pt_obj;
                int ret;
                pt_obj = (Selrinia.SCT.form.SCTPTAdjustmentForm)this.action_;
                getPTAdjustmentData();
                ret = pt_obj.selectChange(0);
                if (ret != 0)
                {
                    initialize();
                }
                else
                {
                    initializePTAdjustmentForm();
                }
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region calibration Function
        /// <summary>
        /// Fills the calibration screen, which has only menu buttons and command buttons. It is the
        /// only init in this file that also copies the buttons' Enabled state from the model.
        /// </summary>
        protected void initializeCalibrationForm()
        {
            
            selectFlg = false;
            Selrinia.SCT.form.SCTCalibrationForm cl_obj;
            cl_obj = (Selrinia.SCT.form.SCTCalibrationForm)this.action_;

            //title name
            lblText.Text = this.action_.Title;

            
            for (int i = 0; i < this.calibrationButton_.Length; i++)
            {
                this.calibrationButton_[i].Text = cl_obj.screenControl.ButtonList[i].Value;
                this.calibrationButton_[i].Visible = cl_obj.screenControl.ButtonList[i].Visible;
                // Enabled is copied only for the menu buttons. Command buttons get Text and
                // Visible only.
                this.calibrationButton_[i].Enabled = cl_obj.screenControl.ButtonList[i].Enabled;
            }


            for (int i = 0; i < this.calibrationCommandButton_.Length; i++)
            {
                this.calibrationCommandButton_[i].Text = cl_obj.screenControl.CmdButtonList[i].Value;
                this.calibrationCommandButton_[i].Visible = cl_obj.screenControl.CmdButtonList[i].Visible;
            }
            

            // The status image index comes from getGrossStatus(), as on the other screens, and
            // must be valid for imageList1.
            pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];


            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;

            // Events are allowed again only after all controls are filled. Focus then goes to the
            // form.
            selectFlg = true;
            this.Focus();

        }
        //Main
        private void btnCalibration1_Click(object sender, System.EventArgs e)
        {
            // Calibration menu buttons do not use btnControl. Only a result of 0 does anything: it
            // rebuilds the form, and if initialize() returns false the form records clickBtnCode_
            // 2 and closes. Other results leave the form as it is.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTCalibrationForm cl_obj;
            int ret;
            cl_obj = (Selrinia.SCT.form.SCTCalibrationForm)this.action_;
            ret = cl_obj.btnMenu_Click(0);
            if (ret == 0)
            {
                // A false from initialize() closes the form with code 2, the same code the command
                // handlers use before closing.
                if (initialize() == false)
                {
                    clickBtnCode_ = 2; this.Close();
                }
            }
            InOperationFlg_ = false;
        }

        private void btnCalibration2_Click(object sender, System.EventArgs e)
        {
            // Second calibration menu button, sending menu index 1, with the same handling of a 0
            // result.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTCalibrationForm cl_obj;
            int ret;
            cl_obj = (Selrinia.SCT.form.SCTCalibrationForm)this.action_;
            ret = cl_obj.btnMenu_Click(1);
            if (ret == 0)
            {
                if (initialize() == false)
                {
                    clickBtnCode_ = 2; this.Close();
                }
            }
            InOperationFlg_ = false;
        }

        private void btnCalibration3_Click(object sender, System.EventArgs e)
        {
            // Third calibration menu button, sending menu index 2.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTCalibrationForm cl_obj;
            int ret;
            cl_obj = (Selrinia.SCT.form.SCTCalibrationForm)this.action_;
            ret = cl_obj.btnMenu_Click(2);
            if (ret == 0)
            {
                if (initialize() == false)
                {
                    clickBtnCode_ = 2; this.Close();
                }
            }
            InOperationFlg_ = false;
        }

        //Execute
        private void btnComCalibration1_Click(object sender, System.EventArgs e)
        {
            // First calibration command button, sending command index 0 to btnControl.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTCalibrationForm cl_obj;
            int ret;
            cl_obj = (Selrinia.SCT.form.SCTCalibrationForm)this.action_;
            ret = cl_obj.btnCommand_Click(0);
            btnControl(ret);
            // clickBtnCode_ is set to 1 after btnControl, whatever ret was.
            this.clickBtnCode_ = 1;
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Second calibration command button. It sends command index 3, so indices 1 and 2 are
        /// never sent from the calibration command buttons.
        /// </summary>
        private void btnComCalibration2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTCalibrationForm cl_obj;
            int ret;
            cl_obj = (Selrinia.SCT.form.SCTCalibrationForm)this.action_;
            ret = cl_obj.btnCommand_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        #endregion

        #region dpcalibration Function
        /// <summary>
        /// Fills the DP-calibration screen: menu buttons, labels and command buttons get Text and
        /// Visible from the model. It ends with the status image, log status and focus.
        /// </summary>
        protected void initializeDPCalibrationForm()
        {
            selectFlg = false;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;

            //title name
            lblText.Text = this.action_.Title;
 
            // Each model list must be at least as long as its DP-calibration control array,
            // because both use the same index.
            for (int i = 0; i < this.dpcalibrationButton_.Length; i++)
            {
                this.dpcalibrationButton_[i].Text = ppc_obj.screenControl.ButtonList[i].Value;
                this.dpcalibrationButton_[i].Visible = ppc_obj.screenControl.ButtonList[i].Visible;
            }


            for (int i = 0; i < this.dpcalibrationLabel_.Length; i++)
            {
                this.dpcalibrationLabel_[i].Text = ppc_obj.screenControl.LabelList[i].Value;
                this.dpcalibrationLabel_[i].Visible = ppc_obj.screenControl.LabelList[i].Visible;
            }

            for (int i = 0; i < this.dpcalibrationCommandButton_.Length; i++)
            {
                this.dpcalibrationCommandButton_[i].Text = ppc_obj.screenControl.CmdButtonList[i].Value;
                this.dpcalibrationCommandButton_[i].Visible = ppc_obj.screenControl.CmdButtonList[i].Visible;
            }


            // getGrossStatus() is used directly as an image index, as on the other screens.
            pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];


            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;

            // selectFlg is turned back on only once the DP-calibration controls are filled.
            selectFlg = true;
            this.Focus();

        }
       
        /// <summary>
        /// First DP-calibration menu button, sending menu index 0. After btnControl it records
        /// clickBtnCode_ 1. Menu buttons 2 to 4 send 1 to 3 and leave clickBtnCode_ unchanged.
        /// </summary>
        private void btnDPCalibration1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(0);
            btnControl(ret);
            clickBtnCode_ = 1;
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Second DP-calibration menu button, sending menu index 1.
        /// </summary>
        private void btnDPCalibration2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Third DP-calibration menu button, sending menu index 2.
        /// </summary>
        private void btnDPCalibration3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(2);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// Fourth DP-calibration menu button, sending menu index 3.
        /// </summary>
        private void btnDPCalibration4_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        //Execute
        private void btnComDPCalibration1_Click(object sender, System.EventArgs e)
        {
            // The first DP-calibration command button reads its own result. 0 rebuilds the form
            // with initialize(), ignoring its bool. 1 records clickBtnCode_ 1. 2 records code 2
            // and closes. Other values change nothing.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnCommand_Click(0);
            switch (ret)
            {
                case 0:
                    initialize();
                    break;
                case 1:
                    clickBtnCode_ = 1;
                    break;
                case 2:
                    clickBtnCode_ = 2;
                    this.Close();
                    break;
                default:
                    break;
            }
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Second DP-calibration command button, sending command index 1 to btnControl.
        /// </summary>
        private void btnComDPCalibration2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnCommand_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        /// <summary>
        /// Third DP-calibration command button. It sends command index 3, so these buttons never
        /// send command index 2.
        /// </summary>
        private void btnComDPCalibration3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTDPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTDPCalibrationForm)this.action_;
            ret = ppc_obj.btnCommand_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        
        #endregion
        #region ppcalibration Function
        /// <summary>
        /// Fills the PP-calibration screen from its screen object the same way as the
        /// DP-calibration one: menu buttons, labels and command buttons, then the status image, log
        /// status and focus.
        /// </summary>
        protected void initializePPCalibrationForm()
        {
            selectFlg = false;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;

            //title name
            lblText.Text = this.action_.Title;
           

            // Each model list must be at least as long as its PP-calibration control array.
            for (int i = 0; i < this.ppcalibrationButton_.Length; i++)
            {
                this.ppcalibrationButton_[i].Text = ppc_obj.screenControl.ButtonList[i].Value;
                this.ppcalibrationButton_[i].Visible = ppc_obj.screenControl.ButtonList[i].Visible;
            }


            for (int i = 0; i < this.ppcalibrationLabel_.Length; i++)
            {
                this.ppcalibrationLabel_[i].Text = ppc_obj.screenControl.LabelList[i].Value;
                this.ppcalibrationLabel_[i].Visible = ppc_obj.screenControl.LabelList[i].Visible;
            }

            for (int i = 0; i < this.ppcalibrationCommandButton_.Length; i++)
            {
                this.ppcalibrationCommandButton_[i].Text = ppc_obj.screenControl.CmdButtonList[i].Value;
                this.ppcalibrationCommandButton_[i].Visible = ppc_obj.screenControl.CmdButtonList[i].Visible;
            }

            // The status image index comes from getGrossStatus() and must be within imageList1's
            // range.
            pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];


            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;

            // Events are allowed again only after the PP-calibration controls are filled.
            selectFlg = true;
            this.Focus();

        }
        //Main
        private void btnPPCalibration1_Click(object sender, System.EventArgs e)
        {
            // First PP-calibration menu button, sending menu index 0. It records clickBtnCode_ 1
            // after btnControl, whatever ret was. The other menu buttons leave clickBtnCode_
            // unchanged.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(0);
            btnControl(ret);
            clickBtnCode_ = 1;
            InOperationFlg_ = false;
        }

        private void btnPPCalibration2_Click(object sender, System.EventArgs e)
        {
            // Second PP-calibration menu button, sending menu index 1.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        private void btnPPCalibration3_Click(object sender, System.EventArgs e)
        {
            // Third PP-calibration menu button, sending menu index 2.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(2);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        private void btnPPCalibration4_Click(object sender, System.EventArgs e)
        {
            // Fourth PP-calibration menu button, sending menu index 3.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnMenu_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        //Execute
        private void btnComPPCalibration1_Click(object sender, System.EventArgs e)
        {
            // The first PP-calibration command button handles its own result: 0 rebuilds the form,
            // 1 records code 1, and 2 records code 2 and closes the form.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnCommand_Click(0);
            switch (ret)
            {
                case 0:
                    initialize();
                    break;
                case 1:
                    clickBtnCode_ = 1;
                    break;
                case 2:
                    clickBtnCode_ = 2;
                    this.Close();
                    break;
                default:
                    break;
            }
            InOperationFlg_ = false;
        }
        private void btnComPPCalibration2_Click(object sender, System.EventArgs e)
        {
            // Second PP-calibration command button, sending command index 1.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnCommand_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        private void btnComPPCalibration3_Click(object sender, System.EventArgs e)
        {
            // Third PP-calibration command button. It sends command index 3, so command index 2 is
            // never sent from here.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPPCalibrationForm ppc_obj;
            int ret;
            ppc_obj = (Selrinia.SCT.form.SCTPPCalibrationForm)this.action_;
            ret = ppc_obj.btnCommand_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        #endregion

        #region ptcalibration Function
        /// <summary>
        /// Fills the PT-calibration screen from its screen object: menu buttons, labels and command
        /// buttons get Text and Visible. It then updates the status image and log status and moves
        /// focus to the form.
        /// </summary>
        protected void initializePTCalibrationForm()
        {
            selectFlg = false;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;

            //title name
            lblText.Text = this.action_.Title;

            // Each model list must be at least as long as its PT-calibration control array, or the
            // refresh stops with selectFlg still false.
            for (int i = 0; i < this.ptcalibrationButton_.Length; i++)
            {
                this.ptcalibrationButton_[i].Text = ptc_obj.screenControl.ButtonList[i].Value;
                this.ptcalibrationButton_[i].Visible = ptc_obj.screenControl.ButtonList[i].Visible;
            }


            for (int i = 0; i < this.ptcalibrationLabel_.Length; i++)
            {
                this.ptcalibrationLabel_[i].Text = ptc_obj.screenControl.LabelList[i].Value;
                this.ptcalibrationLabel_[i].Visible = ptc_obj.screenControl.LabelList[i].Visible;
            }

            for (int i = 0; i < this.ptcalibrationCommandButton_.Length; i++)
            {
                this.ptcalibrationCommandButton_[i].Text = ptc_obj.screenControl.CmdButtonList[i].Value;
                this.ptcalibrationCommandButton_[i].Visible = ptc_obj.screenControl.CmdButtonList[i].Visible;
            }


            // The status image index comes from getGrossStatus(), the same as on every other
            // screen in this form.
            pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];


            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;

            // Events are allowed again only once all PT-calibration controls are filled.
            selectFlg = true;
            this.Focus();

        }
        //Main
        private void btnPTCalibration1_Click(object sender, System.EventArgs e)
        {
            // First PT-calibration menu button, sending menu index 0. It records clickBtnCode_ 1
            // after btnControl. The other two menu buttons do not change it.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            int ret;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;
            ret = ptc_obj.btnMenu_Click(0);
            btnControl(ret);
            clickBtnCode_ = 1;
            InOperationFlg_ = false;
        }

        private void btnPTCalibration2_Click(object sender, System.EventArgs e)
        {
            // Second PT-calibration menu button, sending menu index 1.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            int ret;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;
            ret = ptc_obj.btnMenu_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        private void btnPTCalibration3_Click(object sender, System.EventArgs e)
        {
            // Third PT-calibration menu button, sending menu index 2.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            int ret;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;
            ret = ptc_obj.btnMenu_Click(2);
            btnControl(ret);
            InOperationFlg_ = false;
        }

        //Execute
        private void btnComPTCalibration1_Click(object sender, System.EventArgs e)
        {
            // The first PT-calibration command button reads its own result. 0 rebuilds the form
            // with initialize(). 1 records clickBtnCode_ 1. 2 records code 2 and closes. Any other
            // code is ignored.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            int ret;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;
            ret = ptc_obj.btnCommand_Click(0);
            switch (ret)
            {
                case 0:
                    initialize();
                    break;
                case 1:
                    clickBtnCode_ = 1;
                    break;
                case 2:
                    clickBtnCode_ = 2;
                    this.Close();
                    break;
                default:
                    break;
            }
            InOperationFlg_ = false;
        }
        private void btnComPTCalibration2_Click(object sender, System.EventArgs e)
        {
            // Second PT-calibration command button, sending command index 1 to btnControl.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            int ret;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;
            ret = ptc_obj.btnCommand_Click(1);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        private void btnComPTCalibration3_Click(object sender, System.EventArgs e)
        {
            // Third PT-calibration command button. It sends command index 3, matching the last
            // command button on the other calibration screens.
            if (InTransitionFlg_) return;
            if (InOperationFlg_) return;
            InOperationFlg_ = true;
            Selrinia.SCT.form.SCTPTCalibrationForm ptc_obj;
            int ret;
            ptc_obj = (Selrinia.SCT.form.SCTPTCalibrationForm)this.action_;
            ret = ptc_obj.btnCommand_Click(3);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        #endregion
    }
}
