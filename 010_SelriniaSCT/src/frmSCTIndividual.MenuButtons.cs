/*
 * Hosts one of several detail screens and routes its menu buttons to whichever screen object is
 * current. The current kind is read from the session value SESSION_NEXT_DISPLAY, and the shared
 * action_ object is cast to the matching screen class before a Help, Home or Summary click is
 * forwarded to it. Each click handler runs only while InTransitionFlg_ and InOperationFlg_ are
 * both false, and sets InOperationFlg_ for its duration so a second click is ignored. The integer
 * a forwarded call returns decides whether the window stays open or sets clickBtnCode_ and closes.
 * getAction and btnControl map the same enum to a factory-made screen object and to a per-screen
 * initializer.
 */
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.SCT.form;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;

namespace Selrinia.SCT
{
	public partial class frmSCTIndividual : Form
	{
		/// <summary>
		/// Builds the screen object for a given kind using the SCTFactory stored in the session
		/// under SESSION_FACTORY. Kinds not listed, such as nextSummary2, fall through the switch
		/// and return null, so callers must handle a null result.
		/// </summary>
		private FormBase getAction(NextDisplayForm nextDisplay)
		{
			FormBase result = null;
			SCTFactory sCTFactory = (SCTFactory)session_.getAttribute(Constant.SESSION_FACTORY);
			NextDisplayForm nextDisplayForm = nextDisplay;
			switch (nextDisplayForm)
			{
			case NextDisplayForm.nextAdjustment:
				result = sCTFactory.getSCTAdjustmentForm();
				break;
			case NextDisplayForm.nextDPAdjustment:
				result = sCTFactory.getSCTDPAdjustmentForm();
				break;
			case NextDisplayForm.nextPPAdjustment:
				result = sCTFactory.getSCTPPAdjustmentForm();
				break;
			case NextDisplayForm.nextPTAdjustment:
				result = sCTFactory.getSCTPTAdjustmentForm();
				break;
			case NextDisplayForm.nextCalibration:
				result = sCTFactory.getSCTCalibrationForm();
				break;
			case NextDisplayForm.nextDPCalibration:
				result = sCTFactory.getSCTDPCalibrationForm();
				break;
			case NextDisplayForm.nextPPCalibration:
				result = sCTFactory.getSCTPPCalibrationForm();
				break;
			case NextDisplayForm.nextPTCalibration:
				result = sCTFactory.getSCTPTCalibrationForm();
				break;
			case NextDisplayForm.nextCompensate:
				result = sCTFactory.getSCTCompensationForm();
				break;
			case NextDisplayForm.nextUnitConf:
				result = sCTFactory.getSCTUnitConfForm();
				break;
			case NextDisplayForm.nextDummyInput:
				result = sCTFactory.getSCTDummyInputForm();
				break;
			case NextDisplayForm.nextDummyInput2:
				result = sCTFactory.getSCTDummyInput2Form();
				break;
			case NextDisplayForm.nextDEOutputMode:
				result = sCTFactory.getSCTDEOutputModeForm();
				break;
			// The plain, PP and PT range kinds all get the same object from getSCTRangeForm, so
			// that form class serves all three.
			case NextDisplayForm.nextRange:
			case NextDisplayForm.nextPPRange:
			case NextDisplayForm.nextPTRange:
				result = sCTFactory.getSCTRangeForm();
				break;
			case NextDisplayForm.nextDEConf:
				result = sCTFactory.getSCTDEConfForm();
				break;
			}
			return result;
		}

		/// <summary>
		/// Passes the flag straight to SIPControl.visible; this method adds no checks of its own.
		/// </summary>
		private void sipOn(int flg)
		{
			SIPControl.visible(flg);
		}

		/// <summary>
		/// Button captions come from rm_ by resource key, so rm_ must be loaded before this is
		/// called.
		/// </summary>
		private void setCaption()
		{
			btnSindan.Text = rm_.GetString("00132");
			btnHelp.Text = rm_.GetString("00115");
			btnHome.Text = rm_.GetString("00079");
			btnSummary.Text = rm_.GetString("00071");
			btnSetting.Text = rm_.GetString("00076");
			btnView.Text = rm_.GetString("00077");
		}

