/*
 * Binds the range screens, the input/output mode control screen and the DE config screen of
 * frmSCTIndividual to the action object held in action_. Each initialize method copies values from
 * action_'s screenControl lists into the form's control arrays, with selectFlg cleared while it
 * does so and set again at the end. Focus, click and selection handlers copy control values back
 * into those lists, call into the action, and then redraw the screen or hand the result to
 * btnControl. InTransitionFlg_ and InOperationFlg_ make every click and selection handler return
 * at once while a transition or another handler is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.SCT.form;

namespace Selrinia.SCT
{
	/// <summary>
	/// 範囲情報フォーム用クラス
	/// </summary>
	public partial class frmSCTIndividual : System.Windows.Forms.Form
	{
		//**********************  範囲情報画面  **********************************

		/// <summary>
		/// 範囲情報画面の初期化
		/// </summary>
		protected void initializeRangeForm()
		{
			// Cleared first so that GotFocus and SelectedIndexChanged handlers raised by the
			// programmatic changes below (clearing items, setting SelectedIndex) skip their work
			// until the flag is set again at the end.
			this.selectFlg = false;

			// The cast throws InvalidCastException unless action_ is an SCTRange, so this method
			// applies only while a range action is current.
			SCTRange rangeForm = (SCTRange)action_;

			lblText.Text = this.action_.Title;

			// Every loop here is bounded by the control array's length, so each screenControl list
			// must hold at least that many entries; any extra entries are ignored.
			for (int i = 0; i < rangeLabel_.Length; i++)
			{
				rangeLabel_[i].Text		= rangeForm.screenControl.LabelList[i].Value;
				rangeLabel_[i].Visible	= rangeForm.screenControl.LabelList[i].Visible;
				rangeLabel_[i].Enabled	= rangeForm.screenControl.LabelList[i].Enabled;
			}

			for (int i = 0; i < rangeTextBox_.Length; i++)
			{
				rangeTextBox_[i].Text		= rangeForm.screenControl.TextBoxList[i].Value;
				rangeTextBox_[i].Visible	= rangeForm.screenControl.TextBoxList[i].Visible;
				rangeTextBox_[i].Enabled	= rangeForm.screenControl.TextBoxList[i].Enabled;
				//テキストボックス内文字列位置
				if (rangeForm.screenControl.TextBoxList[i].Align == 2)
				{
					// Only Align 2 changes TextAlign; any other value leaves the previous
					// alignment, so a box right-aligned on an earlier draw stays right-aligned.
					rangeTextBox_[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				}
			}

			// The saved indices are all read from PullDownList before any combo is cleared or
			// refilled, then restored after each refill.
			int[] listIndex = new int[rangeComboBox_.Length];
			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				listIndex[i]	= rangeForm.screenControl.PullDownList[i].Listindex;		//現在の値を保持する。
			}

			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				// Clearing resets the combo's selection; selectFlg is false here, so the change
				// handler does not write that reset back into PullDownList.
				if (rangeComboBox_[i].Items.Count > 0)
				{
					rangeComboBox_[i].Items.Clear();
				}

				// A hidden pulldown stays empty because its items were cleared above.
				if (rangeForm.screenControl.PullDownList[i].Visible)
				{
					rangeComboBox_[i].Visible = true;

					for (int j = 0; j < rangeForm.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						rangeComboBox_[i].Items.Add(rangeForm.screenControl.PullDownList[i].ListItem[j]);
					}

					// Restores the selection only when the saved index is below the new item
					// count; for example, with 3 items a saved index of 3 is skipped and the combo
					// keeps no selection, while -1 sets no selection.
					if (rangeComboBox_[i].Items.Count > listIndex[i])
					{
						rangeComboBox_[i].SelectedIndex = listIndex[i];		//保持しておいた値をここで再設定する。
					}
				}
				else
				{
					rangeComboBox_[i].Visible = false;
				}
			}

			//コモンボタンを処理
			for (int i = 0; i < rangeCommandButton_.Length; i++)
			{
				// Command buttons receive text and visibility only; their Enabled state is not
				// touched here.
				rangeCommandButton_[i].Text = rangeForm.screenControl.CmdButtonList[i].Value;
				rangeCommandButton_[i].Visible = rangeForm.screenControl.CmdButtonList[i].Visible;
			}

			// getGrossStatus is used directly as an index into imageList1, so it must fall within
			// the list's image count.
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
				
			//ログ出力用ステータスフラグ設定
			LogOut debug = LogOut.GetInstance();
			// The status value db.gs, cast to int, is copied into the LogOut singleton for use in
			// log output.
			debug.Status = (int)(this.action_.ComStack.db.gs);
			this.selectFlg = true;	//初期化が終わったらselectFlgをtrueにして再描画を許可

			//フォーカスを戻さないと数値キーやファンクションキーを受け取れない。
			Focus(); 
		}

		/// <summary>
		/// PP情報画面の初期化
		/// </summary>
		protected void initializePPRangeForm()
		{
			// Same sequence as initializeRangeForm, differing only in the action type cast below.
			this.selectFlg = false;

			// Throws InvalidCastException unless action_ is an SCTPPRange.
			SCTPPRange rangeForm = (SCTPPRange)action_;

			lblText.Text = this.action_.Title;

			for (int i = 0; i < rangeLabel_.Length; i++)
			{
				rangeLabel_[i].Text		= rangeForm.screenControl.LabelList[i].Value;
				rangeLabel_[i].Visible	= rangeForm.screenControl.LabelList[i].Visible;
				rangeLabel_[i].Enabled	= rangeForm.screenControl.LabelList[i].Enabled;
			}

			for (int i = 0; i < rangeTextBox_.Length; i++)
			{
				rangeTextBox_[i].Text		= rangeForm.screenControl.TextBoxList[i].Value;
				rangeTextBox_[i].Visible	= rangeForm.screenControl.TextBoxList[i].Visible;
				rangeTextBox_[i].Enabled	= rangeForm.screenControl.TextBoxList[i].Enabled;
				//テキストボックス内文字列位置
				if (rangeForm.screenControl.TextBoxList[i].Align == 2)
				{
					rangeTextBox_[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				}
			}

			// Saved before rebuilding so that each combo can be reselected after its items are
			// refilled.
			int[] listIndex = new int[rangeComboBox_.Length];
			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				listIndex[i]	= rangeForm.screenControl.PullDownList[i].Listindex;		//現在の値を保持する。
			}

			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				if (rangeComboBox_[i].Items.Count > 0)
				{
					rangeComboBox_[i].Items.Clear();
				}

				if (rangeForm.screenControl.PullDownList[i].Visible)
				{
					rangeComboBox_[i].Visible = true;

					for (int j = 0; j < rangeForm.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						rangeComboBox_[i].Items.Add(rangeForm.screenControl.PullDownList[i].ListItem[j]);
					}

					// A saved index equal to or above the refilled item count is not applied,
					// leaving the combo with no selection.
					if (rangeComboBox_[i].Items.Count > listIndex[i])
					{
						rangeComboBox_[i].SelectedIndex = listIndex[i];		//保持しておいた値をここで再設定する。
					}
				}
				else
				{
					rangeComboBox_[i].Visible = false;
				}
			}

			//コモンボタンを処理
			for (int i = 0; i < rangeCommandButton_.Length; i++)
			{
				rangeCommandButton_[i].Text = rangeForm.screenControl.CmdButtonList[i].Value;
				rangeCommandButton_[i].Visible = rangeForm.screenControl.CmdButtonList[i].Visible;
			}

			// The status image index comes from getGrossStatus and must be within imageList1.
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
				
			//ログ出力用ステータスフラグ設定
			LogOut debug = LogOut.GetInstance();
			debug.Status = (int)(this.action_.ComStack.db.gs);
			this.selectFlg = true;	//初期化が終わったらselectFlgをtrueにして再描画を許可

			//フォーカスを戻さないと数値キーやファンクションキーを受け取れない。
			Focus(); 
		}

		/// <summary>
		/// PT情報画面の初期化
		/// </summary>
		protected void initializePTRangeForm()
		{
			// Same sequence as initializeRangeForm, differing only in the action type cast below.
			this.selectFlg = false;

			// Throws InvalidCastException unless action_ is an SCTPTRange.
			SCTPTRange rangeForm = (SCTPTRange)action_;

			lblText.Text = this.action_.Title;

			for (int i = 0; i < rangeLabel_.Length; i++)
			{
				rangeLabel_[i].Text		= rangeForm.screenControl.LabelList[i].Value;
				rangeLabel_[i].Visible	= rangeForm.screenControl.LabelList[i].Visible;
				rangeLabel_[i].Enabled	= rangeForm.screenControl.LabelList[i].Enabled;
			}

			for (int i = 0; i < rangeTextBox_.Length; i++)
			{
				rangeTextBox_[i].Text		= rangeForm.screenControl.TextBoxList[i].Value;
				rangeTextBox_[i].Visible	= rangeForm.screenControl.TextBoxList[i].Visible;
				rangeTextBox_[i].Enabled	= rangeForm.screenControl.TextBoxList[i].Enabled;
				//テキストボックス内文字列位置
				if (rangeForm.screenControl.TextBoxList[i].Align == 2)
				{
					rangeTextBox_[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				}
			}

			// Read before any combo is rebuilt, then restored after each refill when it is in
			// range.
			int[] listIndex = new int[rangeComboBox_.Length];
			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				listIndex[i]	= rangeForm.screenControl.PullDownList[i].Listindex;		//現在の値を保持する。
			}

			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				if (rangeComboBox_[i].Items.Count > 0)
				{
					rangeComboBox_[i].Items.Clear();
				}

				if (rangeForm.screenControl.PullDownList[i].Visible)
				{
					rangeComboBox_[i].Visible = true;

					for (int j = 0; j < rangeForm.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						rangeComboBox_[i].Items.Add(rangeForm.screenControl.PullDownList[i].ListItem[j]);
					}

					if (rangeComboBox_[i].Items.Count > listIndex[i])
					{
						rangeComboBox_[i].SelectedIndex = listIndex[i];		//保持しておいた値をここで再設定する。
					}
				}
				else
				{
					rangeComboBox_[i].Visible = false;
				}
			}

			//コモンボタンを処理
			for (int i = 0; i < rangeCommandButton_.Length; i++)
			{
				rangeCommandButton_[i].Text = rangeForm.screenControl.CmdButtonList[i].Value;
				rangeCommandButton_[i].Visible = rangeForm.screenControl.CmdButtonList[i].Visible;
			}

			// The status image index comes from getGrossStatus and must be within imageList1.
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
				
			//ログ出力用ステータスフラグ設定
			LogOut debug = LogOut.GetInstance();
			debug.Status = (int)(this.action_.ComStack.db.gs);
			this.selectFlg = true;	//初期化が終わったらselectFlgをtrueにして再描画を許可

			//フォーカスを戻さないと数値キーやファンクションキーを受け取れない。
			Focus(); 
		}

		/// <summary>
		/// 範囲情報用テキストボックス1がフォーカスを獲得した時に実行される処理
		/// </summary>
		private void textBoxRange1_GotFocus(object sender, System.EventArgs e)
		{
			// Ignores focus gained during initialization, while selectFlg is false.
			if (selectFlg)
			{
				// This handler casts action_ to SCTRangeForm, so it throws if action_ is any other
				// type.
				SCTRangeForm dataForm = (SCTRangeForm)action_;
				// InputVisible decides between showing the input pad for this box and calling
				// sipOn(1).
				if (dataForm.screenControl.TextBoxList[0].InputVisible)
				{
					// setInputPadInfo is called with the box index before showInputPad, and that
					// index matches the TextBoxList entry passed to it.
					dataForm.setInputPadInfo(0);
					showInputPad(txtMidRange1, dataForm.screenControl.TextBoxList[0]);
					// Once the pad has been shown, the text of every range box, not only this one,
					// is copied back into TextBoxList.
					getDataTxtRange();
				}
				else
				{
					sipOn(1);
				}
			}
		}
		/// <summary>
		/// 範囲情報用テキストボックス1がフォーカスを失ったときに実行される処理
		/// </summary>
		private void textBoxRange1_LostFocus(object sender, System.EventArgs e)
		{
			// Calls sipOn(0) whenever the box loses focus, whatever selectFlg holds.
			sipOn(0);
		}
		/// <summary>
		/// 範囲情報用テキストボックス2がフォーカスを獲得した時に実行される処理
		/// </summary>
		private void textBoxRange2_GotFocus(object sender, System.EventArgs e)
		{
			if (selectFlg)
			{
				// Throws InvalidCastException unless action_ is an SCTRangeForm.
				SCTRangeForm dataForm = (SCTRangeForm)action_;
				if (dataForm.screenControl.TextBoxList[1].InputVisible)
				{
					// Index 1 selects the second TextBoxList entry, matching txtMidRange2.
					dataForm.setInputPadInfo(1);
					showInputPad(txtMidRange2, dataForm.screenControl.TextBoxList[1]);
					// Copies all range box texts into the action after the pad has been shown.
					getDataTxtRange();
				}
				else
				{
					sipOn(1);
				}
			}
		}
		/// <summary>
		/// 範囲情報用テキストボックス2がフォーカスを失ったときに実行される処理
		/// </summary>
		private void textBoxRange2_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(1);
		}

		/// <summary>
		/// 範囲情報テキストボックスのデータを取得してアクションクラスへ渡す
		/// </summary>
		private void getDataTxtRange()
		{
			// Copies each range text box into the TextBoxList entry with the same index,
			// overwriting the Value the screen was drawn from.
			SCTRangeForm rangeForm = (SCTRangeForm)action_;
			for (int i = 0; i < rangeTextBox_.Length; i++)
			{
				rangeForm.screenControl.TextBoxList[i].Value = rangeTextBox_[i].Text;
			}
		}

		/// <summary>
		/// 範囲情報プルダウンのデータを取得してアクションクラスへ渡す
		/// </summary>
		private void getDataComboRange()
		{
			SCTRangeForm rangeForm = (SCTRangeForm)action_;
			for (int i = 0; i < rangeComboBox_.Length; i++)
			{
				// Both the shown text and the index are copied; a combo with no selection gives
				// SelectedIndex -1 and its current Text.
				rangeForm.screenControl.PullDownList[i].Value = rangeComboBox_[i].Text;
				rangeForm.screenControl.PullDownList[i].Listindex = rangeComboBox_[i].SelectedIndex;
			}
		}


		#region コントロールイベント用処理エリア

		#region リスボタン操作系統

		/// <summary>
		/// 範囲情報コマンドボタン1がクリックされた時に実行される処理
		/// </summary>
		private void btnComRange1_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				// Returns without any action while a screen transition is in progress.
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			// Held true for the whole handler so that events raised by btnControl or by redrawing
			// return early; it is cleared again at the end.
			this.InOperationFlg_ = true;

			SCTRangeForm rangeForm = (SCTRangeForm)action_;
			// The action handles button 0 and returns a result code, which btnControl then acts
			// on.
			int buttonResult = rangeForm.btnCommand_Click(0);

			this.btnControl( buttonResult);

			// Set after btnControl returns, and whatever buttonResult was; only button 1 on this
			// screen sets clickBtnCode_.
			this.clickBtnCode_ = 1;

			this.InOperationFlg_ = false;
		}
		/// <summary>
		/// 範囲情報コマンドボタン2がクリックされた時に実行される処理
		/// </summary>
		private void btnComRange2_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTRangeForm rangeForm = (SCTRangeForm)action_;
			// Button index 1 goes to the action, and btnControl handles the returned code.
			int buttonResult = rangeForm.btnCommand_Click(1);

			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}
		/// <summary>
		/// 範囲情報コマンドボタン3がクリックされた時に実行される処理
		/// </summary>
		private void btnComRange3_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTRangeForm rangeForm = (SCTRangeForm)action_;
			// Button index 2 goes to the action, and btnControl handles the returned code.
			int buttonResult = rangeForm.btnCommand_Click(2);

			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}
		/// <summary>
		/// 範囲情報コマンドボタン4がクリックされた時に実行される処理
		/// </summary>
		private void btnComRange4_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTRangeForm rangeForm = (SCTRangeForm)action_;
			// Button index 3 goes to the action, and btnControl handles the returned code.
			int buttonResult = rangeForm.btnCommand_Click(3);

			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}

		#endregion	// ButtonClick イベント終了

		#region ComboChangeイベント処理


		/// <summary>
		/// 範囲情報プルダウン1が変更されたときに実行される処理
		/// </summary>
		private void cmbRange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			// Set before any redraw below, so SelectedIndexChanged raised while the combos are
			// rebuilt returns early from this handler.
			this.InOperationFlg_ = true;

			// Checked inside the operation guard, so a change during initialization also skips the
			// action call.
			if (this.selectFlg)
			{
				SCTRangeForm rangeForm = (SCTRangeForm)action_;
				// The combo values are pushed into PullDownList first, so that selectChange sees
				// the new selection.
				getDataComboRange();
				// A nonzero result rebuilds the whole form through initialize(); zero redraws only
				// this range screen from the updated lists.
				if (rangeForm.selectChange(0) != 0)
				{
					initialize();
				}
				else
				{
					initializeRangeForm();
				}
			}

			// Cleared on every path that reached the guard, including when selectFlg was false.
			this.InOperationFlg_ = false;
		}

		#endregion	// ComboChange イベント終了



		#endregion	// コントロールイベント用処理エリア終了


		//**********************  入力/出力モード制御情報画面  **********************************

		#region 入力/出力モード制御情報用ボタン処理エリア

		/// <summary>
		/// 入力/出力モード制御情報コマンドボタン1がクリックされた時に実行される処理
		/// </summary>
		private void btnDEOutputMode1_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			// Prevents re-entry while the menu action and redraw below run.
			this.InOperationFlg_ = true;

			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			// Only result 0 triggers the redraw; any other result leaves the screen as it is.
			int buttonResult = deOutputModeForm.btnMenu_Click(0);
			if (buttonResult == 0)
			{
				//再取得、再描画
				initializeDEOutputModeForm();
				// getMode runs after the screen is redrawn.
				getMode();
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// 入力/出力モード制御情報コマンドボタン2がクリックされた時に実行される処理
		/// </summary>
		private void btnDEOutputMode2_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			// Menu index 1; a result of 0 redraws the screen, as for button 1.
			int buttonResult = deOutputModeForm.btnMenu_Click(1);
			if (buttonResult == 0)
			{
				//再取得、再描画
				initializeDEOutputModeForm();
				getMode();
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// 入力/出力モード制御情報コマンドボタン3がクリックされた時に実行される処理
		/// </summary>
		private void btnDEOutputMode3_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			// Menu index 2; a result of 0 redraws the screen, as for button 1.
			int buttonResult = deOutputModeForm.btnMenu_Click(2);
			if (buttonResult == 0)
			{
				//再取得、再描画
				initializeDEOutputModeForm();
				getMode();
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// 入力/出力モード制御情報用テキストボックス1がフォーカスを獲得した時に実行される処理
		/// </summary>
		private void textBoxDEOutputMode1_GotFocus(object sender, System.EventArgs e)
		{
			// Ignores focus raised while the screen is being initialized.
			if (this.selectFlg)
			{
				SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
				// InputVisible decides between the input pad and sipOn(1); no pad info is set
				// first on this screen.
				if (deOutputModeForm.screenControl.TextBoxList[0].InputVisible)
				{
					// The pad is shown before the screen is redrawn and getMode runs.
					showInputPad(this.textBoxDEOutputMode1, deOutputModeForm.screenControl.TextBoxList[0]);
					initializeDEOutputModeForm();
					getMode();
				}
				else
				{
					sipOn(1);
				}
			}
		}
		/// <summary>
		/// 入力/出力モード制御情報用テキストボックス1がフォーカスを失ったときに実行される処理
		/// </summary>
		private void textBoxDEOutputMode1_LostFocus(object sender, System.EventArgs e)
		{
			// Calls sipOn(0) on every loss of focus, whatever selectFlg holds.
			sipOn(0);
		}
		/// <summary>
		/// 入力/出力モード制御情報用テキストボックス2がフォーカスを獲得した時に実行される処理
		/// </summary>
		private void textBoxDEOutputMode2_GotFocus(object sender, System.EventArgs e)
		{
			if (this.selectFlg)
			{
				SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
				// The second TextBoxList entry controls the second box.
				if (deOutputModeForm.screenControl.TextBoxList[1].InputVisible)
				{
					showInputPad(this.textBoxDEOutputMode2, deOutputModeForm.screenControl.TextBoxList[1]);
					initializeDEOutputModeForm();
					getMode();
				}
				else
				{
					sipOn(1);
				}
			}
		}
		/// <summary>
		/// 入力/出力モード制御情報用テキストボックス2がフォーカスを失ったときに実行される処理
		/// </summary>
		private void textBoxDEOutputMode2_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// 入力/出力モード制御情報用テキストボックス3がフォーカスを獲得した時に実行される処理
		/// </summary>
		private void textBoxDEOutputMode3_GotFocus(object sender, System.EventArgs e)
		{
			if (this.selectFlg)
			{
				SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
				// The third TextBoxList entry controls the third box.
				if (deOutputModeForm.screenControl.TextBoxList[2].InputVisible)
				{
					showInputPad(this.textBoxDEOutputMode3, deOutputModeForm.screenControl.TextBoxList[2]);
					initializeDEOutputModeForm();
					getMode();
				}
				else
				{
					sipOn(1);
				}
			}
		}
		/// <summary>
		/// 入力/出力モード制御情報用テキストボックス3がフォーカスを失ったときに実行される処理
		/// </summary>
		private void textBoxDEOutputMode3_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}

		/// <summary>
		/// 入力/出力モード制御情報テキストボックスのデータを取得して表示用アクションクラスへ渡す
		/// </summary>
		private void getDataDEOutputMode()
		{
			// Throws InvalidCastException unless action_ is an SCTDEOutputModeForm.
			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			for (int i = 0; i < deOutputModeTextBox_.Length; i++)
			{
				// Each box's text overwrites the Value of the TextBoxList entry with the same
				// index.
				deOutputModeForm.screenControl.TextBoxList[i].Value = deOutputModeTextBox_[i].Text;
			}
		}

		/// <summary>
		/// 入力/出力モード制御情報コマンドボタン1がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEOutputMode1_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			// Result 0 sets clickBtnCode_ to 1 and result 2 sets it to 2, each then closing the
			// form; any other result keeps the form open.
			int buttonResult = deOutputModeForm.btnCommand_Click(0);
			if (buttonResult == 0)
			{
				this.clickBtnCode_ = 1;
				// clickBtnCode_ is set before Close so that it already holds the outcome once the
				// form closes.
				this.Close();
			}
			else if (buttonResult == 2)	//SCT入力/出力モード制御情報[00] は画面を閉じて値を再セットしに行かせる
			{
				this.clickBtnCode_ = 2;
				this.Close();
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// 入力/出力モード制御情報コマンドボタン2がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEOutputMode2_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			int buttonResult = deOutputModeForm.btnCommand_Click(1);
			// Runs whatever buttonResult is, and before btnControl, so the box data is refreshed
			// before the result is acted on.
			getMode();												//テキストボックスデータの再取得
			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// 入力/出力モード制御情報コマンドボタン3がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEOutputMode3_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEOutputModeForm deOutputModeForm = (SCTDEOutputModeForm)action_;
			// The action is called with command index 3 and its result goes to btnControl.
			int buttonResult = deOutputModeForm.btnCommand_Click(3);
			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}

		#endregion	// 入力/出力モード制御情報用ボタン処理エリア終了

		//**********************  DE取込口コンフィグ画面  **********************************
		
		#region DE取込口コンフィグ用画面初期化・データ取得

		/// <summary>
		/// DE取込口コンフィグ画面の初期化
		/// </summary>
		protected void initializeDEConfForm()
		{
			// Cleared during the rebuild so that the DE config change handlers ignore the
			// programmatic combo changes.
			this.selectFlg = false;

			// Throws InvalidCastException unless action_ is an SCTDEConfForm.
			SCTDEConfForm deConfForm = (SCTDEConfForm)action_;

			lblText.Text = this.action_.Title;

			// Labels receive text and visibility only; Enabled is not set on this screen.
			for (int i = 0; i < deConfLabel_.Length; i++)
			{
				deConfLabel_[i].Text		= deConfForm.screenControl.LabelList[i].Value;
				deConfLabel_[i].Visible	= deConfForm.screenControl.LabelList[i].Visible;
			}

			// Buttons are drawn before the pulldowns here, the reverse of the range screens'
			// order.
			for (int i = 0; i < deConfCommandButton_.Length; i++)
			{
				deConfCommandButton_[i].Text = deConfForm.screenControl.CmdButtonList[i].Value;
				deConfCommandButton_[i].Visible = deConfForm.screenControl.CmdButtonList[i].Visible;
			}

			//データ取得後に現在の状態(SelectedIndex)取得
			int[] listIndex = new int[deConfComboBox_.Length];
			for (int i = 0; i < deConfComboBox_.Length; i++)
			{
				// Read before any combo is cleared, so that the selection can be restored after
				// refilling.
				listIndex[i] = deConfForm.screenControl.PullDownList[i].Listindex;		//現在の値を保持する。
			}

			for (int i = 0; i < deConfComboBox_.Length; i++)
			{
				if (deConfComboBox_[i].Items.Count > 0)
				{
					deConfComboBox_[i].Items.Clear();
				}

				if (deConfForm.screenControl.PullDownList[i].Visible)
				{
					deConfComboBox_[i].Visible = true;
					// Enabled is applied only to visible pulldowns; a hidden one keeps its earlier
					// Enabled state.
					deConfComboBox_[i].Enabled = deConfForm.screenControl.PullDownList[i].Enabled;

					for (int j = 0; j < deConfForm.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						deConfComboBox_[i].Items.Add(deConfForm.screenControl.PullDownList[i].ListItem[j]);
					}

					// Restores the saved index only when it is below the refilled item count; -1
					// leaves no selection.
					if (deConfComboBox_[i].Items.Count > listIndex[i])
					{
						deConfComboBox_[i].SelectedIndex = listIndex[i];		//保持しておいた値をここで再設定する。
					}
				}
				else
				{
					deConfComboBox_[i].Visible = false;
				}
			}
			// getGrossStatus indexes imageList1 and must be within its image count.
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
				
			//ログ出力用ステータスフラグ設定
			LogOut debug = LogOut.GetInstance();
			// Copies db.gs into the LogOut singleton's Status for log output.
			debug.Status = (int)(this.action_.ComStack.db.gs);
			this.selectFlg = true;	//初期化が終わったらselectFlgをtrueにして再描画を許可

			//フォーカスを戻さないと数値キーやファンクションキーを受け取れない。
			Focus(); 
		}

		/// <summary>
		/// DE取込口コンフィグプルダウンのデータを取得してアクションクラスへ渡す
		/// </summary>
		private void getDEConfData()
		{
			// Only Listindex is written back; unlike the range screen, the pulldown Value is not
			// updated here.
			SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
			for (int i = 0; i < deConfComboBox_.Length; i++)
			{
				// A combo with no selection writes -1.
				deConfForm.screenControl.PullDownList[i].Listindex = deConfComboBox_[i].SelectedIndex;
			}
		}

		#endregion DE取込口コンフィグ用画面初期化・データ取得

		
		#region DE取込口コンフィグ用イベント処理

		#region リストボタン操作系統


		/// <summary>
		/// DE取込口コンフィグ1プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns at once while a screen transition is in progress.
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			// Held true through selectChange and the redraw, so the rebuild's own
			// SelectedIndexChanged events return early.
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				// All pulldown indices are pushed into the action before selectChange sees them.
				this.getDEConfData();
				// The index passed matches this combo; nonzero rebuilds the whole form through
				// initialize() and zero redraws only this screen.
				if (deConfForm.selectChange(0) != 0)
				{
					initialize();
				}
				else
				{
					initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ2プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 1 for the second combo; nonzero rebuilds the whole form, and zero redraws
				// this screen.
				if (deConfForm.selectChange(1) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ3プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 2 for the third combo; nonzero rebuilds the whole form, and zero redraws
				// this screen.
				if (deConfForm.selectChange(2) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ4プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 3 for the fourth combo; nonzero rebuilds the whole form, and zero redraws
				// this screen.
				if (deConfForm.selectChange(3) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ5プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf5_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 4 for the fifth combo; nonzero rebuilds the whole form, and zero redraws
				// this screen.
				if (deConfForm.selectChange(4) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ6プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf6_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 5 for the sixth combo; nonzero rebuilds the whole form, and zero redraws
				// this screen.
				if (deConfForm.selectChange(5) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ7プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf7_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 6 for the seventh combo; nonzero rebuilds the whole form, and zero redraws
				// this screen.
				if (deConfForm.selectChange(6) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}

		/// <summary>
		/// DE取込口コンフィグ8プルダウンが変更されたときに実行される処理
		/// </summary>
		private void cmbDEConf8_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			if (this.selectFlg)
			{
				SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
				this.getDEConfData();
				// Index 7 for the eighth combo; the PullDownList must therefore hold at least
				// eight entries.
				if (deConfForm.selectChange(7) != 0)
				{
					initialize();
				}
				else
				{
					this.initializeDEConfForm();
				}
			}

			this.InOperationFlg_ = false;
		}


		/// <summary>
		/// DE取込口コンフィグコマンドボタン1がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEConf1_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEConfForm deConfForm = (SCTDEConfForm)action_;
			// The action handles command 0, and btnControl then acts on the returned code.
			int buttonResult = deConfForm.btnCommand_Click(0);
			this.btnControl( buttonResult);

			// Set after btnControl, whatever buttonResult was; only the first DE config button
			// records a click code.
			this.clickBtnCode_ = 6;

			this.InOperationFlg_ = false;
		}
		/// <summary>
		/// DE取込口コンフィグコマンドボタン2がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEConf2_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEConfForm deConfForm	= (SCTDEConfForm)action_;
			// Command 1 goes to the action, and btnControl handles the result.
			int buttonResult		= deConfForm.btnCommand_Click(1);
			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}
		/// <summary>
		/// DE取込口コンフィグコマンドボタン3がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEConf3_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEConfForm deConfForm	= (SCTDEConfForm)action_;
			// Command 2 goes to the action, and btnControl handles the result.
			int buttonResult		= deConfForm.btnCommand_Click(2);
			this.btnControl( buttonResult);

			this.InOperationFlg_ = false;
		}
		/// <summary>
		/// DE取込口コンフィグコマンドボタン4がクリックされた時に実行される処理
		/// </summary>
		private void btnComDEConf4_Click(object sender, System.EventArgs e)
		{
			//画面遷移中は処理しない
			if (this.InTransitionFlg_)
			{
				return;
			}

			//初めてかどうか判定。さらに初めてなら２回目以降動作させない。
			if (this.InOperationFlg_)
			{
				return;
			}
			this.InOperationFlg_ = true;

			SCTDEConfForm deConfForm	= (SCTDEConfForm)action_;
			// Command 3 goes to the action, and btnControl handles the result.
			int buttonResult		= deConfForm.btnCommand_Click(3);
			this.btnControl( buttonResult);

			// Cleared after btnControl returns, which allows the next click or selection to be
			// handled.
			this.InOperationFlg_ = false;
		}

		#endregion	// DE取込口コンフィグ用ボタン処理エリア終了
		#endregion DE取込口コンフィグ用イベント処理

	}

}
