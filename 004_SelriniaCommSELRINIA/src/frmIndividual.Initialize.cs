/*
 * Builds the individual-settings form for whichever screen the session names as the next display,
 * then handles the middle-button clicks on the row-based settings screen. initialize reads the
 * screen kind from the session and creates the matching action object, which is also stored back
 * in the session. It asks that action for its content, then dispatches to one initializer that
 * copies captions, visibility, layout and list items from the action's arrays into pre-built
 * control arrays. It then runs the action's data collection and shows the values. getData and
 * getCorData copy edited values back from the controls into the same action object. The click
 * handlers rely on InTransitionFlg_ and InOperationFlg_ to ignore clicks while a screen is being
 * built or another click is still running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using StringUtil =Selrinia.Comm.SFCabst.StringUtil;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// frmIndividual の概要の説明です。
	/// </summary>
	public partial class frmIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// 画面を初期化します
		/// </summary>
		/// <returns>false：X-BYEが起こった場合</returns>
		private bool initialize()
		{
			// Stays true unless collectdata reports failure, or a nested re-initialization returns
			// false.
			bool retValue = true;

			// 2006-09-12
			InTransitionFlg_ = true;

			// Only mode 1 changes this to "DE"; for mode 0 or any other value the DE label is
			// cleared to an empty string.
			string ope = "";

			// SIP達をオフにする
			sipOn(0);

			// Registers this form as the active window before any screen content is built.
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW,this);

			// The session value decides which initializer and which display routine run below, and
			// is compared again after collectdata.
			NextDisplayForm nextDisplay = 
				(NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			//操作パネルの制御
			operatePanle(nextDisplay);

			// curForm is set before designDisplay, so the action already holds a reference to this
			// form while it prepares the screen content.
			action_ = getAction(nextDisplay);
			session_.setAttribute(Constant.SESSION_ACTION, action_);
			action_.curForm = this;

			//画面表示内容取得
			action_.designDisplay();

			// The gross status from the device database is used directly as an index into
			// imageList1, so it must fall within the list's image count.
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			getMode();

			//タイトル表示
			lblText.Text = action_.Title;

			// Screen kinds not listed here get no control setup; the three setting kinds share the
			// row-based layout.
			switch (nextDisplay)
			{
				case NextDisplayForm.nextSeparateSetting :
				case NextDisplayForm.nextSummary :
				case NextDisplayForm.SEGMENT_FORM:
					initializeSetting(nextDisplay);
					break;
				case NextDisplayForm.nextDeviceForm :
					initializeDeviceForm();
					break;
				case NextDisplayForm.nextFunctionMenu :
					initializeFuncmenu();
					break;
				case NextDisplayForm.nextView :
					initializeViewForm();
					break;
				case NextDisplayForm.nextCorrect :
					initializeCorrectForm();
					break;
					// ノズル設定用に追加
				case NextDisplayForm.nextTwoColumns :
					initializeTwoColumnsForm();
					break;
				case NextDisplayForm.nextHighPress :
					initializeHighPressForm();
					break;
			}

			Update();

			//コールバック処理実行
			if (action_.collectdata())
			{
				//データ更新
				NextDisplayForm snextDisplay = 
					(NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				// If collectdata switched the session to another screen, the form rebuilds itself
				// recursively for the new screen and takes that call's result instead of showing
				// data for the old one.
				if (!nextDisplay.Equals(snextDisplay))
				{
					retValue = initialize();
				}
				else
				{
					// Function menu and device screens have no display step here; their
					// initializers have already set every control.
					switch (nextDisplay)
					{
						case NextDisplayForm.nextSeparateSetting :
						case NextDisplayForm.nextSummary :
						case NextDisplayForm.SEGMENT_FORM:
							dispData();
							break;
						case NextDisplayForm.nextView :
							dispView();
							break;
						case NextDisplayForm.nextCorrect :
							dispCorrect();
							break;
						case NextDisplayForm.nextTwoColumns :
							dispTwoColumns();
							break;
						case NextDisplayForm.nextHighPress:
							dispHighPress();
							break;
					}
				}
	
				// This runs after either branch above, so the DE label and focus are refreshed
				// even after a nested rebuild.
				switch (action_.ComStack.Mode)
				{
					case 1 :
						ope = "DE";
						break;
					case 0 :
						break;
				}
			
				lblDE.Text = ope;
				Update();

				Focus();
				

			}
			else
			{
				//クリック処理中にX-BYEが来た場合
				retValue = false;
			}

			//2006-09-12
			InTransitionFlg_ = false;

			//ウインドウの位置を決定する
			OperateWindow.InitWindow2(0, 0, 240, 320);

			return retValue;
		}

		/// <summary>
		/// 表示エリアの初期化を行います。
		/// </summary>
		private void initializeViewForm()
		{
			//なし
		}


		/// <summary>
		/// デバイス画面の初期化を行います。
		/// </summary>
		private void initializeDeviceForm()
		{
			// Only the AVP model shows the operation-mode label and the two mode buttons; every
			// other model hides all three.
			if(Util.getModel() == (int)Util.DEVICE_KIND.AVP)
			{
				ResourceManager mgr = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
				LogOut log = LogOut.GetInstance();

				string ope = (string)session_.getAttribute(Constant.SESSION_OPE_MODE);
				// When the session is already in monitor mode, the user is told so with a message
				// box and the same text is written to the log under the screen title.
				if(Constant.OPE_MONITOR_MODE.Equals(ope))
				{
					CommonCommand.InformationMessage(mgr.GetString("00243"),"");
					log.write_log(action_.Title,mgr.GetString("00243") + ", " + mgr.GetString("00004"));	
				}
				lblOpeMode.Text = mgr.GetString("00237");
				btnMoniMode.Text = mgr.GetString("00238");
				btnSetMode.Text = mgr.GetString("00239");

				lblOpeMode.Visible = true;
				btnMoniMode.Visible = true;
				btnSetMode.Visible = true;
			}
			else
			{
				lblOpeMode.Visible = false;
				btnMoniMode.Visible = false;
				btnSetMode.Visible = false;
			}
		}


		/// <summary>
		/// 補正画面の初期化を行います。
		/// </summary>
		private void initializeCorrectForm()
		{
			//Correct で使用する
			dummyTextBox.Visible = true;		//featureEで使用するため有効
			// The hidden dummy box takes focus and selectFlg is held false while combos and texts
			// are filled; both are restored at the end of this method.
			dummyTextBox.Focus();
			selectFlg = false;

			ResourceManager devMgr = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			CorrectForm corForm = (CorrectForm)action_;

			// Each index in correctButton_ is paired with the same index in topButton, so the
			// action's array must be at least as long as the control array.
			for(int i = 0; i < correctButton_.Length; i++)
			{
				correctButton_[i].Text = corForm.topButton[i].Caption;

				correctButton_[i].Visible = corForm.topButton[i].Visible;

				//ボタンを大きくする
				if((i < 4))		
				{
					// Only the first four buttons are resized: one title gives Left 45 Width 150,
					// another Left 40 Width 168, and any other title Left 64 Width 112.
					if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10065"))))		// クリーニング
					{
						correctButton_[i].Left = 45;
						correctButton_[i].Width = 150;
					}
					else if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10074"))))	// 温調OFF時間設定
					{
						correctButton_[i].Left = 40;
						correctButton_[i].Width = 168;
					}
					else
					{
						correctButton_[i].Left = 64;
						correctButton_[i].Width = 112;
					}
				}
				// For the cleaning title the fourteenth button (index 13) gets the same wide
				// layout as the first four.
				if( i == 13 )		// ボタン14はクリーニング時は特殊な処理をする
				{
					if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10065"))))		// クリーニング
					{
						correctButton_[i].Left = 45;
						correctButton_[i].Width = 150;
					}
				}

				//試薬調整(リンス)、試薬調整(ウォッシュ)、クリーニング はボタン14以降は原則OFF
				if((corForm.Title != null) && (
					(corForm.Title.Equals(devMgr.GetString("10064"))) ||
					(corForm.Title.Equals(devMgr.GetString("10169"))) ||
					(corForm.Title.Equals(devMgr.GetString("10065")))))
				{
					// For these three titles, buttons from index 13 onward keep their existing
					// Enabled state because continue skips the assignment; caption, visibility and
					// layout were already set above.
					if(i >= 13)	continue;
					correctButton_[i].Enabled = corForm.ButtonEnabled[i];
				}
				else
				{
					// For every other title all correct-screen buttons are enabled, whatever
					// ButtonEnabled holds.
					correctButton_[i].Enabled = true;
				}
			}


			for(int i = 0; i < commandCorrectButton_.Length; i++)
			{
				commandCorrectButton_[i].Text = corForm.commandButton[i].Caption;

				commandCorrectButton_[i].Visible =  corForm.commandButton[i].Visible;
			}

			int model = Util.getModel();

			for(int i = 0; i < correctLabel_.Length; i++)
			{
				correctLabel_[i].Text = corForm.label[i].Caption;

				correctLabel_[i].Visible = corForm.label[i].Visible;
				

				// Any Align value other than RIGHT or CENTER falls back to left alignment.
				if (corForm.label[i].Align == (int)SeparateSetting.RowSetting.Align.RIGHT) 
				{
					correctLabel_[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				} 
				else if (corForm.label[i].Align == (int)SeparateSetting.RowSetting.Align.CENTER) 
				{
					correctLabel_[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				} 
				else 
				{
					correctLabel_[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				}

				// Label 6 is always reset to width 70, then widened to 76 for one title, so a
				// width left from an earlier screen does not carry over.
				if(i==6)
				{
					correctLabel_[i].Width = 70;

					if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10064"))))	//試薬調整(ﾘﾝｽ)
					{
						correctLabel_[i].Width = 76;
					}
				}

				// This pair of adjustments applies only on model 8, for one title, and only when
				// the OS language is Japanese.
				if((model == 8) && (corForm.Title != null) 
					&& (corForm.Title.Equals(devMgr.GetString("10068"))))						// 端子設定(温調)
				{
					if( (i == 10) && (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))) { correctLabel_[i].Width = 112; }		// 温調調整設定値
					if( (i == 17) && (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))) { correctLabel_[i].Left  = 120; }		// 温調パワー設定値
				}
			}

			// Font overrides depend on the numeric model: model 2 changes label 11 for one title,
			// and model 8 always resets label 10.
			if(model == 2)
			{
				if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10342"))))	// ボリュームモータ システム
				{
					float fontSize = 8.75F;
					if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
					{
						fontSize = 7.75F;
					}
					//パラメータ値
					correctLabel_[11].Font = new System.Drawing.Font("ＭＳ ゴシック",fontSize,FontStyle.Regular);
				}
			}
			else if(model == 8)
			{
				if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10064"))))	// 試薬調整(リンス)
				{
					correctLabel_[8].Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);		// リンス設定値
				}

				// On model 8, label 10 uses 9.75 points unless a given title is shown on a
				// Japanese OS, which gives 7.75.
				float fontSize = 9.75F;
				if((corForm.Title != null) && (corForm.Title.Equals(devMgr.GetString("10259"))) && (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))) 	// プローブ温度検出範囲補正
				{
					fontSize = 7.75F;
				}
				correctLabel_[10].Font = new System.Drawing.Font("ＭＳ ゴシック",fontSize,FontStyle.Regular);														// プローブ温度検出範囲補正値
			}


			for(int i = 0; i < correctTextBox_.Length; i++)
			{
				correctTextBox_[i].Visible =  corForm.textBox[i].Visible;
				//データセット
				correctTextBox_[i].Text = corForm.textBox[i].Value;
			}

			for(int i = 0; i < correctCombo_.Length; i++)
			{

				// Each combo is emptied before refilling so items from an earlier screen do not
				// remain.
				if (correctCombo_[i].Items.Count > 0)
				{
					correctCombo_[i].Items.Clear();
				}
				if (corForm.pullDown[i].ListItem != null)
				{
					if(corForm.pullDown[i].ListItem.Length > 0)
					{
						for(int j = 0; j < corForm.pullDown[i].ListItem.Length; j++)
						{
							correctCombo_[i].Items.Add(corForm.pullDown[i].ListItem[j]);
						}
						// The stored index is applied only when it is below the item count; for
						// example, three items with Listindex 3 leave the selection unchanged.
						if (correctCombo_[i].Items.Count > corForm.pullDown[i].Listindex)
						{
							correctCombo_[i].SelectedIndex = corForm.pullDown[i].Listindex;
						}
					}
				}
				// Visibility is applied even when the list is null or empty, which can show an
				// empty combo.
				correctCombo_[i].Visible = corForm.pullDown[i].Visible;

			}
			dummyTextBox.Visible = false;
			selectFlg = true;
		}

		/// <summary>
		/// 2穴スイング画面初期化
		/// </summary>
		private void initializeTwoColumnsForm()
		{
			ResourceManager devMgr = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			TwoColumnsForm form = (TwoColumnsForm)action_;

			// Top buttons, command buttons and labels are each mirrored index by index from the
			// action's arrays.
			for(int i = 0; i < twoColumnsButton_.Length; i++)
			{
				twoColumnsButton_[i].Text = form.topButton[i].Caption;

				twoColumnsButton_[i].Visible = form.topButton[i].Visible;
			}

			for(int i = 0; i < commandTwoColumnsButton_.Length; i++)
			{
				commandTwoColumnsButton_[i].Text = form.commandButton[i].Caption;

				commandTwoColumnsButton_[i].Visible = form.commandButton[i].Visible;
			}

			for(int i = 0; i < twoColumnsLabel_.Length; i++)
			{
				twoColumnsLabel_[i].Text = form.label[i].Caption;

				twoColumnsLabel_[i].Visible = form.label[i].Visible;

				// On the STEAMcube model every label font is replaced: 9 points by default, 7.75
				// for label 0 when one title is shown on a Japanese OS.
				if(Util.getModel() == (int)Util.DEVICE_KIND.STEAMcube) 
				{
					float fontsize = 9F;

					if( (i     == 0) && 
						(devMgr.GetString("10437").Equals(action_.Title)) && 
						(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))) 
					{
						fontsize = 7.75F; 
					}
					twoColumnsLabel_[i].Font = new System.Drawing.Font("ＭＳ ゴシック", fontsize, System.Drawing.FontStyle.Regular );
				}
			}
		}

		/// <summary>
		/// 製品情報画面の初期化を行います。
		/// </summary>
		private void initializeFuncmenu()
		{
			FunctionMenu funcMenu = (FunctionMenu)action_;

			// Page is one-based; each page shows ten menu buttons.
			int page = funcMenu.Page;
			int maxPage = funcMenu.maxPage();

			// Example: page 2 gives set 10, so slots 0 to 9 show captions 10 to 19.
			int set = (page-1) * 10;

			int bcount = 0;

			// The three command slots hide when their caption is empty; Enabled is only copied for
			// visible slots.
			for(int i = 0;i < 3;i++)
			{

				if (funcMenu.txtCommandButton[i].Length != 0) 
				{
					commandButton2_[i].Text = funcMenu.txtCommandButton[i];
					commandButton2_[i].Visible = true;
					commandButton2_[i].Enabled = funcMenu.txtCommandButtonEnabled[i];
				}
				else
				{
					commandButton2_[i].Text = "";
					commandButton2_[i].Visible =  false;
				}
			}

			for(int i = 0; i < 10; i++)
			{
				bcount = set + i;

				// Slots past the end of the caption array are blanked and then hidden by the
				// visibility check below.
				if(bcount < funcMenu.ButtonCaption.Length)
				{
					if(funcMenu.ButtonFont != null)
					{
						// ButtonFont is indexed with the same absolute position as the captions,
						// so when present it needs at least as many entries.
						funcMenu_[i].Font = 
							new System.Drawing.Font("ＭＳ ゴシック",funcMenu.ButtonFont[bcount],FontStyle.Regular);
					}

					funcMenu_[i].Text = funcMenu.ButtonCaption[bcount];
					funcMenu_[i].Enabled = funcMenu.ButtonEnabled[bcount];
					
				}
				else
				{
					funcMenu_[i].Text = "";
				}

				// Captions that are empty or only whitespace hide the slot, so padding entries in
				// ButtonCaption produce gaps.
				if(funcMenu_[i].Text.Trim().Length == 0)
				{
					funcMenu_[i].Visible = false;
				}
				else
				{
					funcMenu_[i].Visible = true;
				}
			}

			// The page label shows only for multi-page menus; for example page 2 of 3 reads "2/3".
			if(maxPage != 1)
			{
				lblPage.Text = page.ToString() + "/" + maxPage.ToString();
				lblPage.Visible = true;
			}
			else
			{
				lblPage.Visible = false;
			}
		}
		//高圧ポンプ用追加
		private void initializeHighPressForm()
		{
			// Top buttons, radio buttons (caption, visibility and checked state) and labels are
			// copied index by index from the action.
			HighPressForm form = (HighPressForm)action_;

			for(int i = 0; i < highPressButton_.Length; i++)
			{
				highPressButton_[i].Text = form.topButton[i].Caption;
				highPressButton_[i].Visible = form.topButton[i].Visible;
			}

			for(int i = 0; i < highPressRadioButton_.Length; i++)
			{
				highPressRadioButton_[i].Text = form.radioButton[i].Caption;
				highPressRadioButton_[i].Visible = form.radioButton[i].Visible;
				highPressRadioButton_[i].Checked = form.radioButton[i].Check;
			}

			for(int i = 0; i < highPressLabel_.Length; i++)
			{
				highPressLabel_[i].Text = form.label[i].Caption;
				highPressLabel_[i].Visible = form.label[i].Visible;
			}
		}	

		/// <summary>
		/// データ取得
		/// </summary>
		private void getData()
		{
			// Copies the editable values of the first eight rows back into the row model; a row
			// whose RecycleFlg is set is skipped and keeps its model value.
			SeparateSetting temp = (SeparateSetting)action_;

			for(int i = 0; i < 8; i++)
			{
				if (temp.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.text 
					|| temp.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.numtext) 
				{
					// テキスト
					if(!temp.Rows(i).Mid.RecycleFlg)
					{
						temp.Rows(i).Mid.Value = midText_[i].Text;
					}
				}

				// For combobox rows both the selected index and the displayed text are stored.
				if (temp.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.combobox) 
				{
					// コンボ
					if(!temp.Rows(i).Right.RecycleFlg)
					{
						temp.Rows(i).Right.Listindex = rightCombo_[i].SelectedIndex;
						temp.Rows(i).Right.Value = rightCombo_[i].Text;
					}
				}
			}
		}

		/// <summary>
		/// 補正画面のデータ取得
		/// </summary>
		private void getCorData()
		{
			if(recycleFlg)
			{
				//再描画フラグがTrueだった場合、処理を抜け
				//次回描画で再取得を行う。
				return;
			}
			// Combos with no items leave the model's Listindex unchanged; every text box value is
			// copied unconditionally.
			CorrectForm temp = (CorrectForm)action_;

			for(int i = 0; i < correctCombo_.Length; i++)
			{
				if (correctCombo_[i].Items.Count > 0)
				{
					// コンボ
					temp.pullDown[i].Listindex = correctCombo_[i].SelectedIndex;
				}
			}

			for(int i = 0; i < correctTextBox_.Length; i++)
			{
				temp.textBox[i].Value = correctTextBox_[i].Text;
			}
		}

		/// <summary>
		/// 個別設定用初期化ルーティン
		/// </summary>
		private void initializeSetting(NextDisplayForm nextDisplay)
		{
			// Reads the layout rules from the row model for eight fixed rows, then four command
			// buttons.
			ResourceManager devMgr = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			SeparateSetting sepSetting = (SeparateSetting)action_;

			//画面項目の設定
			for(int i = 0; i < 8; i++)
			{
				// Every row first falls back to labels only; buttons, text boxes and combos are
				// shown again only when the row type needs them, so controls from a previous
				// screen do not stay visible.
				leftLabel_[i].Visible = true;
				midLabel_[i].Visible = true;
				midButton_[i].Visible = false;
				midText_[i].Visible = false;
				rightLabel_[i].Visible = true;
				rightButton_[i].Visible = false;
				rightCombo_[i].Visible = false;

				leftLabel_[i].Text = sepSetting.Rows(i).Title;
				// Width 80 is the default; the title checks below override it, and when several
				// match the last one applied wins.
				leftLabel_[i].Width = 80;
				leftLabel_[i].Enabled = sepSetting.Rows(i).LeftLblEnabled;
				// A new font is built for each left label from the row's own font size.
				System.Drawing.Font font = new System.Drawing.Font("ＭＳ ゴシック",sepSetting.Rows(i).LeftLblFontSize,FontStyle.Regular);
				leftLabel_[i].Font = font;

				if( ( (devMgr.GetString("10059").Equals(action_.Title)) &&		// 端子設定(温調)
					(i == 2) ) ) { leftLabel_[i].Width = 88; }					// 温調調整設定値

				if((devMgr.GetString("10054").Equals(action_.Title)))			// 試薬調整(ウォッシュ)
				{
					if( (i == 2) ||													// リンス
						(i == 3) ||													// ｳｫｯｼｭﾆｰﾄﾞﾙ
						(i == 4) ||													// 純水
						(i == 5) )													// ｳｫｯｼｭ･ﾘﾝｽ
					{
						leftLabel_[i].Width = 250; 
					}
				}

				if( devMgr.GetString("10063").Equals(action_.Title) ) { leftLabel_[i].Width = 90; }			//端子設定(ウォッシュ)

				if((Util.getModel() == (int)Util.DEVICE_KIND.SLX) &&
					(action_.Title.Equals(devMgr.GetString("10001"))))											// センサ・アーム設定
				{	
					leftLabel_[i].Width = 100;
				}

				if((Util.getModel() == (int)Util.DEVICE_KIND.STEAMcube) &&
					(action_.Title.Equals(devMgr.GetString("10429"))))											// パラメータ個別設定
				{	
					leftLabel_[i].Width = 90;
				}

				if(sepSetting.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.label)
				{
					//中のCaption
					midLabel_[i].Text = sepSetting.Rows(i).Mid.Caption;

					if (sepSetting.Rows(i).Mid.Align == (int)SeparateSetting.RowSetting.Align.RIGHT) 
					{
						midLabel_[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					} 
					else if (sepSetting.Rows(i).Mid.Align == (int)SeparateSetting.RowSetting.Align.CENTER) 
					{
						midLabel_[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
					} 
					else 
					{
						midLabel_[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					}
				}
				else if(sepSetting.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.button)
				{
					//中のButton
					midLabel_[i].Text = sepSetting.Rows(i).Mid.Caption;

					//Valueに データがあったら表示する
					if(sepSetting.Rows(i).Mid.Value.Length != 0)
					{
							// Row 1 on the segment form and on other screens gets a different
							// middle-button position; other rows keep their current position.
							if(nextDisplay == NextDisplayForm.SEGMENT_FORM && i == 1 )
							{
								//洗浄設定の場合
								midButton_[i].Left = 80;
								midButton_[i].Width = 80;
							}
							else
							{
								if(i == 1)
								{
									//端子設定(ウォッシュ)など
									midButton_[i].Left = 104;
									midButton_[i].Width = 56;
								}
							}

						// A middle button is shown only when the row has a non-empty value;
						// otherwise it stays hidden from the reset above.
						midButton_[i].Text = sepSetting.Rows(i).Mid.Value;  
						midButton_[i].Visible = true;
					}
				}
				if(sepSetting.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.text || 
					sepSetting.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.numtext)
				{
					midText_[i].Visible = true;
				}
				// A multi row matches both this check and the button check below, so it gets a
				// caption and, when it has a value, a button.
				if(sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.label || 
					sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.multi)
				{
					//右のCaption
					rightLabel_[i].Text = sepSetting.Rows(i).Right.Caption;
				}

				if(sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.button || 
					sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.longButton || 
					sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.bigButton || 
					sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.multi)
				{
					//右のCaption
					rightLabel_[i].Text = sepSetting.Rows(i).Right.Caption;

					//Valueに データがあったら表示する
					if(sepSetting.Rows(i).Right.Value.Length != 0)
					{
						rightButton_[i].Text = sepSetting.Rows(i).Right.Value;
						rightButton_[i].Visible = true;

						// Height is set back to 20 each time because bigButton rows enlarge the
						// same reused control to 68.
						rightButton_[i].Height = 20;

						// Layout is chosen in order: longButton by title, then bigButton, then row
						// 1 on the segment form, and finally the default position.
						if(sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.longButton)
						{
							if(devMgr.GetString("10001").Equals(action_.Title) || 
								devMgr.GetString("10063").Equals(action_.Title))
							{
								//端子設定(ｳｫｯｼｭ)と同レイアウトのときは
								rightButton_[i].Left = 100;
								rightButton_[i].Width = 140;
							}
							else
							{
								//温調端子設定の時は
								rightButton_[i].Left = 90;
								rightButton_[i].Width = 150;
							}
						}
						else if(sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.bigButton)
						{
							//高圧ポンプ
							rightButton_[i].Left = 190;
							rightButton_[i].Width = 50;
							rightButton_[i].Height = 68;
						}
						else if(nextDisplay == NextDisplayForm.SEGMENT_FORM && i==1)
						{
							//洗浄設定
							rightButton_[i].Left = 168;
							rightButton_[i].Width = 72;
						}else
						{
							rightButton_[i].Left = 184;
							rightButton_[i].Width = 56;
						}
					}
				}
			
				if(sepSetting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.combobox)
				{
					System.Drawing.Font font2 = new System.Drawing.Font("ＭＳ ゴシック",sepSetting.Rows(i).Right.fontsize,FontStyle.Regular);
					rightCombo_[i].Font = font2;

					rightCombo_[i].Visible = true;

					// The combo list is rebuilt from ListItem; no selection is set here, and a
					// null list leaves the combo empty.
					rightCombo_[i].Items.Clear();

					if(sepSetting.Rows(i).Right.ListItem != null)
					{
						for(int j = 0; j < sepSetting.Rows(i).Right.ListItem.Length; j++)
						{
							rightCombo_[i].Items.Add(sepSetting.Rows(i).Right.ListItem[j]);
						}
					}
				}
			}

			for (int i = 0; i < 4; i++) 
			{
				// An empty command caption hides that button and sets it back to enabled for the
				// next screen.
				if (sepSetting.CmdButton(i).Length != 0) 
				{
					commandButton_[i].Text = sepSetting.CmdButton(i);
					commandButton_[i].Visible = true;
					commandButton_[i].Enabled = sepSetting.getCmdBtnEnabled(i);
				} 
				else 
				{
					commandButton_[i].Visible =  false;
					commandButton_[i].Enabled = true;
				}
			}
		}

		#region SeparateSetting event

		/// <summary>
		/// Each middle-button handler maps its control to a zero-based row index, here row 0, and
		/// ignores clicks during a screen build or while another click is still being handled.
		/// </summary>
		private void btnMid1_Click(object sender, System.EventArgs e)
		{
			//2006-09-12
			if(InTransitionFlg_)	return;
			if(InOperationFlg_)	return;															// 2007-02-27
			InOperationFlg_ = true;																// 2007-02-27
			SeparateSetting temp = (SeparateSetting)action_;
			temp.midButton_Click(0);
			dispData();
			InOperationFlg_ = false;															// 2007-02-27
		}

		private void btnMid2_Click(object sender, System.EventArgs e)
		{
			//2006-09-12
			if(InTransitionFlg_)	return;
			if(InOperationFlg_)	return;															// 2007-02-27
			InOperationFlg_ = true;																// 2007-02-27
			SeparateSetting temp = (SeparateSetting)action_;
			// Only this handler reads the current text and combo values back with getData before
			// notifying the action.
			getData(); 
			temp.midButton_Click(1);
			// dispData redraws the rows after the action has handled the click, before the
			// operation flag is cleared.
			dispData();
			InOperationFlg_ = false;															// 2007-02-27
		}

		private void btnMid3_Click(object sender, System.EventArgs e)
		{
			//2006-09-12
			if(InTransitionFlg_)	return;
			if(InOperationFlg_)	return;															// 2007-02-27
			InOperationFlg_ = true;																// 2007-02-27
			SeparateSetting temp = (SeparateSetting)action_;
			temp.midButton_Click(2);
			dispData();
			InOperationFlg_ = false;															// 2007-02-27
		}

		private void btnMid4_Click(object sender, System.EventArgs e)
		{
			//2006-09-12
			if(InTransitionFlg_)	return;
			if(InOperationFlg_)	return;															// 2007-02-27
			InOperationFlg_ = true;																// 2007-02-27
			SeparateSetting temp = (SeparateSetting)action_;
			temp.midButton_Click(3);
			dispData();
			InOperationFlg_ = false;															// 2007-02-27
		}

		private void btnMid5_Click(object sender, System.EventArgs e)
		{
			//2006-09-12
			if(InTransitionFlg_)	return;
			if(InOperationFlg_)	return;															// 2007-02-27
			InOperationFlg_ = true;																// 2007-02-27
			SeparateSetting temp = (SeparateSetting)action_;
			temp.midButton_Click(4);
			dispData();
			InOperationFlg_ = false;															// 2007-02-27
		}

		private void btnMid6_Click(object sender, System.EventArgs e)
		{
			//2006-09-12
			if(InTransitionFlg_)	return;
			if(InOperationFlg_)	return;															// 2007-02-27
			InOperationFlg_ = true;																// 2007-02-27
			SeparateSetting temp = (SeparateSetting)action_;
			temp.midButton_Click(5);
			dispData();
			InOperationFlg_ = false;															// 2007-02-27
		}

		#endregion SeparateSetting event
	}
}
