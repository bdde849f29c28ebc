/*
 * Runs three screens of the individual adjustment form: transmitter adjustment, control-valve DAC
 * correction and monitoring. Each handler casts the shared action_ object to the screen-specific
 * form type, so action_ must already be that type or the cast throws InvalidCastException. Click
 * handlers ignore input while InTransitionFlg_ or InOperationFlg_ is set, hold InOperationFlg_
 * during the call, forward a button number to btnMenu_Click or btnCommand_Click, then act on the
 * returned ButtonRtnCode. The initialize methods copy the screenControl lists index by index into
 * the matching control arrays, then refresh the status image and the logged status. On the monitor
 * screen, timer3 and timer2 take turns issuing commands 4 and 5.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
	/// <summary>
	/// frmAVPIndividual の概要の説明です。
	/// </summary>
	public partial class frmAVPIndividual : System.Windows.Forms.Form
	{
		#region 送信機単体調整画面ボタン
		/// <summary>
		/// 送信機単体調整ボタン3
		/// </summary>
		private void travelTransmissorbut3_Click(object sender, System.EventArgs e)
		{
			// A click during a screen transition or during another handler is dropped rather than
			// queued.
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			// Held for the whole call so a second click or a selection change arriving mid-call
			// returns early; it is cleared at the end of the handler.
			InOperationFlg_ = true;

			form.AVPTravelTransmissiorForm frm = (form.AVPTravelTransmissiorForm)action_;
			// Numbering restarts per call: this third on-screen button is command 1 and the fourth
			// is command 2.
			int rtnCode = frm.btnCommand_Click(1);
			// disp redraws from the same form, ini runs the full initialize(), and back closes the
			// window. backIni and backHome are not handled here, so those codes leave the screen
			// as it is.
			if(rtnCode == (int)ButtonRtnCode.disp)
			{
				initializeTravelTransmissorForm();
			}
			else if(rtnCode == (int)ButtonRtnCode.ini)
			{
				initialize();
			}
			else if(rtnCode == (int)ButtonRtnCode.back)
			{
				// Set before Close so the value is already in place when the closing logic runs.
				clickBtnCode_ = 1;
				Close();
			}
            InOperationFlg_ = false;
		}

		/// <summary>
		/// 送信機単体調整ボタン4
		/// </summary>
		private void travelTransmissorbut4_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPTravelTransmissiorForm frm = (form.AVPTravelTransmissiorForm)action_;
			// Same flow as the previous handler, but sends command 2.
			int rtnCode = frm.btnCommand_Click(2);
			if(rtnCode == (int)ButtonRtnCode.disp)
			{
				initializeTravelTransmissorForm();
			}
			else if(rtnCode == (int)ButtonRtnCode.ini)
			{
				initialize();
			}
			else if(rtnCode == (int)ButtonRtnCode.back)
			{
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}

		#endregion

		/// <summary>
		/// UI Control 初期化処理（送信機単体調整）
		/// </summary>
		protected void initializeTravelTransmissorForm()
		{
			form.AVPTravelTransmissiorForm frm = (form.AVPTravelTransmissiorForm)action_;

			lblText.Text = action_.Title;

			//ラベルの初期化
			for(int i = 0; i < travelTransmissiorLabel_.Length; i ++)
			{
				// Control index i maps to list index i. Each screenControl list needs at least as
				// many entries as the control array, or indexing fails.
				travelTransmissiorLabel_[i].Text = frm.screenControl.LabelList[i].Value;
				travelTransmissiorLabel_[i].Visible = frm.screenControl.LabelList[i].Visible;
			}
			//ボタンの初期化
			for(int i = 0; i < travelTransmissiorButton_.Length; i ++)
			{
				travelTransmissiorButton_[i].Text = frm.screenControl.ButtonList[i].Value;
				travelTransmissiorButton_[i].Visible = frm.screenControl.ButtonList[i].Visible;
			}
			// コマンドボタンの初期化
			for(int i = 0; i < travelTransmissiorCommandButton_.Length; i ++)
			{
				travelTransmissiorCommandButton_[i].Text = frm.screenControl.CmdButtonList[i].Value;
				travelTransmissiorCommandButton_[i].Visible = frm.screenControl.CmdButtonList[i].Visible;
			}

			// ステータス表示
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			// ログ（ステータス）
			LogOut log = LogOut.GetInstance();
			// The log status is taken from db.gs, while the image above uses getGrossStatus(), so
			// the two are read separately.
			log.Status = (int)action_.ComStack.db.gs;

			// Puts keyboard focus back on the form after the controls are rebuilt.
			this.Focus();

		}

		#region 調整DAC補正画面ボタン
		/// <summary>
		/// 制御弁DAC補正ボタン1
		/// </summary>
		private void correctDACbut1_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
		
			//エリアの更新
			getDataCorrectDAC();

			// getDataCorrectDAC runs first so btnMenu_Click sees the combo selections the user
			// just made. Buttons 1 and 2 go to btnMenu_Click, while buttons 3 and 4 go to
			// btnCommand_Click as commands 1 and 2.
			int rtnCode = frm.btnMenu_Click(1);
			if(rtnCode == (int)ButtonRtnCode.disp)
			{
				initializeCorrectDACForm();
			}
			else if(rtnCode == (int)ButtonRtnCode.ini)
			{
				initialize();
			}
			else if(rtnCode == (int)ButtonRtnCode.back)
			{
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 制御弁DAC補正ボタン2
		/// </summary>
		private void correctDACbut2_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
		
			//エリアの更新
			getDataCorrectDAC();

			int rtnCode = frm.btnMenu_Click(2);
			if(rtnCode == (int)ButtonRtnCode.disp)
			{
				initializeCorrectDACForm();
			}
			else if(rtnCode == (int)ButtonRtnCode.ini)
			{
				initialize();
			}
			else if(rtnCode == (int)ButtonRtnCode.back)
			{
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 制御弁DAC補正ボタン3
		/// </summary>
		private void correctDACbut3_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
			
			//エリアの更新
			getDataCorrectDAC();

			// Third button: sent as command 1 through btnCommand_Click, after the combo selections
			// are stored.
			int rtnCode = frm.btnCommand_Click(1);
			if(rtnCode == (int)ButtonRtnCode.disp)
			{
				initializeCorrectDACForm();
			}
			else if(rtnCode == (int)ButtonRtnCode.ini)
			{
				initialize();
			}
			else if(rtnCode == (int)ButtonRtnCode.back)
			{
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 制御弁DAC補正ボタン4
		/// </summary>
		private void correctDACbut4_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
			
			//エリアの更新
			getDataCorrectDAC();

			// Fourth button: sent as command 2 through btnCommand_Click.
			int rtnCode = frm.btnCommand_Click(2);
			if(rtnCode == (int)ButtonRtnCode.disp)
			{
				initializeCorrectDACForm();
			}
			else if(rtnCode == (int)ButtonRtnCode.ini)
			{
				initialize();
			}
			else if(rtnCode == (int)ButtonRtnCode.back)
			{
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}

		#endregion

		/// <summary>
		/// UI Control 初期化処理（制御弁DAC補正）
		/// </summary>
		protected void initializeCorrectDACForm()
		{
			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
			
			// The title label is assigned on every call.
			lblText.Text = action_.Title;

			//ラベルの初期化
			for(int i = 0; i < correctDACLabel_.Length; i ++)
			{
				correctDACLabel_[i].Text = frm.screenControl.LabelList[i].Value;
				correctDACLabel_[i].Visible = frm.screenControl.LabelList[i].Visible;
			}
			// 次位置
			int[] Index = new int[correctDACCombo_.Length];
			// Indices are copied before any combo is cleared or refilled. The values applied below
			// are those held before the loop, whatever writes to Listindex happen while items
			// change.
			for(int i = 0; i < correctDACCombo_.Length; i ++)
				Index[i] = frm.screenControl.PullDownList[i].Listindex;
			//コンボボックスの初期化
			for(int i = 0; i < correctDACCombo_.Length; i ++)
			{
				//データとテキストを対にしてリストアイテムを登録する
				if(correctDACCombo_[i].Items.Count > 0)
					correctDACCombo_[i].Items.Clear();

				// visible
				if(frm.screenControl.PullDownList[i].Visible == true)
				{
					// コンボ表示
					correctDACCombo_[i].Visible = true;

					// item
					for(int j = 0; j < frm.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						// After Clear the combo has no selection. The saved index is applied only
						// when it is below the item count: Listindex 2 with 3 items selects the
						// third item, Listindex 3 with 3 items leaves nothing selected, and -1
						// keeps the combo empty.
						correctDACCombo_[i].Items.Add(frm.screenControl.PullDownList[i].ListItem[j]);
					}
					// 次位置が現在位置 
					if(correctDACCombo_[i].Items.Count > Index[i])
					{
						// 次位置
						correctDACCombo_[i].SelectedIndex = Index[i];
					}
				}
				else
				{
					// コンボ非表示
					correctDACCombo_[i].Visible = false;
				}
			}
			//ボタンの初期化
			for(int i = 0; i < correctDACButton_.Length; i ++)
			{
				// Same index-for-index copy as the labels, using ButtonList.
				correctDACButton_[i].Text = frm.screenControl.ButtonList[i].Value;
				correctDACButton_[i].Visible = frm.screenControl.ButtonList[i].Visible;
			}
			// コマンドボタンの初期化
			for(int i = 0; i < correctDACCommandButton_.Length; i ++)
			{
				correctDACCommandButton_[i].Text = frm.screenControl.CmdButtonList[i].Value;
				correctDACCommandButton_[i].Visible = frm.screenControl.CmdButtonList[i].Visible;
			}
			
			// ステータス表示
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			// ログ（ステータス）
			LogOut log = LogOut.GetInstance();
			// Same status refresh as the transmitter screen.
			log.Status = (int)action_.ComStack.db.gs;

			this.Focus();

		}

		/// <summary>
		/// 調整DAC補正画面のテキストエリアに入力された任意の値をDBクラスに反映する。
		/// </summary>
		private void getDataCorrectDAC()
		{
			// Writes each combo's SelectedIndex into the same position in PullDownList. A combo
			// with no selection stores -1.
			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
			
			//制御弁DAC補正
			for(int i = 0; i < correctDACCombo_.Length; i ++)
				frm.screenControl.PullDownList[i].Listindex = correctDACCombo_[i].SelectedIndex;

		}

		/// <summary>
		/// 調整DAC補正画面のボタンをクリックする[制御弁DAC補正]
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void correctDACButton_SelectedIndexChange(object sender, System.EventArgs e)
		{
			// Skipped while a click handler runs, so selection changes made during a redraw are
			// not written back.
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPCorrectDACForm frm = (form.AVPCorrectDACForm)action_;
			
			// Keeps PullDownList in step with every user selection, not only with button clicks.
			getDataCorrectDAC();
			InOperationFlg_ = false;
		}

		/// <summary>
		/// UI Control 初期化処理（監視画面）
		/// </summary>
		protected void initializeMonitorForm()
		{
			// Kept false for the whole update and set back to true at the end.
			selectFlg = false;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			
			Font	fontTemp = null;

			// Here and below, each property is assigned only when it differs, so repeated calls
			// leave unchanged controls untouched.
			if(lblText.Text != action_.Title)
				lblText.Text = action_.Title;
	
			//ボタンの初期化
			for(int i = 0; i < monitorButton_.Length; i ++)
			{
				// 有効切替
				if(monitorButton_[i].Enabled != frm.screenControl.ButtonList[i].Enabled)
					monitorButton_[i].Enabled = frm.screenControl.ButtonList[i].Enabled;

				// 文字切替
				if(monitorButton_[i].Text != frm.screenControl.ButtonList[i].Value)
					monitorButton_[i].Text = frm.screenControl.ButtonList[i].Value;

				// 表示切替
				if(monitorButton_[i].Visible != frm.screenControl.ButtonList[i].Visible)
					monitorButton_[i].Visible = frm.screenControl.ButtonList[i].Visible;
				
				// Button fonts take both size and weight from ButtonList. The font name stays the
				// control's own.
				if( frm.screenControl.ButtonList[i].Bold )
				{
					fontTemp = new Font(monitorButton_[i].Font.Name
										,frm.screenControl.ButtonList[i].FontSize
										,FontStyle.Bold);
				}
				else
				{
					fontTemp = new Font(monitorButton_[i].Font.Name
										,frm.screenControl.ButtonList[i].FontSize
										,FontStyle.Regular);
				}
				
				// A new Font is built on every pass, but it is only assigned when its style or
				// size differs from the current one.
				if( monitorButton_[i].Font.Style != fontTemp.Style  
						|| monitorButton_[i].Font.Size != fontTemp.Size)
					monitorButton_[i].Font = fontTemp;
			}
			
			//ラベルの初期化
			for(int i = 0; i < monitorLabel_.Length; i ++)
			{
				// 有効切替
				if(monitorLabel_[i].Enabled != frm.screenControl.LabelList[i].Enabled)
					monitorLabel_[i].Enabled = frm.screenControl.LabelList[i].Enabled;

				// 文字切替
				if(monitorLabel_[i].Text != frm.screenControl.LabelList[i].Value)
					monitorLabel_[i].Text = frm.screenControl.LabelList[i].Value;

				// 表示切替
				if(monitorLabel_[i].Visible != frm.screenControl.LabelList[i].Visible)
					monitorLabel_[i].Visible = frm.screenControl.LabelList[i].Visible;

				// フォントカラー切替
				if(monitorLabel_[i].ForeColor != frm.screenControl.LabelList[i].FontColor)
					monitorLabel_[i].ForeColor = frm.screenControl.LabelList[i].FontColor;

				// Labels keep their current font size; only bold versus regular comes from
				// LabelList.
				if( frm.screenControl.LabelList[i].Bold )
				{
					fontTemp = new Font(monitorLabel_[i].Font.Name
										,monitorLabel_[i].Font.Size
										,FontStyle.Bold);
				}
				else
				{
					fontTemp = new Font(monitorLabel_[i].Font.Name
										,monitorLabel_[i].Font.Size
										,FontStyle.Regular);
				}
				
				// Only the style is compared, since the size was copied from the control itself.
				if( monitorLabel_[i].Font.Style != fontTemp.Style )
					monitorLabel_[i].Font = fontTemp;

				// Align
				if( frm.screenControl.LabelList[i].Align == 2 )		// 右寄せ
				{
					// Align 2 maps to TopCenter here. Any value other than 1 or 2 falls through to
					// TopLeft.
					if(monitorLabel_[i].TextAlign != ContentAlignment.TopCenter)
						monitorLabel_[i].TextAlign = ContentAlignment.TopCenter;
				}
				else if( frm.screenControl.LabelList[i].Align == 1 )	// 中央寄せ
				{
					if(monitorLabel_[i].TextAlign != ContentAlignment.TopCenter - 2)
						monitorLabel_[i].TextAlign = ContentAlignment.TopCenter - 2;
				}
				else													// 左寄せ
				{
					if(monitorLabel_[i].TextAlign != ContentAlignment.TopLeft)
						monitorLabel_[i].TextAlign = ContentAlignment.TopLeft;
				}
			}

			// Label 12 is set again after the loop and always assigned: 8.75 pt by default, or
			// 7.75 pt when the OS language equals PRM_LANG_US, with weight from
			// LabelList[12].Bold. monitorLabel_ needs at least 13 entries.
			float fontsize = 8.75f;
			if (Constant.PRM_LANG_US.Equals(
				StringUtil.GetOsLanguage())) {
				fontsize = 7.75f;
			}

			if( frm.screenControl.LabelList[12].Bold )
			{
				monitorLabel_[12].Font = new Font(	monitorLabel_[12].Font.Name,
					fontsize,
					FontStyle.Bold );
			}
			else
			{
				monitorLabel_[12].Font = new Font(	monitorLabel_[12].Font.Name,
					fontsize,
					FontStyle.Regular );
			}



			//コマンドボタンの初期化
			for(int i = 0; i < monitorCommandButton_.Length; i ++)
			{
				// 文字切替
				if(monitorCommandButton_[i].Text != frm.screenControl.CmdButtonList[i].Value)
					monitorCommandButton_[i].Text = frm.screenControl.CmdButtonList[i].Value;

				// 表示切替
				if(monitorCommandButton_[i].Visible != frm.screenControl.CmdButtonList[i].Visible)
					monitorCommandButton_[i].Visible = frm.screenControl.CmdButtonList[i].Visible;
				// Command buttons also mirror Enabled, which the other screens do not copy.
				if(monitorCommandButton_[i].Enabled != frm.screenControl.CmdButtonList[i].Enabled)
					monitorCommandButton_[i].Enabled = frm.screenControl.CmdButtonList[i].Enabled;
			}

			// サーバーイベント
			if(frm.privateEvent)
			{
				//画面遷移待ち
				if(!frm.TranFlg)
				{	
					// timer3 is only started when TranFlg is false. Its tick sends command 4 and
					// starts timer2, whose tick sends command 5 and restarts timer3. The cycle
					// runs until a redraw takes the else branch below.
					timer3.Enabled = true;
				}

				// メニューボタンの制御
				btnHome.Enabled = false;
				// While the server event is active, the navigation buttons and menu items are
				// locked.
				btnSummary.Enabled = false;
				btnSetting.Enabled = false;
				btnView.Enabled = false;
				btnSindan.Enabled = false;
				btnHelp.Enabled = false;

				// メニューアイテムの制御
				menuEnable(false);

			}
			else
			{
				// 自イベント

				// タイマーストップ
				timer3.Enabled = false;
				// Both timers are stopped, which ends the timer3 and timer2 cycle.
				timer2.Enabled = false;

				// ボタンの制御
				btnHome.Enabled = true;
				btnSummary.Enabled = true;
				btnSetting.Enabled = true;
				btnView.Enabled = true;
				btnSindan.Enabled = true;
				btnHelp.Enabled = true;

				// メニューアイテムの制御
				menuEnable(true);

			}

			// ステータス表示
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			// ログ（ステータス）
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;
		
			//初回フラグ
			frm.UnitSettingFlg = false;

			// Set only after every control, the timers and the menu are updated.
			selectFlg = true;

			this.Focus();
		}

		/// <summary>
		/// メニューアイテムの制御
		/// </summary>
		/// <param name="enableFlg"></param>
		private void menuEnable(bool enableFlg)
		{
			// Applies enableFlg to every item except the last.
			for( int i = 0; i < this.Menu.MenuItems.Count-1; i++ )
			{
				this.Menu.MenuItems[i].Enabled = enableFlg;
			}
			// The last menu item follows enableFlg only when the OS language equals PRM_LANG_US.
			// Otherwise it is disabled on every call.
			if( Constant.PRM_LANG_US.Equals(
				StringUtil.GetOsLanguage()) ) {
				this.Menu.MenuItems[this.Menu.MenuItems.Count-1].Enabled = enableFlg;
			} else {
				this.Menu.MenuItems[this.Menu.MenuItems.Count-1].Enabled = false;
			}
			// Called with false whatever enableFlg is.
			SIPControl.setSipButton(false);
		}

		/// <summary>
		/// 流量パラメータ画面のテキストエリアに値を反映する。
		/// </summary>
		private void getMonitorData()
		{
			// Casts to AVPFlowForm rather than the monitor form, so it only works while a flow
			// screen is the current action. Text boxes and combos are copied by index, and an
			// unselected combo gives -1.
			form.AVPFlowForm frm = (form.AVPFlowForm)action_;
			
			//テキストボックスに入力された任意の値をDBクラスに反映する。
			for(int i = 0; i < flowTextBox_.Length; i ++)
			{
				frm.screenControl.TextBoxList[i].Value = flowTextBox_[i].Text;
			}

			//プルダウンの値
			for(int i = 0; i < flowCombo_.Length; i ++)
				frm.screenControl.PullDownList[i].Listindex = flowCombo_[i].SelectedIndex;
		}

		#region 監視モニタ画面ボタン
		/// <summary>
		/// 監視モニター画面ボタン1
		/// </summary>
		private void btnMonitor1_Click(object sender, System.EventArgs e)
		{
			// The monitor handlers pass their button number 1 to 12 straight to btnMenu_Click and
			// hand the result to btnControl instead of branching locally.
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(1);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン2
		/// </summary>
		private void btnMonitor2_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(2);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン3
		/// </summary>
		private void btnMonitor3_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(3);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン4
		/// </summary>
		private void btnMonitor4_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(4);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン5
		/// </summary>
		private void btnMonitor5_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(5);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン6
		/// </summary>
		private void btnMonitor6_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(6);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン7
		/// </summary>
		private void btnMonitor7_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(7);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン8
		/// </summary>
		private void btnMonitor8_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(8);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン9
		/// </summary>
		private void btnMonitor9_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(9);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン10
		/// </summary>
		private void btnMonitor10_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(10);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン11
		/// </summary>
		private void btnMonitor11_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(11);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン12
		/// </summary>
		private void btnMonitor12_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnMenu_Click(12);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン13（共通コマンド１）
		/// </summary>
		private void btnComMonitor1_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int	rtnCode = frm.btnCommand_Click(1);

			btnControl(rtnCode);
			// Set after btnControl, whatever code was returned.
			clickBtnCode_ = 1;
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン14（共通コマンド２）
		/// </summary>
		private void btnComMonitor2_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			// The cast happens before the flag is taken, so that CollectFlg can be checked first.
			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;

			// While CollectFlg is set, the click is dropped without taking InOperationFlg_.
			if(frm.CollectFlg)
			{
				return;
			}

			InOperationFlg_ = true;

			int	rtnCode = frm.btnCommand_Click(2);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 監視モニター画面ボタン15（共通コマンド３）
		/// </summary>
		private void btnComMonitor3_Click(object sender, System.EventArgs e)
		{
			if (InTransitionFlg_) return;
			if (InOperationFlg_) return;

			InOperationFlg_ = true;

			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			// Common command 3, handled through btnControl like the others.
			int	rtnCode = frm.btnCommand_Click(3);

			btnControl(rtnCode);
			InOperationFlg_ = false;
		}
		#endregion
	
		#region タイマー操作
		// 現在処理
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so the tick does not fire again while command 5 runs. The timer
			// handlers do not check InOperationFlg_.
			this.timer2.Enabled = false;
			
			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int rtnCode = frm.btnCommand_Click(5);

			// コントロール
			btnControl(rtnCode);		
			// Hands control back to timer3, which keeps the alternation going.
			timer3.Enabled = true;
		}
		// 開始処理
		private void timer3_Tick(object sender, System.EventArgs e)
		{
			// Disabled before command 4 for the same reason as in timer2.
			this.timer3.Enabled = false;
			form.AVPMonitorForm frm = (form.AVPMonitorForm)action_;
			int rtnCode = frm.btnCommand_Click(4);
			
			// timer2 is started before btnControl, so any timer change made during btnControl
			// takes effect after this one.
			this.timer2.Enabled = true;
			// コントロール
			btnControl(rtnCode);
		}

		#endregion

		#region テキストボックス表示値設定
		private void duInputlab2_ParentChanged(object sender, System.EventArgs e)
		{		
		}



		// 丸め処理
		public double opeRound(double vValue)
		{
			double roundValue;			
			// 10 to the power 0 is 1, so values are rounded to whole numbers.
			double dRound = System.Math.Pow(10, 0);
			
			// 丸める値 > 0
			if(vValue > 0)
			{
				// Positive halves round up: 2.5 gives Floor(3.0) = 3, and 2.4 gives Floor(2.9) =
				// 2.
				roundValue = System.Math.Floor(vValue * dRound + 0.5) / dRound;
			}
			else
			{
				// Zero and negatives land here, so halves round away from zero: -2.5 gives
				// Ceiling(-3.0) = -3, and 0 gives Ceiling(-0.5), which is zero.
				roundValue = System.Math.Ceiling(vValue * dRound - 0.5) / dRound;
			}
			return roundValue;
		}
		#endregion

		#region ダミーサインコントロール
		private void dummySignal_GotFocus(object sender, System.EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// 動作モードを取得し、表示します。
		/// </summary>
		private void getMode()
		{
			// The mode is read from the session, the resource manager from app_, and the system
			// parameters from the ApplicationContext singleton.
			string mode = (string)session_.getAttribute(Constant.SESSION_OPE_MODE);
			System.Resources.ResourceManager res = 
				(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			Hashtable sysprm = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(
				Constant.APPLICATION_SYSPRM);

			// Defaults to PRM_LANG_JP when no system parameter table is registered.
			string langCode = Constant.PRM_LANG_JP;
			if(sysprm != null) {
				langCode = (string)sysprm[Constant.SYSPRM_LANG];
			}

			// Only the monitor and config modes update lblMode. Any other mode leaves the label as
			// it was.
			if (Constant.OPE_MONITOR_MODE.Equals(mode)) {
				if(langCode.Equals(Constant.PRM_LANG_US)){
					// Under PRM_LANG_US the label switches to MS UI Gothic at 8.25 pt before its
					// text is set.
					lblMode.Font = new System.Drawing.Font("MS UI Gothic", (float)8.25, System.Drawing.FontStyle.Regular);
				}
				lblMode.Text= res.GetString("00238");
				lblMode.Visible = true;
			} else if(Constant.OPE_CONFIG_MODE.Equals(mode)) {
				if(langCode.Equals(Constant.PRM_LANG_US)){
					lblMode.Font = new System.Drawing.Font("MS UI Gothic", (float)8.25, System.Drawing.FontStyle.Regular);
				}
				lblMode.Text= res.GetString("00239");
				lblMode.Visible = true;
			}
		}

		/// <summary>
		/// Values returned by btnMenu_Click and btnCommand_Click. The per-screen handlers here only
		/// branch on disp, ini and back.
		/// </summary>
		private enum ButtonRtnCode : int
		{
			disp = 0,
			ini = 1,
			back = 2,
			backIni = 3,
			backHome = 4,
		}
	}
}
