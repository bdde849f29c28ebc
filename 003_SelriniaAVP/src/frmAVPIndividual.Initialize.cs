/*
 * Prepares the individual AVP form for whichever screen the session's next-display value names. It
 * marks a transition, shows the matching panel, gets an action object, stores it in the session
 * and runs that screen's setup. After the action collects data, it re-reads the next-display
 * value. If the action changed it, initialization repeats for the new screen; otherwise the same
 * screen is set up again with the collected data. It then updates the mode label, status image and
 * logout status, and clears the transition flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
	public partial class frmAVPIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// initialize
		/// </summary>
		private bool initialize()
		{
			InTransitionFlg_ = true;
			menuBase_.InTransitionFlg = true;
			bool result = true;
			string strDE = "";

			//ON
			sipOn(0);
			//App context
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW,this);
			//Get NextDisplay
			NextDisplayForm next = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

			// The control setup, the panel choice and the action lookup all use the same
			// next-display value read above.
			operateControl(next);

			operatePanle(next);

			// action_ must be assigned before it is stored in the session and before designDisplay
			// runs, because the title and tag labels read from it.
			action_ = getAction(next);

			session_.setAttribute(AVPConstant.SESSION_AVP_ACTION, action_);
			session_.setAttribute(Constant.SESSION_ACTION, action_);

			// The action gets a reference back to this form before designDisplay runs.
			action_.curForm = this;

			action_.designDisplay();

			lblText.Text = action_.Title;
			lblTag.Text = action_.ComStack.db.id;


			// This first setup pass runs before data collection. Only this switch has a case for
			// nextSaveReset, so that screen is set up just once.
			switch (next)
			{
				case NextDisplayForm.nextFlow:
					initializeFlowForm();
					break;

				case NextDisplayForm.nextTravelCutOff:
					initializeTravelCutOffForm();
					break;

				case NextDisplayForm.nextSaveReset:
					initializeSaveResetForm();
					break;

				case NextDisplayForm.nextZeroSpanAngle:
					initializeZeroSpanAngleForm();
					break;

				case NextDisplayForm.nextControlConf:
					initializeControlConfForm();
					break;

				case NextDisplayForm.nextDE:
					initializeDEForm();
					break;

				case NextDisplayForm.nextDummyInput:
					initializeDummyInputSignalForm();
					break;

				case NextDisplayForm.nextAutoSetup:
					initializeAutoSetupForm();
					break;

				case NextDisplayForm.nextAutoSetupDisplay:
					initializeAutoSetupDisplayForm();
					break;

				case NextDisplayForm.nextSummary2:
					initializeSummary2Form();
					break;

				case NextDisplayForm.nextSummaryGraph:
					initializeSummaryGraphForm();
					break;

				case NextDisplayForm.nextDeviceInformation:
					initializeDeviceInfomationForm();
					break;

				case NextDisplayForm.nextTravelTransmissior:
					initializeTravelTransmissorForm();
					break;

				case NextDisplayForm.nextCorrectDAC:
					initializeCorrectDACForm();
					break;

				case NextDisplayForm.nextMonitor:
					initializeMonitorForm();
					break;

				default:
					break;
			}

			// Forces a repaint of the newly shown panel before collectdata runs.
			Update();
			
			// If collectdata returns false, initialize returns false, but the label, image and
			// logout steps below still run.
			if (action_.collectdata())
			{
				NextDisplayForm nextNew = 
					(NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

				// If collectdata changed the session's next-display value, initialize calls itself
				// for the new screen, and that call's result becomes this one's. Nothing limits
				// how often this can repeat.
				if (!next.Equals(nextNew))
				{
					result = initialize();
				}
				else
				{
					// On the same screen, show is called and the screen's setup then runs a second
					// time.
					action_.show();

					switch (next)
					{
						case NextDisplayForm.nextFlow:
							initializeFlowForm();
							break;

						case NextDisplayForm.nextControlConf:
							initializeControlConfForm();
							break;

						case NextDisplayForm.nextTravelCutOff:
							initializeTravelCutOffForm();
							break;

						case NextDisplayForm.nextZeroSpanAngle:
							initializeZeroSpanAngleForm();
							break;

						case NextDisplayForm.nextDE:
							initializeDEForm();
							break;

						case NextDisplayForm.nextDummyInput:
							initializeDummyInputSignalForm();
							break;

						case NextDisplayForm.nextAutoSetup:
							initializeAutoSetupForm();
							break;

						case NextDisplayForm.nextAutoSetupDisplay:
							initializeAutoSetupDisplayForm();
							break;

						case NextDisplayForm.nextSummary2:
							initializeSummary2Form();
							break;

						case NextDisplayForm.nextSummaryGraph:
							initializeSummaryGraphForm();
							// Only the summary graph screen can change result here, through
							// showGraph.
							result = showGraph();
							break;

						case NextDisplayForm.nextDeviceInformation:
							initializeDeviceInfomationForm();
							break;

						case NextDisplayForm.nextTravelTransmissior:
							initializeTravelTransmissorForm();
							break;

						case NextDisplayForm.nextCorrectDAC:
							initializeCorrectDACForm();
							break;

						case NextDisplayForm.nextMonitor:
							initializeMonitorForm();
							break;

						default:
							break;
					}
				}
				
				Update();
				Focus();
			}
			else
			{
				result = false;
			}

			// Mode 1 puts "DE" in the label; mode 0 and any other value leave it empty.
			switch(action_.ComStack.Mode)
			{
				// DE
				case 1 :
					strDE = "DE";
					break;

					// FAILSAFE
				case 0 :
					break;
			}

			lblDE.Text = strDE;
			// getGrossStatus is used directly as an index into imageList1, so it must fall within
			// the image list's range.
			pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];

			//ログアウトロジック
			LogOut logOut = LogOut.GetInstance();
			// The gross status is passed to the LogOut singleton as an int.
			logOut.Status = (int)action_.ComStack.db.gs;
			getMode();
			InTransitionFlg_ = false;
			menuBase_.InTransitionFlg = false;
			// The window is set to 240 by 320 at the origin, which holds the panel placed by
			// operatePanle.
			OperateWindow.InitWindow2(0,0,240,320);
			Invalidate();
			return result;
		}

		/// <summary>
		/// Hides all fifteen panels, then shows and places only the one that matches the screen
		/// value.
		/// </summary>
		private void operatePanle(NextDisplayForm from)
		{
			// Precondition: from must be one of the fifteen listed values, or panel is still null
			// when it is positioned below.
			Panel panel = null;

			pnlFlow.Visible = false;
			pnlTravelCutoff.Visible = false;
			pnlSaveReset.Visible = false;
			pnlZeroSpanAngle.Visible = false;
			pnlControlConf.Visible = false;
			pnlDE.Visible = false;
			pnlDummyInput.Visible = false;
			pnlAutoSetup.Visible = false;
			pnlAutoSetupDisaplay.Visible = false;
			pnlSummary.Visible = false;
			pnlSummaryGraph.Visible = false;
			pnlDeviceInfo.Visible = false;
			pnlTravelTransmissior.Visible = false;
			pnlCorrectDAC.Visible = false;
			pnlMonitor.Visible = false;

			switch(from)
			{
				case NextDisplayForm.nextFlow:
					panel=pnlFlow;
					break;

				case NextDisplayForm.nextTravelCutOff:
					panel=pnlTravelCutoff;
					break;

				case NextDisplayForm.nextSaveReset:
					panel=pnlSaveReset;
					break;

				case NextDisplayForm.nextZeroSpanAngle:
					panel=pnlZeroSpanAngle;
					break;

				case NextDisplayForm.nextControlConf:
					panel=pnlControlConf;
					break;

				case NextDisplayForm.nextDE:
					panel=pnlDE;
					break;

				case NextDisplayForm.nextDummyInput:
					panel=pnlDummyInput;
					break;

				case NextDisplayForm.nextAutoSetup:
					panel=pnlAutoSetup;
					break;

				case NextDisplayForm.nextAutoSetupDisplay:
					panel=pnlAutoSetupDisaplay;
					break;

				case NextDisplayForm.nextSummary2:
					panel=pnlSummary;
					break;

				case NextDisplayForm.nextSummaryGraph:
					panel=pnlSummaryGraph;
					break;

				case NextDisplayForm.nextDeviceInformation:
					panel=pnlDeviceInfo;
					break;

				case NextDisplayForm.nextTravelTransmissior:
					panel=pnlTravelTransmissior;
					break;

				case NextDisplayForm.nextCorrectDAC:
					panel=pnlCorrectDAC;
					break;

				case NextDisplayForm.nextMonitor:
					panel=pnlMonitor;
					break;
			}

			// The panel starts at y 68 and is 196 high, so it ends at y 264, inside the 320-high
			// window.
			panel.Top = 68;
			panel.Left = 0;
			panel.Width = 240;
			panel.Height = 196;
			panel.Visible = true;
		}
	}
}
