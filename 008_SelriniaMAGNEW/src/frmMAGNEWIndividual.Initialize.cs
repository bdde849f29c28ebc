/*
 * Sets up the single-item display form when it loads. Load records the session, fills the user and
 * device labels and makes this form the application's active window, then calls initialize.
 * initialize hides every transition panel, then shows and sizes the one matching the display kind
 * stored in the session. It gets an action object for that kind, lets the action design the
 * display and collect data, and runs again if collecting data changed the requested kind. If data
 * collection fails, Load enables timer1, whose tick closes the form after Load has returned.
 */
namespace Selrinia.MAGNEW
{
	#region using...
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Xml.Xsl;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.form;
	#endregion

	/// <summary>
	/// MAGNEW単体表示エリアのフォーム
	/// </summary>
	public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
	{
		#region 初期化

        /// <summary>
		/// Load時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmMAGNEWIndividual_Load(object sender, System.EventArgs e)
		{
			setCaption();
			session_ = app_.getSession();
			lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
			OperateWindow.InitWindow2(0, 0, 240, 320);
			// The window that was active before is kept in prev_ before this form replaces it as
			// the application's active window.
			this.prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
			Cursor.Current = Cursors.Default;
			// When initialize returns false the form is not closed here; enabling timer1 defers
			// Close to its first tick, after Load has finished.
			if (!this.initialize())
				this.timer1.Enabled = true;
		}
		/// <summary>
		/// form closeの遅延調整用
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer before closing keeps this handler from running a second time.
			timer1.Enabled = false;
			this.Close();

		}       
        /// <summary>
		/// 初期化処理・表示処理
		/// </summary>
		/// <returns></returns>
		private bool initialize()
		{
			bool result = true;
			// Both transition flags stay true for the whole setup and are cleared together near
			// the end; in a nested call the inner run clears them before the outer run reaches its
			// own reset.
			InTransitionFlg_ = true;
			menuBase_.InTransitionFlg = true;
			this.sipOn(0);

			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);


			// The one display kind read here chooses the control setup, the visible panel and the
			// action object.
			NextDisplayForm from = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			operateControl(from);
			operatePanle(from);

			// ActionFormを取得して画面初期化
			action_ = this.getAction(from);
			// The action is stored in the session and given this form before designDisplay runs.
			session_.setAttribute(Constant.SESSION_ACTION, action_);
			action_.curForm = this;
			action_.designDisplay();

			lblText.Text = action_.Title;
			lblTag.Text = action_.ComStack.db.id;
			initializeForm(from);

			this.Update();
			
			// collectdata can change the session's next-display kind. If it differs from the kind
			// this run started with, initialize restarts from the top for the new kind; for
			// example, starting at nextChildMenu and finding nextErrorHistory rebuilds the
			// error-history panel. Otherwise initializeForm runs a second time with the collected
			// data.
			if (action_.collectdata())
			{
				NextDisplayForm nextFrom = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				if (!from.Equals( nextFrom ))
				{
					initialize();
				}
				else
				{
					initializeForm(from);
				}
				this.Update();
				this.Focus();
			}
			else
			{
				// A false result makes Load start the close timer, but the adjustment steps below
				// still run first.
				result = false;
			}

			#region 調整上遷移
			setDEMode();			// 調整画面の上遷移先設定
			setGrossStatus();		// 調整未完了取得
			getMode();				// 調整情報取得（データ取込・現在値取込からゼロ調へ来ているかどうか）

			InTransitionFlg_ = false;
			menuBase_.InTransitionFlg = false;
			#endregion

			// The window is reset to 240x320 again, the same size Load sets, and Invalidate queues
			// a repaint.
			OperateWindow.InitWindow2(0, 0, 240, 320);
			this.Invalidate();