		/// <summary>
		/// Draws with a Graphics made by CreateGraphics instead of e.Graphics, so the pen and the
		/// Graphics are disposed here by hand. The black separator runs from x 0 to 246 at y 65 on
		/// every repaint.
		/// </summary>
		private void frmSCTIndividual_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = CreateGraphics();
			Pen pen = new Pen(Color.Black);
			graphics.DrawLine(pen, 0, 65, 246, 65);
			pen.Dispose();
			graphics.Dispose();
			// Pending messages are processed before the SIP button is switched off and iniFlag_ is
			// set; iniFlag_ is set to true on every repaint, not only the first.
			Application.DoEvents();
			SIPControl.setSipButton(flag: false);
			iniFlag_ = true;
		}

		/// <summary>
		/// Acts on a return code. A code of 0 runs the initializer for the current screen kind, and
		/// a kind not listed does nothing. A code of 1 runs initialize() and, if it fails while the
		/// session points at nextSummary2, runs it a second time. Any other code is stored in
		/// clickBtnCode_ and the window closes; for example, btnControl(3) leaves clickBtnCode_ at
		/// 3.
		/// </summary>
		private void btnControl(int ret)
		{
			NextDisplayForm nextDisplayForm = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			if (ret == 0)
			{
				switch (nextDisplayForm)
				{
				case NextDisplayForm.nextAdjustment:
					initializeAdjustmentForm();
					return;
				case NextDisplayForm.nextDPAdjustment:
					initializeDPAdjustmentForm();
					return;
				case NextDisplayForm.nextPPAdjustment:
					initializePPAdjustmentForm();
					return;
				case NextDisplayForm.nextPTAdjustment:
					initializePTAdjustmentForm();
					return;
				case NextDisplayForm.nextCalibration:
					initializeCalibrationForm();
					return;
				case NextDisplayForm.nextDPCalibration:
					initializeDPCalibrationForm();
					return;
				case NextDisplayForm.nextPPCalibration:
					initializePPCalibrationForm();
					return;
				case NextDisplayForm.nextPTCalibration:
					initializePTCalibrationForm();
					return;
				case NextDisplayForm.nextCompensate:
					initializeCompensationForm();
					return;
				case NextDisplayForm.nextDummyInput:
					initializeDummyInputForm();
					return;
				case NextDisplayForm.nextDummyInput2:
					initializeDummyInput2Form();
					return;
				case NextDisplayForm.nextDEOutputMode:
					initializeDEOutputModeForm();
					return;
				case NextDisplayForm.nextUnitConf:
					initializeUnitConfForm();
					return;
				// Unlike getAction, the three range kinds each get their own initializer here even
				// though they share one form class.
				case NextDisplayForm.nextRange:
					initializeRangeForm();
					return;
				case NextDisplayForm.nextPPRange:
					initializePPRangeForm();
					return;
				case NextDisplayForm.nextPTRange:
					initializePTRangeForm();
					return;
				case NextDisplayForm.nextDEConf:
					initializeDEConfForm();
					return;
				}
			}
			else if (ret == 1)
			{
				if (!initialize())
				{
					// The session value is read again after the failed initialize() rather than
					// reusing the earlier value, so a change made during that call is seen.
					nextDisplayForm = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
					NextDisplayForm nextDisplayForm2 = nextDisplayForm;
					if (nextDisplayForm2 != NextDisplayForm.nextSummary2)
					{
						return;
					}
					// The result of this second initialize() is not checked; the method returns
					// whatever it yields.
					initialize();
				}
			}
			else
			{
				clickBtnCode_ = ret;
				Close();
			}
		}

		/// <summary>
		/// Shows the status dialog modally. The window's own status picture and the logged status
		/// are refreshed only after the dialog is closed and disposed.
		/// </summary>
		private void btnSindan_Click(object sender, EventArgs e)
		{
			if (!InTransitionFlg_ && !InOperationFlg_)
			{
				InOperationFlg_ = true;
				_ = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				SCTFactory sCTFactory = (SCTFactory)session_.getAttribute(Constant.SESSION_FACTORY);
				StatusForm statusForm = sCTFactory.getStatusForm();
				frmStatus frmStatus = new frmStatus(statusForm);
				frmStatus.ShowDialog();
				frmStatus.Dispose();
				// getGrossStatus() is used directly as an index into imageList1, so it must stay
				// within the list's image count.
				pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
				LogOut instance = LogOut.GetInstance();
				// The numeric value of db.gs is written to the shared LogOut instance so later log
				// entries carry the current status.
				instance.Status = (int)action_.ComStack.db.gs;
				InOperationFlg_ = false;
			}
		}

