/*
 * Switches the individual-settings form between its content panels and fills the visible panel's
 * controls from the current screen model held in action_. getAction asks the session factory for
 * the model that matches a NextDisplayForm value, and operatePanle places and shows the matching
 * panel. The disp* methods each cast action_ to their own model type, so action_ must already hold
 * that type before they run, and each copies captions, values, visibility and alignment into
 * parallel control arrays. Most of them then refresh the status icon from the gross status and
 * copy the db status into the LogOut singleton, and sipOn(0) hides the input panel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Text;

namespace Selrinia.Comm.SELRINIA
{
	public partial class frmIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passes flg straight to SIPControl.visible and turns the SIP button on for any nonzero
		/// flg, but sets iniFlag_ only when flg is exactly 1; for example flg 2 turns the button on
		/// and still leaves iniFlag_ false.
		/// </summary>
		private void sipOn(int flg)
		{
            SIPControl.visible(flg);

            SIPControl.setSipButton(flg != 0);
			if( flg == 1 )
			{
				iniFlag_ = true;
			}else{
				iniFlag_ = false;
			}
		}

		private void sipMove( int top, int height, bool up)
		{
            // The point is built in pnlSetting's client coordinates: with top 100 and height 20,
            // up gives y 20 (80 pixels above) and down gives y 120 (just below the control), and
            // only the converted screen Y is handed to SIPControl.
            Point pt;
            if (up)
            {
               pt = new Point(0, top - 80);
            }
            else
            {
                pt = new Point(0, top + height);
            }
           
			pt = this.pnlSetting.PointToScreen( pt );

            SIPControl.setPos(pt.Y); 
		}

		/// <summary>
		/// 全てのパネルをInvisible にした後に、引数で指定されたVisibleをTrueにする
		/// </summary>
		/// <param name="from">Visible Trueにするパネル</param>
		private void operatePanle(NextDisplayForm from)
		{
			// Each case sets the bounds of one panel and sets the Visible flag of all seven
			// panels, so exactly one is left showing; values without a case, such as
			// nextAutoRange, fall to default and leave every panel as it was.
			switch (from)
			{
				case NextDisplayForm.nextDeviceForm:
					// Content panels sit at y 68 with height 196, so their bottom edge is at 264;
					// the view panel starts at 24 with height 240 and ends at the same 264.
					this.pnlDeviceForm.Top    = 68;
					this.pnlDeviceForm.Left   = 0;
					this.pnlDeviceForm.Width  = 240;
					this.pnlDeviceForm.Height = 196;

					this.pnlDeviceForm.Visible  = true;
					this.pnlFuncMenu.Visible    = false;
					this.pnlSetting.Visible     = false;
					this.pnlView.Visible        = false;
					this.panelCorrectForm.Visible = false;

                    this.panelTwoColumnesForm.Visible = false;

                    this.pnlHighPressurePosition.Visible = false;
					break;
				case NextDisplayForm.nextFunctionMenu:
					this.pnlFuncMenu.Top    = 68;
					this.pnlFuncMenu.Left   = 0;
					this.pnlFuncMenu.Width  = 240;
					this.pnlFuncMenu.Height = 196;

					this.pnlDeviceForm.Visible  = false;
					this.pnlFuncMenu.Visible    = true;
					this.pnlSetting.Visible     = false;
					this.pnlView.Visible        = false;
					this.panelCorrectForm.Visible = false;

                    this.panelTwoColumnesForm.Visible = false;

                    this.pnlHighPressurePosition.Visible = false;
					break;
				// Summary, separate-setting and FIXSETTING all share pnlSetting; getAction tells
				// them apart by the model it returns.
				case NextDisplayForm.nextSummary:
				case NextDisplayForm.nextSeparateSetting:
                case NextDisplayForm.FIXSETTING:
					this.pnlSetting.Top    = 68;
					this.pnlSetting.Left   = 0;
					this.pnlSetting.Width  = 240;
					this.pnlSetting.Height = 196;

					this.pnlDeviceForm.Visible    = false;
					this.pnlFuncMenu.Visible      = false;
					this.pnlSetting.Visible       = true;
					this.pnlView.Visible          = false;
					this.panelCorrectForm.Visible = false;

                    this.panelTwoColumnesForm.Visible = false;

                    this.pnlHighPressurePosition.Visible = false;
					break;
				case NextDisplayForm.nextView:
					// 左上のリレークローズの図が見えるようにTop座標を設定
                    this.pnlView.Top = 24;
					this.pnlView.Left   = 0;
					this.pnlView.Width  = 240;
                    this.pnlView.Height = 240;
					this.pnlDeviceForm.Visible    = false;
					this.pnlFuncMenu.Visible      = false;
					this.pnlSetting.Visible       = false;
					this.pnlView.Visible          = true;
					this.panelCorrectForm.Visible = false;

                    this.panelTwoColumnesForm.Visible = false;

                    this.pnlHighPressurePosition.Visible = false;
					break;
				case NextDisplayForm.nextCorrect:
					this.panelCorrectForm.Top    = 68;
					this.panelCorrectForm.Left   = 0;
					this.panelCorrectForm.Width  = 240;
					this.panelCorrectForm.Height = 196;

					this.pnlDeviceForm.Visible    = false;
					this.pnlFuncMenu.Visible      = false;
					this.pnlSetting.Visible       = false;
					this.pnlView.Visible          = false;
					this.panelCorrectForm.Visible = true;

                    this.panelTwoColumnesForm.Visible = false;

                    this.pnlHighPressurePosition.Visible = false;
					break;
				case NextDisplayForm.nextTwoColumns:
					this.panelTwoColumnesForm.Top    = 68;
					this.panelTwoColumnesForm.Left   = 0;
					this.panelTwoColumnesForm.Width  = 240;
					this.panelTwoColumnesForm.Height = 196;
					
					this.panelCorrectForm.Visible = false;
					this.pnlDeviceForm.Visible    = false;
					this.pnlFuncMenu.Visible      = false;
					this.pnlSetting.Visible       = false;
					this.pnlView.Visible          = false;
					this.panelTwoColumnesForm.Visible = true;

                    this.pnlHighPressurePosition.Visible = false;
					break;
                case NextDisplayForm.nextHighPress:
					this.panelTwoColumnesForm.Top    = 68;
					this.panelTwoColumnesForm.Left   = 0;
					this.panelTwoColumnesForm.Width  = 240;
					this.panelTwoColumnesForm.Height = 226;
					
					this.panelCorrectForm.Visible = false;
					this.pnlDeviceForm.Visible    = false;
					this.pnlFuncMenu.Visible      = false;
					this.pnlSetting.Visible       = false;
					this.pnlView.Visible          = false;
					this.panelTwoColumnesForm.Visible = false;

                    this.pnlHighPressurePosition.Visible = true;
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// 個別設定の表示をおこなう
		/// </summary>
		public void dispData()
		{
			// redraw_ stays true only while the rows are being rewritten, and focus is parked on
			// dummy until dummy is hidden again at the end.
			redraw_ = true;
			this.dummy.Visible = true;
			this.dummy.Focus();

			this.lblTag.Text = this.action_.ComStack.db.id;

			// Throws InvalidCastException if action_ is not a SeparateSetting, so getAction must
			// have produced the separate-setting model first.
			SeparateSetting setting = (SeparateSetting) action_;

			int i;
			
			// Eight rows are assumed: every row control array and setting.Rows(0..7) must have at
			// least eight entries.
			for (i = 0; i<8; i++){
				leftLabel_[i].Enabled = setting.Rows(i).LeftLblEnabled;

                // A new font is built for each label on every refresh, using the row's own size,
                // so rows can differ in font size.
                System.Drawing.Font fontLeftLabel = new System.Drawing.Font("ＭＳ ゴシック", setting.Rows(i).LeftLblFontSize, FontStyle.Regular);
                leftLabel_[i].Font = fontLeftLabel;

				midLabel_[i].Text = setting.Rows(i).Mid.Caption;
				midLabel_[i].Enabled = setting.Rows(i).Mid.Enabled;
                System.Drawing.Font fontMidLabel = new System.Drawing.Font("ＭＳ ゴシック", setting.Rows(i).MidLblFontSize, FontStyle.Regular);
                midLabel_[i].Font = fontMidLabel;
				// テキストボックスの値
				midText_[i].Text = setting.Rows(i).Mid.Value;
				midText_[i].Enabled = setting.Rows(i).Mid.Enabled;
				// ラベルの値
				rightLabel_[i].Text = setting.Rows(i).Right.Caption;
				rightLabel_[i].Enabled = setting.Rows(i).Right.Enabled;
				// ボタンの値
				rightButton_[i].Text = setting.Rows(i).Right.Value;//ボタン
				// コンボボックスの初期化
				if(setting.Rows(i).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.combobox){
					rightCombo_[i].Enabled = setting.Rows(i).Right.Enabled;
					
					// コンボボックスの値が取得できてるか
					if (setting.Rows(i).Right.Value.Length != 0) {
						// おおむね Shunt や Lowカット、加振生での使用
						rightCombo_[i].SelectedItem = setting.Rows(i).Right.Value;
					} else {
						// それ以外での使用
						rightCombo_[i].SelectedIndex = setting.Rows(i).Right.Listindex;
					}
				}

				// Align codes: 2 is right, 1 is center, and any other value, including 0 or an
				// unexpected number, gives left.
				if(setting.Rows(i).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.label) {
					midLabel_[i].Text = setting.Rows(i).Mid.Caption;
					if(setting.Rows(i).Mid.Align == 2) {
						// 右寄せ
						midLabel_[i].TextAlign = ContentAlignment.TopRight;
					}
					else if(setting.Rows(i).Mid.Align == 1) {
						// 中央
						midLabel_[i].TextAlign = ContentAlignment.TopCenter;
					}
					else {
						midLabel_[i].TextAlign = ContentAlignment.TopLeft;
					}
				}
			}
			
			// 状態取得
			this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
			LogOut logOut = LogOut.GetInstance();
			logOut.Status = (int)this.action_.ComStack.db.gs;
			this.getMode();
			redraw_ = false;

			// 通信中は操作不可
			// LabelだけならOK
			if (!setting.ComFlg) {
				// This block runs only when ComFlg is false: timer1 stops, and then either
				// timerAbled runs when runTimerProc_ is false, or the row 6 and 7 buttons are
				// disabled and focus moves to dummyTextBox; with ComFlg true none of this happens.
				timer1.Enabled = false;
				if (!this.runTimerProc_) {
					this.timerAbled();
				} else {
					this.btnRight6.Enabled = false;
					this.btnRight7.Enabled = false;
					this.dummyTextBox.Focus();
				}
			}

			// Four command buttons are enabled individually from the model, indices 0 through 3.
			for( int k = 0; k < 4; ++k){
				commandButton_[k].Enabled = setting.getCmdBtnEnabled(k);
			}
			this.dummy.Visible = false;
			this.Focus();
		}

		/// <summary>
		/// ビュー画面表示
		/// </summary>
		protected void dispView()
		{
			// The device resource manager provides the title string whose first appearance marks
			// the column-break row passed to viewLine.
			ResourceManager resDevice = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Throws InvalidCastException unless action_ is a ViewForm.
			ViewForm view = (ViewForm)action_;
			
			this.lblText.Text = view.Title;
			lvView.Clear();
			int alt = 0;
			string strFontMsGothic = "ＭＳ ゴシック";
			string strFontMsPGothic = "ＭＳ ゴシック";
			float fViewFontSize =7.75f;
			int iViewTitleLength = 70;
			int iViewDataLength = 80;
			int iViewData2Length = 80;
			// 言語フラグ
			if( Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage())){
				strFontMsGothic = "MS UI Gothic";
				strFontMsPGothic = "MS UI Gothic";
				fViewFontSize = 7f;
				iViewTitleLength = 66;
				iViewDataLength = 82;			// UIでは80ピクセルだと一行で収まらない
				iViewData2Length = 82;						// 右カラムも同様
			}
			// LOAD中カラー
			if (view.hasLoad) {
				
				// Load mode shows three columns, so the list is drawn with white text on gray and
				// the LOAD command is disabled while it is shown.
				lvView.ForeColor = Color.White;
				lvView.BackColor = Color.LightGray;
				lvView.Columns.Add("TITLE", iViewTitleLength);
				lvView.Columns.Add("DATA", iViewDataLength);
				lvView.Columns.Add("aaa", iViewData2Length);
				// LOAD表示時はLOADボタンを使用不可
				this.button2btnCommand33.Enabled = false;
				lvView.Font = new System.Drawing.Font(strFontMsPGothic, fViewFontSize, System.Drawing.FontStyle.Regular);
			} else {
				// 編集時カラー
				lvView.ForeColor = Color.Black;
				lvView.BackColor = Color.White;
				lvView.Columns.Add("TITLE", 105);
				lvView.Columns.Add("DATA", 125);
				// LOAD表示時はLOADボタンを使用可
				this.button2btnCommand33.Enabled = true;
				lvView.Font = new System.Drawing.Font(strFontMsGothic, 9.75F, System.Drawing.FontStyle.Regular);
			}

			// たぎり対応リスト外しはじめ
			bool bFirstFlag = true;
			// In edit mode, entries whose Data and Title are both null or whitespace are removed;
			// i is stepped back after RemoveAt so the entry that shifts into slot i is checked
			// too, e.g. with [A, blank, blank, B] both blanks go.
			if (!view.hasLoad) {
				for (int i = 0; i < view.currentList.Count; i++) {
					ViewForm.ViewList viewWk = (ViewForm.ViewList) view.currentList[i];
					string strDataWk = viewWk.Data;
					string strTitleWk = viewWk.Title;
					if ((strDataWk == null || "".Equals(strDataWk.Trim()))) {
						if ((strTitleWk == null || "".Equals(strTitleWk.Trim()))) {
							// 削除
							view.currentList.RemoveAt(i);
							i = i - 1;
						}
					}
				}
				// The filtered currentList is assigned to viewList before the row loop reads both
				// lists.
				view.viewList = view.currentList;
			}
			// たぎり対応リスト外した

			// 列省略位置
			int	index = 99;
			int	lstCnt = 0;
			if (view.hasLoad) {
				// LOADがあるときはロードリストを。
				lstCnt = view.viewList.Count;
			} else {
				lstCnt = view.currentList.Count;
			}
			// The loop count comes from viewList in load mode but reads currentList[i] as well, so
			// currentList must have at least as many entries as viewList.
			for (int i = 0; i < lstCnt; i++) {
				// viewList is the load side shown in the third column; viewList2 supplies the
				// title and the user-side second column.
				ViewForm.ViewList viewList = (ViewForm.ViewList)view.viewList[i];
				ViewForm.ViewList viewList2 = (ViewForm.ViewList)view.currentList[i];
				ListViewItemEx item = new ListViewItemEx();
				ListViewItemEx subitem = new ListViewItemEx();
				ListViewItemEx subitem2 = new ListViewItemEx();

				item.Text = viewList2.Title;
				subitem.Text = viewList2.Data;
				subitem.BackColor = Color.White;

				ArrayList al = new ArrayList();
				ArrayList al1 = new ArrayList();
				ArrayList al2 = new ArrayList();
	
				subitem2.Text = viewList.Data;

				bool bChg1 = viewList2.UnDisp;//ユーザ用-
				bool bChg2 = viewList.UnDisp;//Load側-
				string str;

				// When chkHyphen reports the entry as undisplayed or a hyphen on both sides, no
				// rows are added for it.
				if (chkHyphen(subitem.Text, subitem2.Text, bChg1, bChg2)){
					// たぎり修正リスト不要行判定 継続
				} else {

					if (item.Text.Equals(resDevice.GetString("10085"))) {
                        if (bFirstFlag) {
                            index = i;
							bFirstFlag = false;
						}
					}

					// viewLine splits each data string into lines in al1 and al2 and returns the
					// line count for each side.
					int iunder1 = viewLine(subitem.Text, al1, index, i);
					int iunder2 = viewLine(subitem2.Text, al2, index, i);

					// 左右不均衡調整
					if(iunder1 != iunder2){
						if( iunder1 > iunder2 ){				// ユーザ側が多く成る場合
							for(int k=0; k < (iunder1 - iunder2); k++){
								al2.Add(" ");
							}
						}else{
							for(int k=0; k < (iunder2 - iunder1); k++){
								al1.Add(" ");
							}
						}
					}

					// The title is split the same way, and then either the title or both data
					// columns are padded with blanks to match; e.g. a 1-line title against 3 data
					// lines gets two blank title lines.
					int iunderTitle = viewLineTitle(viewList2.Title, al, index, i);

					if(iunderTitle < al1.Count){
						for( int kk = 0; kk < (al1.Count - iunderTitle); kk++ ){
							al.Add(" ");
						}
					}else{
						int cnt = al1.Count;
						for( int k = 0; k < ( iunderTitle - cnt ) ; k++ ){
							al1.Add(" ");
							al2.Add(" ");
						}
					}
					
					// Each line j becomes its own ListView row, with the title text in column 1
					// and trimmed data in the following columns.
					for (int j = 0; j < al1.Count; j++) {

						ListViewItemEx sub_item = new ListViewItemEx();				// column1
						ListViewItemEx sub_item1 = new ListViewItemEx();			// column2 default色
			
						sub_item.Text = (string)al[j];
						str = (string)al1[j];
						sub_item1.Text = str.TrimEnd();
						sub_item1.BackColor = Color.White;

						// In load mode, a changed user-side value is shown with a yellow
						// background.
						if (view.hasLoad && viewList2.chg) {
							sub_item1.BackColor = Color.Yellow;
						}

						sub_item.SubItems.Add(sub_item1);

						if (view.hasLoad) {
							ListViewItemEx sub_item2 = new ListViewItemEx();			// column3
							str = (string)al2[j];
							sub_item2.Text = str.TrimEnd();
							sub_item2.BackColor = Color.White;
							// An unchanged load-side cell takes the list's background color
							// instead of white.
							if (viewList.chg) {
								sub_item2.BackColor = Color.Yellow;
							} else {
								sub_item2.BackColor = this.lvView.BackColor;
							}
							sub_item.SubItems.Add(sub_item2);
						}

						// Odd alt values shade the whole row LightGray, which gives alternating
						// bands per entry.
						if (alt % 2 > 0) {
							sub_item.BackColor = Color.LightGray;
						}

						// 項目で、改行された場合は、次のライン
						if (j == (al1.Count - 1)) {
							if (bFirstFlag) {
								alt++;
							}
						}
						// すべて足す。
						lvView.Items.Add(sub_item);
					}
				}
			}
			
			// btnCommand34 follows isLoad(), while the command disabled above follows hasLoad.
			if (view.isLoad()) {
				this.btnCommand34.Enabled = true;	// LOAD
			} else {
				this.btnCommand34.Enabled = false;	// LOADでない。
			}
			
			this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
			LogOut logOut = LogOut.GetInstance();
			logOut.Status = (int)this.action_.ComStack.db.gs;

			lvView.Refresh();
			this.Focus();

			// The input panel is hidden after the list is built because the view has no editable
			// fields.
			sipOn(0);
		}

		/// <summary>
		/// ビュー画面用チェック
		/// ハイフン表示の場合一つのものとみなす
		/// </summary>
		/// <param name="str1">用</param>
		/// <param name="str2">load</param>
		/// <returns></returns>
		private bool chkHyphen(String str1,String str2,bool b1,bool b2) {

			// A return of true means the caller skips the entry. In load mode it needs both UnDisp
			// flags, or both strings equal to the resource string; in edit mode only the user-side
			// flag or string is checked.
			ResourceManager resSelrinia = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			ViewForm view = (ViewForm) action_;
			bool bReturn = false;

			if (view.isLoad()) {
				if (b1 && b2){
					bReturn = true;
				} else if (resSelrinia.GetString("00048").Equals(str1)
			                && resSelrinia.GetString("00048").Equals(str2)) {
					bReturn = true;
				}
			} else {
				// 編集の場合
				if (b1){
					bReturn = true;
				} else if (resSelrinia.GetString("00048").Equals(str1)) {
					bReturn = true;
				}
			}
			return bReturn;
			}

		/// <summary>
		/// 補正値設定/ゲイン確認の表示を行う。
		/// </summary>
		protected void correctScreenControl()
		{
			// SESSION_NEXT_DISPLAY chooses the screen: auto-range and set-output have their own
			// show methods, and every other value, including nextCorrect, goes to initialize.
			NextDisplayForm next = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

			switch(next)
			{
				case NextDisplayForm.nextAutoRange:
					showAutoRange();
					break;
				case NextDisplayForm.nextSetOutput:
					showSetOutput();
					break;
				case NextDisplayForm.nextCorrect:
					initialize();
					break;
				default:
					initialize();
					break;
			}
		}

		/// <summary>
		/// 補正値設定およびゲイン確認の表示を行う。
		/// </summary>
		protected void dispCorrect()
		{
			// selectFlg is false while the controls are rewritten and set back to true only after
			// all arrays are copied.
			this.dummyTextBox.Visible = true;
			this.dummyTextBox.Focus();

			this.selectFlg = false;

			CorrectForm correct = (CorrectForm)action_;

            // Each loop is driven by the control array's length, so the matching model arrays must
            // be at least as long.
            for (int i = 0; i < this.correctLabel_.Length; i++)
            {
				this.correctLabel_[i].Text = correct.label[i].Caption;
				this.correctLabel_[i].Visible = correct.label[i].Visible;
				if(correct.label[i].Align == 2) {
					this.correctLabel_[i].TextAlign = ContentAlignment.TopRight;
				}
				else if(correct.label[i].Align == 1) {
					this.correctLabel_[i].TextAlign = ContentAlignment.TopCenter;
				}
				else {
					this.correctLabel_[i].TextAlign = ContentAlignment.TopLeft;
				}
			}

            for (int i = 0; i < this.correctCombo_.Length; i++)
            {
				// アイテム数に変化ないなら処理いらない。
				if((this.correctCombo_[i].Items.Count < correct.pullDown[i].Listindex
					|| this.correctCombo_[i].Items.Count == 0) && correct.pullDown[i].ListItem != null){
					// リストアイテムを変える前にfocusがはずれSelectIndexChengedが発火していたので宣言をずらした。
					this.correctCombo_[i].Items.Clear();
					for( int j=0;j<correct.pullDown[i].ListItem.Length;++j ){
						this.correctCombo_[i].Items.Add( correct.pullDown[i].ListItem[j] );
					}

					// Listindex must be -1 or less than ListItem.Length; otherwise ComboBox throws
					// ArgumentOutOfRangeException.
					this.correctCombo_[i].SelectedIndex = correct.pullDown[i].Listindex;
				}
				this.correctCombo_[i].Visible = correct.pullDown[i].Visible;
			}

            for (int i = 0; i < this.correctTextBox_.Length; i++)
            {
				this.correctTextBox_[i].Text = correct.textBox[i].Value;
				this.correctTextBox_[i].Visible = correct.textBox[i].Visible;
			}

            for (int i = 0; i < this.correctButton_.Length; i++)
            {
				this.correctButton_[i].Text = correct.topButton[i].Caption;
				this.correctButton_[i].Visible = correct.topButton[i].Visible;
                // ButtonEnabled is optional: buttons past its length, or all buttons when it is
                // null, keep their current Enabled state.
                if (correct.ButtonEnabled != null && correct.ButtonEnabled.Length > i)
                {
                    this.correctButton_[i].Enabled = correct.ButtonEnabled[i];
                }
			}

			this.dummyTextBox.Visible = false;

			this.selectFlg = true;
			// 状態取得
			this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
			LogOut logOut = LogOut.GetInstance();
			logOut.Status = (int)this.action_.ComStack.db.gs;
			this.getMode();

			sipOn(0);
			this.Focus();
		}

        private void dispTwoColumns()
        {
            // Throws InvalidCastException unless action_ is a TwoColumnsForm; buttons and labels
            // are copied in the same way as the correction screen, without any enabled flags.
            Selrinia.Comm.SFCabst.form.TwoColumnsForm tc = (Selrinia.Comm.SFCabst.form.TwoColumnsForm)action_;

            for (int i = 0; i < this.twoColumnsButton_.Length; ++i)
            {
                this.twoColumnsButton_[i].Text = tc.topButton[i].Caption;
                this.twoColumnsButton_[i].Visible = tc.topButton[i].Visible;
            }

            for (int i = 0; i < this.twoColumnsLabel_.Length; ++i)
            {
                this.twoColumnsLabel_[i].Text = tc.label[i].Caption;
                this.twoColumnsLabel_[i].Visible = tc.label[i].Visible;
                if (tc.label[i].Align == 2)
                {
                    this.twoColumnsLabel_[i].TextAlign = ContentAlignment.TopRight;
                }
                else if (tc.label[i].Align == 1)
                {
                    this.twoColumnsLabel_[i].TextAlign = ContentAlignment.TopCenter;
                }
                else
                {
                    this.twoColumnsLabel_[i].TextAlign = ContentAlignment.TopLeft;
                }
            }

            // 状態取得
            this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut logOut = LogOut.GetInstance();
            logOut.Status = (int)this.action_.ComStack.db.gs;
            this.getMode();
            sipOn(0);
            this.Focus();
        }

        private void dispHighPress()
        {
            // Throws InvalidCastException unless action_ is a HighPressForm; radio buttons also
            // take their checked state from the model.
            HighPressForm hp = (HighPressForm)this.action_;
            
            for (int i = 0; i < this.highPressButton_.Length; i++)
            {
                this.highPressButton_[i].Text = hp.topButton[i].Caption;
                this.highPressButton_[i].Visible = hp.topButton[i].Visible;
            }

            for(int i=0;i<this.highPressRadioButton_.Length;i++)
            {
                this.highPressRadioButton_[i].Text = hp.radioButton[i].Caption;
                this.highPressRadioButton_[i].Visible = hp.radioButton[i].Visible;
                this.highPressRadioButton_[i].Checked = hp.radioButton[i].Check;
            }
            for (int i = 0; i < this.highPressLabel_.Length; i++)
            {
                this.highPressLabel_[i].Text = hp.label[i].Caption;
                this.highPressLabel_[i].Visible = hp.label[i].Visible;
                if (hp.label[i].Align == 2)
                {
                    this.highPressLabel_[i].TextAlign = ContentAlignment.TopRight;
                }
                else if (hp.label[i].Align == 1)
                {
                    this.highPressLabel_[i].TextAlign = ContentAlignment.TopCenter;
                }
                else
                {
                    this.highPressLabel_[i].TextAlign = ContentAlignment.TopLeft;
                }
            }


            // The language defaults to US when the system parameter table is missing; if the table
            // exists without a language entry, lang becomes null and image 0 is used.
            Hashtable sysprmTbl = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            string lang = Constant.PRM_LANG_US;
            int langindex = 0;
            if (sysprmTbl != null)
            {
                lang = (string)sysprmTbl[Constant.SYSPRM_LANG];
            }
            if (Constant.PRM_LANG_US.Equals(lang))
            {
                // 英語
                langindex = 1;
            }
            // Image 1 of imgListHighPress is the US picture and image 0 is used for any other
            // language.
            picPressImage.Image = this.imgListHighPress.Images[langindex];

            // 状態取得
            this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut logOut = LogOut.GetInstance();
            logOut.Status = (int)this.action_.ComStack.db.gs;
            sipOn(0);
            this.Focus();
        }

		/// <summary>
		/// 次画面遷移
		/// </summary>
		/// <param name="nextDisplay">次の画面</param>
		/// <returns>表示すべきパネル</returns>
		private FormBase getAction(NextDisplayForm nextDisplay)
		{
			// Values with no case, such as nextAutoRange or nextSetOutput, return null.
			FormBase actionForm = null;
			SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute(Constant.SESSION_FACTORY);
			
			switch (nextDisplay)
			{
				case NextDisplayForm.nextSummary :
					actionForm = factory.getSummary();
					break;
				case NextDisplayForm.nextSeparateSetting :
                case NextDisplayForm.FIXSETTING:
					actionForm = factory.getSeparateSetting();
					break;
				case NextDisplayForm.nextDeviceForm :
					actionForm = factory.getDeviceForm();
					break;
				case NextDisplayForm.nextFunctionMenu :
					// The current action_ is reused only when its direct base type is exactly
					// FunctionMenu; any other action_, including a plain FunctionMenu instance,
					// gets a new one from the factory.
					if (!action_.GetType().BaseType.Equals(typeof(FunctionMenu))) {
						actionForm = factory.getFunctionMenu();
					} else {
						actionForm = action_;
					}
					break;
				case NextDisplayForm.nextView :
					actionForm = factory.getViewForm();
					break;
				case NextDisplayForm.nextCorrect :
					actionForm = factory.getCorrectForm();
                    break;
                case NextDisplayForm.nextTwoColumns:
					actionForm = factory.getTwoColumnsForm();
					break;
                case NextDisplayForm.nextHighPress:
                    actionForm = factory.getHighPressForm();
                    break;
			}
			return actionForm;
		}
	}
}
