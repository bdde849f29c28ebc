/*
 * Holds the form's helpers that copy display state from MAGNEWForm.ColControl descriptors onto
 * WinForms controls, such as combo boxes, buttons, panels and picture boxes, and that refresh the
 * status image, the DE label and the mode label. Each set* method walks a WinForms array and a
 * descriptor array by the same index, so the descriptor array must be at least as long as the
 * control array. showInputPad opens an input pad seeded from a descriptor and the current text.
 * After OK it writes the result back and may push it into the active screen object held in
 * action_. initializeForm sends each NextDisplayForm value to its own initializer.
 */
using System;
using System.Drawing;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.MAGNEW.form;


namespace Selrinia.MAGNEW
{
	public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// ボタンの戻りコード
		/// </summary>
		private enum ButtonRtnCode
		{
			disp = 0x00,
			ini = 0x01,
			back = 0x02,
			backIni = 0x03,
			backHome = 0x04
		}

		/// <summary>
		/// 各必要控えコントロールのセット
		/// </summary>
		/// <param name="comboBoxList">ComboBoxの配列</param>
		/// <param name="actComboBoxList">表示用ComboBoxの配列</param>
		private void setComboBoxControl(System.Windows.Forms.ComboBox[] comboBoxList, MAGNEWForm.ColControl[] actComboBoxList)
		{
			string tmp = "";
			bool tmpBool = false;
			bool tmp_Boolean = false;
			Font actFont = null;
			string actFontName = "ＭＳ ゴシック";
			float actFontSize = 9.75f;

			//表示状況を保存する
			int[] selectedIndex = new int[comboBoxList.Length];
			for (int i = 0; i < comboBoxList.Length; i++)
			{
				selectedIndex[i] = actComboBoxList[i].Listindex;
			}

			//計装器とのComboBox整合設定
			for (int i = 0; i < comboBoxList.Length; i++)
			{
				// DropDownList lets the user pick only from the list, never type free text.
				comboBoxList[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				//Listが存在するなら削除する
				if (comboBoxList[i].Items.Count > 0)
				{
					comboBoxList[i].Items.Clear();
				}

				//表示属性セット
				tmpBool = actComboBoxList[i].Visible;
				if (tmpBool != comboBoxList[i].Visible)
				{
					comboBoxList[i].Visible = tmpBool;
				}
				//コンボボックスタイプ
				if (actComboBoxList[i].Type == MAGNEWForm.ColControl.DataType.longPullDown)
				{
					comboBoxList[i].Left = 30;
					comboBoxList[i].Width = 210;
				}
				else if (actComboBoxList[i].Type == MAGNEWForm.ColControl.DataType.longMidPullDown)
				{
					comboBoxList[i].Left = 60;
					comboBoxList[i].Width = 120;
				}
				else if (actComboBoxList[i].Type == MAGNEWForm.ColControl.DataType.rightFixedPullDown)
				{
					comboBoxList[i].Width = 120;
				}
				// A hidden box keeps an empty list, because items, enabled state and text are only
				// set while the descriptor is visible.
				if (tmpBool)
				{
					//選択属性セット
					tmp_Boolean = actComboBoxList[i].Enabled;
					if (tmp_Boolean != comboBoxList[i].Enabled)
					{
						comboBoxList[i].Enabled = tmp_Boolean;
					}
					//リストが有効なら設定されている文字列リストの設定
					if (tmp_Boolean)
					{
						for (int j = 0; j < actComboBoxList[i].ListItem.Length; j++)
						{
							comboBoxList[i].Items.Add(actComboBoxList[i].ListItem[j]);
						}
						//Listの初期設定
						if (comboBoxList[i].Items.Count > selectedIndex[i])
						{
							comboBoxList[i].SelectedIndex = selectedIndex[i];
						}
					}
					else
					{
						//未計測文字はリソースから取得
                        System.Resources.ResourceManager res = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
                        comboBoxList[i].Items.Add(res.GetString("10212"));
						comboBoxList[i].SelectedIndex = 0;
					}
					//文字セット
					tmp = actComboBoxList[i].Value;
					if (tmp != null && (!tmp.Equals(comboBoxList[i].Text)))
					{
						comboBoxList[i].Text = tmp;
					}
				}
				//フォントのセット:新たに生成するので注意
				if (actComboBoxList[i].FontSize > 0)
				{
					actFontSize = actComboBoxList[i].FontSize;
				}
				actFont = new Font(actFontName, actFontSize);
				//属性のセット
				if ((actFont.Name != null && !actFont.Name.Equals(comboBoxList[i].Font.Name)) || actFont.Size != comboBoxList[i].Font.Size || actFont.Style != comboBoxList[i].Font.Style)
				{
					//フォントを反映させる
					comboBoxList[i].Font = actFont;
				}
			}
		}


        /// <summary>
        /// 各Button controlのセット
        /// </summary>
        /// <param name="buttonList">ButtonControlの配列</param>
        /// <param name="actButtonList">表示Buttonの配列</param>
		private void setButtonControl(System.Windows.Forms.Button[] buttonList, MAGNEWForm.ColControl[] actButtonList)
		{
			string tmp = "";
			bool tmp_Boolean = false;
			bool tmpBool = false;
			Font actFont = null;
			string actFontName = "ＭＳ ゴシック";
			float actFontSize = 9.75f;
			bool actBold = false;

			for (int i = 0; i < buttonList.Length; i++)
			{
				//文字セット
				tmp = actButtonList[i].Value;
				if (tmp != null && (!tmp.Equals(buttonList[i].Text)))
				{
					buttonList[i].Text = tmp;
				}
				//表示属性セット
				tmp_Boolean = actButtonList[i].Visible;
				if (tmp_Boolean != buttonList[i].Visible)
				{
					buttonList[i].Visible = tmp_Boolean;
				}
				//選択属性セット
				tmpBool = actButtonList[i].Enabled;
				if (tmpBool != buttonList[i].Enabled)
				{
					buttonList[i].Enabled = tmpBool;
				}
				// Every button uses the same family and size, and Bold only changes the style.
				actBold = actButtonList[i].Bold;
				if (actBold)
				{
					actFont = new Font(actFontName, actFontSize, System.Drawing.FontStyle.Bold);
				}
				else
				{
					actFont = new Font(actFontName, actFontSize);
				}
				// Only the style is compared, so a button whose current font has the same style
				// but another family or size is left as it is.
				if (actFont.Style != buttonList[i].Font.Style)
				{
					buttonList[i].Font = actFont;
				}
				//Buttonタイプ
				if (actButtonList[i].Type == MAGNEWForm.ColControl.DataType.longButton)
				{
					buttonList[i].Left = 128;
					buttonList[i].Width = 112;
				}
			}
		}

        /// <summary>
        /// PictureBox Controlのセット
        /// </summary>
		private void setPictureBoxControl(System.Windows.Forms.PictureBox[] picBoxList,int imageNumber)
		{
            //必要な画像を決める
			setPictureImage(imageNumber);
            //画像をボックスへ設定する
			for (int i = 0; i < picBoxList.Length; i++)
			{
				if (imgListSummary != null)
				{
					picBoxList[i].Image = imgListSummary.Images[0];
				}
			}
		}

        /// <summary>
        /// Privateメソッド 妻ページに画像スタイル設定
        /// </summary>
		private void setPictureImage(int imageIndex)
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(frmMAGNEWIndividual));
			// The resource key is the PICTURE_RESOURCE prefix followed by the number, so
			// imageIndex 3 reads the object stored under the prefix plus "3".
			string imageName = MAGNEWConstant.PICTURE_RESOURCE + Convert.ToString(imageIndex);
			imgListSummary.Images.Clear();
			imgListSummary.Images.Add((System.Drawing.Image)res.GetObject(imageName));
		}

        /// <summary>
        /// Panel Controlのセット
        /// </summary>
        /// <param name="panelList">Panelの配列</param>
        /// <param name="actPanelList">表示器のpanelの配列</param>
		private void setPanelControl(System.Windows.Forms.Panel[] panelList, MAGNEWForm.ColControl[] actPanelList)
		{
			bool tmpBool = false;

			// Panels mirror only the descriptor's Visible flag; nothing else is copied.
			for (int i = 0; i < panelList.Length; i++)
			{
				//表示属性セット
				tmpBool = actPanelList[i].Visible;
				if (tmpBool != panelList[i].Visible)
				{
					panelList[i].Visible = tmpBool;
				}
			}

		}


        /// <summary>
        /// GrossStatus情報です
        /// </summary>
		private void setGrossStatus()
		{
			// The value from getGrossStatus is used directly as an index into imageList1, so it
			// must lie within that list's range; the raw gs field is also stored as the logger's
			// status code.
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut log = LogOut.GetInstance();
            log.Status = (int)action_.ComStack.db.gs;
		}

        /// <summary>
        /// DEモードの表示
        /// </summary>
		private void setDEMode()
		{
            string tmp = "";
			// Only Mode 1 shows "DE"; every other mode clears the label.
			if (action_.ComStack.Mode == 1)
				tmp = "DE";
			else
				tmp = "";
            lblDE.Text = tmp;
		}

        /// <summary>
        /// InputPad表示処理
        /// </summary>
        /// <param name="currentTxt">対象テキスト</param>
        /// <param name="col">対象画面項目</param>
		private void showInputPad(System.Windows.Forms.TextBox currentTxt, MAGNEWForm.ColControl col)
		{
            Selrinia.Comm.SELRINIA.frmInputPad inputPad = new frmInputPad();
			//タイトルのセット
			inputPad.Title = col.InputPadTitle;
			//見出し
			inputPad.Midashi = lblText.Text;
			//コースタグNo
			inputPad.User = lblUser.Text;
			//入力形式
			inputPad.inputMode = col.InputPadMode;
			//調整可か
			inputPad.Adjustment = col.Adjustment;
			//上限可否
			inputPad.OverRangeMaxPermission = col.OverRangMax;
			//下限可否
			inputPad.OverRangeMinPermission = col.OverRangMin;
			//入力文字数
			inputPad.inputDigit = col.InputDigit;

			//下限値
			string tmp = col.InputPadMin;
			// A limit is set only when its text is non-empty and numeric after trimming; otherwise
			// the pad keeps its own default for that limit.
			if (tmp != null && tmp.Trim().Length > 0 && Selrinia.Comm.SFCabst.Check.checkIsNumeric(tmp.Trim()))
			{
				inputPad.Kagenti = Convert.ToDouble(tmp.Trim());
			}
			//上限値
			string tmp_max = col.InputPadMax;
			if (tmp_max != null && tmp_max.Trim().Length > 0 && Selrinia.Comm.SFCabst.Check.checkIsNumeric(tmp_max.Trim()))
			{
				inputPad.Zyougenti = Convert.ToDouble(tmp_max.Trim());
			}

			//  元の値を取得する
			string tmp_kaizouzumiflag = "";
			if (currentTxt != null)
			{
				tmp_kaizouzumiflag = currentTxt.Text.Trim();
			}
			// Empty or non-numeric current text is passed to the pad as the fixed value
			// -9.999999999e+009 instead of a parsed number.
			if (tmp_kaizouzumiflag.Length == 0 || !Selrinia.Comm.SFCabst.Check.checkIsNumeric(tmp_kaizouzumiflag))
			{
				inputPad.Genzaiti = -9.999999999e+009;
			}
			else
			{
				inputPad.Genzaiti = Double.Parse(tmp_kaizouzumiflag);
			}
            if (inputPad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Resources.ResourceManager res = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
				// With a null TextBox the result is not written anywhere, but the branches below
				// still act on the entered value.
				if (currentTxt != null)
				{
					currentTxt.Text = Selrinia.Comm.SFCabst.StringUtil.formatString(inputPad.inputValue);
				}

                //出力設定・試運転ならば
				if (res.GetString("30009").Equals(inputPad.Midashi))
				{
                    //設定ボタンが押された時
					if (res.GetString("30297").Equals(inputPad.Title))
					{
                        // The cast assumes action_ is the output-screen object while this heading
                        // is shown; label 13 receives the value, and when menu action 8 returns 1
                        // the output form is rebuilt.
                        MAGNEWPnlOutputForm target30297 = (MAGNEWPnlOutputForm)action_;
                        target30297.screenControl.LabelList[13].Value = inputPad.inputValue;
                        if (target30297.btnMenu_Click(8) == 1)
						{
							initializeOutputForm();
						}
					}
				}
                    //流体設定・直接設定
				else if (res.GetString("30010").Equals(inputPad.Midashi))
				{
                    //設定ボタンが押された時
					if (res.GetString("30165").Equals(inputPad.Title))
					{
						MAGNEWPnlOutputForm target30165 = (MAGNEWPnlOutputForm)action_;
						target30165.screenControl.LabelList[13].Value = inputPad.inputValue;
						if (target30165.btnMenu_Click(8) == 1)
						{
							initializeOutputForm();
						}
					}
				}
                    //その他直接設定
				else if (res.GetString("30001").Equals(inputPad.Midashi))
				{
                    //ダンパー調整のストローク量の時
					if (res.GetString("30030").Equals(inputPad.Title) || res.GetString("30134").Equals(inputPad.Title))
					{
                        //データベースからレンジ分割数の取得
						MAGNEWDatabase db = (MAGNEWDatabase)action_.ComStack.db;
                        //データが取得できない場合に設定する値
                        string in_percentage = res.GetString("10212");

                        MAGNEWPnlThreeColsForm target21030 = (MAGNEWPnlThreeColsForm)action_;
                        int Flaw_rangeindex = target21030.screenControl.PullDownList[7].Listindex;
                        
                        //もしリストインデックスが不正なら、計算しない
                        if (Flaw_rangeindex != -1)
                        {
                            
                            //レンジ設定値の取得
                            double rangefive = 1;
                            // Text box 4 holding the key 10212 resource string means no range
                            // value, and the factor then stays 1.
                            if (!target21030.screenControl.TextBoxList[4].Value.Equals(res.GetString("10212")))
                            {
                                rangefive = (double)(Double.Parse(target21030.screenControl.TextBoxList[4].Value));
                            }

                            //全流量押さえ可能割合 =４×今回の調整流量 / レンジ分割数による流量
                            double add_percent = 4 * Double.Parse(inputPad.inputValue) / db.getRangeDivisionValue(Flaw_rangeindex, rangefive);
                            in_percentage = db.fiveEffectiveDigit(add_percent);

                        }
						
						target21030.screenControl.LabelList[18].Value = in_percentage;
						// When menu action 99 returns 1, combo box 5 is rebuilt from pull-down 5
						// of the screen object and its Listindex is selected again, keeping the
						// display in step with that object.
						if (target21030.btnMenu_Click(99) == 1)
						{
							//操作キー表示の更新
							threeColsComboBox_[5].Items.Clear();
							for (int i = 0; i < target21030.screenControl.PullDownList[5].ListItem.Length; i++)
							{
								threeColsComboBox_[5].Items.Add(target21030.screenControl.PullDownList[5].ListItem[i]);
							}
							//Listの初期設定
							threeColsComboBox_[5].SelectedIndex = target21030.screenControl.PullDownList[5].Listindex;
						}
					}
				}
				// Dispose is reached only inside the OK branch.
				inputPad.Dispose();
            }
		}



        /// <summary>
        /// medelタイプ取得
        /// </summary>
		private void getMode()
		{
            string tmp = "";
            System.Resources.ResourceManager res = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			// Only the lowest two bits of hw_conf are tested: 0x04 gives 0 and shows the resource
			// string under key 30078, while 0x05 gives 1 and clears the label.
			if ((action_.ComStack.db.hw_conf & 0x03) == 0)
			{
				tmp = res.GetString("30078");
			}
            lblMode.Text = tmp;
		}

		
		/// <summary>
        /// 画面の初期化処理
		/// </summary>
		private void initializeForm(NextDisplayForm nextDisplay)
		{
            NextDisplayForm n = nextDisplay;
            // Each NextDisplayForm value runs exactly one initializer; any value not listed falls
            // to default and leaves the form unchanged.
            switch (n)
            {
                //写真表示
                case NextDisplayForm.nextPicture:
                    initializePictureForm();
                    break;
                //２カラム表示
                case NextDisplayForm.nextTwoCols:
                    initializeTwoColsForm();
                    break;
                //３カラム表示
                case NextDisplayForm.nextThreeCols:
                    initializeThreeColsForm();
                    break;
                //出力表示
                case NextDisplayForm.nextOutput:
                    initializeOutputForm();
                    break;
                case NextDisplayForm.nextChildMenu:
                    initializeChildMenuForm();
                    break;
                case NextDisplayForm.nextErrorHistory:
                    initializeErrorHistoryForm();
                    break;
                case NextDisplayForm.nextFlowDirection:
                    initializeFlowDirectionForm();
                    break;
                case NextDisplayForm.nextZeroAdjustment:
                    initializeZeroAdjustmentForm();
                    break;
                case NextDisplayForm.nextResetBuiltInCounter:
                    initializeResetBuiltInCounterForm();
                    break;
                case NextDisplayForm.next4_20mACalib:
                    initialize4_20mACalibForm();
                    break;
                default:
                    break;
            }

		}
	}
}
