/*
 * Handles the buttons, combo boxes, text boxes and timer of frmIndividual for the screens driven
 * by CorrectForm, TwoColumnsForm and SeparateSetting, each reached by casting the shared action_
 * object. The click and selection handlers return at once while InTransitionFlg_ or
 * InOperationFlg_ is set, and hold InOperationFlg_ for their own run so other events arriving
 * meanwhile are dropped. Each one passes a fixed index to the screen object, then redraws from the
 * returned code: usually 0 redisplays the data and any other value rebuilds the screen. The timer
 * path uses timerOn, timerRenew and timerOff in that order, and the focus handlers open an input
 * pad or toggle the software keyboard with sipOn.
 */
namespace Selrinia.Comm.SELRINIA
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Selrinia.GTX;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.form;
	
	public partial class frmIndividual : Form
	{
		#region "Window Action"

		#region "CheckBox Carrector Action"

		/// <summary>
		/// Sends command 4 to the CorrectForm and redraws from its result; the two guard checks
		/// below are shared by every click and selection handler here.
		/// </summary>
		private void btnComCor4_Click(object sender, EventArgs e)
		{
			if (InTransitionFlg_)
			{
				return;
			}
			if (InOperationFlg_)
			{
				return;
			}
			// Held until the end of the handler, so any click or selection event that arrives
			// before it is cleared returns without acting.
			InOperationFlg_ = true;
			CorrectForm crr = (CorrectForm) action_;

			// In every Correct handler getCorData runs before the CorrectForm call, and that order
			// must be kept when adding handlers.
			getCorData();

			// A result of 0 leads to dispCorrect; any other value, negative included, rebuilds the
			// whole screen with initialize.
			if (crr.btnCommand_Click(4) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}
		#endregion

		#region "Combo Carrector Action"

		/// <summary>
		/// Combo selection handlers 1, 2, 3, 10 and 15 share this body and call selectChange with
		/// no argument.
		/// </summary>
		private void cmbBoxCorr1_SelectedIndexChanged(object sender, EventArgs e)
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
			// While selectFlg is false the handler does nothing, but it still clears
			// InOperationFlg_ on the way out.
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange() != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}

		private void cmbBoxCorr2_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange() != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}

		private void cmbBoxCorr3_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange() != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}

		private void cmbBoxCorr11_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				// This combo, like cmbBoxCorr12, passes index 0 to selectChange, unlike the combos
				// that call the overload without an argument.
				if (crr.selectChange(0) != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}

		private void cmbBoxCorr10_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange() != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}

		#endregion

		#region "MenuButton Carrector Action"

		/// <summary>
		/// Menu buttons pass their own number to btnMenu_Click; this one rebuilds with initialize
		/// on a nonzero result.
		/// </summary>
		private void btnCorr5_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			if (crr.btnMenu_Click(5) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr6_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			// From button 6 on, a nonzero result calls correctScreenControl rather than
			// initialize.
			if (crr.btnMenu_Click(6) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				correctScreenControl();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr7_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			// Result 9 skips all redrawing; 0 calls dispCorrect; any other value, such as 1, calls
			// correctScreenControl.
			int retInt = crr.btnMenu_Click(7);
			if (retInt != 9)
			{
				if (retInt != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					correctScreenControl();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}

		private void btnCorr8_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			if (crr.btnMenu_Click(8) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				correctScreenControl();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr9_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			if (crr.btnMenu_Click(9) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				correctScreenControl();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr10_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			int retInt = crr.btnMenu_Click(10);
			// Buttons 10 to 12 branch three ways: 1 calls initialize, 2 calls
			// initializeCorrectForm, and every other value, including 0 or 5, calls dispCorrect.
			if (retInt == 1)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else if (retInt == 2)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initializeCorrectForm();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr11_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			int retInt = crr.btnMenu_Click(11);
			if (retInt == 1)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else if (retInt == 2)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initializeCorrectForm();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr12_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			int retInt = crr.btnMenu_Click(12);
			if (retInt == 1)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else if (retInt == 2)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initializeCorrectForm();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr13_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			if (crr.btnMenu_Click(13) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				correctScreenControl();
			}
			else
			{
				// 取得したデータを再表示
				dispCorrect();
			}
			InOperationFlg_ = false;
		}

		private void btnCorr14_Click(object sender, EventArgs e)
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
			CorrectForm crr = (CorrectForm) action_;

			getCorData();

			// The return value is ignored, so dispCorrect runs whatever btnMenu_Click reports.
			crr.btnMenu_Click(14);

			// 取得したデータを再表示
			dispCorrect();
			InOperationFlg_ = false;
		}

		#endregion

		#endregion

		/// <summary>
		/// Each tick refreshes the SeparateSetting screen once, with runTimerProc_ stopping a
		/// second tick from running while one is still in progress.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			//--------------------------------------------
			// 2ボタンソフト表示更新タイマのイベント
			//--------------------------------------------
			if (runTimerProc_)
			{
				return;
			}
			runTimerProc_ = true;
			// The timer is stopped while timerRenew runs and restarted after timerOff, so no ticks
			// are raised during the refresh.
			timer1.Enabled = false;
			SeparateSetting ss = null;
			ss = (SeparateSetting) action_;

			timerOn();
			ss.timerRenew();
			timerOff();
			timer1.Enabled = true;
			runTimerProc_ = false;
			// dispData runs after both the flag is cleared and the timer is re-enabled, so it sits
			// outside the re-entry guard.
			dispData();
		}

		#region "Extra Method"

		/// <summary>
		/// Starts the refresh timer only when the SeparateSetting reports ComFlg; otherwise the
		/// timer is stopped and no refresh happens.
		/// </summary>
		private void setTimerCondition(int interval)
		{
			SeparateSetting ss = null;
			ss = (SeparateSetting) action_;
			// 通信設定に失敗した時はタイマを動かさない
			if (!ss.ComFlg)
			{
				timer1.Enabled = false;
			}
			else
			{
				// ソフト表示更新用タイマ
				timer1.Interval = interval;
				timer1.Enabled = true;
				// Calls the tick handler directly with null arguments so the first refresh happens
				// now instead of one interval later.
				timer1_Tick(null, null);
			}
		}

		/// <summary>
		/// Prepares the screen for a refresh: it writes a text into the row chosen by BtnKind,
		/// disables the menu, combo and button controls, and hides the software keyboard with
		/// sipOn(0).
		/// </summary>
		private void timerOn()
		{
			//----------------------------------------------
			// 2ボタンソフト更新時のソフト表示制御を行う
			//----------------------------------------------

			// リソースマネージャー
			System.Resources.ResourceManager rm =
				(System.Resources.ResourceManager) app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			
			SeparateSetting ss = (SeparateSetting) action_;

			// The system parameters come from the ApplicationContext singleton, while the resource
			// manager comes from app_.
			Hashtable sysPrm = 
				(Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);

			// If the parameter table is missing, the language stays at the Japanese default.
			string lang = Constant.PRM_LANG_JP;
			if ( sysPrm != null )
			{
				lang = (string)sysPrm[Constant.SYSPRM_LANG];
			}
			// BtnKind 1 updates row 6 from getRightlValue(5), BtnKind 2 updates row 7 from
			// getRightlValue(6); any other value leaves both rows untouched.
			if (ss.BtnKind == 1)
			{
				// Only the US language setting also swaps the label font; the other branch writes
				// the same text and keeps the existing font.
				if (lang.Equals(Constant.PRM_LANG_US))
				{ 
					lblLeft6.Text = rm.GetString("00078");
					lblLeft6.Font = new Font("MS UI Gothic", 8.25F, 
						FontStyle.Regular);
				}
				else
				{
					lblLeft6.Text = rm.GetString("00078");
				}
				btnRight6.Text = ss.getRightlValue(5);
			}
			else if (ss.BtnKind == 2)
			{
				if (lang.Equals(Constant.PRM_LANG_US))
				{
					lblLeft7.Text = rm.GetString("00078");
					lblLeft7.Font = new Font("MS UI Gothic", 8.25F, 
						FontStyle.Regular);
				}
				else
				{
					lblLeft7.Text = rm.GetString("00078");
				}
				btnRight7.Text = ss.getRightlValue(6);
			}

			// メニュー操作を無効にする。
			menuBase_.manuButtonEnable(false);

			//コンボボックスを活性化の変更
			for (int i = 0; i < 8; i++)
			{
				// Only the eight right-hand controls whose column type is combobox are disabled;
				// the others keep their state.
				if (ss.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.combobox)
				{
					rightCombo_[i].Enabled = false;
				}
			}
			//各ボタン類を無効にする
			btnHelp.Enabled = false;
			btnSindan.Enabled = false;
			btnHome.Enabled = false;
			btnSummary.Enabled = false;
			btnSetting.Enabled = false;
			btnView.Enabled = false;
			btnCommand1.Enabled = false;
			btnCommand2.Enabled = false;
			btnCommand3.Enabled = false;
			btnCommand4.Enabled = false;

			// ソフトウェアキーボードの表示
			sipOn(0);
		}

		/// <summary>
		/// Clears only the label written by timerOn for the current BtnKind; the controls disabled
		/// there stay disabled.
		/// </summary>
		private void timerOff()
		{
			//-----------------------------------------------
			// 2ボタンソフト更新終了時ソフト表示制御を行う
			//-----------------------------------------------

			SeparateSetting ss = (SeparateSetting) action_;
			if (ss.BtnKind == 1)
			{
				lblLeft6.Text = "";
			}
			else if (ss.BtnKind == 2)
			{
				lblLeft7.Text = "";
			}
		}

		/// <summary>
		/// Reverses timerOn for the buttons and menu, enables both right-hand buttons 6 and 7
		/// regardless of BtnKind, and clears the BtnKind label.
		/// </summary>
		private void timerAbled()
		{
			//-----------------------------------------------
			// 2ボタン通信設定失敗時の制御を行う
			//-----------------------------------------------

			SeparateSetting ss = (SeparateSetting) action_;

			// メニュー操作を有効にする。
			menuBase_.manuButtonEnable(true);

			//各ボタン類を有効にする
			btnHelp.Enabled = true;
			btnSindan.Enabled = true;
			btnHome.Enabled = true;
			btnSummary.Enabled = true;
			btnSetting.Enabled = true;
			btnView.Enabled = true;
			btnCommand1.Enabled = true;
			btnCommand2.Enabled = true;
			btnCommand3.Enabled = true;
			btnCommand4.Enabled = true;

			btnRight6.Enabled = true;
			btnRight7.Enabled = true;

			if (ss.BtnKind == 1)
			{
				lblLeft6.Text = "";
			}
			else if (ss.BtnKind == 2)
			{
				lblLeft7.Text = "";
			}
			
			// ソフトウェアキーボードの表示
			sipOn(0);
		}
		
		#endregion
		//============================================
		// Extra Show Method
		//============================================

		/// <summary>
		/// オートレンジのウィザード画面を表示する
		/// </summary>
		private void showAutoRange()
		{
			// The action is captured before the modal wizard opens and written back to the session
			// afterwards, so whatever the dialog leaves under SESSION_ACTION is overwritten;
			// showSetOutput below follows the same steps.
			FormBase bef = action_;

			frmWizardSetting dispFrm = new frmWizardSetting();

			dispFrm.ShowDialog();

			dispFrm.Dispose();

			session_.setAttribute(Constant.SESSION_ACTION, bef);
		}

		/// <summary>
		/// 出力のウィザード画面を表示する
		/// </summary>
		private void showSetOutput()
		{
			FormBase bef = action_;

			frmWizardSetting dispFrm = new frmWizardSetting();

			dispFrm.ShowDialog();

			dispFrm.Dispose();

			session_.setAttribute(Constant.SESSION_ACTION, bef);
		}
		
		private void panelCorrectForm_GotFocus(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Two-column buttons 1 to 5 and 7 to 10 share this body; unlike the Correct handlers they
		/// call no getCorData and redraw with dispTwoColumns.
		/// </summary>
		private void btn2Col1_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(1) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col2_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(2) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col3_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(3) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col4_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(4) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col5_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(5) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}
		/// <summary>
		/// Opens an input pad for button 6, with range and title set by device model, and sends the
		/// entered value to the TwoColumnsForm.
		/// </summary>
		private void btn2Col6_Click(object sender, EventArgs e)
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

			// リソースマネージャー
			System.Resources.ResourceManager app_rm = 
				(System.Resources.ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			
			TwoColumnsForm tc = (TwoColumnsForm) action_;

			// インプットパッドを呼び出します
			frmInputPad frm = new frmInputPad();

			// インプットパッドに値を渡す

			// タイトル
			frm.Title = app_rm.GetString("10343");
			
			// 下限値
			double kagenti = -1.25;
			// 上限値
			double zyougenti = 105.00;

			// These defaults apply unless one of the two model checks below replaces them.
			string modi = app_rm.GetString("10066");
			// Both conditions must hold: the model must be STEAMcube and lblText must equal the
			// resource text.
			if(
				(Selrinia.Comm.SFCabst.Util.getModel() == (int)Selrinia.Comm.SFCabst.Util.DEVICE_KIND.STEAMcube)&&
				(app_rm.GetString("10437").Equals(lblText.Text))
				)
			{
				frm.Title = app_rm.GetString ("10521");
				kagenti = 0.00;
				zyougenti = 100.00;
				modi = app_rm.GetString("10437");
			}
			// Runs after the STEAMcube check, so on a GTX model the range from getGTXOutputMinMax
			// replaces the values already set.
			if(Selrinia.Comm.SFCabst.Util.getModel() == (int)Selrinia.Comm.SFCabst.Util.DEVICE_KIND.GTX)
			{
				getGTXOutputMinMax(out kagenti, out zyougenti);
			}
			frm.Midashi = lblText.Text;
			frm.User = lblUser.Text;
			frm.Kagenti = kagenti;
			frm.Zyougenti = zyougenti;
			frm.inputMode = "2";

			// The pad is always opened with this fixed value here, unlike the text-box handlers
			// that pass a parsed current value.
			frm.Genzaiti = -9999999999.000000;

			frm.Adjustment = modi;

			// On Cancel nothing is sent to the TwoColumnsForm and the screen is left as it is.
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// The entered text is stored in label 3 before btnMenu_Click(6) runs, so that call
				// works with the new value.
				tc.label[3].Caption = frm.inputValue;
				// Only a result of 3 redraws the screen; every other result leaves it unchanged.
				if (tc.btnMenu_Click(6) == 3)
				{
					dispTwoColumns();
				}
			}

			frm.Dispose();
			InOperationFlg_ = false;
		}

		/// <summary>
		/// Picks one of two fixed output ranges for a GTX device, depending on the IsNamur flag of
		/// the database behind action_.ComStack.
		/// </summary>
		private void getGTXOutputMinMax(out double min,out double max)
		{
			GTXDatabase db = (GTXDatabase)action_.ComStack.db;
			if(db.IsNamur() == true)
			{
				min = -1.25;
				max = 103.12000274658203;
			}
			else
			{
				min = -2.5;
				max = 110.000000;
			}
		}

		private void btn2Col7_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(7) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col8_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(8) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col9_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(9) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btn2Col10_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnMenu_Click(10) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// Runs command 1, and only if it returns 0 runs command 9 and branches on that second
		/// result.
		/// </summary>
		private void btnCom2col1_Click(object sender, EventArgs e)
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
			int retInt = 0;
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnCommand_Click(1) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				retInt = tc.btnCommand_Click(9);
				// Second result 1 calls initialize, 2 calls home, 3 leaves the screen as is, and
				// any other value, such as 0, calls dispTwoColumns.
				if (retInt == 1)
				{
					initialize();
				}
				else if (retInt == 2)
				{
					home();
				}
				else if (retInt != 3)
				{
					// 取得したデータを再表示
					dispTwoColumns();
				}
			}
			InOperationFlg_ = false;
		}

		private void btnCom2col2_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			// Commands 2 to 4 follow the simple pattern: nonzero rebuilds with initialize, 0 calls
			// dispTwoColumns.
			if (tc.btnCommand_Click(2) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}

		private void btnCom2col3_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnCommand_Click(3) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
            
		}

		private void btnCom2col4_Click(object sender, EventArgs e)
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
			TwoColumnsForm tc = (TwoColumnsForm) action_;
			if (tc.btnCommand_Click(4) != 0)
			{
				// 通信状況の取得に失敗した場合わ再描画
				initialize();
			}
			else
			{
				// 取得したデータを再表示
				dispTwoColumns();
			}
			InOperationFlg_ = false;
		}
		
		// txtCorr4_GotFocus
		private void txtCorr4_GotFocus(object sender, EventArgs e)
		{
			// 現在値 上限値 下限値の取得用
			CorrectForm crr = (CorrectForm) action_;

			// This focus handler has no InOperationFlg_ guard, so it can run while another
			// handler's operation flag is set.
			System.Resources.ResourceManager app_rm = 
				(System.Resources.ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// When top button 9 shows the resource text, the value is entered through the input
			// pad; otherwise the software keyboard is shown with sipOn(1).
			if (crr.topButton[9].Caption.Equals(app_rm.GetString("10189")))
			{
				// インプットパッドを起動

				// インプットパッドを呼び出します
				frmInputPad frm = new frmInputPad();

				// インプットパッドに値を渡す

				// タイトル
				frm.Title = app_rm.GetString("10196");
				frm.Midashi = lblText.Text;
				frm.User = lblUser.Text;
				frm.Kagenti = crr.InputPad_min;
				frm.Zyougenti = crr.InputPad_max;
				string tmpGentizi = txtCorr4.Text.Trim(); 
				if ((tmpGentizi.Length == 0)||(Check.checkIsNumeric(tmpGentizi) == false))
				{
					// デフォルトは -9999999999 なので表示しない
					frm.Genzaiti = -9999999999.000000;
				}
				else
				{
					frm.Genzaiti = Convert.ToDouble(tmpGentizi);
				}

				// Only OK writes the value back; Cancel keeps the old text.
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// 数値データをセット
					txtCorr4.Text = frm.inputValue;
				}

				frm.Dispose();
			}
			else
			{
				sipOn(1);
			}
		}

		// txtCorr4_LostFocus
		private void txtCorr4_LostFocus(object sender, EventArgs e)
		{
			sipOn(0);
		}

		// txtCorr5_GotFocus
		private void txtCorr5_GotFocus(object sender, EventArgs e)
		{
			// リソースマネージャー
			System.Resources.ResourceManager app_rm = (System.Resources.ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// When the action title equals the resource text, the input mode is set before the
			// keyboard opens; otherwise the current mode is kept.
			if (app_rm.GetString("10062").Equals(action_.Title))
			{
				SIPControl.setIMEMode(IME_MODE.IME_HANKANA);
			}
		
			sipOn(1);
		}

		// txtCorr5_LostFocus
		private void txtCorr5_LostFocus(object sender, EventArgs e)
		{
			sipOn(0);
		}

		// txtCorr5_KeyUp
		private void txtCorr5_KeyUp(object sender, KeyEventArgs e)
		{
			// Key value 13 is Enter: it hides the input panel button and moves focus to the form,
			// which lets the text box's LostFocus handler run sipOn(0).
			if (e.KeyValue == 13)
			{
				SIPControl.setSipButton(false);
				this.Focus();
			}
		}

		// txtCorr6_GotFocus
		private void txtCorr6_GotFocus(object sender, EventArgs e)
		{
			// リソースマネージャー
			System.Resources.ResourceManager app_rm = (System.Resources.ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			if (app_rm.GetString("10062").Equals(action_.Title))
			{
				SIPControl.setIMEMode(IME_MODE.IME_HANKANA);
			}
		
			sipOn(1);
		}

		// txtCorr6_LostFocus
		private void txtCorr6_LostFocus(object sender, EventArgs e)
		{
			sipOn(0);
		}

		// txtCorr6_KeyUp
		private void txtCorr6_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{
				SIPControl.setSipButton(false);
				this.Focus();
			}
		}

		// cmbBoxCorr12_SelectedIndexChanged
		private void cmbBoxCorr12_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				// Combos 12, 13 and 14 pass index 0, 1 and 2 to selectChange; the rest of the body
				// matches the other combo handlers.
				if (crr.selectChange(0) != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}
		// cmbBoxCorr13_SelectedIndexChanged
		private void cmbBoxCorr13_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange(1) != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}
		// cmbBoxCorr14_SelectedIndexChanged
		private void cmbBoxCorr14_SelectedIndexChanged(object sender, EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange(2) != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}
		// txtCorr7_GotFocus
		private void txtCorr7_GotFocus(object sender, EventArgs e)
		{
			// 確認操作記録 値参照
			CorrectForm crr = (CorrectForm) action_;

			// Like txtCorr4, but here the choice rests on lblText matching the resource text and
			// the pad runs in mode "3".
			System.Resources.ResourceManager app_rm = 
				(System.Resources.ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			if (lblText.Text.Equals(app_rm.GetString("10276")))
			{
				// インプットパッドを起動

				// インプットパッドを呼び出します
				frmInputPad frm = new frmInputPad();

				// インプットパッドに値を渡す
				
				// タイトル
				frm.Title = app_rm.GetString("10281");
				frm.Midashi = lblText.Text;
				frm.User = lblUser.Text;
				frm.inputMode = "3";

				// Same fallback as txtCorr4: empty or non-numeric text sends the fixed value,
				// otherwise the parsed number.
				string tmpGentizi = txtCorr7.Text.Trim(); 
				if ((tmpGentizi.Length == 0)||(Check.checkIsNumeric(tmpGentizi) == false))
				{
					// デフォルトは -9999999999 なので表示しない
					frm.Genzaiti = -9999999999.000000;
				}
				else
				{
					frm.Genzaiti = Convert.ToDouble(tmpGentizi);
				}
				frm.Kagenti = crr.InputPad_min;
				frm.Zyougenti = crr.InputPad_max;

				if (frm.ShowDialog() == DialogResult.OK)
				{
					// 数値データをセット
					txtCorr7.Text = frm.inputValue;
					// getCorData runs after the new value is written to txtCorr7, then command 5
					// is sent; its result is ignored and no redraw follows.
					getCorData();
					crr.btnCommand_Click(5);
				}

				frm.Dispose();
			}
			else
			{
				sipOn(1);
			}
		}

		// txtCorr7_LostFocus
		private void txtCorr7_LostFocus(object sender, EventArgs e)
		{
			sipOn(0);
		}

		/// <summary>
		/// Same pattern as combos 1 to 3: selectChange with no argument, then dispCorrect on 0 or
		/// initialize otherwise.
		/// </summary>
		private void cmbBoxCorr15_SelectedIndexChanged(object sender, System.EventArgs e)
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
			if (selectFlg == true)
			{
				// コンボボックスのインデックスを取得
				CorrectForm crr = (CorrectForm) action_;

				getCorData();

				if (crr.selectChange() != 0)
				{
					// 通信状況の取得に失敗した場合わ再描画
					initialize();
				}
				else
				{
					// 取得したデータを再表示
					dispCorrect();
				}
			}
			InOperationFlg_ = false;
		}
	}
}
