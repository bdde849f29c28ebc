/*
 * Runs several settings screens on one shared form. It casts action_ to the model for the current
 * screen and moves values between that model's screenControl lists and the matching arrays of
 * controls. Each initialize method fills the controls from the model, and each getData method
 * copies the user's edits back into it. Button and selection handlers pass a number to the model's
 * btnCommand_Click, btnMenu_Click or selectChange. They then branch on the returned code to redraw
 * the same screen, rebuild through initialize(), or close the form. The shared flags
 * InTransitionFlg_ and InOperationFlg_ make each guarded handler drop input while a transition or
 * another handler is still running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm;

namespace Selrinia.AVP
{
	public partial class frmAVPIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// Flow画面の画面遷移初期設定を行います。
		/// </summary>
		protected void initializeFlowForm()
		{
			// This flag is cleared for the whole rebuild. Any SelectedIndexChanged raised while
			// the combos are cleared and refilled below is then ignored by
			// cmbBoxFlow1_SelectedIndexChanged, rather than being sent to selectChange as user
			// input.
			this.selectFlg = false;
			// The cast assumes the current action is the flow screen's model. Any other action
			// type throws InvalidCastException here.
			AVPFlowForm form = (AVPFlowForm)this.action_;
			this.lblText.Text = this.action_.Title;
			int i = 0;
			// Each loop runs over the length of its control array and reads the model list at the
			// same position. Every screenControl list must therefore hold at least as many entries
			// as its control array.
			for (i = 0; i < flowButton_.Length; i++)
			{
				this.flowButton_[i].Text = form.screenControl.ButtonList[i].Value;
				this.flowButton_[i].Visible = form.screenControl.ButtonList[i].Visible;
			}
			int j = 0;
			for (j = 0; j < flowLabel_.Length; j++)
			{
				this.flowLabel_[j].Text = form.screenControl.LabelList[j].Value;
				this.flowLabel_[j].Visible = form.screenControl.LabelList[j].Visible;
				
				//配置の設定
				if (form.screenControl.LabelList[j].Align == CLabel.ALIGNTYPE.RIGHT)
				{
					// Only RIGHT and CENTER have their own branches. Any other align value falls
					// through to top-left.
					this.flowLabel_[j].TextAlign = System.Drawing.ContentAlignment.TopRight;
				}
				else if (form.screenControl.LabelList[j].Align == CLabel.ALIGNTYPE.CENTER)
				{
					this.flowLabel_[j].TextAlign = System.Drawing.ContentAlignment.TopCenter;
				}
				else
				{
					this.flowLabel_[j].TextAlign = System.Drawing.ContentAlignment.TopLeft;
				}
			}
			int k = 0;
			int l = 0;
			for (k = 0; k < flowCombo_.Length; k++)
			{
				// Items are cleared first so that a repeated initialization does not append the
				// model's list to the old one.
				if (this.flowCombo_[k].Items.Count > 0)
				{
					this.flowCombo_[k].Items.Clear();
				}
				// A hidden pull-down keeps no items because it was just cleared. Only visible
				// pull-downs are refilled.
				if (form.screenControl.PullDownList[k].Visible == true)
				{
					this.flowCombo_[k].Visible = true;
					for (l = 0; l < form.screenControl.PullDownList[k].ListItem.Length; l++ )
					{
						
						this.flowCombo_[k].Items.Add(form.screenControl.PullDownList[k].ListItem[l]);
					}
					// Only an index below the item count is applied. For example, with 3 items a
					// Listindex of 2 selects the third item, while 3 is skipped and the combo
					// keeps the empty selection left by Clear.
					if (this.flowCombo_[k].Items.Count > form.screenControl.PullDownList[k].Listindex)
					{
						this.flowCombo_[k].SelectedIndex = form.screenControl.PullDownList[k].Listindex;
					}
				}
				else
				{
					this.flowCombo_[k].Visible = false;
				}
			}
			int m = 0;
			for (m = 0; m < flowTextBox_.Length; m++)
			{
				this.flowTextBox_[m].Text = form.screenControl.TextBoxList[m].Value;
				this.flowTextBox_[m].Visible = form.screenControl.TextBoxList[m].Visible;
			}
			int n = 0;
			for (n = 0; n < flowCommandButton_.Length; n++)
			{
				this.flowCommandButton_[n].Text = form.screenControl.CmdButtonList[n].Value;
				this.flowCommandButton_[n].Visible = form.screenControl.CmdButtonList[n].Visible;
			}

            // getGrossStatus() is used directly as an index into imageList1, so its value must
            // stay within the number of images.
            this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

            LogOut log = LogOut.GetInstance();
            // The numeric value of db.gs is written to the LogOut singleton on every redraw of
            // this screen.
            log.Status = (int)this.action_.ComStack.db.gs;  //状態ログ出力

			// Selection events count as user input again only after every combo is populated.
			this.selectFlg = true;

            this.Focus();
        }

		/// <summary>
		/// フロー画面を表示する為に、データを取得するメソッド
		/// </summary>
		private void getFlowData()
		{
			// Works in the reverse direction of initializeFlowForm. It writes text box text and
			// each combo's SelectedIndex back into the model, so that btnMenu_Click and
			// selectChange see what is on screen. A combo with nothing selected stores -1.
			AVPFlowForm form = (AVPFlowForm)this.action_;
			int i = 0;
			for (i = 0; i < flowTextBox_.Length; i++)
			{
				form.screenControl.TextBoxList[i].Value = this.flowTextBox_[i].Text;
			}
			int j = 0;
			for (j = 0; j < flowCombo_.Length; j++)
			{
				form.screenControl.PullDownList[j].Listindex = this.flowCombo_[j].SelectedIndex;
			}
		}

		/// <summary>
		/// フローメニューボタンを押したときのイベントハンドラ
		/// </summary>
		private void btnFlow1_Click(object sender, EventArgs e)
		{
			// Guard shared by the click and selection handlers. Input during a screen transition,
			// or while another handler is running, is dropped. Otherwise InOperationFlg_ stays set
			// until the end of this handler, so events raised by the redraw it causes return at
			// once.
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPFlowForm form = (AVPFlowForm)this.action_;
			// Edits are copied into the model before the menu action runs, so the action works on
			// the values currently shown.
			this.getFlowData();
			int i;
			int btnno = 1;
            i = form.btnMenu_Click(btnno);
			// btnControl takes the code returned by the model and performs the resulting screen
			// change.
			this.btnControl(i);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// フロー画面のコマンドボタン1を押したときのイベントハンドラ
		/// </summary>
		private void btnComFlow1_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPFlowForm form = (AVPFlowForm)this.action_;
			int i;

            int btnno = 1;
            // Flow command buttons are numbered from 1, matching their position on screen.
            i = form.btnCommand_Click(btnno);

			this.btnControl(i);
			// Among the four flow command buttons, only this one sets clickBtnCode_. It does so
			// after btnControl has already handled the result.
			this.clickBtnCode_ = 1;
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// フロー画面のコマンドボタン2を押したときのイベントハンドラ
		/// </summary>
		private void btnComFlow2_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPFlowForm form = (AVPFlowForm)this.action_;
			int i;
			int btnno = 2;
            // Unlike the menu button, the command buttons do not copy the text boxes or combos
            // into the model first.
            i = form.btnCommand_Click(btnno); ;
			this.btnControl(i);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// フロー画面のコマンドボタン3を押したときのイベントハンドラ
		/// </summary>
		private void btnComFlow3_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPFlowForm form = (AVPFlowForm)this.action_;
			int i;
			
            int btnno = 3;
            i = form.btnCommand_Click(btnno);
            this.btnControl(i);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// フロー画面のコマンドボタン4を押したときのイベントハンドラ
		/// </summary>
		private void btnComFlow4_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPFlowForm form = (AVPFlowForm)this.action_;
			int i;
			
            int btnno = 4;
            i = form.btnCommand_Click(btnno);

			this.btnControl(i);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// フロー画面のコンボボックスを押したときのイベントハンドラ
		/// </summary>
		private void cmbBoxFlow1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// This is false while initializeFlowForm rebuilds the combos, so programmatic changes
			// to the selection are not sent to the model.
			if (this.selectFlg == true)
			{
				AVPFlowForm form = (AVPFlowForm)this.action_;
				this.getFlowData();
				// A nonzero result from selectChange(1) rebuilds the whole form through
				// initialize(). Zero keeps the flow screen and refreshes its controls from the
				// model.
				if (form.selectChange(1) != 0)
				{
					this.initialize();
				}
				else
				{
					this.initializeFlowForm();
				}
			}
			InOperationFlg_ = false;
		}
        #region travelCutOffForm 代替前移動止水ボタンを押したときのイベントハンドラ

		/// <summary>
		/// travelCutOff画面のボタン1を押したときのイベントハンドラ
		/// </summary>
		private void travelbut1_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// Return codes shared by the travel, zero-span and group-control handlers: 0 redraws
			// the same screen from the model, 1 rebuilds through initialize(), and 2 records
			// clickBtnCode_ 1 and closes the form. Any other value leaves the screen as it is.
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;
            
			int i;
            int btnno = 1;
            i = form.btnCommand_Click(btnno);

			// The text boxes are copied into the model only after the command has run. The command
			// therefore sees the values from the last copy, such as the one made when a text box
			// got focus. A code-0 redraw then refills the boxes with the text they already show.
			this.getDataTravelCutOff();
			if (i == 0)
			{
				this.initializeTravelCutOffForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// travelCutOff画面のボタン2を押したときのイベントハンドラ
		/// </summary>
		private void travelbut2_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// Buttons 2 to 4 make no copy of the text boxes into the model, before or after the
			// command.
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;
			int i;

            int btnno = 2;
            i = form.btnCommand_Click(btnno);

			if (i == 0)
			{
				this.initializeTravelCutOffForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// travelCutOff画面のボタン3を押したときのイベントハンドラ
		/// </summary>
		private void travelbut3_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;

            int btnno = 3;
            int i = form.btnCommand_Click(btnno);

			if (i == 0)
			{
				this.initializeTravelCutOffForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// travelCutOff画面のボタン4を押したときのイベントハンドラ
		/// </summary>
		private void travelbut4_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;

            int btnno = 4;
            int i = form.btnCommand_Click(btnno);

			if (i == 0)
			{
				this.initializeTravelCutOffForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

        #endregion

        #region travelCutOffForm 代替前テキストボックスを押したときのイベントハンドラ

		/// <summary>
		/// travelCutOff画面のテキスト1を押したときのイベントハンドラ
		/// </summary>
		private void travelCutOffHitex1_GotFocus(System.Object sender, System.EventArgs e)
		{
			// When the model marks this field for pad input, showInputPad edits the box against
			// its TextBoxList entry, and the result is copied into the model at once. Otherwise
			// the system input panel is shown. Focus handlers do not check InTransitionFlg_ or
			// InOperationFlg_.
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;
        	ResourceManager res 
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			// Index 0 is the model entry paired with travelCutOffHitex1. Each text box handler
			// uses its own fixed index.
			if( form.screenControl.TextBoxList[0].InputVisible ==true )
			{
				this.showInputPad( travelCutOffHitex1, form.screenControl.TextBoxList[0] );
				this.getDataTravelCutOff();
			}
			else
			{
	            //フォーカスが来たとき、SIPパッドを表示するように設定
				sipOn(1);
			}
		}

        /// <summary>
        /// Hides the input panel whichever branch GotFocus took, including after pad input.
        /// </summary>
        private void travelCutOffHitex1_LostFocus(System.Object sender, System.EventArgs e)
		{
	            //フォーカスが外れた時、SIPパッドを非表示にするように設定
				sipOn( 0 );
		}


		/// <summary>
		/// travelCutOff画面のテキスト2を押したときのイベントハンドラ
		/// </summary>
		private void travelCutOffLotex2_GotFocus(System.Object sender, System.EventArgs e)
		{
			// Same flow as the first text box, using model entry 1.
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;
			ResourceManager res 
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			if( form.screenControl.TextBoxList[1].InputVisible == true )
			{
				this.showInputPad( travelCutOffLotex2, form.screenControl.TextBoxList[1] );

				this.getDataTravelCutOff();
			}
			else
			{
	            //フォーカスが来たとき、SIPパッドを表示するように設定
				sipOn(1);
			}
		}

        /// <summary>
        /// Pairs with the GotFocus handler above to hide the panel again.
        /// </summary>
        private void travelCutOffLotex2_LostFocus(System.Object sender, System.EventArgs e)
		{
	            //フォーカスが外れた時、SIPパッドを非表示にするように設定
				sipOn( 0 );
		}


        #endregion

        #region travelCutOffForm 代替前移動止水画面の表示切り替え

		/// <summary>
		/// travelCutOff画面の初期設定を行います。
		/// </summary>
		protected void initializeTravelCutOffForm()
		{
			// Fills labels, text boxes and command buttons from the model, then refreshes the
			// status icon and the status log. Unlike initializeFlowForm, it does not change
			// selectFlg, because this screen has no combos to rebuild.
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;
			
			//RESMNGよりタイトルを取得
			this.lblText.Text = this.action_.Title;
			int i;
			// Labels, text boxes and command buttons are each walked by their own array length, so
			// each model list must be at least that long.
			for (i = 0; i < travelCutOffLabel_.Length; i++)
			{
				this.travelCutOffLabel_[i].Text = form.screenControl.LabelList[i].Value;
				this.travelCutOffLabel_[i].Visible = form.screenControl.LabelList[i].Visible;
			}
			int j;
			for (j = 0; j < travelCutOffTextBox_.Length; j++)
			{
				this.travelCutOffTextBox_[j].Text = form.screenControl.TextBoxList[j].Value;
				this.travelCutOffTextBox_[j].Visible = form.screenControl.TextBoxList[j].Visible;
			}
			int k;
			for (k = 0; k < travelCutOffCommandButton_.Length; k++)
			{
				this.travelCutOffCommandButton_[k].Text = form.screenControl.CmdButtonList[k].Value;  
				this.travelCutOffCommandButton_[k].Visible = form.screenControl.CmdButtonList[k].Visible;
			}
            // Same status icon lookup as the flow screen, so getGrossStatus() must index a valid
            // image.
            this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;  //状態ログ出力

            this.Focus();

        }

		/// <summary>
		/// travelCutOff画面を表示する為に、データを取得するメソッド
		/// </summary>
		private void getDataTravelCutOff()
		{
			// Only text boxes are written back. Labels and command buttons are display-only on
			// this screen.
			AVPTravelCutOffForm form = (AVPTravelCutOffForm)this.action_;
			//formの内容をscreenControlに取得
			int i = 0;
			for (i = 0; i < travelCutOffTextBox_.Length; i++)
			{
				form.screenControl.TextBoxList[i].Value = this.travelCutOffTextBox_[i].Text;
			}
		}
        #endregion

        #region saveResetForm SavakeResetForm画面の表示切り替え

		/// <summary>
		/// ユーザデータ保存ボタンを押したときのイベントハンドラ
		/// </summary>
		private void btnUserDataSave_Click(object sender, EventArgs e)
		{
			// Same guard as the other click handlers.
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;
			int btnno = 0;
			// Menu buttons on this screen are numbered from 0. The result of btnMenu_Click(0) is
			// not read, so the screen stays as it is whatever the model does.
			form.btnMenu_Click(btnno);
			InOperationFlg_ = false;
		}
        
		/// <summary>
		/// 補正値のリセットボタンを押したときのイベントハンドラ
		/// </summary>
		private void btnResetCorrects_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;
			int btnno = 1;
            // Code 4 is the only result acted on. It sets clickBtnCode_ to 2, not the 1 set by the
            // command buttons, and closes the form.
            int i = form.btnMenu_Click(btnno);
			if (i == 4)
			{
				this.clickBtnCode_ = 2;
				this.Close();
			}
            this.InOperationFlg_ = false;

		}
		
		/// <summary>
		/// 初期値セットボタンを押したときのイベントハンドラ
		/// </summary>
		private void btnInitialData_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;
			
			int btnno = 2;
			// Menu index 2. As with the save button, the result is not read.
			form.btnMenu_Click(btnno);
			InOperationFlg_ = false;
		}

		/// <summary>
		/// SaveReset画面のボタン1を押したときのイベントハンドラ
		/// </summary>
		private void btnSaveReset1_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;
			int btnno = 1;
			// Only code 2 does anything: it closes the form with clickBtnCode_ 1. No redraw is
			// made for any other code.
			int i = form.btnCommand_Click(btnno);
			if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
            this.InOperationFlg_ = false;
		}

		/// <summary>
		/// SaveReset画面のボタン2を押したときのイベントハンドラ
		/// </summary>
		private void btnSaveReset2_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// SaveReset画面のボタン3を押したときのイベントハンドラ
		/// </summary>
		private void btnSaveReset3_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// SaveReset画面のボタン4を押したときのイベントハンドラ
		/// ※通常はbtnControlに遷移するがこの場合、すでに全ての画面内の
        /// 遷移完了している。
        /// そのため特に何もする必要はない
		/// </summary>
		private void btnSaveReset4_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// 通常はbtnControlに遷移するがこの場合、すでに全ての画面内の
            // 遷移完了している。
            // そのため特に何もする必要はない
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;
            int btnno = 4;
            // The value returned by btnCommand_Click(4) is discarded.
            form.btnCommand_Click(btnno);
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// SaveReset画面の初期設定を行います。
        /// 画面には設定値を反映しない仕様である為
        /// リソース表記内容を表示する
		/// </summary>
		protected void initializeSaveResetForm()
		{
			// Fills only the menu and command buttons. This screen has no labels, text boxes or
			// combos to refresh.
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;

            //リソースからタイトル名取得
            this.lblText.Text = this.action_.Title;

            //中項目ボタン
			int i;
			// Each menu button takes its caption and visibility from the ButtonList entry at the
			// same index.
			for (i = 0; i < saveMenuButton_.Length; i++)
			{
				this.saveMenuButton_[i].Text = form.screenControl.ButtonList[i].Value;
				this.saveMenuButton_[i].Visible = form.screenControl.ButtonList[i].Visible;
			}

            //コマンドボタン
			int j;
			for (j = 0; j < saveResetCommandButton_.Length; j++)
			{
    				    this.saveResetCommandButton_[j].Text 
                           = form.screenControl.CmdButtonList[j].Value;
	    			    this.saveResetCommandButton_[j].Visible  
                           = form.screenControl.CmdButtonList[j].Visible;
            }

            // フローステータス等を更新
            this.pictureBox1.Image
                        = imageList1.Images[this.action_.ComStack.db.getGrossStatus()];

            // Writes the status to the log the same way the other initialize methods do.
            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;  //状態ログ出力

            this.Focus();
        }

		/// <summary>
		/// SaveReset画面を表示する為に、データを取得するメソッド
		/// </summary>
		private void getDataSaveReset()
		{
			// Copies the menu buttons' captions back into the ButtonList values, the reverse of
			// initializeSaveResetForm. Nothing else on this screen is written back.
			int i = 0;
			AVPSaveResetForm form = (AVPSaveResetForm)this.action_;
			for (i = 0; i < saveMenuButton_.Length; i++)
			{
				form.screenControl.ButtonList[i].Value = this.saveMenuButton_[i].Text;
			}
		}
        #endregion

        #region zeroSpanAngleForm 零点スパン補正値ボタンを押したときのイベントハンドラ

		/// <summary>
		/// ZeroSpanAngle画面のボタン1を押したときのイベントハンドラ
		/// </summary>
		private void zeroAnglebut1_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// Same code handling as the travel screen. Only button 1 copies the text boxes into
			// the model, and it does so after its command returns.
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;
            
			int i;
			int btnno = 1;
			i = form.btnCommand_Click(btnno);

			this.getDataZeroSpanAngle();
			if (i == 0)
			{
				this.initializeZeroSpanAngleForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// ZeroSpanAngle画面のボタン2を押したときのイベントハンドラ
		/// </summary>
		private void zeroAnglebut2_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// Button 2 sends command 2 and makes no copy of the text boxes.
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;
			int i;
			int btnno = 2;
			i = form.btnCommand_Click(btnno);

			if (i == 0)
			{
				this.initializeZeroSpanAngleForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// ZeroSpanAngle画面のボタン3を押したときのイベントハンドラ
		/// </summary>
		private void zeroAnglebut3_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// Button 3 sends command 3, with the same 0, 1 and 2 handling as the other buttons.
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;
            int i;
            int btnno = 3;
			i = form.btnCommand_Click(btnno);
			if (i == 0)
			{
				this.initializeZeroSpanAngleForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// ZeroSpanAngle画面のボタン4を押したときのイベントハンドラ
		/// </summary>
		private void zeroAnglebut4_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;

            int btnno = 4;
            int i = form.btnCommand_Click(btnno);
			if (i == 0)
			{
				this.initializeZeroSpanAngleForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// ZeroSpanAngle画面のボタン5を押したときのイベントハンドラ
		/// </summary>
		private void zeroAngleReadbut5_Click(object sender, EventArgs e)
		{
            if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;

            int btnno = 5;
			// Button 5 goes through btnMenu_Click with index 5 rather than btnCommand_Click, but
			// its result is read with the same 0, 1 and 2 codes.
			int i = form.btnMenu_Click(btnno);
			if (i == 0)
			{
				this.initializeZeroSpanAngleForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

        #endregion

        #region zeroSpanAngleForm 零点スパン補正値テキストボックスを押したときのイベントハンドラ

		/// <summary>
		/// ZeroSpanAngle画面のテキスト1を押したときのイベントハンドラ
		/// </summary>
		private void zeroAngle100tex1_GotFocus(System.Object sender, System.EventArgs e)
		{
			// Same flow as the travel screen's text boxes, with entry 0 paired with
			// zeroAngle100tex1.
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;
        	ResourceManager res 
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			if( form.screenControl.TextBoxList[0].InputVisible == true)
			{
				this.showInputPad( zeroAngle100tex1, form.screenControl.TextBoxList[0] );
				this.getDataZeroSpanAngle();
			}
			else
			{
	            //フォーカスが来たとき、SIPパッドを表示するように設定
				sipOn(1);
			}
		}

        /// <summary>
        /// Hides the input panel when the first box loses focus.
        /// </summary>
        private void zeroAngle100tex1_LostFocus(System.Object sender, System.EventArgs e)
		{
	            //フォーカスが外れた時、SIPパッドを非表示にするように設定
				sipOn( 0 );
		}


		/// <summary>
		/// ZeroSpanAngle画面のテキスト2を押したときのイベントハンドラ
		/// </summary>
		private void zeroAngle0tex2_GotFocus(System.Object sender, System.EventArgs e)
		{
			// Entry 1 of TextBoxList is paired with zeroAngle0tex2.
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;
        	ResourceManager res 
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			if( form.screenControl.TextBoxList[1].InputVisible == true)
			{
				this.showInputPad( zeroAngle0tex2, form.screenControl.TextBoxList[1] );

				this.getDataZeroSpanAngle();
			}
			else
			{
	            //フォーカスが来たとき、SIPパッドを表示するように設定
				sipOn(1);
			}
		}

        private void zeroAngle0tex2_LostFocus(System.Object sender, System.EventArgs e)
		{
	            //フォーカスが外れた時、SIPパッドを非表示にするように設定
				sipOn( 0 );
		}

        #endregion

        #region zeroSpanAngleForm 零点スパン補正値ボタンを押したときの画面表示を切り替え

		/// <summary>
		/// ZeroSpanAngle画面の初期設定を行います。
		/// </summary>
		protected void initializeZeroSpanAngleForm()
		{
			// Unlike the travel screen, this one also fills zeroAngleButton_ from ButtonList.
			// Labels, text boxes, command buttons and buttons each need a model list at least as
			// long as their array.
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;

            //RESMNGよりタイトル取得
            lblText.Text = action_.Title;
			int i;
			for (i = 0; i < zeroAngleLabel_.Length; i++)
			{
				zeroAngleLabel_[i].Text = form.screenControl.LabelList[i].Value;  
				zeroAngleLabel_[i].Visible = form.screenControl.LabelList[i].Visible;
			}
			int j;
            //テキストボックス
            for (j = 0; j < zeroAngleTextBox_.Length; j++)
			{
                    this.zeroAngleTextBox_[j].Text = form.screenControl.TextBoxList[j].Value;
                    this.zeroAngleTextBox_[j].Visible = form.screenControl.TextBoxList[j].Visible;
			}
			int k;
            //コマンドボタン
			for (k = 0; k < zeroAngleCommandButton_.Length; k++)
			{
				zeroAngleCommandButton_[k].Text 
					= form.screenControl.CmdButtonList[k].Value;  
				zeroAngleCommandButton_[k].Visible  
					= form.screenControl.CmdButtonList[k].Visible;
			}
			int l;
            //ボタン
			for (l = 0; l < zeroAngleButton_.Length; l++)
			{
				zeroAngleButton_[l].Text 
					= form.screenControl.ButtonList[l].Value;  
				zeroAngleButton_[l].Visible  
					= form.screenControl.ButtonList[l].Visible;
			}
            //フローステータスＩＣＯＮ更新
            this.pictureBox1.Image
                = imageList1.Images[action_.ComStack.db.getGrossStatus()];

            //フローステータスをログに出力
            LogOut log = LogOut.GetInstance();
            log.Status = (int)this.action_.ComStack.db.gs;  //状態ログ出力

            this.Focus();
        }

		/// <summary>
		/// ZeroSpanAngle画面を表示する為に、データを取得するメソッド
		/// </summary>
		private void getDataZeroSpanAngle()
		{
			AVPZeroSpanAngleForm form = (AVPZeroSpanAngleForm)this.action_;
			int i = 0;
			// Only the text boxes are written back, at matching indices.
			for (i = 0; i < zeroAngleTextBox_.Length; i++)
			{
				form.screenControl.TextBoxList[i].Value = this.zeroAngleTextBox_[i].Text;
			}
		}

        #endregion

        #region controlConfForm

		/// <summary>
		/// 群制御設定ボタン1を押したときのイベントハンドラ
		/// </summary>
		private void btnCC1_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// The group-control screen copies its inputs into the model before the command runs,
			// the opposite order from the travel and zero-span screens.
			AVPControlConfForm form = (AVPControlConfForm)this.action_;
			getDataControlConf();
			int i;
            // Command numbers start at 0 here, so button 1 sends 0 and button 4 sends 3.
            int btnno = 0;
            i = form.btnCommand_Click(btnno);
			if (i == 0)
			{
				this.initializeControlConfForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			// The flag is cleared whether the form was redrawn, rebuilt or closed.
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 群制御設定ボタン2を押したときのイベントハンドラ
		/// </summary>
		private void btnCC2_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// Same sequence as button 1, with command 1.
			AVPControlConfForm form = (AVPControlConfForm)this.action_;
			this.getDataControlConf();
            int i;
            int btnno = 1;
            i = form.btnCommand_Click(btnno);
			if (i == 0)
			{
				this.initializeControlConfForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 群制御設定ボタン3を押したときのイベントハンドラ
		/// </summary>
		private void btnCC3_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPControlConfForm form = (AVPControlConfForm)this.action_;
			this.getDataControlConf();
            int i;
            int btnno = 2;
            i = form.btnCommand_Click(btnno);
			if (i == 0)
			{
				this.initializeControlConfForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 群制御設定ボタン4を押したときのイベントハンドラ
		/// </summary>
		private void btnCC4_Click(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			AVPControlConfForm form = (AVPControlConfForm)this.action_;
			this.getDataControlConf();
            int i;
            int btnno = 3;
            i = form.btnCommand_Click(btnno);
			if (i == 0)
			{
				this.initializeControlConfForm();
			}
			else if (i == 1)
			{
				this.initialize();
			}
			else if (i == 2)
			{
				this.clickBtnCode_ = 1;
				this.Close();
			}
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// 群制御設定テキストボックス1を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC1_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);

            // Entry 0 of TextBoxList belongs to textBoxCC1. Boxes 2 to 7 use entries 1 to 6 in the
            // same way.
            if (form.screenControl.TextBoxList[0].InputVisible == true)
            {
                showInputPad(textBoxCC1, form.screenControl.TextBoxList[0]);

                this.getDataControlConf();
            }
            else
            {
                //フォーカスが来たとき、SIPパッドを表示するように設定
                sipOn(1);            
            }
        }

        private void textBoxCC1_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }
        
        /// <summary>
		/// 群制御設定テキストボックス2を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC2_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
            // Same flow as box 1, using entry 1.
            if (form.screenControl.TextBoxList[1].InputVisible == true)
            {
                showInputPad(textBoxCC2, form.screenControl.TextBoxList[1]);

                this.getDataControlConf();
            }
            else
            {
                //フォーカスが来たとき、SIPパッドを表示するように設定
	            sipOn(1);
            }
        }

        private void textBoxCC2_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }

        /// <summary>
		/// 群制御設定テキストボックス3を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC3_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
            // Same flow, using entry 2.
            if (form.screenControl.TextBoxList[2].InputVisible == true)
            {
                showInputPad(textBoxCC3, form.screenControl.TextBoxList[2]);

                this.getDataControlConf();
            }
            else
            {
                //フォーカスが来たとき、SIPパッドを表示するように設定
	            sipOn(1);
            }
        }

        private void textBoxCC3_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }
        
        /// <summary>
		/// 群制御設定テキストボックス4を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC4_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
            // Same flow, using entry 3.
            if (form.screenControl.TextBoxList[3].InputVisible == true)
            {
                showInputPad(textBoxCC4, form.screenControl.TextBoxList[3]);
                
                this.getDataControlConf();
            }
            else
            {
                //フォーカスが来たとき、SIPパッドを表示するように設定
	            sipOn(1);
            }
        }

        private void textBoxCC4_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }
        
        /// <summary>
		/// 群制御設定テキストボックス5を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC5_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
            // Same flow, using entry 4.
            if (form.screenControl.TextBoxList[4].InputVisible == true)
            {
                showInputPad(textBoxCC5, form.screenControl.TextBoxList[4]);

                this.getDataControlConf();
            }
            else
            {
                //フォーカスが来たとき、SIPパッドを表示するように設定
                sipOn(1);
            }
        }

        private void textBoxCC5_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }
        
        /// <summary>
		/// 群制御設定テキストボックス6を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC6_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
            // Same flow, using entry 5.
            if (form.screenControl.TextBoxList[5].InputVisible == true)
            {
                showInputPad(textBoxCC6, form.screenControl.TextBoxList[5]);

                this.getDataControlConf();
            }
            else
            {
                //フォーカスが来たとき、SIPパッドを表示するように設定
	            sipOn(1);
            }
        }

        private void textBoxCC6_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }
        
        /// <summary>
		/// 群制御設定テキストボックス7を押したときのイベントハンドラ
		/// </summary>
        private void textBoxCC7_GotFocus(System.Object sender, System.EventArgs e)
        {
            Selrinia.AVP.form.AVPControlConfForm form = (AVPControlConfForm)this.action_;
            ResourceManager res
				= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
            if (form.screenControl.TextBoxList[6].InputVisible == true)
            {
                showInputPad(textBoxCC7, form.screenControl.TextBoxList[6]);

                this.getDataControlConf();
				// Box 7 also acts as a selector. After pad input, and only while selectFlg is set,
				// selectChange(2) chooses between a full initialize() (nonzero) and a redraw of
				// this screen (zero). This happens without the InTransitionFlg_ or InOperationFlg_
				// checks used by the click handlers.
				if (this.selectFlg == true)
				{
					if (form.selectChange(2) != 0)
					{
						this.initialize();
					}
					else
					{
						this.initializeControlConfForm();
				    }
                }
            }
            else
            {
				//フォーカスが来たとき、SIPパッドを表示するように設定
	            sipOn(1);
            }
        }

        /// <summary>
        /// Hides the input panel, as for the other boxes.
        /// </summary>
        private void textBoxCC7_LostFocus(System.Object sender, System.EventArgs e)
        {
            //フォーカスが外れた時、SIPパッドを非表示にするように設定
            sipOn(0);
        }

		/// <summary>
		/// 群制御設定コンボボックスを押したときのイベントハンドラ
		/// </summary>
		private void comboBoxCC1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.InTransitionFlg_ == true)
			{
				return;
			}
			else
			{
				if (InOperationFlg_ == true)
				{
					return;
				}
				else
				{
					InOperationFlg_ = true;
				}
			}
			// The combo uses selectChange(1), while text box 7 uses selectChange(2). Both branch
			// on zero versus nonzero in the same way.
			if (this.selectFlg == true)
			{
				AVPControlConfForm form = (AVPControlConfForm)this.action_;
				// Current inputs are copied into the model first, so selectChange works on the new
				// selection.
				this.getDataControlConf();
				if (form.selectChange(1) != 0)
				{
					this.initialize();
				}
				else
				{
					this.initializeControlConfForm();
				}
			}
			InOperationFlg_ = false;
		}

        #endregion
	}
}