		/// <summary>
		/// Opens the manual of the current screen. action_ must be an instance of the class that
		/// matches the session value, or the cast throws InvalidCastException. A kind not listed
		/// opens nothing but still clears the flag.
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			if (!InTransitionFlg_ && !InOperationFlg_)
			{
				InOperationFlg_ = true;
				NextDisplayForm nextDisplayForm = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				SCTAdjustmentForm sCTAdjustmentForm = null;
				SCTDPAdjustmentForm sCTDPAdjustmentForm = null;
				SCTPPAdjustmentForm sCTPPAdjustmentForm = null;
				SCTPTAdjustmentForm sCTPTAdjustmentForm = null;
				SCTCalibrationForm sCTCalibrationForm = null;
				SCTDPCalibrationForm sCTDPCalibrationForm = null;
				SCTPPCalibrationForm sCTPPCalibrationForm = null;
				SCTPTCalibrationForm sCTPTCalibrationForm = null;
				SCTCompensationForm sCTCompensationForm = null;
				SCTDummyInputForm sCTDummyInputForm = null;
				SCTDummyInput2Form sCTDummyInput2Form = null;
				SCTDEOutputModeForm sCTDEOutputModeForm = null;
				SCTRangeForm sCTRangeForm = null;
				SCTDEConfForm sCTDEConfForm = null;
				SCTUnitConfForm sCTUnitConfForm = null;
				NextDisplayForm nextDisplayForm2 = nextDisplayForm;
				switch (nextDisplayForm2)
				{
				case NextDisplayForm.nextAdjustment:
					sCTAdjustmentForm = (SCTAdjustmentForm)action_;
					sCTAdjustmentForm.dispManual();
					break;
				case NextDisplayForm.nextDPAdjustment:
					sCTDPAdjustmentForm = (SCTDPAdjustmentForm)action_;
					sCTDPAdjustmentForm.dispManual();
					break;
				case NextDisplayForm.nextPPAdjustment:
					sCTPPAdjustmentForm = (SCTPPAdjustmentForm)action_;
					sCTPPAdjustmentForm.dispManual();
					break;
				case NextDisplayForm.nextPTAdjustment:
					sCTPTAdjustmentForm = (SCTPTAdjustmentForm)action_;
					sCTPTAdjustmentForm.dispManual();
					break;
				case NextDisplayForm.nextCalibration:
					sCTCalibrationForm = (SCTCalibrationForm)action_;
					sCTCalibrationForm.dispManual();
					break;
				case NextDisplayForm.nextDPCalibration:
					sCTDPCalibrationForm = (SCTDPCalibrationForm)action_;
					sCTDPCalibrationForm.dispManual();
					break;
				case NextDisplayForm.nextPPCalibration:
					sCTPPCalibrationForm = (SCTPPCalibrationForm)action_;
					sCTPPCalibrationForm.dispManual();
					break;
				case NextDisplayForm.nextPTCalibration:
					sCTPTCalibrationForm = (SCTPTCalibrationForm)action_;
					sCTPTCalibrationForm.dispManual();
					break;
				case NextDisplayForm.nextCompensate:
					sCTCompensationForm = (SCTCompensationForm)action_;
					sCTCompensationForm.dispManual();
					break;
				case NextDisplayForm.nextDummyInput:
					sCTDummyInputForm = (SCTDummyInputForm)action_;
					sCTDummyInputForm.dispManual();
					break;
				case NextDisplayForm.nextDummyInput2:
					sCTDummyInput2Form = (SCTDummyInput2Form)action_;
					sCTDummyInput2Form.dispManual();
					break;
				case NextDisplayForm.nextDEOutputMode:
					sCTDEOutputModeForm = (SCTDEOutputModeForm)action_;
					sCTDEOutputModeForm.dispManual();
					break;
				case NextDisplayForm.nextRange:
				case NextDisplayForm.nextPPRange:
				case NextDisplayForm.nextPTRange:
					// All three range kinds cast to SCTRangeForm, matching the shared object that
					// getAction creates for them.
					sCTRangeForm = (SCTRangeForm)action_;
					sCTRangeForm.dispManual();
					break;
				case NextDisplayForm.nextDEConf:
					sCTDEConfForm = (SCTDEConfForm)action_;
					sCTDEConfForm.dispManual();
					break;
				case NextDisplayForm.nextUnitConf:
					sCTUnitConfForm = (SCTUnitConfForm)action_;
					sCTUnitConfForm.dispManual();
					break;
				}
				InOperationFlg_ = false;
			}
		}

		/// <summary>
		/// Lets the current screen handle Home first by calling its btnHome_Click(0). A result of 1
		/// keeps the window open unchanged, 2 closes it with code 2, and any other value asks the
		/// user to confirm before the current mode is cleared.
		/// </summary>
		private void btnHome_Click(object sender, EventArgs e)
		{
			if (!InTransitionFlg_ && !InOperationFlg_)
			{
				InOperationFlg_ = true;
				// Starts at 0 so that a screen kind missing from the switch falls through to the
				// confirmation branch.
				int num = 0;
				NextDisplayForm nextDisplayForm = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
				switch (nextDisplayForm)
				{
				case NextDisplayForm.nextAdjustment:
					num = ((SCTAdjustmentForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextDPAdjustment:
					num = ((SCTDPAdjustmentForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextPPAdjustment:
					num = ((SCTPPAdjustmentForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextPTAdjustment:
					num = ((SCTPTAdjustmentForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextCalibration:
					num = ((SCTCalibrationForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextDPCalibration:
					num = ((SCTDPCalibrationForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextPPCalibration:
					num = ((SCTPPCalibrationForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextPTCalibration:
					num = ((SCTPTCalibrationForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextCompensate:
					num = ((SCTCompensationForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextDummyInput:
					num = ((SCTDummyInputForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextDummyInput2:
					num = ((SCTDummyInput2Form)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextDEOutputMode:
					num = ((SCTDEOutputModeForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextRange:
				case NextDisplayForm.nextPPRange:
				case NextDisplayForm.nextPTRange:
					num = ((SCTRangeForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextDEConf:
					num = ((SCTDEConfForm)action_).btnHome_Click(0);
					break;
				case NextDisplayForm.nextUnitConf:
					num = ((SCTUnitConfForm)action_).btnHome_Click(0);
					break;
				}
				int num2 = num;
				switch (num2)
				{
				case 1:
					break;
				case 2:
					clickBtnCode_ = 2;
					Close();
					break;
				default:
				{
					LogOut instance = LogOut.GetInstance();
					// The confirmation joins two resource strings with a newline and defaults to
					// the second button, so pressing Enter does not confirm.
					if (CommonCommand.QuestionMessage(rm_.GetString("00057") + "\n" + rm_.GetString("00129"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						// The log entry records the chosen answer by appending resource string
						// 00002 for Yes; the No branch below appends 00003.
						instance.write_log(action_.Title, rm_.GetString("00057") + " " + rm_.GetString("00129") + ", " + rm_.GetString("00002"));
						// Stays 0 when the title matches none of the cases below; since 0 is not
						// 1, the window then closes with code 2.
						int num3 = 0;
						ResourceManager resourceManager = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
						string title = action_.Title;
						// The clearing call is chosen by comparing the screen title with device
						// resource strings, not by the session enum, so the title must match the
						// class of action_ or the cast throws.
						if (title.Equals(resourceManager.GetString("20002")))
						{
							num3 = ((SCTDPAdjustmentForm)action_).clearCalibMode();
						}
						else if (title.Equals(resourceManager.GetString("20003")))
						{
							num3 = ((SCTPPAdjustmentForm)action_).clearCalibMode();
						}
						else if (title.Equals(resourceManager.GetString("20004")))
						{
							num3 = ((SCTPTAdjustmentForm)action_).clearCalibMode();
						}
						else if (title.Equals(resourceManager.GetString("20006")))
						{
							num3 = ((SCTDPCalibrationForm)action_).clearCalibMode();
						}
						else if (title.Equals(resourceManager.GetString("20007")))
						{
							num3 = ((SCTPPCalibrationForm)action_).clearCalibMode();
						}
						else if (title.Equals(resourceManager.GetString("20008")))
						{
							num3 = ((SCTPTCalibrationForm)action_).clearCalibMode();
						}
						else if (title.Equals(resourceManager.GetString("20012")))
						{
							if (nextDisplayForm == NextDisplayForm.nextDummyInput)
							{
								num3 = ((SCTDummyInputForm)action_).clearInputMode2();
							}
							else if (nextDisplayForm == NextDisplayForm.nextDummyInput2)
							{
								num3 = ((SCTDummyInput2Form)action_).clearInputMode2();
							}
						}
						else if (title.Equals(resourceManager.GetString("20017")))
						{
							num3 = ((SCTDEOutputModeForm)action_).clearOutputMode();
						}
						// A clearing result of exactly 1 keeps the window open; every other value,
						// including the 0 above, closes it with code 2.
						if (num3 != 1)
						{
							clickBtnCode_ = 2;
							Close();
						}
					}
					else
					{
						instance.write_log(action_.Title, rm_.GetString("00057") + " " + rm_.GetString("00129") + ", " + rm_.GetString("00003"));
					}
					break;
				}
				}
				// Cleared on every path that returns normally, so the menu buttons accept clicks
				// again.
				InOperationFlg_ = false;
			}
		}

		/// <summary>
		/// Lets the current screen handle Summary by calling its btnSummary_Click(0). A result of 1
		/// keeps the window open, 2 closes it with code 2, and any other value closes it with code
		/// 3. An unlisted kind leaves num at 0 and so closes with code 3.
		/// </summary>
		private void btnSummary_Click(object sender, EventArgs e)
		{
			if (!InTransitionFlg_ && !InOperationFlg_)
			{
				InOperationFlg_ = true;
				int num = 0;
				NextDisplayForm nextDisplayForm = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				ResourceManager resourceManager = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
				// Both first-display flags are set to true before the screen is asked, so they
				// stay true even when it returns 1 and the window stays open.
				session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1, true);
				session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2, true);
				switch (nextDisplayForm)
				{
				case NextDisplayForm.nextAdjustment:
					num = ((SCTAdjustmentForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextDPAdjustment:
					num = ((SCTDPAdjustmentForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextPPAdjustment:
					num = ((SCTPPAdjustmentForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextPTAdjustment:
					num = ((SCTPTAdjustmentForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextCalibration:
					num = ((SCTCalibrationForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextDPCalibration:
					num = ((SCTDPCalibrationForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextPPCalibration:
					num = ((SCTPPCalibrationForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextPTCalibration:
					num = ((SCTPTCalibrationForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextCompensate:
					num = ((SCTCompensationForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextDummyInput:
					num = ((SCTDummyInputForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextDummyInput2:
					num = ((SCTDummyInput2Form)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextDEOutputMode:
					num = ((SCTDEOutputModeForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextRange:
				case NextDisplayForm.nextPPRange:
				case NextDisplayForm.nextPTRange:
					num = ((SCTRangeForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextDEConf:
					num = ((SCTDEConfForm)action_).btnSummary_Click(0);
					break;
				case NextDisplayForm.nextUnitConf:
					num = ((SCTUnitConfForm)action_).btnSummary_Click(0);
					break;
				}
				// Only the values 1 and 2 are handled specially; every other result, whatever the
				// title, ends with clickBtnCode_ at 3 and the window closed.
				if (num != 1)
				{
					if (num == 2)
					{
						clickBtnCode_ = 2;
						Close();
					}
					else
					{
						string title = action_.Title;
						if (title.Equals(rm_.GetString("00220")) || title.Equals(rm_.GetString("00221")) || title.Equals(rm_.GetString("00219")) || title.Equals(resourceManager.GetString("10529")))
						{
							clickBtnCode_ = 3;
							Close();
						}
						else
						{
							clickBtnCode_ = 3;
							Close();
						}
					}
				}
				// Reset on every path that returns normally, so later menu clicks are accepted.
				InOperationFlg_ = false;
			}
		}
	}
}