			return result;
		}

		/// <summary>
		/// 画面遷移パネル制御
		/// </summary>
		/// <param name="from"></param>
		private void operatePanle(NextDisplayForm from)
		{
			#region パネル非表示
			pnlPicture.Visible = false;
			pnlTwoCols.Visible = false;
			pnlThreeCols.Visible = false;
			// 出力設定項目遷移パネル
			pnlOutput.Visible = false;
			// メニュー一覧遷移パネル
			pnlChildMenu.Visible = false;
			// エラー履歴遷移パネル
			pnlErrorHistory.Visible = false;
			// 流量方向遷移パネル
			pnlFlowDirection.Visible = false;
			// ゼロ調整遷移パネル
			pnlZeroAdjustment.Visible = false;
			// 内蔵カウンターリセット遷移パネル
            pnlResetBuiltInCounter.Visible = false;
			// 4-20mA調整遷移パネル
			pnl4_20mACalib.Visible = false;

			#endregion

			// Only the ten listed kinds assign a panel; any other value leaves pnl null, and
			// setting its Top throws NullReferenceException.
			Panel pnl = null;
			switch (from)
			{
				case NextDisplayForm.nextPicture:
					pnl = pnlPicture;
					break;
				case NextDisplayForm.nextTwoCols:
					pnl = pnlTwoCols;
					break;
				case NextDisplayForm.nextThreeCols:
					pnl = pnlThreeCols;
					break;
                    // 出力設定項目遷移時
				case NextDisplayForm.nextOutput:
					pnl = pnlOutput;
					break;
                    // メニュー一覧遷移パネル
				case NextDisplayForm.nextChildMenu:
					pnl = pnlChildMenu;
					break;
                    // エラー履歴遷移パネル
				case NextDisplayForm.nextErrorHistory:
					pnl = pnlErrorHistory;
					break;
                    // 流量方向遷移パネル
				case NextDisplayForm.nextFlowDirection:
					pnl = pnlFlowDirection;
					break;
                    // ゼロ調整遷移パネル
				case NextDisplayForm.nextZeroAdjustment:
					pnl = pnlZeroAdjustment;
					break;
                    // 内蔵カウンターリセット遷移パネル
				case NextDisplayForm.nextResetBuiltInCounter:
					pnl = pnlResetBuiltInCounter;
					break;
                    // 4-20mA調整遷移パネル
				case NextDisplayForm.next4_20mACalib:
					pnl = pnl4_20mACalib;
					break;
			}
			// The chosen panel spans the full 240-pixel width and runs from y=68 to y=264
			// (68+196).
			pnl.Top = 68;
			pnl.Left = 0;
			pnl.Width = 240;
			pnl.Height = 196;
			pnl.Visible = true;
		}
		/// <summary>
		/// 画面制御
		/// </summary>
		/// <param name="from"></param>
		private void operateControl(NextDisplayForm from)
		{
			// Calls the setup method for the given kind; a kind not listed here gets no setup.
			switch (from)
			{
				case NextDisplayForm.nextPicture:
					this.operateControlPictureForm();
					break;
				case NextDisplayForm.nextTwoCols:
					this.operateControlTwoColsForm();
					break;
				case NextDisplayForm.nextThreeCols:
					this.operateControlThreeColsForm();
					break;
				case NextDisplayForm.nextOutput:
					this.operateControlOutputForm();
					break;
				case NextDisplayForm.nextChildMenu:
					this.operateControlChildMenuForm();
					break;
				case NextDisplayForm.nextErrorHistory:
					this.operateControlErrorHistoryForm();
					break;
				case NextDisplayForm.nextFlowDirection:
					this.operateControlFlowDirectionForm();
					break;
				case NextDisplayForm.nextZeroAdjustment:
					this.operateControlZeroAdjustmentForm();
					break;
				case NextDisplayForm.nextResetBuiltInCounter:
					this.operateControlResetBuiltInCounterForm();
					break;
				case NextDisplayForm.next4_20mACalib:
					this.operateControl4_20mACalibForm();
					break;
			}
		}

		/// <summary>
		/// 画面制御（図面表示）
		/// </summary>
		private void operateControlPictureForm()
		{
			
			// This guard makes control creation one-time. Once both arrays are set, later calls
			// reuse the same controls, so the Click handlers are attached only once.
			if (pictureLabel_ == null || pictureCommandButton_ == null)
			{
				// The image list size matches picPicture1's 180x140 size.
				this.imgListSummary.ImageSize = new Size(180, 140);

				#region 図面画像UI項目追加

				// フォームの大きさは最大化
				// パネルの大きさは、デザイン画面で作成済み
				// 図面用label作成
				lblPicture1 = new System.Windows.Forms.Label();
				// The controls are laid out inside the 240x196 picture panel.
				lblPicture2 = new System.Windows.Forms.Label();

				// 資料表示用PictureBox
				picPicture1 = new System.Windows.Forms.PictureBox();

				// 前へボタン
				btnComPicture1 = new System.Windows.Forms.Button();
				// The two 60-wide buttons sit at x=0 and x=180, so together they reach both edges
				// of the 240-wide panel.
				btnComPicture2 = new System.Windows.Forms.Button();

				// 画面に描画
				this.pnlPicture.Controls.Add(this.lblPicture1);
				this.pnlPicture.Controls.Add(this.lblPicture2);
				this.pnlPicture.Controls.Add(this.picPicture1);
				this.pnlPicture.Controls.Add(this.btnComPicture1);
				this.pnlPicture.Controls.Add(this.btnComPicture2);

				this.lblPicture1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);

				this.lblPicture1.Location = new System.Drawing.Point(8, 8);
				this.lblPicture1.Size = new System.Drawing.Size(232, 16);

				this.lblPicture2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);
				// The page label is 80 wide at x=80, centring it between the buttons (80 to 160).
				this.lblPicture2.Location = new System.Drawing.Point(80, 176);
				this.lblPicture2.Size = new System.Drawing.Size(80, 16);
				// Starts at page 1 of 1.
				this.lblPicture2.Text = "1/1";
				this.lblPicture2.TextAlign = System.Drawing.ContentAlignment.TopCenter;

				// The picture is centred horizontally: 30 + 180 + 30 = 240.
				this.picPicture1.Location = new System.Drawing.Point(30, 24);
				this.picPicture1.Size = new System.Drawing.Size(180, 140);
				this.picPicture1.SizeMode = PictureBoxSizeMode.StretchImage;

				this.btnComPicture1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);
				this.btnComPicture1.Location = new System.Drawing.Point(0, 172);
				this.btnComPicture1.Size = new System.Drawing.Size(60, 24);
				this.btnComPicture1.Click += new System.EventHandler(this.btnComPicture1_Click);

				this.btnComPicture2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);
				this.btnComPicture2.Location = new System.Drawing.Point(180, 172);
				this.btnComPicture2.Size = new System.Drawing.Size(60, 24);
				this.btnComPicture2.Click += new System.EventHandler(this.btnComPicture2_Click);
				#endregion

				// Filling these arrays last, after every control exists, is what makes the guard
				// above skip creation on the next call.
				this.pictureLabel_ = new Label[]	{	this.lblPicture1,
													this.lblPicture2,
												};
				this.picturePictureBox_ = new PictureBox[]	{
															this.picPicture1
														};
				this.pictureCommandButton_ = new Button[]	{
																this.btnComPicture1,
																this.btnComPicture2
															};
			}
			
		}
		#endregion
    }
}
