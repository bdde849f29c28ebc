/*
 * Event handlers and screen fillers for the adjustment-type pages of the individual-response form,
 * which hand every button press to the screen-logic object held in action_ and act on the integer
 * it returns. The page in use is read from the session's next-display attribute (or, for clearing
 * modes, from action_.Title), and action_ is cast to the matching concrete form class before the
 * call. Return codes drive a common pattern: some keep the form open, some re-run initialize() or
 * btnControl(), and others store a code in clickBtnCode_ and close the window. Every click handler
 * shares the same re-entry guard: it does nothing while InTransitionFlg_ or InOperationFlg_ is
 * set, and holds InOperationFlg_ for its own duration. The initialize*Form methods copy each
 * screenControl list into the matching control array, with selectFlg cleared meanwhile so the text
 * box focus handlers ignore focus changes made during filling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT
{
	/// <summary>
	/// 個別対応画面(SCT)
	/// </summary>
	public partial class frmSCTIndividual : System.Windows.Forms.Form
	{
    /// <summary>
    /// Setting button: passes the press to the current page's logic with argument 0 and turns the
    /// result into a form outcome. rc starts at 0, so any page without its own case leaves rc at 0
    /// and the form closes with clickBtnCode_ 4.
    /// </summary>
    private void btnSetting_Click(object sender, System.EventArgs e)
    {
      // Ignore the click while a screen transition is running; the operation flag is not touched,
      // so nothing needs undoing here.
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      // Set before the dispatch so a second click arriving during the call is dropped by the check
      // above, and cleared again at the end of the method.
      InOperationFlg_ = true;
      
      int rc = 0;
      // The session attribute picks the branch below, and action_ must hold an object of the class
      // that branch casts to, otherwise the cast throws InvalidCastException.
      NextDisplayForm nextdisplay = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
      ResourceManager deviceresmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
      switch(nextdisplay)
      {
        case NextDisplayForm.nextAdjustment:
          Selrinia.SCT.form.SCTAdjustmentForm scta = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
          rc = scta.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextDPAdjustment:
          Selrinia.SCT.form.SCTDPAdjustmentForm sctda = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
          rc = sctda.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextPPAdjustment:
          Selrinia.SCT.form.SCTPPAdjustmentForm sctppa = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
          rc = sctppa.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextPTAdjustment:
          Selrinia.SCT.form.SCTPTAdjustmentForm sctpta = (Selrinia.SCT.form.SCTPTAdjustmentForm)action_;
          rc = sctpta.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextCalibration:
          Selrinia.SCT.form.SCTCalibrationForm sctc = (Selrinia.SCT.form.SCTCalibrationForm)action_;
          rc = sctc.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextDPCalibration:
          Selrinia.SCT.form.SCTDPCalibrationForm sctdc = (Selrinia.SCT.form.SCTDPCalibrationForm)action_;
          rc = sctdc.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextPPCalibration:
          Selrinia.SCT.form.SCTPPCalibrationForm sctppc = (Selrinia.SCT.form.SCTPPCalibrationForm)action_;
          rc = sctppc.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextPTCalibration:
          Selrinia.SCT.form.SCTPTCalibrationForm sctpc = (Selrinia.SCT.form.SCTPTCalibrationForm)action_;
          rc = sctpc.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextCompensate:
          Selrinia.SCT.form.SCTCompensationForm sctcs = (Selrinia.SCT.form.SCTCompensationForm)action_;
          rc = sctcs.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextDummyInput:
          Selrinia.SCT.form.SCTDummyInputForm scti = (Selrinia.SCT.form.SCTDummyInputForm)action_;
          rc = scti.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextDummyInput2:
          Selrinia.SCT.form.SCTDummyInput2Form scti2 = (Selrinia.SCT.form.SCTDummyInput2Form)action_;
          rc = scti2.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextDEOutputMode:
          Selrinia.SCT.form.SCTDEOutputModeForm sctdeom = (Selrinia.SCT.form.SCTDEOutputModeForm)action_;
          rc = sctdeom.btnSetting_Click(0);
          break;
        // The three range pages share a single logic class, so one cast and call serves all of
        // them.
        case NextDisplayForm.nextRange:
        case NextDisplayForm.nextPPRange:
        case NextDisplayForm.nextPTRange:
          Selrinia.SCT.form.SCTRangeForm sctrg = (Selrinia.SCT.form.SCTRangeForm)action_;
          rc = sctrg.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextDEConf:
          Selrinia.SCT.form.SCTDEConfForm sctdecf = (Selrinia.SCT.form.SCTDEConfForm)action_;
          rc = sctdecf.btnSetting_Click(0);
          break;
        case NextDisplayForm.nextUnitConf:
          Selrinia.SCT.form.SCTUnitConfForm sctucf = (Selrinia.SCT.form.SCTUnitConfForm)action_;
          rc = sctucf.btnSetting_Click(0);
          break;
        // These pages have no setting action here; rc stays 0 and the code after the switch closes
        // the form with code 4.
        case NextDisplayForm.nextOutPutMode:
        case NextDisplayForm.nextSetFlow:
        case NextDisplayForm.nextSummary2:
        case NextDisplayForm.nextSummaryGraph:
        case NextDisplayForm.nextDeviceInformation:
        case NextDisplayForm.nextZeroSpanAdjust:
        case NextDisplayForm.nextTravelTransmissior:
        case NextDisplayForm.nextCorrectDAC:
        case NextDisplayForm.nextMonitor:
        default:
          break;
      }

      // rc 1 keeps the form open with nothing changed. rc 2 closes with clickBtnCode_ 2. Any other
      // value, including the 0 left by an unhandled page, closes with 4.
      if(rc == 1)
      {
      }else if(rc == 2)
      {
        clickBtnCode_ = 2;
        this.Close();
      }
      else
      {
        clickBtnCode_ = 4;
        this.Close();
      }

      InOperationFlg_ = false;
    }

    /// <summary>
    /// View button: dispatches like btnSetting_Click but calls btnView_Click(0). Results other than
    /// 1, 2 or 5 do not close straight away; they lead to a yes/no prompt that can clear a special
    /// device mode before closing.
    /// </summary>
    private void btnView_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;
      int rc = 0;
      NextDisplayForm nextdisplay = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
      ResourceManager deviceresmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
      // Same page-to-class mapping as the setting handler. A page with no case here leaves rc at
      // 0, which reaches the prompt branch below.
      switch(nextdisplay)
      {
        case NextDisplayForm.nextAdjustment:
          Selrinia.SCT.form.SCTAdjustmentForm scta = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
          rc = scta.btnView_Click(0);
          break;
        case NextDisplayForm.nextDPAdjustment:
          Selrinia.SCT.form.SCTDPAdjustmentForm sctda = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
          rc = sctda.btnView_Click(0);
          break;
        case NextDisplayForm.nextPPAdjustment:
          Selrinia.SCT.form.SCTPPAdjustmentForm sctppa = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
          rc = sctppa.btnView_Click(0);
          break;
        case NextDisplayForm.nextPTAdjustment:
          Selrinia.SCT.form.SCTPTAdjustmentForm sctpta = (Selrinia.SCT.form.SCTPTAdjustmentForm)action_;
          rc = sctpta.btnView_Click(0);
          break;
        case NextDisplayForm.nextCalibration:
          Selrinia.SCT.form.SCTCalibrationForm sctc = (Selrinia.SCT.form.SCTCalibrationForm)action_;
          rc = sctc.btnView_Click(0);
          break;
        case NextDisplayForm.nextDPCalibration:
          Selrinia.SCT.form.SCTDPCalibrationForm sctdc = (Selrinia.SCT.form.SCTDPCalibrationForm)action_;
          rc = sctdc.btnView_Click(0);
          break;
        case NextDisplayForm.nextPPCalibration:
          Selrinia.SCT.form.SCTPPCalibrationForm sctppc = (Selrinia.SCT.form.SCTPPCalibrationForm)action_;
          rc = sctppc.btnView_Click(0);
          break;
        case NextDisplayForm.nextPTCalibration:
          Selrinia.SCT.form.SCTPTCalibrationForm sctpc = (Selrinia.SCT.form.SCTPTCalibrationForm)action_;
          rc = sctpc.btnView_Click(0);
          break;
        case NextDisplayForm.nextCompensate:
          Selrinia.SCT.form.SCTCompensationForm sctcs = (Selrinia.SCT.form.SCTCompensationForm)action_;
          rc = sctcs.btnView_Click(0);
          break;
        case NextDisplayForm.nextDummyInput:
          Selrinia.SCT.form.SCTDummyInputForm scti = (Selrinia.SCT.form.SCTDummyInputForm)action_;
          rc = scti.btnView_Click(0);
          break;
        case NextDisplayForm.nextDummyInput2:
          Selrinia.SCT.form.SCTDummyInput2Form scti2 = (Selrinia.SCT.form.SCTDummyInput2Form)action_;
          rc = scti2.btnView_Click(0);
          break;
        case NextDisplayForm.nextDEOutputMode:
          Selrinia.SCT.form.SCTDEOutputModeForm sctdeom = (Selrinia.SCT.form.SCTDEOutputModeForm)action_;
          rc = sctdeom.btnView_Click(0);
          break;
        case NextDisplayForm.nextRange:
        case NextDisplayForm.nextPPRange:
        case NextDisplayForm.nextPTRange:
          Selrinia.SCT.form.SCTRangeForm sctrg = (Selrinia.SCT.form.SCTRangeForm)action_;
          rc = sctrg.btnView_Click(0);
          break;
        case NextDisplayForm.nextDEConf:
          Selrinia.SCT.form.SCTDEConfForm sctdecf = (Selrinia.SCT.form.SCTDEConfForm)action_;
          rc = sctdecf.btnView_Click(0);
          break;
        case NextDisplayForm.nextUnitConf:
          Selrinia.SCT.form.SCTUnitConfForm sctucf = (Selrinia.SCT.form.SCTUnitConfForm)action_;
          rc = sctucf.btnView_Click(0);
          break;
        case NextDisplayForm.nextOutPutMode:
        case NextDisplayForm.nextSetFlow:
        case NextDisplayForm.nextSummary2:
        case NextDisplayForm.nextSummaryGraph:
        case NextDisplayForm.nextDeviceInformation:
        case NextDisplayForm.nextZeroSpanAdjust:
        case NextDisplayForm.nextTravelTransmissior:
        case NextDisplayForm.nextCorrectDAC:
        case NextDisplayForm.nextMonitor:
        default:
          break;
      }

      // rc 1 stays on the form; 2 and 5 close at once, with that number stored in clickBtnCode_
      // for the caller.
      if(rc == 1)
      {
      }else if(rc == 2)
      {
        clickBtnCode_ = 2;
        this.Close();
      }
      else if(rc == 5)
      {
        // Code 5 is passed straight through, unlike the setting handler, which has no separate
        // case for it.
        clickBtnCode_ = 5;
        this.Close();
      }
      else
      {
        // Reached for any rc other than 1, 2 or 5. The user is asked a question built from
        // resource string 00080, with the second button as the default.
        LogOut log = LogOut.GetInstance();
        string message = rm_.GetString("00080");
        // Only a Yes answer clears a mode and may close the form; No is logged, and the form stays
        // open.
        if(CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          // The log entry pairs the prompt text with resource 00002 to record the Yes choice; the
          // No branch uses 00003.
          log.write_log(action_.Title, rm_.GetString("00080") + ", " + rm_.GetString("00002"));
          int rcl = 0;
          ResourceManager deviceresmngl = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
          string titlel = action_.Title;
          // Which clear call runs is chosen by comparing the screen title with device resource
          // strings, not by nextdisplay. If no title matches, rcl stays 0 and the form later
          // closes with code 5.
          if(titlel.Equals(deviceresmngl.GetString("20002")))
          {		// ＳＣＴ零点・スパン調整（ＤＰ）
            Selrinia.SCT.form.SCTDPAdjustmentForm sctdacal = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
            rcl = sctdacal.clearCalibMode();
          }
          else if(titlel.Equals(deviceresmngl.GetString("20003")))
          {		// ＳＣＴ零点・スパン調整（ＰＰ）
            Selrinia.SCT.form.SCTPPAdjustmentForm sctppacal = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
            rcl = sctppacal.clearCalibMode();
          }
          else if(titlel.Equals(deviceresmngl.GetString("20004")))
          {		// ＳＣＴ零点・スパン調整（ＰＴ）
            Selrinia.SCT.form.SCTPTAdjustmentForm sctptacal = (Selrinia.SCT.form.SCTPTAdjustmentForm)action_;
            rcl = sctptacal.clearCalibMode();
          }
          else if(titlel.Equals(deviceresmngl.GetString("20006")))
          {
            Selrinia.SCT.form.SCTDPCalibrationForm sctdpcal = (Selrinia.SCT.form.SCTDPCalibrationForm)action_;
            rcl = sctdpcal.clearCalibMode();
          }
          else if(titlel.Equals(deviceresmngl.GetString("20007")))
          {
            Selrinia.SCT.form.SCTPPCalibrationForm sctppcal = (Selrinia.SCT.form.SCTPPCalibrationForm)action_;
            rcl = sctppcal.clearCalibMode();
          }
          else if(titlel.Equals(deviceresmngl.GetString("20008")))
          {
            Selrinia.SCT.form.SCTPTCalibrationForm sctptcal = (Selrinia.SCT.form.SCTPTCalibrationForm)action_;
            rcl = sctptcal.clearCalibMode();
          }
          else if(titlel.Equals(deviceresmngl.GetString("20012")))
          {		// ＳＣＴ中継器端子出力・電流バイアス
            // For this title the concrete class still depends on the session page. A page other
            // than the two dummy-input pages leaves rcl at 0.
            if(nextdisplay == NextDisplayForm.nextDummyInput)
            {
              Selrinia.SCT.form.SCTDummyInputForm sctdminput = (Selrinia.SCT.form.SCTDummyInputForm)action_;
              rcl = sctdminput.clearInputMode2();
              // A result of 2 shows an information message and logs it before the shared rcl
              // handling below, which then closes the form with code 2.
              if (rcl == 2)
              {
                CommonCommand.InformationMessage(deviceresmngl.GetString("20204"), "");	// 項目変更には入力動作モード「通常」に変更が必要です
                log.write_log(action_.Title , deviceresmngl.GetString("20204") + ", " + deviceresmngl.GetString("10232"));
              }
            }
            else if(nextdisplay == NextDisplayForm.nextDummyInput2)
            {
              Selrinia.SCT.form.SCTDummyInput2Form sctdminput2 = (Selrinia.SCT.form.SCTDummyInput2Form)action_;
              rcl = sctdminput2.clearInputMode2();
              if (rcl == 2)
              {
                CommonCommand.InformationMessage(deviceresmngl.GetString("20204"), "");	// 項目変更には入力動作モード「通常」に変更が必要です
                log.write_log(action_.Title , deviceresmngl.GetString("20204") + ", " + deviceresmngl.GetString("10232"));
              }
            }
            
          }
          else if(titlel.Equals(deviceresmngl.GetString("20017")))
          {		// ＳＣＴ出力切替
            Selrinia.SCT.form.SCTDEOutputModeForm sctdeoutput = (Selrinia.SCT.form.SCTDEOutputModeForm)action_;
            rcl = sctdeoutput.clearOutputMode();
            if (rcl == 2)
            {
              CommonCommand.InformationMessage(deviceresmngl.GetString("20204"), "");	// 項目変更には入力動作モード「通常」に変更が必要です
              log.write_log(action_.Title , deviceresmngl.GetString("20204") + ", " + deviceresmngl.GetString("10232"));
            }
          }
          // rcl 1 leaves the form open. rcl 2 closes with code 2. Any other value, including 0
          // when nothing was cleared, closes with code 5.
          if(rcl == 1)
          {
          }
          else if(rcl == 2)
          {
            clickBtnCode_ = 2;
            this.Close();
          }
          else
          {
            clickBtnCode_ = 5;
            this.Close();
          }
        }
        else
        {
          // The No answer is only logged; the form stays open and the operation flag is released
          // below.
          log.write_log(action_.Title, rm_.GetString("00080") + ", " + rm_.GetString("00003"));
        }
      }
      InOperationFlg_ = false;
    }



    /// <summary>
    /// On close, the application's active-window attribute is set back to prev_, so the window that
    /// was active before this form opened becomes current again.
    /// </summary>
    private void frmSCTIndividual_Closed(object sender, System.EventArgs e)
    {
      app_.setAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW, prev_);
    }

    /// <summary>
    /// On focus the window is moved back to the top-left corner and brought to front before the
    /// operation check, so this happens even during an operation. Only the second dummy-input page
    /// is refilled here.
    /// </summary>
    private void frmSCTIndividual_GotFocus(object sender, System.EventArgs e)
    {
      // 遷移中ならばalt-tabで元にもどしてはいけない
      if (InTransitionFlg_)
      {
        return;
      }
      // 表示範囲外への表示位置にもどっているので左上に強制移動する。
      hWnd_  = OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);
      
      // Done before the InOperationFlg_ test, so the window is raised even while another handler
      // is running.
      this.BringToFront();
      
      // 操作中は何もしない
      if (InOperationFlg_)
      {
        return;
      }
      // The flag also keeps the refill below from running alongside a button handler.
      InOperationFlg_ = true;
      Selrinia.Comm.SFCabst.SessionContext session = app_.getSession();
      
      if (action_ != null)
      {
        Object nextdisplay = session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
        // The attribute is only used when it really is a NextDisplayForm value; any other stored
        // type skips the refill.
        if(nextdisplay.GetType().Equals(typeof(NextDisplayForm)))
        {
          NextDisplayForm Dss = (NextDisplayForm)nextdisplay;
          // Only nextDummyInput2 re-reads its screen data on focus; every other page keeps what is
          // currently displayed.
          switch(Dss)
          {
            case NextDisplayForm.nextDummyInput2:
              initializeDummyInput2Form();
              break;
            default:
              break;
          }
        }
      }
      InOperationFlg_ = false;
    }

    #region SCT零点・スパン調整
    /// <summary>
    /// Fills the plain zero/span adjustment page from the logic object's screenControl. Each loop
    /// runs over the form's control array, so ButtonList and CmdButtonList must hold at least that
    /// many entries, or indexing throws.
    /// </summary>
    protected void initializeAdjustmentForm()
    {
      // Cleared while controls are being filled and set again at the end. The text box GotFocus
      // handlers check this flag, so focus moving during filling does not open an input pad.
      selectFlg = false;
      Selrinia.SCT.form.SCTAdjustmentForm sctadj = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
      this.lblText.Text = action_.Title;
      //ボタンの初期化
      int i;
      // Menu buttons copy text, visibility and enabled state. The command buttons below copy only
      // text and visibility.
      for(i = 0 ; i < adjustmentButton_.Length ; i++)
      {
        this.adjustmentButton_[i].Text = sctadj.screenControl.ButtonList[i].Value;
        this.adjustmentButton_[i].Visible = sctadj.screenControl.ButtonList[i].Visible;
        this.adjustmentButton_[i].Enabled = sctadj.screenControl.ButtonList[i].Enabled;
      }
      for(i = 0 ; i < adjustmentCommandButton_.Length ; i++)
      {
        this.adjustmentCommandButton_[i].Text = sctadj.screenControl.CmdButtonList[i].Value;
        this.adjustmentCommandButton_[i].Visible = sctadj.screenControl.CmdButtonList[i].Visible;
      }
      // The status icon is chosen by using the gross-status value from the communication stack's
      // database as an index into imageList1, so that value must stay below the image count.
      pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
      LogOut log = LogOut.GetInstance();
      log.Status = (int)action_.ComStack.db.gs;
      // Focus handlers react again from here on; the Focus() call that follows happens with
      // selectFlg already set.
      selectFlg = true;
      this.Focus();
      return;
    }

    /// <summary>
    /// 零点・スパン調整ボタン(1)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAdjustment1_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTAdjustmentForm sctadj = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
      // A menu result of 0 rebuilds the screen via initialize(); if that reports failure, the form
      // closes with code 2. Any non-zero result leaves the form as it is.
      if(sctadj.btnMenu_Click(0) == 0)
      {
        if(!initialize())
        {
          clickBtnCode_ = 2;
          this.Close();
        }
      }
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 零点・スパン調整ボタン(2)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAdjustment2_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTAdjustmentForm sctadj = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
      // Same as the first menu button, but with menu index 1.
      if(sctadj.btnMenu_Click(1) == 0)
      {
        if(!initialize())
        {
          clickBtnCode_ = 2;
          this.Close();
        }
      }
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 零点・スパン調整ボタン(3)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAdjustment3_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTAdjustmentForm sctadj = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
      // Same as the first menu button, but with menu index 2.
      if(sctadj.btnMenu_Click(2) == 0)
      {
        if(!initialize())
        {
          clickBtnCode_ = 2;
          this.Close();
        }
      }
      InOperationFlg_ = false;
    }

    /// <summary>
    /// Next command (index 0): btnControl decides what to do with the result. clickBtnCode_ is then
    /// set to 1 whatever rc was.
    /// </summary>
    private void btnComAdjustment1_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTAdjustmentForm sctadj = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
      int rc = sctadj.btnCommand_Click(0);  // 次へボタン
      btnControl(rc);
      // Set after btnControl, so it replaces any code btnControl stored, unless btnControl closed
      // the form first.
      clickBtnCode_ = 1;
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnComAdjustment2_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;
      
      Selrinia.SCT.form.SCTAdjustmentForm sctadj = (Selrinia.SCT.form.SCTAdjustmentForm)action_;
      // Command index 3 is used for Back on this page. Unlike Next, no clickBtnCode_ is set here;
      // btnControl handles the result alone.
      int rc = sctadj.btnCommand_Click(3);  // 戻るボタン
      btnControl(rc);
      InOperationFlg_ = false;
    }
    #endregion

    #region SCT零点・スパン調整ＤＰ
    /// <summary>
    /// Fills the DP zero/span page: menu buttons, labels and command buttons, each from the
    /// matching screenControl list, with selectFlg cleared meanwhile.
    /// </summary>
    protected void initializeDPAdjustmentForm()
    {
      selectFlg = false;
      Selrinia.SCT.form.SCTDPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
      this.lblText.Text = action_.Title;
      //ボタンの初期化
      int i;
      // Only text and visibility are copied for these buttons; Enabled is not touched here, unlike
      // the plain adjustment page.
      for(i = 0 ; i < dpadjustmentButton_.Length ; i++)
      {
        this.dpadjustmentButton_[i].Text = sctadj.screenControl.ButtonList[i].Value;
        this.dpadjustmentButton_[i].Visible = sctadj.screenControl.ButtonList[i].Visible;
      }
      for(i = 0 ; i < dpadjustmentLabel_.Length ; i++)
      {
        this.dpadjustmentLabel_[i].Text = sctadj.screenControl.LabelList[i].Value;
        this.dpadjustmentLabel_[i].Visible = sctadj.screenControl.LabelList[i].Visible;
      }
      for(i = 0 ; i < dpadjustmentCommandButton_.Length ; i++)
      {
        this.dpadjustmentCommandButton_[i].Text = sctadj.screenControl.CmdButtonList[i].Value;
        this.dpadjustmentCommandButton_[i].Visible = sctadj.screenControl.CmdButtonList[i].Visible;
      }
      pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
      LogOut log = LogOut.GetInstance();
      log.Status = (int)action_.ComStack.db.gs;
      selectFlg = true;
      this.Focus();
      return;
    }


    /// <summary>
    /// 零点・スパン調整ボタン(1)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDPAdjustment1_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTDPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
      // On the DP page the menu result goes straight to btnControl, with no initialize() call here
      // as the plain adjustment page makes.
      int rc = sctadj.btnMenu_Click(0);
      btnControl(rc);
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 零点・スパン調整ボタン(2)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDPAdjustment2_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;
      
      Selrinia.SCT.form.SCTDPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
      // Same as the first DP menu button, but with menu index 1.
      int rc = sctadj.btnMenu_Click(1);
      btnControl(rc);
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 次へボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnComDPAdjustment1_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;
      Selrinia.SCT.form.SCTDPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
      // Next command: the result is handled inline rather than by btnControl.
      int rc = sctadj.btnCommand_Click(0);
      // rc 0 rebuilds the screen, and the bool from initialize() is ignored. rc 1 records code 1
      // and stays open. rc 2 closes with code 2. Any other value does nothing.
      switch(rc)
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
      }
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnComDPAdjustment2_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTDPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
      // Back on the DP page uses command index 1, and btnControl interprets the result.
      int rc = sctadj.btnCommand_Click(1);
      btnControl(rc);
      InOperationFlg_ = false;
    }

    private void btnComDPAdjustment3_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTDPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTDPAdjustmentForm)action_;
      // The third DP command button uses command index 3; its result also goes through btnControl.
      int rc = sctadj.btnCommand_Click(3);
      btnControl(rc);
      InOperationFlg_ = false;
    }

    
    #endregion

    #region SCT零点・スパン調整ＰＰ
    /// <summary>
    /// Fills the PP zero/span page: buttons, labels, text boxes, command buttons and combo boxes.
    /// The control arrays set the loop bounds, so each screenControl list needs at least as many
    /// entries.
    /// </summary>
    protected void initializePPAdjustmentForm()
    {
      selectFlg = false;
      Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
      this.lblText.Text = action_.Title;
      int i;
      for(i = 0 ; i < ppadjustmentButton_.Length ; i++)
      {
        this.ppadjustmentButton_[i].Text = sctadj.screenControl.ButtonList[i].Value;
        this.ppadjustmentButton_[i].Visible = sctadj.screenControl.ButtonList[i].Visible;
      }
      for(i = 0 ; i < ppadjustmentLabel_.Length ; i++)
      {
        this.ppadjustmentLabel_[i].Text = sctadj.screenControl.LabelList[i].Value;
        this.ppadjustmentLabel_[i].Visible = sctadj.screenControl.LabelList[i].Visible;
      }
      for(i = 0 ; i < ppadjustmentTextBox_.Length ; i++)
      {
        this.ppadjustmentTextBox_[i].Text = sctadj.screenControl.TextBoxList[i].Value;
        this.ppadjustmentTextBox_[i].Visible = sctadj.screenControl.TextBoxList[i].Visible;
      }
      for(i = 0 ; i < ppadjustmentCommandButton_.Length ; i++)
      {
        this.ppadjustmentCommandButton_[i].Text = sctadj.screenControl.CmdButtonList[i].Value;
        this.ppadjustmentCommandButton_[i].Visible = sctadj.screenControl.CmdButtonList[i].Visible;
      }
      // Stored selections are read into ListIndex before any combo box is cleared or refilled.
      // Applying them afterwards needs the full item lists in place.
      int[] ListIndex = new int[ppadjustmentComboBox_.Length];
      for(i = 0 ; i < ppadjustmentComboBox_.Length ; i++)
      {
        ListIndex[i] = sctadj.screenControl.PullDownList[i].Listindex;
      }
      int j;
      for(i = 0 ; i < ppadjustmentComboBox_.Length ; i++)
      {
        // Existing items are removed, so refilling never adds duplicates. A hidden pulldown is
        // still cleared before it is hidden.
        if(ppadjustmentComboBox_[i].Items.Count > 0)
        {
          ppadjustmentComboBox_[i].Items.Clear();
        }
        if(sctadj.screenControl.PullDownList[i].Visible)
        {
          this.ppadjustmentComboBox_[i].Visible = true;
          for(j = 0 ; j < sctadj.screenControl.PullDownList[i].ListItem.Length ; j++)
          {
            this.ppadjustmentComboBox_[i].Items.Add(sctadj.screenControl.PullDownList[i].ListItem[j]);
          }
          // The saved index is applied only if it lies inside the new item list. For example,
          // index 3 with 3 items fails the test, so after the clear the box shows no selection. An
          // index of -1 passes and also leaves no selection.
          if(this.ppadjustmentComboBox_[i].Items.Count > ListIndex[i])
          {
            this.ppadjustmentComboBox_[i].SelectedIndex = ListIndex[i];
          }
        }
        else
        {
          // Hidden pulldowns get no items, so their SelectedIndex is -1 if getPPAdjustmentData
          // copies it back later.
          this.ppadjustmentComboBox_[i].Visible = false;
        }
      }
      // Same status-icon and log-status update as the other pages, indexed by the gross status.
      pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
      LogOut log = LogOut.GetInstance();
      log.Status = (int)action_.ComStack.db.gs;
      selectFlg = true;
      this.Focus();
      return;
    }

    /// <summary>
    /// Writes each combo box's SelectedIndex back into PullDownList[i].Listindex, the same field
    /// initializePPAdjustmentForm reads, so a later refill restores these choices. An empty
    /// selection is stored as -1.
    /// </summary>
    private void getPPAdjustmentData()
    {
      Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
      for(int i = 0 ; i < ppadjustmentComboBox_.Length ; i++)
      {
        sctadj.screenControl.PullDownList[i].Listindex = this.ppadjustmentComboBox_[i].SelectedIndex;
      }
    }

    /// <summary>
    /// 零点・スパン調整ボタン(1)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnPPAdjustment1_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;
      Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
      // PP menu buttons pass their result straight to btnControl, as the DP page does.
      int rc = sctadj.btnMenu_Click(0);
      btnControl(rc);
      InOperationFlg_ = false;
    }

    /// <summary>
    /// 零点・スパン調整ボタン(2)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnPPAdjustment2_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
      // Same as the first PP menu button, but with menu index 1.
      int rc = sctadj.btnMenu_Click(1);
      btnControl(rc);
      InOperationFlg_ = false;
    }



    /// <summary>
    /// Runs only after the page has been filled (selectFlg true). If the first text box allows pad
    /// input, the logic object is told which box is active, the pad is shown, and then every text
    /// box is copied back into screenControl. Otherwise sipOn(1) is called.
    /// </summary>
    private void textBoxPPAdjustment1_GotFocus(object sender, System.EventArgs e)
    {

      if(selectFlg)
      {
        Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
        // InputVisible chooses between the input pad and the sipOn path; the lost-focus handler
        // always calls sipOn(0).
        if(sctadj.screenControl.TextBoxList[0].InputVisible == true)
        {
          sctadj.setInputPadInfo(0);
          showInputPad(this.textBoxPPAdjustment1, sctadj.screenControl.TextBoxList[0]);
          // Called after showInputPad, so the copy-back picks up whatever text the box holds once
          // that call returns.
          this.getDataPPAdjustment();
        }
        else
        {
          sipOn(1);
        }
      }
    }

    /// <summary>
    /// Always calls sipOn(0) when the box loses focus, whichever path its GotFocus took.
    /// </summary>
    private void textBoxPPAdjustment1_LostFocus(object sender, System.EventArgs e)
    {
      sipOn(0);
    }

    /// <summary>
    /// Same as the first text box, with index 1 passed to setInputPadInfo and used for the
    /// TextBoxList lookup.
    /// </summary>
    private void textBoxPPAdjustment2_GotFocus(object sender, System.EventArgs e)
    {
      if(selectFlg)
      {
        Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
        if(sctadj.screenControl.TextBoxList[1].InputVisible == true)
        {
          sctadj.setInputPadInfo(1);
          showInputPad(this.textBoxPPAdjustment2, sctadj.screenControl.TextBoxList[1]);
          this.getDataPPAdjustment();
        }
        else
        {
          sipOn(1);
        }
      }
    }

    private void textBoxPPAdjustment2_LostFocus(object sender, System.EventArgs e)
    {
      sipOn(0);
    }

    /// <summary>
    /// Copies every PP text box's text into TextBoxList[i].Value, not only the one that had focus.
    /// Values held in the logic object are replaced by what is currently on screen.
    /// </summary>
    private void getDataPPAdjustment()
    {
      Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
      for(int i = 0 ; i < ppadjustmentTextBox_.Length ; i++)
      {
        sctadj.screenControl.TextBoxList[i].Value = this.ppadjustmentTextBox_[i].Text;
      }
    }

    /// <summary>
    /// 次へボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnComPPAdjustment1_Click(object sender, System.EventArgs e)
    {
      if (InTransitionFlg_)
      {
        return;
      }
      if (InOperationFlg_)
      {
        return;
      }
      InOperationFlg_ = true;

      Selrinia.SCT.form.SCTPPAdjustmentForm sctadj = (Selrinia.SCT.form.SCTPPAdjustmentForm)action_;
      // The PP page's Next button uses the same return-code switch as the DP Next button: 0
      // rebuilds the screen, 1 records code 1, 2 closes with code 2, and other values do nothing.
      int rc = sctadj.btnCommand_Click(0);
      switch(rc)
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
      }
      InOperationFlg_ = false;
    }
    #endregion
	}
}
