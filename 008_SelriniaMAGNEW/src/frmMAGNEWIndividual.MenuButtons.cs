/*
 * Handles the menu-bar buttons of an individual display window, plus a one-time build of a panel
 * of calibration controls. Every click handler returns at once while InTransitionFlg_ or
 * InOperationFlg_ is set, holds InOperationFlg_ for its own run, and reads the current
 * NextDisplayForm from session_. It then casts action_ to the panel form type that matches that
 * value and forwards the click with argument 0. The returned code decides what follows: the window
 * stays, a confirmation is asked, or a code is stored in clickBtnCode_ and the window closes.
 * getAction maps the same enum to a factory product, and the Closed handler writes prev_ back as
 * the active window in app_.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst.form;
using Selrinia.MAGNEW.form;
namespace Selrinia.MAGNEW
{
	public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
	{
		// 陀ｺ陷・ｽｬ陋ｻ繝ｻﾎ晉ｸｲ繧托ｿｽ・｣陞滂ｽｳ隰干亜諞･隴帷ｩゑｿｽ・ｽ
		private void operateControl4_20mACalibForm() {
			// Builds the calibration controls at most once. If any of the three arrays is still
			// null, all nine controls are recreated and added to pnl4_20mACalib. Once the arrays
			// are assigned at the end of the block, later calls do nothing.
			if (calib4_20mAButton_ == null || calib4_20mALabel_ == null ||
				calib4_20mACommandButton_ == null) {
				// 邵ｺ蜿･閧吮螳茨ｽｸ・ｰ陜昴・邵ｺ蜿･・檎ｸｺ髦ｪ・∫ｸｲ鄙ｫh
				this.btn4_20mACalib1 = new System.Windows.Forms.Button();
				this.btn4_20mACalib2 = new System.Windows.Forms.Button();
				this.btn4_20mACalib3 = new System.Windows.Forms.Button();
				this.btn4_20mACalib4 = new System.Windows.Forms.Button();
				this.lbl4_20mACalib1 = new System.Windows.Forms.Label();
				this.btnCom4_20mACalib1 = new System.Windows.Forms.Button();
				this.btnCom4_20mACalib2 = new System.Windows.Forms.Button();
				this.btnCom4_20mACalib3 = new System.Windows.Forms.Button();
				this.btnCom4_20mACalib4 = new System.Windows.Forms.Button();
				// The local alias is only shorthand for pnl4_20mACalib. All Location values below
				// are relative to this panel, because the controls are its children.
				System.Windows.Forms.Panel panel = this.pnl4_20mACalib;
				// adding(Child side)
				panel.Controls.Add(this.btn4_20mACalib1);
				panel.Controls.Add(this.btn4_20mACalib2);
				panel.Controls.Add(this.btn4_20mACalib3);
				panel.Controls.Add(this.btn4_20mACalib4);
				panel.Controls.Add(this.lbl4_20mACalib1);
				panel.Controls.Add(this.btnCom4_20mACalib1);
				panel.Controls.Add(this.btnCom4_20mACalib2);
				panel.Controls.Add(this.btnCom4_20mACalib3);
				panel.Controls.Add(this.btnCom4_20mACalib4);

				// 
				// btn4_20mACalib1
				// ・ｼ笆髢ｾ・ｳ隴弱ｋ・ｽ・ｽ逵・ｿｽ
				// 
				btn4_20mACalib1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The first two buttons are 112x20 and stacked at y 5 and y 29. Each control gets
				// its own Font instance with the same face and size.
				btn4_20mACalib1.Location = new System.Drawing.Point(64, 5);
				btn4_20mACalib1.Size = new System.Drawing.Size(112, 20);
				btn4_20mACalib1.Click += new System.EventHandler(this.btn4_20mACalib1_Click);
				// 
				// btn4_20mACalib2
				// 
				btn4_20mACalib2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				btn4_20mACalib2.Location = new System.Drawing.Point(64, 29);
				btn4_20mACalib2.Size = new System.Drawing.Size(112, 20);
				btn4_20mACalib2.Click += new System.EventHandler(this.btn4_20mACalib2_Click);
				// 
				// btn4_20mACalib3
				// 
				btn4_20mACalib3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The third and fourth buttons are 72 wide and 44 tall, sharing x 80, at y 28 and
				// y 80.
				btn4_20mACalib3.Location = new System.Drawing.Point(80, 28);
				btn4_20mACalib3.Size = new System.Drawing.Size(72, 44);
				btn4_20mACalib3.Click += new System.EventHandler(this.btn4_20mACalib3_Click);
				// 
				// btn4_20mACalib4
				// 
				btn4_20mACalib4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				btn4_20mACalib4.Location = new System.Drawing.Point(80, 80);
				btn4_20mACalib4.Size = new System.Drawing.Size(72, 44);
				btn4_20mACalib4.Click += new System.EventHandler(this.btn4_20mACalib4_Click);
				// 
				// lbl4_20mACalib1
				// 
				lbl4_20mACalib1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The single label has no Click handler; it is only reachable through
				// calib4_20mALabel_[0].
				lbl4_20mACalib1.Location = new System.Drawing.Point(16, 4);
				lbl4_20mACalib1.Size = new System.Drawing.Size(96, 20);
				// 
				// btnCom4_20mACalib1
				// 
				btnCom4_20mACalib1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The four command buttons form one row at y 172, each 60 wide, at x 0, 60, 120
				// and 180. Together they span 0 to 240 with no gap, so changing one width means
				// shifting the later X values.
				btnCom4_20mACalib1.Location = new System.Drawing.Point(0, 172);
				btnCom4_20mACalib1.Size = new System.Drawing.Size(60, 24);
				btnCom4_20mACalib1.Click += new System.EventHandler(this.btnCom4_20mACalib1_Click);
				// 
				// btnCom4_20mACalib2
				// 
				btnCom4_20mACalib2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				btnCom4_20mACalib2.Location = new System.Drawing.Point(60, 172);
				btnCom4_20mACalib2.Size = new System.Drawing.Size(60, 24);
				btnCom4_20mACalib2.Click += new System.EventHandler(this.btnCom4_20mACalib2_Click);
				// 
				// btnCom4_20mACalib3
				// 
				btnCom4_20mACalib3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				btnCom4_20mACalib3.Location = new System.Drawing.Point(120, 172);
				btnCom4_20mACalib3.Size = new System.Drawing.Size(60, 24);
				btnCom4_20mACalib3.Click += new System.EventHandler(this.btnCom4_20mACalib3_Click);
				// 
				// btnCom4_20mACalib4
				// 
				btnCom4_20mACalib4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				btnCom4_20mACalib4.Location = new System.Drawing.Point(180, 172);
				btnCom4_20mACalib4.Size = new System.Drawing.Size(60, 24);
				btnCom4_20mACalib4.Click += new System.EventHandler(this.btnCom4_20mACalib4_Click);

				// The array order follows the numeric suffix, so index 0 holds control 1, and so
				// on. Assigning these three arrays is what makes the null check at the top skip
				// later rebuilds.
				calib4_20mAButton_ = new System.Windows.Forms.Button[] {
					btn4_20mACalib1, btn4_20mACalib2, btn4_20mACalib3, btn4_20mACalib4};
				calib4_20mALabel_ = new System.Windows.Forms.Label[] { lbl4_20mACalib1 };
				calib4_20mACommandButton_ = new System.Windows.Forms.Button[] {
					btnCom4_20mACalib1,btnCom4_20mACalib2,btnCom4_20mACalib3,btnCom4_20mACalib4};
			}
		}


		// 隴夲ｽｷ繝ｻ・ｽ の坂ｰ・ｽ・｢邵ｺ蜷ｶ・句ｸ帷ｿｫ蜀泌多隙穂ｺＶtionForm
		private FormBase getAction(NextDisplayForm nextDisplay) {
			// Returns null for any NextDisplayForm value without a case here, because there is no
			// default branch. The factory is fetched from session_ on every call, so it must
			// already be stored under SESSION_FACTORY.
			FormBase action = null;
			MAGNEWFactory autoFactory = (MAGNEWFactory)session_.getAttribute(Constant.SESSION_FACTORY);
			switch(nextDisplay) {
				case NextDisplayForm.nextPicture:
					action = autoFactory.getMAGNEWPictureForm();
					break;
				case NextDisplayForm.nextTwoCols:
					action = autoFactory.getMAGNEWTwoColsForm();
					break;
				case NextDisplayForm.nextThreeCols:
					action = autoFactory.getMAGNEWThreeColsForm();
					break;
				case NextDisplayForm.nextOutput:
					action = autoFactory.getMAGNEWOutputForm();
					break;
				case NextDisplayForm.nextChildMenu:
					action = autoFactory.getMAGNEWChildMenuForm();
					break;
				case NextDisplayForm.nextErrorHistory:
					action = autoFactory.getMAGNEWErrorHistoryForm();
					break;
				case NextDisplayForm.nextFlowDirection:
					action = autoFactory.getMAGNEWFlowDirectionForm();
					break;
				case NextDisplayForm.nextZeroAdjustment:
					action = autoFactory.getMAGNEWZeroAdjustmentForm();
					break;
				case NextDisplayForm.nextResetBuiltInCounter:
					action = autoFactory.getMAGNEWResetBuiltInCounterForm();
					break;
				case NextDisplayForm.next4_20mACalib:
					action = autoFactory.getMAGNEW4_20mACalibForm();
					break;		
				
			}
			return action;
		}

		// SIP ON / OFF
		private void sipOn(int flg) {
			// Passes the flag unchanged to SIPControl.visible; this method adds no mapping of its
			// own.
			SIPControl.visible(flg);
		}
		
		// 	隴夲ｽｷ繝ｻ・ｽ 竏晢ｼ・ｭ陷ｴ謫ｾ隲帷ｩゑｽｽ謚詳ｽｭ髦ｮ闌ｨ縺・
		private void setCaption() {
			// Button captions come from rm by fixed keys, so rm must be assigned before this runs.
			btnSindan.Text = rm.GetString("00132");
			btnHelp.Text = rm.GetString("00115");
			btnHome.Text = rm.GetString("00079");
			btnSummary.Text = rm.GetString("00071");
			btnSetting.Text = rm.GetString("00076");
			btnView.Text = rm.GetString("00077");
		}

		// Paint event
		private void frmMAGNEWIndividual_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a black horizontal line at y 65 from x 0 to x 246. It uses a Graphics object
			// from CreateGraphics rather than e.Graphics, and both the Graphics and the Pen are
			// disposed by the using blocks.
			using (Graphics g = CreateGraphics())
			using (Pen p = new Pen(Color.Black)) {
				g.DrawLine(p, 0, 65, 246, 65);
			}
			// Processes pending window messages before the SIP button call and the flag update
			// below.
			Application.DoEvents();
			
			SIPControl.setSipButton(false);
			
			// iniFlag_ is set to true on every paint, not only the first.
			iniFlag_ = true;
		}

		// 鬩幢ｽｦ陜ｮ証ｪ・ｽ・ｳ隰壽ｻゅ・陜昴・邵ｺ蜿･・樒ｹｧ・｢郢晢ｽｻ隴擾ｽｩ陷医・
		private void btnControl(int ret) {
			// Dispatches on a result code. 0 reinitializes the form for the display currently
			// stored in session_, and 1 runs initialize(). Any other value is stored in
			// clickBtnCode_ before the window closes; for example, ret 3 sets clickBtnCode_ to 3
			// and calls Close.
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

			if(ret == 0) {
				initializeForm(nextDisplay);
			} else if(ret == 1) {
				if(!initialize()) {
					return;
				}
			} else {
				clickBtnCode_ = ret;
				this.Close();
			}
		}

		/* 隲｡・｡陷會ｽｼ陞溽判・ｼ迹rt *********************************************************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞溽判・ｼ迹btn SINDAN button
		/// </summary>
		/******************************************************************************************/
		private void btnSindan_Click(object sender, System.EventArgs e) {
			// While a transition or another button operation is in progress the click is dropped.
			// Setting InOperationFlg_ blocks the other handlers in this class until it is cleared
			// at the end.
			if(InTransitionFlg_) { return; 
			}
			if(InOperationFlg_) { return ; 
			}
			InOperationFlg_ = true;
			
			// 隰晢ｽｨ隴崢陷会ｼ夲ｽｸ・ｺ隴・ｽｼ陷墓慣ize
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(
				Constant.SESSION_NEXT_DISPLAY);

			// Takes the StatusForm from the session factory and wraps it in a frmStatus window.
			// That window is shown modally, so this handler waits until it is closed.
			MAGNEWFactory autoFactory = (MAGNEWFactory)session_.getAttribute(Constant.SESSION_FACTORY);
			StatusForm frm = autoFactory.getStatusForm();
			Selrinia.Comm.SELRINIA.frmStatus dockForm = new Selrinia.Comm.SELRINIA.frmStatus(frm);
			
			dockForm.ShowDialog();
			// The dialog is disposed right after ShowDialog returns. setGrossStatus then runs, so
			// the window's status reflects whatever changed in the dialog.
			dockForm.Dispose();
			
			setGrossStatus();
			
			InOperationFlg_ = false;
		}

		/* 隲｡・｡陷會ｽｼ陞溽判・ｼ迹rt *********************************************************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞溽判・ｼ迹btn HELP button
		/// </summary>
		/******************************************************************************************/
		private void btnHelp_Click(object sender, System.EventArgs e) {
			if(InTransitionFlg_) { return; 
			}
			if(InOperationFlg_) { return; 
			}
			InOperationFlg_ = true;

			// action_ must be a MAGNEWForm, or this cast throws; dispManual is delegated entirely
			// to it.
			MAGNEWForm form = (MAGNEWForm) action_;
			form.dispManual();
			
			InOperationFlg_ = false;
		}
		/* 隲｡・｡陷會ｽｼ陞溽判・ｼ迹rt *********************************************************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnHome HOME button
		/// </summary>
		/******************************************************************************************/
		private void btnHome_Click(object sender, System.EventArgs e) {
			//  隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnHome HOME 郢ｧ蜻域励郢ｧ蜻茨ｽｸ・ｰ
			if(InTransitionFlg_) { return; }
			if(InOperationFlg_) { return; }
			InOperationFlg_ = true;

			// ret stays 0 when the session value matches no case below. In that case the handler
			// goes straight to the confirmation prompt.
			int ret = 0;
			
			// 陷ｿ髦ｪ・ｫ・｡陋ｻ繝ｻﾆ懶ｼ・ｱ隨倥・・｢邵ｺ蜷ｶ・句ｸ帷ｿｫ蜀泌多FormBase(=)Action
			NextDisplayForm action = (NextDisplayForm) session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			// Each case casts action_ to the panel type for that enum value. If session_ and
			// action_ disagree, the cast throws InvalidCastException, so both must always be
			// updated together. Every case passes 0 as the first-pass argument.
			switch(action) {
				case NextDisplayForm.nextPicture:
					MAGNEWPnlPictureForm frmP = (MAGNEWPnlPictureForm) action_;
					ret = frmP.btnHome_Click(0);
					break;
				case NextDisplayForm.nextTwoCols:
					MAGNEWPnlTwoColsForm frmT = (MAGNEWPnlTwoColsForm) action_;
					ret = frmT.btnHome_Click(0);
					break;
				case NextDisplayForm.nextThreeCols:
					MAGNEWPnlThreeColsForm frmTT = (MAGNEWPnlThreeColsForm) action_;
					ret = frmTT.btnHome_Click(0);
					break;
				case NextDisplayForm.nextOutput:
					MAGNEWPnlOutputForm frmO = (MAGNEWPnlOutputForm) action_;
					ret = frmO.btnHome_Click(0);
					break;
				case NextDisplayForm.nextChildMenu:
					MAGNEWPnlChildMenuForm frmC = (MAGNEWPnlChildMenuForm) action_;
					ret = frmC.btnHome_Click(0);
					break;
				case NextDisplayForm.nextErrorHistory:
					MAGNEWPnlErrorHistoryForm frmE = (MAGNEWPnlErrorHistoryForm) action_;
					ret = frmE.btnHome_Click(0);
					break;
				case NextDisplayForm.nextFlowDirection:
					MAGNEWPnlFlowDirectionForm frmFD = (MAGNEWPnlFlowDirectionForm) action_;
					ret = frmFD.btnHome_Click(0);
					break;
				case NextDisplayForm.nextZeroAdjustment:
					MAGNEWPnlZeroAdjustmentForm frmZA = (MAGNEWPnlZeroAdjustmentForm) action_;
					ret = frmZA.btnHome_Click(0);
					break;
				case NextDisplayForm.nextResetBuiltInCounter:
					MAGNEWPnlResetBuiltInCounterForm frmRB = (MAGNEWPnlResetBuiltInCounterForm) action_;
					ret = frmRB.btnHome_Click(0);
					break;
				case NextDisplayForm.next4_20mACalib:
					MAGNEWPnl4_20mACalibForm frmCa4_20mAbutton = (MAGNEWPnl4_20mACalibForm) action_;
					ret = frmCa4_20mAbutton.btnHome_Click(0);
					break;					
			}
			
			// HOME園画焔會ｽｫ陷・ｽｳ隹・ｽｽ謾ｯ・定・ｼ ・皮ｹｧ・｣郢晏沺縺・ｹ晁侭竊題ｬ・ｼ罰醇
			if(ret != 1) {      
				LogOut logout = LogOut.GetInstance();
				// The question uses Button2 as the default button. The answer is logged either
				// way, under action_.Title, with resource key 00002 appended for Yes and 00003 for
				// No.
				if(CommonCommand.QuestionMessage(rm.GetString("00057") + "\n" + rm.GetString("00129"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				
					logout.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00002"));
				
					// メインウィンドウに戻る
					// 隰滂ｽｦ郢晢ｽ｡郢晏干ﾎ帷ｹ昴・縺滂ｿｽ竏壺棔闕匁･・2005/04/06
					ResourceManager appRm = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
					// Only certain panels get a second call with argument 1, chosen by comparing
					// action_.Title with device resource strings. For titles matching none of
					// them, ret keeps its first-pass value, which is not 1 here, so the window
					// closes.
					string title = action_.Title;
					if (title.Equals(appRm.GetString("30009")) ||
						title.Equals(appRm.GetString("30010")) ||
						title.Equals(appRm.GetString("30012"))) {
						// The title groups must match the real panel type of action_: titles
						// 30009, 30010 and 30012 are treated as output panels, 30011 as
						// three-column, 10138 as calibration and 30004 as zero adjustment. A
						// mismatch throws on the cast.
						MAGNEWPnlOutputForm frmCOP = (MAGNEWPnlOutputForm) action_;
						ret = frmCOP.btnHome_Click(1);
					} else if (title.Equals(appRm.GetString("30011"))) {
						MAGNEWPnlThreeColsForm frmEBT = (MAGNEWPnlThreeColsForm) action_;
						ret = frmEBT.btnHome_Click(1);
					} else if (title.Equals(appRm.GetString("10138"))){
						// 4-20mA port calibration
						MAGNEWPnl4_20mACalibForm frm4_20mACalib = (MAGNEWPnl4_20mACalibForm) action_;
						ret = frm4_20mACalib.btnHome_Click(1);
					} else if (title.Equals(appRm.GetString("30004"))){
						// Zeroting
						MAGNEWPnlZeroAdjustmentForm frmZOA = (MAGNEWPnlZeroAdjustmentForm) action_;
						ret = frmZOA.btnHome_Click(1);
					}
					
					// A second-pass result of 1 keeps the window open. Any other value, including
					// 0 or 2, sets clickBtnCode_ to 2 and closes.
					if(ret != 1) {
						
						// 闕倪亂・ｽ
						clickBtnCode_ = 2;     // Initial 闕倪亂・ｽ代・遶擾ｽｭ郢ｧ・｢郢晄じ・・赱・・ｸ・ｺ郢晉ｿｫ蜀・
						this.Close();
					}
				} else {
					logout.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00003"));
				}
			}
			
			// Cleared even after Close has been called, so the flag does not stay set on a window
			// that remains open.
			InOperationFlg_ = false; 
		}
		/* 隲｡・｡陷會ｽｼ陞溽判・ｼ迹rt *********************************************************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnSummary SUMMARY button
		/// </summary>
		/******************************************************************************************/
		private void btnSummary_Click(object sender, System.EventArgs e) {
			//  隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnSummary SUMMARY 郢ｧ蜻域励郢ｧ蜻茨ｽｸ・ｰ
			if(InTransitionFlg_) { return; }
			if(InOperationFlg_) { return; }
			InOperationFlg_ = true;
			
			// Same flow as the HOME handler, but with no prompt: the first-pass result alone
			// decides the outcome.
			int ret = 0;
			
			// 陷ｿ髦ｪ・ｫ・｡陋ｻ繝ｻﾆ懶ｼ・ｱ隨倥・・｢邵ｺ蜷ｶ・句ｸ帷ｿｫ蜀泌多FormBase(=)Action
			NextDisplayForm action = (NextDisplayForm) session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			switch(action) {
				case NextDisplayForm.nextPicture:
					MAGNEWPnlPictureForm frmP = (MAGNEWPnlPictureForm) action_;
					ret = frmP.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextTwoCols:
					MAGNEWPnlTwoColsForm frmT = (MAGNEWPnlTwoColsForm) action_;
					ret = frmT.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextThreeCols:
					MAGNEWPnlThreeColsForm frmTT = (MAGNEWPnlThreeColsForm) action_;
					ret = frmTT.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextOutput:
					MAGNEWPnlOutputForm frmO = (MAGNEWPnlOutputForm) action_;
					ret = frmO.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextChildMenu:
					MAGNEWPnlChildMenuForm frmC = (MAGNEWPnlChildMenuForm) action_;
					ret = frmC.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextErrorHistory:
					MAGNEWPnlErrorHistoryForm frmE = (MAGNEWPnlErrorHistoryForm) action_;
					ret = frmE.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextFlowDirection:
					MAGNEWPnlFlowDirectionForm frmFD = (MAGNEWPnlFlowDirectionForm) action_;
					ret = frmFD.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextZeroAdjustment:
					MAGNEWPnlZeroAdjustmentForm frmZA = (MAGNEWPnlZeroAdjustmentForm) action_;
					ret = frmZA.btnSummary_Click(0);
					break;
				case NextDisplayForm.nextResetBuiltInCounter:
					MAGNEWPnlResetBuiltInCounterForm frmRB = (MAGNEWPnlResetBuiltInCounterForm) action_;
					ret = frmRB.btnSummary_Click(0);
					break;
				case NextDisplayForm.next4_20mACalib:
					MAGNEWPnl4_20mACalibForm frmCal4_20mA = (MAGNEWPnl4_20mACalibForm) action_;
					ret = frmCal4_20mA.btnSetting_Click(0);
					break;
			}
			
			// 鬩幢ｽｦ陜ｮ・ｨ隨倥・ﾂ竏晢ｿｽ竏ｪ陷會ｽｾ隲・ｽｵ陋ｻ繝ｻﾆ懶ｽｾ・｢髴手ｲ・ｽｽ髢ｾ窶ｲ遶企汚
			if(ret != 1) {
				if(ret == 2) {
					clickBtnCode_ = 2;
				} else {
					clickBtnCode_ = 3;
				}
				
				this.Close();
			}
			
			InOperationFlg_ = false; 
		}
		/* 隲｡・｡陷會ｽｼ陞溽判・ｼ迹rt *********************************************************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnSetting SETTING button
		/// </summary>
		/******************************************************************************************/
		private void btnSetting_Click(object sender, System.EventArgs e) {
			//  隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnSetting SETTING 郢ｧ蜻域励郢ｧ蜻茨ｽｸ・ｰ
			if(InTransitionFlg_) { return; }
			if(InOperationFlg_) { return; }
			InOperationFlg_ = true;
			
			// Same dispatch as SUMMARY, forwarding to each panel's btnSetting_Click with argument
			// 0.
			int ret = 0;
			
			// 陷ｿ髦ｪ・ｫ・｡陋ｻ繝ｻﾆ懶ｼ・ｱ隨倥・・｢邵ｺ蜷ｶ・句ｸ帷ｿｫ蜀泌多FormBase(=)Action
			NextDisplayForm action = (NextDisplayForm) session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			switch(action) {
				case NextDisplayForm.nextPicture:
					MAGNEWPnlPictureForm frmP = (MAGNEWPnlPictureForm) action_;
					ret = frmP.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextTwoCols:
					MAGNEWPnlTwoColsForm frmT = (MAGNEWPnlTwoColsForm) action_;
					ret = frmT.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextThreeCols:
					MAGNEWPnlThreeColsForm frmTT = (MAGNEWPnlThreeColsForm) action_;
					ret = frmTT.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextOutput:
					MAGNEWPnlOutputForm frmO = (MAGNEWPnlOutputForm) action_;
					ret = frmO.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextChildMenu:
					MAGNEWPnlChildMenuForm frmC = (MAGNEWPnlChildMenuForm) action_;
					ret = frmC.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextErrorHistory:
					MAGNEWPnlErrorHistoryForm frmE = (MAGNEWPnlErrorHistoryForm) action_;
					ret = frmE.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextFlowDirection:
					MAGNEWPnlFlowDirectionForm frmFD = (MAGNEWPnlFlowDirectionForm) action_;
					ret = frmFD.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextZeroAdjustment:
					MAGNEWPnlZeroAdjustmentForm frmZA = (MAGNEWPnlZeroAdjustmentForm) action_;
					ret = frmZA.btnSetting_Click(0);
					break;
				case NextDisplayForm.nextResetBuiltInCounter:
					MAGNEWPnlResetBuiltInCounterForm frmRB = (MAGNEWPnlResetBuiltInCounterForm) action_;
					ret = frmRB.btnSetting_Click(0);
					break;
				case NextDisplayForm.next4_20mACalib:
					MAGNEWPnl4_20mACalibForm frm4_20mACalib = (MAGNEWPnl4_20mACalibForm) action_;
					ret = frm4_20mACalib.btnSetting_Click(0);
					break;
			}
			
			// 鬩幢ｽｦ陜ｮ・ｨ隨倥・ﾂ竏晢ｿｽ竏ｪ陷會ｽｾ隲・ｽｵ陋ｻ繝ｻﾆ懶ｽｾ・｢髴手ｲ・ｽｽ髢ｾ窶ｲ遶企汚
			if(ret != 1) {
				if(ret == 2) {
					clickBtnCode_ = 2;
				} else {
					clickBtnCode_ = 4;
				}
				this.Close();
			}
			
			InOperationFlg_ = false; 
		}
		/* 隲｡・｡陷會ｽｼ陞溽判・ｼ迹rt *********************************************************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞溽判・ｼ迹btnView VIEW button
		/// </summary>
		/******************************************************************************************/
		private void btnView_Click(object sender, System.EventArgs e) {
			if(InTransitionFlg_) { return; }
			if(InOperationFlg_) { return; }
			InOperationFlg_ = true;

			// 陷ｿ髦ｪ・ｫ・｡陋ｻ繝ｻﾆ懶ｼ・ｱ隨倥・・｢邵ｺ蜷ｶ・句ｸ帷ｿｫ蜀泌多FormBase(=)Action
			int ret = 0;
			NextDisplayForm action = (NextDisplayForm) session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			switch(action) {
				case NextDisplayForm.nextPicture:
					MAGNEWPnlPictureForm frmP = (MAGNEWPnlPictureForm) action_;
					ret = frmP.btnView_Click(0);
					break;
				case NextDisplayForm.nextTwoCols:
					MAGNEWPnlTwoColsForm frmT = (MAGNEWPnlTwoColsForm) action_;
					ret = frmT.btnView_Click(0);
					break;
				case NextDisplayForm.nextThreeCols:
					MAGNEWPnlThreeColsForm frmTT = (MAGNEWPnlThreeColsForm) action_;
					ret = frmTT.btnView_Click(0);
					break;
				case NextDisplayForm.nextOutput:
					MAGNEWPnlOutputForm frmO = (MAGNEWPnlOutputForm) action_;
					ret = frmO.btnView_Click(0);
					break;
				case NextDisplayForm.nextChildMenu:
					MAGNEWPnlChildMenuForm frmC = (MAGNEWPnlChildMenuForm) action_;
					ret = frmC.btnView_Click(0);
					break;
				case NextDisplayForm.nextErrorHistory:
					MAGNEWPnlErrorHistoryForm frmE = (MAGNEWPnlErrorHistoryForm) action_;
					ret = frmE.btnView_Click(0);
					break;
				case NextDisplayForm.nextFlowDirection:
					MAGNEWPnlFlowDirectionForm frmFD = (MAGNEWPnlFlowDirectionForm) action_;
					ret = frmFD.btnView_Click(0);
					break;
				case NextDisplayForm.nextZeroAdjustment:
					MAGNEWPnlZeroAdjustmentForm frmZA = (MAGNEWPnlZeroAdjustmentForm) action_;
					ret = frmZA.btnView_Click(0);
					break;
				case NextDisplayForm.nextResetBuiltInCounter:
					MAGNEWPnlResetBuiltInCounterForm frmRB = (MAGNEWPnlResetBuiltInCounterForm) action_;
					ret = frmRB.btnView_Click(0);
					break;
				case NextDisplayForm.next4_20mACalib:
					MAGNEWPnl4_20mACalibForm frm4_20mACalib = (MAGNEWPnl4_20mACalibForm) action_;
					ret = frm4_20mACalib.btnView_Click(0);
					break;
			}
			
			// 鬩幢ｽｦ陜ｮ・ｨ隨倥・ﾂ竏晢ｿｽ竏ｪ陷會ｽｾ隲・ｽｵ陋ｻ繝ｻﾆ懶ｽｾ・｢髴手ｲ・ｽｽ髢ｾ窶ｲ遶企汚
			if(ret != 1) {
				// Reached for every first-pass result except 1, including the 0 left when no case
				// matched.
				LogOut logout = LogOut.GetInstance();
				if(CommonCommand.QuestionMessage(rm.GetString("00080"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				
					// Yes and No are both logged under action_.Title, with the 00002 or 00003
					// suffix, as in the HOME handler.
					logout.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00002"));
				
					// 隰晉ｿｫ蜀昜ｺ・ｼ樊ｮｵ・板現ph
					ResourceManager appRm = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
					// The title checks and casts mirror the HOME handler, but call
					// btnView_Click(1) instead. Titles matching none of them leave ret unchanged.
					string title = action_.Title;
					// 隲・ｽｵ陋ｻ髦ｪﾆ・
					if(title.Equals(appRm.GetString("30009")) ||
						title.Equals(appRm.GetString("30010")) ||
						title.Equals(appRm.GetString("30012")) ) {
						MAGNEWPnlOutputForm frmOP = (MAGNEWPnlOutputForm) action_;
						ret = frmOP.btnView_Click(1);
						
					} else if(title.Equals(appRm.GetString("30011"))) {
						// 郢晁侭竊堤クｯ・｣
						MAGNEWPnlThreeColsForm frmEB = (MAGNEWPnlThreeColsForm) action_;
						ret = frmEB.btnView_Click(1);
					} else if (title.Equals(appRm.GetString("10138"))){
						// 4-20mA port calibration
						MAGNEWPnl4_20mACalibForm frm4_20mACalib = (MAGNEWPnl4_20mACalibForm) action_;
						ret = frm4_20mACalib.btnView_Click(1);
					} else if (title.Equals(appRm.GetString("30004"))){
						// Zeroting
						MAGNEWPnlZeroAdjustmentForm frmZOA = (MAGNEWPnlZeroAdjustmentForm) action_;
						ret = frmZOA.btnView_Click(1);
					}
		
					
					// Unlike HOME, the second-pass result is split: 2 stores 2, and any other
					// value except 1 stores 5. For example, a zero adjustment panel returning 0
					// here gives clickBtnCode_ 5.
					if(ret != 1) {
					
						// 鬩幢ｽｦ陜ｮ・ｨ隨倥・ﾂ竏壼･・ｰ・塔nline隹・ｽｽ謾ｯ・ｼ・ｯ・ｭ驍育ｵ具ｿｽ・ｼ・ｯ驍ｨ・ｶ陞喞P驍擾ｽｶ驕薙・緒ff隹・ｽｽ謾ｯ・・
						if(ret == 2) {
							clickBtnCode_ = 2;     // Initial闕倪亂・・
						} else {
							clickBtnCode_ = 5;     // 驍擾ｽｶ驕薙・謨ｵ・ｰ・拈永荳舌堆陝ｶ繝ｻP
						}
						
						this.Close();
					}
				} else {
					logout.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00003"));
				}
			}
			
			// Cleared on every path that got past the guards, whether or not the window was closed
			// above.
			InOperationFlg_ = false; 
		}
		
		/* 隲｡・｡陷會ｽｼ陞・･陟大､懶ｽｼ・ｮ髫ｲ・､隴趣ｽｫ繝ｻ・･ｳ隰訴ON_frmMAGNEWIndividual DISPLAY *********************************/
		/// <summary>
		///      隲｡・｡陷會ｽｼ陞・･陟大､懶ｽｼ・ｮ隹昴・・ｲ譎冗函陷茨ｿｽON_frmMAGNEWIndividual DISPLAY   
		///      驍・ｽｯ陝・ｼ昴☆邵ｺ蜈ｷ・ｼ蛹ｻ・晁ｬｨ・ｹ陟｢謨鳶ed隹趣ｽｱ驍ｭ蜥鞘ｱ謔滓ｻ・
		/// </summary>
		/******************************************************************************************/
		private void frmMAGNEWIndividual_Closed(object sender, System.EventArgs e) {
			// 髯ｦ蠕｡・ｭ蛹ｻ縲堤ｹ晢ｽ｢郢ｧ・ｶ陷牙ｶ・ｽｽ繝ｻﾎ慕ｸｺ・ｭ1B4 邵ｺ・ｧ隴弱ｑ・樊鶴讙主愛雋樊ｻゑｽｪ陷ｿ蜈ｷ・ｼ蛹ｻ竊堤ｸｲ繧托ｽ会ｿｽ・ｼ驍ｨ・ｱ驍取･・ｿｽ蜻茨ｿｽ・ｼ邵ｺ蜉ｱ笳・ｸｺ貂・ｼ蜿･・ｺ邵ｺ蜷ｶ謔假ｿｽ・ｼ
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
		}
	}
}
