/*
 * Hosts five history screens in one window: the history menu, zero-point calibration entry,
 * history status, zero-calibration history and its graph. Each screen is a panel, and the
 * SESSION_NEXT_DISPLAY session value chooses which one is shown. initialize builds that panel's
 * controls on first use, shows only that panel, gets the screen's logic object from the session
 * factory into action_, and copies the logic's ScreenControl lists into the controls by index
 * before and after collectdata. Button handlers pass an index to the logic object and hand its
 * return code to btnControl, which refreshes the panel, reruns initialize, or stores the code in
 * ClickBtnCode and closes the form. InTransitionFlg_ and InOperationFlg_ make events return early
 * while a rebuild or another handler runs, and the window that was active before Load is restored
 * on close.
 */
using System;
using System.Text;
using System.Resources;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SELRINIA;
using Selrinia.GTX.form;

namespace Selrinia.GTX
{
	public class frmHistoryIndividual : System.Windows.Forms.Form
	{
		#region define
		/// <summary>
		/// Codes that logic objects return and btnControl acts on. disp and ini keep this form
		/// open; any other value is copied to clickBtnCode_ as the form closes.
		/// </summary>
		private enum ButtonRtnCode
		{
			disp = 0,			//画面再表示
			ini = 1,			//画面再度生成
			back = 2,			//前画面表示
			backIni = 3,		//前画面再度生成
			backHome = 4,		//Homeへ
		}

		/// <summary>
		/// 画面を閉じた時の押下ボタン（ClickBtnCode の値）
		/// </summary>
		public enum ClickKind
		{
			/// <summary>
			/// The button handlers store ButtonRtnCode values in clickBtnCode_, so the numbers line
			/// up with this enum: back (2) reads as Home, backIni (3) as Docu, backHome (4) as
			/// ProMenu, and the literal 5 from the View button as Cross.
			/// </summary>
			End = 0,			//終了
			Back = 1,			//戻る
			Home = 2,			//HOMEボタン
			Docu = 3,			//サマリボタン（帳票作成へ）
			ProMenu = 4,		//設定ボタン（プロメニューへ）
			Cross = 5,			//ビューボタン
		}

		/// <summary>
		/// The plot spans x from GRAPH_LEFT to GRAPH_LEFT + GRAPH_WIDTH, 60 + 172 = 232, which is
		/// the right edge written as 232 in showGraph. GRAPH_WIDTH is also used as the y position
		/// of every panel's bottom button row.
		/// </summary>
		private const int GRAPH_LEFT  =  60;
		private const int GRAPH_WIDTH = 172;
		private const int GRAPH_TOP     =   0;
		/// <summary>
		/// dScale divides this height by twice the scale limit, and half of it, 72, is the zero
		/// line in showGraph and makeGraph.
		/// </summary>
		private const int GRAPH_HEIGHT  = 144;
		
		// メッセージフォントサイズ(英語)
		private const float SUM_GRAPH_FONTSIZE_EN = 7.0F;

		// メッセージフォントサイズ(日本語)
		private const float SUM_GRAPH_FONTSIZE_JP = 8.0F;

		#endregion

		#region private variable
		/// <summary>
		/// The logic object of the screen on display; each initialize replaces it. Handlers cast it
		/// to the type for the current screen, so action_ and the session's next screen must agree
		/// or the cast throws.
		/// </summary>
		private FormBase action_ = null;

		private string userName_ = null;

		/// <summary>
		/// Starts at ini (1) and is read through ClickBtnCode after the form closes. btnControl and
		/// the header buttons overwrite it just before calling Close.
		/// </summary>
		private int clickBtnCode_ = (int)ButtonRtnCode.ini;

		//アプリケーションコンテキスト
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

		/// <summary>
		/// Taken from the application context in Load or init_baseDisplay. initialize and the
		/// handlers read the next screen and the factory from it, so one of those must run first.
		/// </summary>
		private SessionContext session_ = null;

		//FindWindow
		private IntPtr hWnd_ = IntPtr.Zero;

		//リソースマネージャ
		System.Resources.ResourceManager rm = null;
		
		//前画面
		private Form prev_;

		//アクセス
		private menuBase menuBase_ = new menuBase();

		private bool iniFlag_ = false;

		//ComboBoxの選択変更時にイベントを発生させないためのフラグ
		private bool selectFlg = true;

		//画面遷移中発生イベント対行フラグ
		private bool InTransitionFlg_ = false;

		//画面処理中発生イベント対行フラグ
		private bool InOperationFlg_ = false;

		#region グラフ文字サイズ
		/// <summary>
		/// Font size for the graph's scale text. showGraph sets it from the language parameter, and
		/// the value from a previous draw stays when there are no system parameters.
		/// </summary>
		private float strFontSize = 7.0F;
		#endregion

		//画面ごとのコントロール配列
		private System.Windows.Forms.Button[] historyMenuButton_;
		/// <summary>
		/// Each array stays null until operateControl builds its panel, and a non-null array is the
		/// sign that the panel's controls exist. A position in an array matches the position in the
		/// logic object's ScreenControl list.
		/// </summary>
		private System.Windows.Forms.Button[] historyComMenuButton_;
		private System.Windows.Forms.Label[] zeroCalibInsideLabel_;
		private System.Windows.Forms.Button[] zeroCalibInsideCommandButton_;
		private System.Windows.Forms.ComboBox[] zeroCalibInsideComboBox_;
		private System.Windows.Forms.Button[] historyComStatusButton_;
		private System.Windows.Forms.Label[] zeroCalibHistoryLabel_;
		private System.Windows.Forms.Button[] zeroCalibHistoryCommandButton_;
		private System.Windows.Forms.ComboBox[] zeroCalibHistoryComboBox_;
		private System.Windows.Forms.Button[] zeroCalibGraphCommandButton_;
		#endregion

		#region コントロール
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblTag;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnSindan;
		private System.Windows.Forms.Label lblKishu;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblDE;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.Button btnSummary;
		private System.Windows.Forms.Button btnHome;
		private System.Windows.Forms.Button btnComHisMenu4;
		private System.Windows.Forms.Button btnComHisMenu3;
		private System.Windows.Forms.Button btnComHisMenu2;
		private System.Windows.Forms.Button btnComHisMenu1;
		/// <summary>
		/// The five pnl panels occupy the same screen area; operatePanle hides all of them and then
		/// shows exactly one.
		/// </summary>
		private System.Windows.Forms.Panel pnlHistoryMenu;
		/// <summary>
		/// Holds the three status images loaded in InitializeComponent. getGrossStatus is used as
		/// the index, so it must return 0, 1 or 2.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Runs at a 1000 ms interval. Load enables it only when initialize fails, and its first
		/// tick closes the form.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button btnHisMenu1;
		private System.Windows.Forms.Button btnHisMenu3;
		private System.Windows.Forms.Button btnHisMenu2;
		private System.Windows.Forms.Panel pnlZeroCalibInside;
		private System.Windows.Forms.ComboBox comboxZeroCalibInside1;
		private System.Windows.Forms.Label lblZeroCalibInside1;
		private System.Windows.Forms.Label lblZeroCalibInside2;
		private System.Windows.Forms.Label lblZeroCalibInside3;
		private System.Windows.Forms.Label lblZeroCalibInside4;
		private System.Windows.Forms.Label lblZeroCalibInside5;
		private System.Windows.Forms.Label lblZeroCalibInside7;
		private System.Windows.Forms.Label lblZeroCalibInside8;
		private System.Windows.Forms.Label lblZeroCalibInside6;
		private System.Windows.Forms.Label lblZeroCalibInside12;
		private System.Windows.Forms.Label lblZeroCalibInside11;
		private System.Windows.Forms.Label lblZeroCalibInside9;
		private System.Windows.Forms.Label lblZeroCalibInside10;
		private System.Windows.Forms.Button btnZeroCalibInside1;
		private System.Windows.Forms.Button btnZeroCalibInside2;
		private System.Windows.Forms.Panel pnlHistoryStatus;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button btnComHisStatus4;
		private System.Windows.Forms.Button btnComHisStatus3;
		private System.Windows.Forms.Button btnComHisStatus2;
		private System.Windows.Forms.Button btnComHisStatus1;
		private System.Windows.Forms.Panel pnlZeroCalibHistory;
		private System.Windows.Forms.Label lblZeroCalibHistory2;
		private System.Windows.Forms.Label lblZeroCalibHistory1;
		private System.Windows.Forms.ComboBox comboxZeroCalibHistory1;
		private System.Windows.Forms.Button btnZeroCalibHistory1;
		private System.Windows.Forms.Button btnZeroCalibHistory2;
		private System.Windows.Forms.Button btnZeroCalibHistory3;
		private System.Windows.Forms.ListBox listBoxZeroCalibHistory1;
		private System.Windows.Forms.Panel pnlZeroCalibGraph;
		private System.Windows.Forms.Button btnZeroCalibGraph1;
		private System.Windows.Forms.Button btnZeroCalibGraph2;
		private System.Windows.Forms.PictureBox picZeroCalibGraph;
		private System.Windows.Forms.Label lblZeroCalibInside17;
		private System.Windows.Forms.Label lblZeroCalibInside18;
		private System.Windows.Forms.Label lblZeroCalibInside13;
		private System.Windows.Forms.Label lblZeroCalibInside16;
		private System.Windows.Forms.Label lblZeroCalibInside15;
		private System.Windows.Forms.Label lblZeroCalibInside14;
		private System.Windows.Forms.PictureBox picXTitle;
		/// <summary>
		/// Holds the one image shown under the graph as the time-axis title.
		/// </summary>
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Label lblText;
		#endregion

		#region property
		public Selrinia.Comm.SFCabst.form.FormBase Action
		{
			set 
			{
				// The cast accepts only a SeparateSetting, and any other FormBase throws
				// InvalidCastException. The setter also points the object's curForm at this form.
				action_ = (SeparateSetting)value;
				value.curForm = (System.Windows.Forms.Form)this;
			}
			get{return action_;}
		}
	
		public string userName
		{
			set {userName_ = value;}
		}

		/// <summary>
		/// Carries the closing code out of the form; the values follow ClickKind.
		/// </summary>
		public int ClickBtnCode
		{
			get  { return clickBtnCode_; }
			set  { clickBtnCode_ = value; }
		}
		#endregion


		public frmHistoryIndividual()
		{
			// Captions in this form use this application resource manager, while titles, the graph
			// and the zero-calibration screen use the device resource manager fetched where
			// needed.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			
			//
			// この呼び出しは、Windows フォーム デザイナで必要です。
			//
			InitializeComponent();
			// menuBase_ is handed this form after the designer controls exist. initialize later
			// sets its InTransitionFlg together with this form's own flag.
			menuBase_.InitializeComponent((System.Windows.Forms.Form)this);
		}

		/// <summary>
		/// リソースに使用されているすべてのアンマネージ リソースを解放します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHistoryIndividual));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblTag = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnSindan = new System.Windows.Forms.Button();
			this.lblKishu = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblDE = new System.Windows.Forms.Label();
			this.btnView = new System.Windows.Forms.Button();
			this.btnSetting = new System.Windows.Forms.Button();
			this.btnSummary = new System.Windows.Forms.Button();
			this.btnHome = new System.Windows.Forms.Button();
			this.pnlHistoryMenu = new System.Windows.Forms.Panel();
			this.pnlHistoryStatus = new System.Windows.Forms.Panel();
			this.picXTitle = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.timer1 = new System.Windows.Forms.Timer();
			this.pnlZeroCalibInside = new System.Windows.Forms.Panel();
			this.pnlZeroCalibHistory = new System.Windows.Forms.Panel();
			this.pnlZeroCalibGraph = new System.Windows.Forms.Panel();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.imageList2 = new System.Windows.Forms.ImageList();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.Text = "label1";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(140, 16);
			// 
			// lblTag
			// 
			this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTag.Location = new System.Drawing.Point(0, 48);
			this.lblTag.Size = new System.Drawing.Size(72, 16);
			// 
			// btnHelp
			// 
			this.btnHelp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnHelp.Location = new System.Drawing.Point(216, 28);
			this.btnHelp.Size = new System.Drawing.Size(16, 24);
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnSindan
			// 
			this.btnSindan.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSindan.Location = new System.Drawing.Point(160, 28);
			this.btnSindan.Size = new System.Drawing.Size(48, 24);
			this.btnSindan.Click += new System.EventHandler(this.btnSindan_Click_1);
			// 
			// lblKishu
			// 
			this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblKishu.Location = new System.Drawing.Point(0, 32);
			this.lblKishu.Size = new System.Drawing.Size(72, 16);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(120, 32);
			this.pictureBox1.Size = new System.Drawing.Size(30, 15);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// lblDE
			// 
			this.lblDE.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblDE.Location = new System.Drawing.Point(80, 32);
			this.lblDE.Size = new System.Drawing.Size(32, 16);
			// 
			// btnView
			// 
			this.btnView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnView.Location = new System.Drawing.Point(180, 268);
			this.btnView.Size = new System.Drawing.Size(60, 24);
			this.btnView.Click += new System.EventHandler(this.btnView_Click_1);
			// 
			// btnSetting
			// 
			this.btnSetting.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSetting.Location = new System.Drawing.Point(120, 268);
			this.btnSetting.Size = new System.Drawing.Size(60, 24);
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click_1);
			// 
			// btnSummary
			// 
			this.btnSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSummary.Location = new System.Drawing.Point(60, 268);
			this.btnSummary.Size = new System.Drawing.Size(60, 24);
			this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click_1);
			// 
			// btnHome
			// 
			this.btnHome.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnHome.Location = new System.Drawing.Point(0, 268);
			this.btnHome.Size = new System.Drawing.Size(60, 24);
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click_1);
			// 
			// pnlHistoryMenu
			// 
			this.pnlHistoryMenu.Location = new System.Drawing.Point(96, 64);
			// 
			// pnlHistoryStatus
			// 
			this.pnlHistoryStatus.Location = new System.Drawing.Point(0, 56);
			this.pnlHistoryStatus.Size = new System.Drawing.Size(144, 144);
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.ImageSize = new System.Drawing.Size(27, 11);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// pnlZeroCalibInside
			// 
			this.pnlZeroCalibInside.Location = new System.Drawing.Point(72, 72);
			// 
			// pnlZeroCalibHistory
			// 
			this.pnlZeroCalibHistory.Location = new System.Drawing.Point(0, 28);
			// 
			// pnlZeroCalibGraph
			// 
			this.pnlZeroCalibGraph.Location = new System.Drawing.Point(72, 76);
			// 
			// listBox1
			// 
			this.listBox1.Size = new System.Drawing.Size(100, 98);
			// 
			// imageList2
			// 
			this.imageList2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageList2.ImageSize = new System.Drawing.Size(40, 16);
			// 
			// frmHistoryIndividual
			// 
			this.ClientSize = new System.Drawing.Size(240, 319);
			this.ControlBox = false;
			this.Controls.Add(this.pnlHistoryStatus);
			this.Controls.Add(this.pnlZeroCalibHistory);
			this.Controls.Add(this.pnlZeroCalibGraph);
			this.Controls.Add(this.pnlZeroCalibInside);
			this.Controls.Add(this.pnlHistoryMenu);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnSetting);
			this.Controls.Add(this.btnSummary);
			this.Controls.Add(this.btnHome);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnSindan);
			this.Controls.Add(this.lblKishu);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblDE);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.Text = "frmHistoryIndividual";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.GotFocus += new System.EventHandler(this.frmHistoryIndividual_GotFocus);
			this.Load += new System.EventHandler(this.frmHistoryIndividual_Load);
			this.Closed += new System.EventHandler(this.frmHistoryIndividual_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmHistoryIndividual_Paint);

		}
		#endregion

		//
		public void init_baseDisplay()
		{
			// Repeats the caption, session, label and window setup from Load without registering
			// the active window or calling initialize; init_initialize supplies the rebuild
			// separately.
			System.Reflection.Assembly asm = this.GetType().Assembly;

			new System.Resources.ResourceManager(ResourceInfo.getResourceName(), asm);

			setCaption();

			session_ = app_.getSession();

			this.lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			this.lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
			// Places the window at the origin with a size of 240 by 320, the same bounds every
			// InitWindow call in this form uses.
			OperateWindow.InitWindow2(0, 0, 240, 320);
		}

		public void init_initialize()
		{
			// Unlike Load, this path does not start timer1 when initialize returns false.
			initialize();
		}


		//event handler
		/*********************************************/
		/*********************************************/
		/*        イベントハンドラ                   */
		/*********************************************/
		/*********************************************/

		private void frmHistoryIndividual_Load(object sender, System.EventArgs e)
		{
			setCaption();

			session_ = app_.getSession();

			this.lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
			this.lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
			OperateWindow.InitWindow2(0, 0, 240, 320);

			// The window that was active before this one is saved so Closed can put it back; this
			// form then registers itself as active.
			prev_ = (System.Windows.Forms.Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			//初期化
			if (!initialize())
			{
				// initialize returned false, which happens when collectdata fails. timer1 then
				// closes the form on its first tick.
				timer1.Enabled = true;
			}
		}

		private void frmHistoryIndividual_Closed(object sender, System.EventArgs e)
		{
			// Restores the window saved in Load as the application's active window.
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
		}
		
		private void frmHistoryIndividual_GotFocus(object sender, System.EventArgs e)
		{
			// Focus changes caused by the rebuild itself must not start another refresh, so the
			// handler returns at once during initialize.
			if (InTransitionFlg_)
			{
				return;
			}
			// The handle returned by InitWindow replaces hWnd_ and is passed in again on the next
			// focus.
			hWnd_ = OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);

			base.BringToFront();
			SessionContext session = app_.getSession();
			if (session != null)
			{
				// Only mode F with an action_ already set triggers a refresh, and only the two
				// zero-calibration screens react, and only when their ChgUnitFlg is raised.
				string mode = (string)session.getAttribute(Constant.SESSION_MODEL);

				//初見でないかつ項目変更
				if (this.action_ != null && mode != null && "F".Equals(mode.Trim()))
				{
					Selrinia.Comm.SFCabst.NextDisplayForm gamen = (Selrinia.Comm.SFCabst.NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
					switch(gamen)
					{
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
							GTXZeroCalibrationInsideForm insideForm = (GTXZeroCalibrationInsideForm)this.action_;
							if (insideForm.ChgUnitFlg)
							{
								initializZeroCalinInside();
							}
							// The flag is cleared whether or not a rebuild happened, so a later
							// focus without another unit change does nothing.
							insideForm.ChgUnitFlg = false;
							break;
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
							GTXZeroCalibrationHistoryForm historyForm = (GTXZeroCalibrationHistoryForm)this.action_;
							if (historyForm.ChgUnitFlg)
							{
								initializeZeroCalibHistory();
							}
							historyForm.ChgUnitFlg = false;
							break;
						default:
							//変更時の再表示処理なし
							break;

					}
				}
			}
		}

		private void frmHistoryIndividual_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a black line across the form at y 65 under the header on each paint; the
			// Invalidate at the end of initialize causes such a repaint.
			Graphics g = this.CreateGraphics();
			Pen pen = new Pen(Color.Black);
			
			//区切り線の表示
			g.DrawLine(pen, 0,65,246,65);
			pen.Dispose();
			g.Dispose();
			Application.DoEvents();
			
			SIPControl.setSipButton(false);

			//画面制御の為、イベントハンドラで実行
			iniFlag_ = true;
		}

		//Timerイベント
		/// <summary>
		/// 「timer1」の Tick イベント ハンドラ。
		/// </summary>
		/// <param name="sender">イベントの送信元。</param>
		/// <param name="e">イベント データ。</param>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled first so it fires only once. Close then raises Closed, which
			// restores the previous active window.
			timer1.Enabled = false;
			//戻るの場合前画面を表示しここに飛んできた場合は、画面遷移する際にこの画面が開かれたままであるので一度終了する
			this.Close();
		}

		/*********************************************/

		/// <summary>
		/// SFC構築：画面生成共通ロジック
		/// </summary>
		private bool initialize()
		{
			// ret stays true unless collectdata fails or showGraph returns false; Load uses a
			// false result to start the close timer.
			bool ret = true;
			
			string lang = "";
			
			// Both flags block the button, combo and focus handlers while the panel is rebuilt,
			// including SelectedIndexChanged events raised when the combo boxes are filled. Both
			// are cleared near the end.
			InTransitionFlg_ = true;
			menuBase_.InTransitionFlg = true;

			sipOn(0);
			//アクティブWindow登録
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			//遷移先画面を取得
			Selrinia.Comm.SFCabst.NextDisplayForm gamen = (Selrinia.Comm.SFCabst.NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

			// The order matters: the controls must exist before operatePanle positions the panel
			// and before the initialize methods index the control arrays.
			operateControl(gamen);
			operatePanle(gamen);
			// The logic object for gamen is stored in the session under SESSION_ACTION and pointed
			// at this form before designDisplay fills its ScreenControl.
			action_ = getAction(gamen);
			session_.setAttribute(Constant.SESSION_ACTION, action_);
			action_.curForm = (System.Windows.Forms.Form)this;

			//表示仕様書設定
			action_.designDisplay();

			// Title is read only after designDisplay, because the zero-calibration logic sets its
			// title inside designDisplay.
			this.lblText.Text = action_.Title;

			//"実体グラフ"(英語)フォントサイズ設定
			float f_fontsize = 7.75F;

			// This local rm hides the field of the same name. It is the device resource manager,
			// which holds the title string compared below.
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// フォントサイズ設定
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);

			// The title shrinks to 7.75 pt only when it equals resource string 10347 and the OS
			// language is US. Every other case keeps the 9.75 pt font set just above.
			if (this.lblText.Text.Equals(rm.GetString("10347")) &&
				Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", f_fontsize, System.Drawing.FontStyle.Regular);
			}

			// The tag shows the database id; writeData in the zero-calibration logic uses the same
			// id, trimmed, to name its history file.
			this.lblTag.Text = action_.ComStack.db.id;

			// This first fill uses the design values only, before any data has been read.
			switch(gamen)
			{
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
					initializeHistoryMenu();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
					initializZeroCalinInside();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
					initializeHistoryStatus();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
					initializeZeroCalibHistory();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
					initializeZeroCalibGraph();
					break;
				default:
					break;
			}

			//画面更新
			base.Update();

			// collectdata may change SESSION_NEXT_DISPLAY, so the value is read again to detect a
			// redirect to another screen.
			if (action_.collectdata())
			{
				Selrinia.Comm.SFCabst.NextDisplayForm nextGamen = (Selrinia.Comm.SFCabst.NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);

				// When the logic asked for another screen, initialize recurses to build it. After
				// the recursive call returns, the steps below this if-else still run here, now
				// using the new action_.
				if (!gamen.Equals(nextGamen))
				{
					//処理を再度初期化処理から再度起動を行う
					initialize();
				}
				else
				{
					// For the same screen the panel is filled again so it shows the collected
					// values; the graph screen also draws its chart and takes ret from showGraph.
					switch(gamen)
					{
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
							initializeHistoryMenu();
							break;
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
							initializZeroCalinInside();
							break;
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
							initializeHistoryStatus();
							break;
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
							initializeZeroCalibHistory();
							break;
						case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
							initializeZeroCalibGraph();
							ret = showGraph();
							break;
						default:
							break;
					}
				}
				//最後に再描画する
				//画面更新
				base.Update();
				base.Focus();
			}
			else
			{
				//エラー有
				ret = false;
			}

			// BASIC shows nothing and DIRECT shows DE; any other mode also shows nothing because
			// lang starts empty.
			switch (action_.ComStack.Mode)
			{
				case (int)ComMode.BASIC:
					lang = "";
					break;
				case (int)ComMode.DIRECT:
					lang = "DE";
					break;
			}
			this.lblDE.Text = lang;

			// The status icon is refreshed here and in every panel fill, always through
			// getGrossStatus as an index into imageList1.
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			// The flags are cleared before Invalidate, so focus and control events after this
			// point are handled again.
			InTransitionFlg_ = false;
			menuBase_.InTransitionFlg = false;

			OperateWindow.InitWindow2(0, 0, 240, 320);
			this.Invalidate();

			return ret;
		}

		/// <summary>
		/// コントロールの表示状態
		/// </summary>
		/// <param name="from"></param>
		private void operatePanle(NextDisplayForm from)
		{
			Panel visiblePnl = null;

			//初期化
			this.btnSindan.Visible = true;
			this.pictureBox1.Visible = true;
			// All five panels are hidden first, so exactly one is visible after the switch; gamen
			// has to be one of the five screens listed.
			pnlHistoryMenu.Visible = false;
			pnlZeroCalibInside.Visible = false;
			pnlHistoryStatus.Visible = false;
			pnlZeroCalibHistory.Visible = false;
			pnlZeroCalibGraph.Visible = false;


			switch(from)
			{
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
					visiblePnl = pnlHistoryMenu;
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
					visiblePnl = pnlZeroCalibInside;
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
					visiblePnl = pnlHistoryStatus;
					// The status screen hides btnSindan and the status icon. Every other screen
					// shows them because of the reset above.
					this.btnSindan.Visible = false;
					this.pictureBox1.Visible = false;
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
					visiblePnl = pnlZeroCalibHistory;
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
					visiblePnl = pnlZeroCalibGraph;
					break;
				default:
					break;
			}
			
			//業務処理画面
			visiblePnl.Top = 68;
			visiblePnl.Left = 0;
			visiblePnl.Width = 240;
			visiblePnl.Height = 196;
			visiblePnl.Visible = true;
		}

		private void operateControl(NextDisplayForm from)
		{
			// Builds each panel's child controls once. The arrays tested at the top of each case
			// are set only at its end, so once they are non-null a later visit skips the case, and
			// the Click and SelectedIndexChanged handlers are never attached twice.
			switch(from)
			{
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
					if (historyMenuButton_ != null && historyComMenuButton_ != null)
					{
						break;
					}
					this.btnComHisMenu4 = new System.Windows.Forms.Button();
					this.btnComHisMenu3 = new System.Windows.Forms.Button();
					this.btnComHisMenu2 = new System.Windows.Forms.Button();
					this.btnComHisMenu1 = new System.Windows.Forms.Button();
					this.btnHisMenu2 = new System.Windows.Forms.Button();
					this.btnHisMenu3 = new System.Windows.Forms.Button();
					this.btnHisMenu1 = new System.Windows.Forms.Button();
					//PRIVATE:
					this.btnComHisMenu4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					// GRAPH_WIDTH (172) is the y of the bottom button row. The x positions 0, 60,
					// 120 and 180 split the 240-pixel width into four 60-pixel buttons.
					this.btnComHisMenu4.Location = new System.Drawing.Point(180, GRAPH_WIDTH);
					this.btnComHisMenu4.Size = new System.Drawing.Size(60, 24);
					this.btnComHisMenu4.Click += new System.EventHandler(this.btnComHisMenu4_Click);
					// 
					// btnComHisMenu3
					// 
					this.btnComHisMenu3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisMenu3.Location = new System.Drawing.Point(120, GRAPH_WIDTH);
					this.btnComHisMenu3.Size = new System.Drawing.Size(60, 24);
					this.btnComHisMenu3.Click += new System.EventHandler(this.btnComHisMenu3_Click);
					// 
					// btnComHisMenu2
					// 
					this.btnComHisMenu2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisMenu2.Location = new System.Drawing.Point(GRAPH_LEFT, GRAPH_WIDTH);
					this.btnComHisMenu2.Size = new System.Drawing.Size(60, 24);
					this.btnComHisMenu2.Click += new System.EventHandler(this.btnComHisMenu2_Click);
					// 
					// btnComHisMenu1
					// 
					this.btnComHisMenu1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisMenu1.Location = new System.Drawing.Point(0, GRAPH_WIDTH);
					this.btnComHisMenu1.Size = new System.Drawing.Size(60, 24);
					this.btnComHisMenu1.Click += new System.EventHandler(this.btnComHisMenu1_Click);
					this.btnHisMenu2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnHisMenu2.Location = new System.Drawing.Point(40, 48);
					this.btnHisMenu2.Size = new System.Drawing.Size(168, 20);
					this.btnHisMenu2.Text = "btnHisMenu2";
					// Menu buttons start hidden; initializeHistoryMenu shows those whose
					// ButtonList entry is visible.
					this.btnHisMenu2.Visible = false;
					this.btnHisMenu2.Click += new System.EventHandler(this.btnHisMenu2_Click);

					this.btnHisMenu3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnHisMenu3.Location = new System.Drawing.Point(40, 80);
					this.btnHisMenu3.Size = new System.Drawing.Size(168, 20);
					this.btnHisMenu3.Text = "btnHisMenu3";
					this.btnHisMenu3.Visible = false;
					this.btnHisMenu3.Click += new System.EventHandler(this.btnHisMenu3_Click);

					this.btnHisMenu1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnHisMenu1.Location = new System.Drawing.Point(40, 16);
					this.btnHisMenu1.Size = new System.Drawing.Size(168, 20);
					this.btnHisMenu1.Text = "btnHisMenu1";
					this.btnHisMenu1.Visible = false;
					this.btnHisMenu1.Click += new System.EventHandler(this.btnHisMenu1_Click);
					// Array order fixes the mapping to ButtonList and CmdButtonList: btnHisMenu1
					// is entry 0, and its click sends menu index 1.
					historyMenuButton_ = new Button[3];
					historyMenuButton_[0] = btnHisMenu1;
					historyMenuButton_[1] = btnHisMenu2;
					historyMenuButton_[2] = btnHisMenu3;
					historyComMenuButton_ = new Button[4];
					historyComMenuButton_[0] = btnComHisMenu1;
					historyComMenuButton_[1] = btnComHisMenu2;
					historyComMenuButton_[2] = btnComHisMenu3;
					historyComMenuButton_[3] = btnComHisMenu4;
					// 
					// pnlHistoryMenu
					// 
					this.pnlHistoryMenu.BackColor = System.Drawing.Color.White;
					this.pnlHistoryMenu.Controls.Add(this.btnHisMenu2);
					this.pnlHistoryMenu.Controls.Add(this.btnHisMenu3);
					this.pnlHistoryMenu.Controls.Add(this.btnHisMenu1);
					this.pnlHistoryMenu.Controls.Add(this.btnComHisMenu4);
					this.pnlHistoryMenu.Controls.Add(this.btnComHisMenu3);
					this.pnlHistoryMenu.Controls.Add(this.btnComHisMenu2);
					this.pnlHistoryMenu.Controls.Add(this.btnComHisMenu1);
					this.pnlHistoryMenu.Location = new System.Drawing.Point(0, 61);
					this.pnlHistoryMenu.Size = new System.Drawing.Size(240, 196);
					this.pnlHistoryMenu.Visible = false;
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
					// The inside panel counts as built only when all three of its arrays exist.
					if (zeroCalibInsideLabel_ != null && zeroCalibInsideCommandButton_ != null && zeroCalibInsideComboBox_ != null)
					{
						break;
					}
					this.btnZeroCalibInside1 = new System.Windows.Forms.Button();
					this.btnZeroCalibInside2 = new System.Windows.Forms.Button();
					this.comboxZeroCalibInside1 = new System.Windows.Forms.ComboBox();
					this.lblZeroCalibInside1 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside2 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside3 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside4 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside5 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside6 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside7 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside8 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside9 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside10 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside11 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside12 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside13 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside14 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside15 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside16 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside17 = new System.Windows.Forms.Label();
					this.lblZeroCalibInside18 = new System.Windows.Forms.Label();
					// 
					// lblZeroCalibInside1
					// 
					this.lblZeroCalibInside1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside1.Location = new System.Drawing.Point(32, 48);
					this.lblZeroCalibInside1.Size = new System.Drawing.Size(16, 20);
					this.lblZeroCalibInside1.Text = "1";
					// All eighteen labels start hidden with placeholder text;
					// initializZeroCalinInside replaces their text, visibility and alignment from
					// LabelList.
					this.lblZeroCalibInside1.Visible = false;
					//
					this.lblZeroCalibInside2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside2.Location = new System.Drawing.Point(48, 48);
					this.lblZeroCalibInside2.Size = new System.Drawing.Size(56, 20);
					this.lblZeroCalibInside2.Text = "lblZeroCalibInside2";
					this.lblZeroCalibInside2.Visible = false;
					//
					this.lblZeroCalibInside3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside3.Location = new System.Drawing.Point(88, 48);
					this.lblZeroCalibInside3.Size = new System.Drawing.Size(48, 20);
					this.lblZeroCalibInside3.Text = "lblZeroCalibInside3";
					this.lblZeroCalibInside3.Visible = false;
					//
					this.lblZeroCalibInside4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside4.Location = new System.Drawing.Point(144, 48);
					this.lblZeroCalibInside4.Size = new System.Drawing.Size(72, 20);
					this.lblZeroCalibInside4.Text = "lblZeroCalibInside4";
					this.lblZeroCalibInside4.Visible = false;
					//
					this.lblZeroCalibInside5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside5.Location = new System.Drawing.Point(32, 70);
					this.lblZeroCalibInside5.Size = new System.Drawing.Size(16, 20);
					this.lblZeroCalibInside5.Text = "lblZeroCalibInside5";
					this.lblZeroCalibInside5.Visible = false;
					//
					this.lblZeroCalibInside6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside6.Location = new System.Drawing.Point(88, 70);
					this.lblZeroCalibInside6.Size = new System.Drawing.Size(48, 20);
					this.lblZeroCalibInside6.Text = "lblZeroCalibInside6";
					this.lblZeroCalibInside6.Visible = false;
					//
					this.lblZeroCalibInside7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside7.Location = new System.Drawing.Point(144, 70);
					this.lblZeroCalibInside7.Size = new System.Drawing.Size(72, 20);
					this.lblZeroCalibInside7.Text = "lblZeroCalibInside7";
					this.lblZeroCalibInside7.Visible = false;
					//
					this.lblZeroCalibInside8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside8.Location = new System.Drawing.Point(32, 92);
					this.lblZeroCalibInside8.Size = new System.Drawing.Size(16, 20);
					this.lblZeroCalibInside8.Text = "lblZeroCalibInside8";
					this.lblZeroCalibInside8.Visible = false;
					//
					this.lblZeroCalibInside9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside9.Location = new System.Drawing.Point(88, 92);
					this.lblZeroCalibInside9.Size = new System.Drawing.Size(48, 20);
					this.lblZeroCalibInside9.Text = "lblZeroCalibInside9";
					this.lblZeroCalibInside9.Visible = false;
					//
					this.lblZeroCalibInside10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside10.Location = new System.Drawing.Point(144, 92);
					this.lblZeroCalibInside10.Size = new System.Drawing.Size(72, 20);
					this.lblZeroCalibInside10.Text = "lblZeroCalibInside10";
					this.lblZeroCalibInside10.Visible = false;
					//
					this.lblZeroCalibInside11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside11.Location = new System.Drawing.Point(32, 114);
					this.lblZeroCalibInside11.Size = new System.Drawing.Size(16, 20);
					this.lblZeroCalibInside11.Text = "lblZeroCalibInside11";
					this.lblZeroCalibInside11.Visible = false;
					//
					this.lblZeroCalibInside12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside12.Location = new System.Drawing.Point(88, 114);
					this.lblZeroCalibInside12.Size = new System.Drawing.Size(48, 20);
					this.lblZeroCalibInside12.Text = "lblZeroCalibInside12";
					this.lblZeroCalibInside12.Visible = false;
					//
					this.lblZeroCalibInside13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside13.Location = new System.Drawing.Point(144, 114);
					this.lblZeroCalibInside13.Size = new System.Drawing.Size(72, 20);
					this.lblZeroCalibInside13.Text = "lblZeroCalibInside13";
					this.lblZeroCalibInside13.Visible = false;
					//
					this.lblZeroCalibInside14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside14.Location = new System.Drawing.Point(32, 136);
					this.lblZeroCalibInside14.Size = new System.Drawing.Size(16, 20);
					this.lblZeroCalibInside14.Text = "lblZeroCalibInside14";
					this.lblZeroCalibInside14.Visible = false;
					//
					this.lblZeroCalibInside15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside15.Location = new System.Drawing.Point(88, 136);
					this.lblZeroCalibInside15.Size = new System.Drawing.Size(48, 20);
					this.lblZeroCalibInside15.Text = "lblZeroCalibInside15";
					this.lblZeroCalibInside15.Visible = false;
					//
					this.lblZeroCalibInside16.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside16.Location = new System.Drawing.Point(144, 136);
					this.lblZeroCalibInside16.Size = new System.Drawing.Size(72, 20);
					this.lblZeroCalibInside16.Text = "lblZeroCalibInside16";
					this.lblZeroCalibInside16.Visible = false;
					//
					this.lblZeroCalibInside17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside17.Location = new System.Drawing.Point(4, 11);
					this.lblZeroCalibInside17.Size = new System.Drawing.Size(50, 20);
					this.lblZeroCalibInside17.Text = "lblZeroCalibInside17";
					this.lblZeroCalibInside17.Visible = false;
					//
					this.lblZeroCalibInside18.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibInside18.Location = new System.Drawing.Point(54, 11);
					this.lblZeroCalibInside18.Size = new System.Drawing.Size(70, 20);
					this.lblZeroCalibInside18.Text = "lblZeroCalibInside18";
					this.lblZeroCalibInside18.Visible = false;
					//
					// btnZeroCalibInside1
					// 
					this.btnZeroCalibInside1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibInside1.Location = new System.Drawing.Point(0, GRAPH_WIDTH);
					this.btnZeroCalibInside1.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibInside1.Text = "btnZeroCalibInside1";
					this.btnZeroCalibInside1.Visible = false;
					this.btnZeroCalibInside1.Click += new System.EventHandler(this.btnZeroCalibInside1_Click);
					// 
					// btnZeroCalibInside2
					// 
					this.btnZeroCalibInside2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibInside2.Location = new System.Drawing.Point(180, GRAPH_WIDTH);
					this.btnZeroCalibInside2.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibInside2.Text = "btnZeroCalibInside2";
					this.btnZeroCalibInside2.Visible = false;
					this.btnZeroCalibInside2.Click += new System.EventHandler(this.btnZeroCalibInside2_Click);
					// 
					// comboxZeroCalibInside1
					// 
					this.comboxZeroCalibInside1.Location = new System.Drawing.Point(144, 8);
					this.comboxZeroCalibInside1.Size = new System.Drawing.Size(80, 21);
					// Also raised when code changes the selection; the handler returns early while
					// either guard flag is set.
					this.comboxZeroCalibInside1.SelectedIndexChanged += new System.EventHandler(this.comboxZeroCalibInside1_SelectedIndexChanged);

					// lblZeroCalibInside1 to 18 map to LabelList 0 to 17. For example,
					// LabelList[1], the unit text, appears in lblZeroCalibInside2 at x 48, y 48.
					this.zeroCalibInsideLabel_ = new System.Windows.Forms.Label[18];
					this.zeroCalibInsideLabel_[0]	= this.lblZeroCalibInside1;
					this.zeroCalibInsideLabel_[1]	= this.lblZeroCalibInside2;
					this.zeroCalibInsideLabel_[2]	= this.lblZeroCalibInside3;
					this.zeroCalibInsideLabel_[3]	= this.lblZeroCalibInside4;
					this.zeroCalibInsideLabel_[4]	= this.lblZeroCalibInside5;
					this.zeroCalibInsideLabel_[5]	= this.lblZeroCalibInside6;
					this.zeroCalibInsideLabel_[6]	= this.lblZeroCalibInside7;
					this.zeroCalibInsideLabel_[7]	= this.lblZeroCalibInside8;
					this.zeroCalibInsideLabel_[8]	= this.lblZeroCalibInside9;
					this.zeroCalibInsideLabel_[9]	= this.lblZeroCalibInside10;
					this.zeroCalibInsideLabel_[10]	= this.lblZeroCalibInside11;
					this.zeroCalibInsideLabel_[11]	= this.lblZeroCalibInside12;
					this.zeroCalibInsideLabel_[12]	= this.lblZeroCalibInside13;
					this.zeroCalibInsideLabel_[13]	= this.lblZeroCalibInside14;
					this.zeroCalibInsideLabel_[14]	= this.lblZeroCalibInside15;
					this.zeroCalibInsideLabel_[15]	= this.lblZeroCalibInside16;
					this.zeroCalibInsideLabel_[16]	= this.lblZeroCalibInside17;
					this.zeroCalibInsideLabel_[17]	= this.lblZeroCalibInside18;
					// Array position 0 is the left button at x 0, and its click sends command
					// index 1 (back). Position 1, at x 180, sends index 2, which writes the
					// history line.
					this.zeroCalibInsideCommandButton_ = new System.Windows.Forms.Button[2];
					this.zeroCalibInsideCommandButton_[0]	= this.btnZeroCalibInside1;
					this.zeroCalibInsideCommandButton_[1]	= this.btnZeroCalibInside2;
					this.zeroCalibInsideComboBox_ = new System.Windows.Forms.ComboBox[1];
					this.zeroCalibInsideComboBox_[0] = this.comboxZeroCalibInside1;
					// 
					// pnlZeroCalibInside
					// 
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside16);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside15);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside14);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside13);
					this.pnlZeroCalibInside.Controls.Add(this.btnZeroCalibInside1);
					this.pnlZeroCalibInside.Controls.Add(this.comboxZeroCalibInside1);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside17);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside18);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside1);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside2);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside3);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside4);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside5);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside7);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside8);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside6);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside12);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside11);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside9);
					this.pnlZeroCalibInside.Controls.Add(this.lblZeroCalibInside10);
					this.pnlZeroCalibInside.Controls.Add(this.btnZeroCalibInside2);
					this.pnlZeroCalibInside.Location = new System.Drawing.Point(0, 40);
					this.pnlZeroCalibInside.Size = new System.Drawing.Size(240, 216);
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
					if (historyComStatusButton_ != null)
					{
						break;
					}
					this.btnComHisStatus4 = new System.Windows.Forms.Button();
					this.btnComHisStatus3 = new System.Windows.Forms.Button();
					this.btnComHisStatus2 = new System.Windows.Forms.Button();
					this.btnComHisStatus1 = new System.Windows.Forms.Button();
					this.listBox1 = new System.Windows.Forms.ListBox();
					//
					this.btnComHisStatus4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisStatus4.Location = new System.Drawing.Point(180, GRAPH_WIDTH);
					this.btnComHisStatus4.Size = new System.Drawing.Size(60, 24);
					this.btnComHisStatus4.Click += new System.EventHandler(this.btnComHisStatus4_Click);
					// 
					// btnComHisStatus3
					// 
					this.btnComHisStatus3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisStatus3.Location = new System.Drawing.Point(120, GRAPH_WIDTH);
					this.btnComHisStatus3.Size = new System.Drawing.Size(60, 24);
					this.btnComHisStatus3.Click += new System.EventHandler(this.btnComHisStatus3_Click);
					// 
					// btnComHisStatus2
					// 
					this.btnComHisStatus2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisStatus2.Location = new System.Drawing.Point(GRAPH_LEFT, GRAPH_WIDTH);
					this.btnComHisStatus2.Size = new System.Drawing.Size(60, 24);
					this.btnComHisStatus2.Click += new System.EventHandler(this.btnComHisStatus2_Click);
					// 
					// btnComHisStatus1
					// 
					this.btnComHisStatus1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnComHisStatus1.Location = new System.Drawing.Point(0, GRAPH_WIDTH);
					this.btnComHisStatus1.Size = new System.Drawing.Size(60, 24);
					this.btnComHisStatus1.Click += new System.EventHandler(this.btnComHisStatus1_Click);
					// 
					// listBox1
					// 
					this.listBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.listBox1.Location = new System.Drawing.Point(0, -1);
					this.listBox1.Size = new System.Drawing.Size(240, 171);

					// The four status buttons map to CmdButtonList entries 0 to 3 and send command
					// indexes 1 to 4.
					historyComStatusButton_ = new Button[4];
					historyComStatusButton_[0] = btnComHisStatus1;
					historyComStatusButton_[1] = btnComHisStatus2;
					historyComStatusButton_[2] = btnComHisStatus3;
					historyComStatusButton_[3] = btnComHisStatus4;
					// 
					// pnlHistoryStatus
					// 
					this.pnlHistoryStatus.BackColor = System.Drawing.Color.White;
					this.pnlHistoryStatus.Controls.Add(this.listBox1);
					this.pnlHistoryStatus.Controls.Add(this.btnComHisStatus4);
					this.pnlHistoryStatus.Controls.Add(this.btnComHisStatus3);
					this.pnlHistoryStatus.Controls.Add(this.btnComHisStatus2);
					this.pnlHistoryStatus.Controls.Add(this.btnComHisStatus1);
					this.pnlHistoryStatus.Location = new System.Drawing.Point(0, 64);
					this.pnlHistoryStatus.Size = new System.Drawing.Size(240, 196);
					this.pnlHistoryStatus.Visible = false;

					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
					if (zeroCalibHistoryLabel_ != null && zeroCalibHistoryCommandButton_ != null && zeroCalibHistoryComboBox_ != null )
					{
						break;
					}
					this.listBoxZeroCalibHistory1 = new System.Windows.Forms.ListBox();
					this.lblZeroCalibHistory2 = new System.Windows.Forms.Label();
					this.lblZeroCalibHistory1 = new System.Windows.Forms.Label();
					this.comboxZeroCalibHistory1 = new System.Windows.Forms.ComboBox();
					this.btnZeroCalibHistory1 = new System.Windows.Forms.Button();
					this.btnZeroCalibHistory2 = new System.Windows.Forms.Button();
					this.btnZeroCalibHistory3 = new System.Windows.Forms.Button();
					//
					// listBoxZeroCalibHistory1
					// 
					this.listBoxZeroCalibHistory1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.listBoxZeroCalibHistory1.Location = new System.Drawing.Point(0, 35 );
					this.listBoxZeroCalibHistory1.Size = new System.Drawing.Size(240, 132);
					// 
					// lblZeroCalibHistory2
					// 
					this.lblZeroCalibHistory2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibHistory2.Location = new System.Drawing.Point(54, 11);
					this.lblZeroCalibHistory2.Size = new System.Drawing.Size(70, 20);
					this.lblZeroCalibHistory2.Text = "lblZeroCalibHistory1";
					this.lblZeroCalibHistory2.Visible = false;
					//
					// lblZeroCalibHistory1
					//
					this.lblZeroCalibHistory1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.lblZeroCalibHistory1.Location = new System.Drawing.Point(4, 11);
					this.lblZeroCalibHistory1.Size = new System.Drawing.Size(50, 20);
					this.lblZeroCalibHistory1.Text = "lblZeroCalibHistory1";
					this.lblZeroCalibHistory1.Visible = false;
					// 
					// comboxZeroCalibHistory1
					//
					this.comboxZeroCalibHistory1.Location = new System.Drawing.Point(144, 8);
					this.comboxZeroCalibHistory1.Size = new System.Drawing.Size(80, 21);
					this.comboxZeroCalibHistory1.SelectedIndexChanged += new System.EventHandler(this.comboxZeroCalibHistory1_SelectedIndexChanged);
					// 
					// btnZeroCalibHistory1
					// 
					this.btnZeroCalibHistory1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibHistory1.Location = new System.Drawing.Point(0, GRAPH_WIDTH );
					this.btnZeroCalibHistory1.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibHistory1.Text = "btnZeroCalibHistory1";
					this.btnZeroCalibHistory1.Visible = false;
					this.btnZeroCalibHistory1.Click += new System.EventHandler(this.btnZeroCalibHistory1_Click);
					// 
					// btnZeroCalibHistory2
					// 
					this.btnZeroCalibHistory2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibHistory2.Location = new System.Drawing.Point(GRAPH_LEFT, GRAPH_WIDTH );
					this.btnZeroCalibHistory2.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibHistory2.Text = "btnZeroCalibHistory2";
					this.btnZeroCalibHistory2.Visible = false;
					this.btnZeroCalibHistory2.Click += new System.EventHandler(this.btnZeroCalibHistory2_Click);
					// 
					// btnZeroCalibHistory3
					// 
					this.btnZeroCalibHistory3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibHistory3.Location = new System.Drawing.Point(180, GRAPH_WIDTH );
					this.btnZeroCalibHistory3.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibHistory3.Text = "btnZeroCalibHistory3";
					this.btnZeroCalibHistory3.Visible = false;
					this.btnZeroCalibHistory3.Click += new System.EventHandler(this.btnZeroCalibHistory3_Click);
					
					// Two labels, three buttons and one combo, matching the LabelList,
					// CmdButtonList and PullDownList entries that initializeZeroCalibHistory
					// copies by index.
					this.zeroCalibHistoryLabel_ = new System.Windows.Forms.Label[2];
					this.zeroCalibHistoryLabel_[0]	= this.lblZeroCalibHistory1;
					this.zeroCalibHistoryLabel_[1]	= this.lblZeroCalibHistory2;
					this.zeroCalibHistoryCommandButton_ = new System.Windows.Forms.Button[3];
					this.zeroCalibHistoryCommandButton_[0] = this.btnZeroCalibHistory1;
					this.zeroCalibHistoryCommandButton_[1] = this.btnZeroCalibHistory2;
					this.zeroCalibHistoryCommandButton_[2] = this.btnZeroCalibHistory3;
					this.zeroCalibHistoryComboBox_ = new System.Windows.Forms.ComboBox[1];
					this.zeroCalibHistoryComboBox_[0] = this.comboxZeroCalibHistory1;
					// 
					// pnlZeroCalibHistory
					// 
					this.pnlZeroCalibHistory.Controls.Add(this.listBoxZeroCalibHistory1);
					this.pnlZeroCalibHistory.Controls.Add(this.lblZeroCalibHistory2);
					this.pnlZeroCalibHistory.Controls.Add(this.lblZeroCalibHistory1);
					this.pnlZeroCalibHistory.Controls.Add(this.comboxZeroCalibHistory1);
					this.pnlZeroCalibHistory.Controls.Add(this.btnZeroCalibHistory1);
					this.pnlZeroCalibHistory.Controls.Add(this.btnZeroCalibHistory2);
					this.pnlZeroCalibHistory.Controls.Add(this.btnZeroCalibHistory3);
					this.pnlZeroCalibHistory.Size = new System.Drawing.Size(240, 200);
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
					if (zeroCalibGraphCommandButton_ != null)
					{
						break;
					}
					this.picZeroCalibGraph = new System.Windows.Forms.PictureBox();
					this.btnZeroCalibGraph2 = new System.Windows.Forms.Button();
					this.btnZeroCalibGraph1 = new System.Windows.Forms.Button();
					//
					// picXTitle
					// 
					this.picXTitle.Location = new System.Drawing.Point(120, 155);
					this.picXTitle.Size = new System.Drawing.Size(40, 16);
					// 
					// picZeroCalibGraph
					// 
					this.picZeroCalibGraph.Location = new System.Drawing.Point(0, 6);
					// The picture box size, 233 by 145, becomes the bitmap size in showGraph. That
					// is one pixel more than x 232 and y GRAPH_HEIGHT, so the right and bottom
					// frame lines fit.
					this.picZeroCalibGraph.Size = new System.Drawing.Size(233, 145);
					// 
					// btnZeroCalibGraph2
					// 
					this.btnZeroCalibGraph2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibGraph2.Location = new System.Drawing.Point(180, GRAPH_WIDTH );
					this.btnZeroCalibGraph2.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibGraph2.Click += new System.EventHandler(this.btnZeroCalibGraph2_Click);
					// 
					// btnZeroCalibGraph1
					// 
					this.btnZeroCalibGraph1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
					this.btnZeroCalibGraph1.Location = new System.Drawing.Point(GRAPH_LEFT, GRAPH_WIDTH );
					this.btnZeroCalibGraph1.Size = new System.Drawing.Size(60, 24);
					this.btnZeroCalibGraph1.Click += new System.EventHandler(this.btnZeroCalibGraph1_Click);
					
					// Graph button position 0, at x 60, sends index 1; position 1, at x 180, sends
					// index 2.
					this.zeroCalibGraphCommandButton_ = new System.Windows.Forms.Button[2];
					this.zeroCalibGraphCommandButton_[0] = this.btnZeroCalibGraph1;
					this.zeroCalibGraphCommandButton_[1] = this.btnZeroCalibGraph2;
					// 
					// pnlZeroCalibGraph
					// 
					this.pnlZeroCalibGraph.BackColor = System.Drawing.Color.White;
					this.pnlZeroCalibGraph.Controls.Add(this.picXTitle);
					this.pnlZeroCalibGraph.Controls.Add(this.picZeroCalibGraph);
					this.pnlZeroCalibGraph.Controls.Add(this.btnZeroCalibGraph2);
					this.pnlZeroCalibGraph.Controls.Add(this.btnZeroCalibGraph1);
					this.pnlZeroCalibGraph.Location = new System.Drawing.Point(0, 61);
					this.pnlZeroCalibGraph.Size = new System.Drawing.Size(240, 196);
					break;
				default:
					break;
			}
		}

		private FormBase getAction(NextDisplayForm nextDisplay)
		{
			FormBase action = null;
			// Each screen's logic object comes from the GTXFactory stored in the session; an
			// unknown screen yields null.
			GTXFactory factory = (GTXFactory)session_.getAttribute(Constant.SESSION_FACTORY);

			switch(nextDisplay)
			{
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
					action = factory.getHistoryForm();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
					action = factory.getZeroCalInside();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
					action = factory.getHistoryStatusForm();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
					action = factory.getZeroCalHistory();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
					action = factory.getZeroCalGraph();
					break;
				default:
					break;
			}

			return action;
		}

		private void sipOn(int flg)
		{
			// Every call in this form passes 0.
			Selrinia.Comm.SFCabst.form.SIPControl.visible(flg);
		}

		private void setCaption()
		{
			// コントロールのキャプションを設定する。
			this.btnSindan.Text		= rm.GetString("00132");
			this.btnHelp.Text		= rm.GetString("00115");
			this.btnHome.Text		= rm.GetString("00079");
			this.btnSummary.Text	= rm.GetString("00071");
			this.btnSetting.Text	= rm.GetString("00076");
			this.btnView.Text		= rm.GetString("00077");
		}

		/// <summary>
		/// Applies a return code from a logic object. 0 (disp) fills the current panel again in
		/// place, and 1 (ini) rebuilds through initialize. Any other value, such as 2 to 5 or -1,
		/// is stored as the closing code and the form closes.
		/// </summary>
		private void btnControl(int ret)
		{
			//遷移先画面を取得
			Selrinia.Comm.SFCabst.NextDisplayForm gamen = (Selrinia.Comm.SFCabst.NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			
			if (ret == (int)ButtonRtnCode.disp)
			{
				switch(gamen)
				{
					case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
						initializeHistoryMenu();
						break;
					case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
						initializZeroCalinInside();
						break;
					case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
						initializeHistoryStatus();
						break;
					case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
						initializeZeroCalibHistory();
						break;
					case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
						initializeZeroCalibGraph();
						// On disp, the graph screen also redraws its chart, and the result of
						// showGraph is not used on this path.
						showGraph();
						break;
					default:
						break;
				}
				return;
			}
			else if (ret == (int)ButtonRtnCode.ini)
			{
				//初期化画面を再度呼び出し
				initialize();
				return;
			}
			else
			{
				//前画面の再表示or画面終了
				clickBtnCode_ = ret;
				this.Close();
			}
		}


		#region Button処理
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Every handler in this form begins with the same two checks, so events arriving
			// during initialize or during another handler are dropped. InOperationFlg_ is then set
			// for the handler's duration and cleared at its end.
			if (InTransitionFlg_)
			{
				return;
			}
			if (InOperationFlg_)
			{
				return;
			}
			InOperationFlg_ = true;

			GTXHistoryMenuForm historyMenuForm = null;
			GTXZeroCalibrationHistoryForm zeroCalibrationHistoryForm = null;
			GTXZeroCalibrationGraphForm zeroCalibrationGraphForm = null;
			GTXZeroCalibrationInsideForm zeroCalibrationInsideForm = null;
			GTXHistoryStatusForm historyStatusForm = null;

			//遷移先画面を取得
			Selrinia.Comm.SFCabst.NextDisplayForm gamen = (NextDisplayForm)session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
			
			// Each case casts action_ to the current screen's type only to call dispManual; a
			// screen outside these five shows no manual.
			switch(gamen)
			{
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryMenu:
					historyMenuForm = (GTXHistoryMenuForm)this.action_;
					historyMenuForm.dispManual();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibHistory:
					zeroCalibrationHistoryForm = (GTXZeroCalibrationHistoryForm)this.action_;
					zeroCalibrationHistoryForm.dispManual();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibGraph:
					zeroCalibrationGraphForm = (GTXZeroCalibrationGraphForm)this.action_;
					zeroCalibrationGraphForm.dispManual();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextZeroCalibInside:
					zeroCalibrationInsideForm = (GTXZeroCalibrationInsideForm)this.action_;
					zeroCalibrationInsideForm.dispManual();
					break;
				case Selrinia.Comm.SFCabst.NextDisplayForm.nextHistoryStatus:
					historyStatusForm = (GTXHistoryStatusForm)this.action_;
					historyStatusForm.dispManual();
					break;
				default:
					break;
			}
			InOperationFlg_ = false;
		}

		private void btnHome_Click_1(object sender, System.EventArgs e)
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

			LogOut log = LogOut.GetInstance();

			// The confirmation defaults to its second button. Yes logs with resource 00002 and
			// closes with back (2); No logs with 00003 and keeps the form open.
			if (CommonCommand.QuestionMessage(rm.GetString("00057") + "\n" + rm.GetString("00129"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00002"));
				clickBtnCode_ = (int)ButtonRtnCode.back;
				this.Close();
			}
			else
			{
				log.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00003"));
			}
			InOperationFlg_ = false;
		}

		private void btnSummary_Click_1(object sender, System.EventArgs e)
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
			//ここではログを出力しない。前画面で出力される仕様のため。

			clickBtnCode_ = (int)ButtonRtnCode.backIni;
			// Closes without a prompt using backIni (3), which ClickKind reads as Docu.
			this.Close();
			InOperationFlg_ = false;
		}

		private void btnSetting_Click_1(object sender, System.EventArgs e)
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
			//ここではログを出力しない。前画面で出力される仕様のため。

			clickBtnCode_ = (int)ButtonRtnCode.backHome;
			// Closes without a prompt using backHome (4), which ClickKind reads as ProMenu.
			this.Close();
			InOperationFlg_ = false;
		}

		private void btnView_Click_1(object sender, System.EventArgs e)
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
			LogOut log = LogOut.GetInstance();

			//見る
			if (CommonCommand.QuestionMessage(rm.GetString("00080"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00002"));
				// 5 is ClickKind.Cross; no ButtonRtnCode member has this value.
				clickBtnCode_ = 5;
				this.Close();
			}
			else
			{
				log.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00003"));
			}
			InOperationFlg_ = false;
		}

		private void btnSindan_Click_1(object sender, System.EventArgs e)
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
			GTXFactory factory = (GTXFactory)session_.getAttribute(Constant.SESSION_FACTORY);
			// The status dialog is shown modally, so this handler and its InOperationFlg_ guard
			// last until the dialog closes. The icon is then read again from getGrossStatus.
			StatusForm statusForm = factory.getStatusForm();
			frmStatus frm = new frmStatus(statusForm);
			frm.ShowDialog();
			frm.Dispose();
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			InOperationFlg_ = false;
		}
		#endregion

		#region HistoryMenu処理
		protected void initializeHistoryMenu()
		{
			selectFlg = false;
			
			GTXHistoryMenuForm historyForm = (GTXHistoryMenuForm)this.action_;
			
			//画面にデータを反映
			this.lblText.Text = action_.Title;

			//画面にデータを反映
			for (int i=0; i < historyMenuButton_.Length; i++)
			{
				// ButtonList and CmdButtonList must hold at least 3 and 4 entries, because both
				// loops index them up to the control array lengths.
				historyMenuButton_[i].Text = historyForm.screenControl.ButtonList[i].Value;
				historyMenuButton_[i].Visible = historyForm.screenControl.ButtonList[i].Visible;
			}
			for (int i=0; i < historyComMenuButton_.Length; i++)
			{
				historyComMenuButton_[i].Text = historyForm.screenControl.CmdButtonList[i].Value;
				historyComMenuButton_[i].Visible = historyForm.screenControl.CmdButtonList[i].Visible;
			}

			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
			
			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			selectFlg = true;

			base.Focus();
			sipOn(0);
		}

		private void btnHisMenu1_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryMenu historyMenu = (GTXHistoryMenu)this.action_;
			// Menu indexes start at 1: the first button sends 1, the second 2 and the third 3.
			int ret = historyMenu.btnMenu_Click(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnHisMenu2_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryMenu historyMenu = (GTXHistoryMenu)this.action_;
			int ret = historyMenu.btnMenu_Click(2);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnHisMenu3_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryMenu historyMenu = (GTXHistoryMenu)this.action_;
			int ret = historyMenu.btnMenu_Click(3);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnComHisMenu1_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryMenu historyMenu = (GTXHistoryMenu)this.action_;
			int ret = historyMenu.btnCommand_Click(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			//画面を閉じる
			this.clickBtnCode_ = (int)ButtonRtnCode.ini;
			// Whatever btnControl did with ret, the form then closes with ClickBtnCode set to ini
			// (1).
			this.Close();
			InOperationFlg_ = false;
		}

		private void btnComHisMenu2_Click(object sender, System.EventArgs e)
		{
		}

		private void btnComHisMenu3_Click(object sender, System.EventArgs e)
		{
		}

		private void btnComHisMenu4_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region ZeroCalibInside処理
		protected void initializZeroCalinInside()
		{
			selectFlg = false;
			
			GTXZeroCalibrationInsideForm insideForm = (GTXZeroCalibrationInsideForm)this.action_;
			
			//画面にデータを反映
			this.lblText.Text = action_.Title;
			//画面にデータを反映
			for (int i=0; i < zeroCalibInsideLabel_.Length; i++)
			{
				// LabelList entry i drives label i for all 18 labels, copying text, visibility and
				// alignment. TextAlign.RIGHT and CENTER map to top-right and top-centre, and any
				// other value maps to top-left.
				zeroCalibInsideLabel_[i].Text = insideForm.screenControl.LabelList[i].Value;
				zeroCalibInsideLabel_[i].Visible = insideForm.screenControl.LabelList[i].Visible;
				if (insideForm.screenControl.LabelList[i].Align == (int)TextAlign.RIGHT)
				{
					//右寄せ
					zeroCalibInsideLabel_[i].TextAlign = ContentAlignment.TopRight;
				}
				else if (insideForm.screenControl.LabelList[i].Align == (int)TextAlign.CENTER)
				{
					//中央寄せ
					zeroCalibInsideLabel_[i].TextAlign = ContentAlignment.TopCenter;
				}
				else
				{
					//左寄せ
					zeroCalibInsideLabel_[i].TextAlign = ContentAlignment.TopLeft;
				}
			}
			for (int i=0; i < zeroCalibInsideComboBox_.Length; i++)
			{
				// Items are cleared and loaded again on every fill, so a changed ListItem array
				// replaces the old list.
				if (zeroCalibInsideComboBox_[i].Items.Count > 0)
				{
					zeroCalibInsideComboBox_[i].Items.Clear();
				}

				if (insideForm.screenControl.PullDownList[i].Visible)
				{
					zeroCalibInsideComboBox_[i].Visible = true;
					for (int j=0; j < insideForm.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						zeroCalibInsideComboBox_[i].Items.Add(insideForm.screenControl.PullDownList[i].ListItem[j]);
					}
					// The selection is applied only when Listindex is below the item count. With 3
					// units and a Listindex of 3, the cleared combo keeps no selection; a
					// Listindex of -1 passes the test and leaves nothing selected.
					if (zeroCalibInsideComboBox_[i].Items.Count > insideForm.screenControl.PullDownList[i].Listindex)
					{
						// Setting SelectedIndex raises SelectedIndexChanged; inside initialize or
						// a handler, the guard flags make that handler return early.
						zeroCalibInsideComboBox_[i].SelectedIndex = insideForm.screenControl.PullDownList[i].Listindex;
					}
				}
				else
				{
					zeroCalibInsideComboBox_[i].Visible = false;
				}
			}
			for (int i=0; i < zeroCalibInsideCommandButton_.Length; i++)
			{
				zeroCalibInsideCommandButton_[i].Text = insideForm.screenControl.CmdButtonList[i].Value;
				zeroCalibInsideCommandButton_[i].Visible = insideForm.screenControl.CmdButtonList[i].Visible;
			}

			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
			
			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			selectFlg = true;

			base.Focus();
			sipOn(0);
		}

		private void btnZeroCalibInside1_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationInside insideForm = (GTXZeroCalibrationInside)this.action_;
			// Index 1 returns 1 from GTXZeroCalibrationInside, so btnControl reruns initialize,
			// which builds the history menu that the logic wrote into the session.
			int ret = insideForm.btnCommand_Click(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnZeroCalibInside2_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationInside insideForm = (GTXZeroCalibrationInside)this.action_;
			// The result is not passed to btnControl, so after this call the panel and the form
			// stay as they are, whether or not the user confirmed.
			insideForm.btnCommand_Click(2);//反映

			InOperationFlg_ = false;
		}

		private void comboxZeroCalibInside1_SelectedIndexChanged(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationInside insideForm = (GTXZeroCalibrationInside)this.action_;

			//画面よりデータ取得
			getZeroCalinInsideData();

			// The combo's selection is copied into the ScreenControl first because selectChange
			// reads Listindex from there. GTXZeroCalibrationInside returns 0, which leads to a
			// fill of the panel; a non-zero result would rebuild through initialize.
			int ret = insideForm.selectChange(1);
			if (ret != 0)
			{
				//再初期化
				initialize();
			}
			else
			{
				initializZeroCalinInside();
			}

			InOperationFlg_ = false;
		}

		private void getZeroCalinInsideData()
		{
			GTXZeroCalibrationInside insideForm = (GTXZeroCalibrationInside)this.action_;

			for (int i=0; i < zeroCalibInsideComboBox_.Length; i++)
			{
				// An empty combo leaves Listindex unchanged. Otherwise SelectedIndex is copied,
				// and it is -1 when nothing is selected.
				if (zeroCalibInsideComboBox_[i].Items.Count > 0)
				{
					insideForm.screenControl.PullDownList[i].Listindex = zeroCalibInsideComboBox_[i].SelectedIndex;
				}
			}
		}
		#endregion

		#region HistoryStatus処理
		protected void initializeHistoryStatus()
		{
			selectFlg = false;
			
			GTXHistoryStatusForm statusForm = (GTXHistoryStatusForm)this.action_;

			//画面にデータを反映
			this.lblText.Text = action_.Title;

			// A null list keeps the list box's previous lines; null entries in a non-null list are
			// skipped.
			ArrayList historys = statusForm.historyStatus;
			if (historys != null)
			{
				this.listBox1.Items.Clear();
				for (int i=0;i < historys.Count;i++)
				{
					if (historys[i] != null)
					{
						listBox1.Items.Add((string)historys[i]);
					}
				}
			}

			//画面にデータを反映
			for (int i=0; i < historyComStatusButton_.Length; i++)
			{
				// CmdButtonList must hold at least four entries for this loop.
				historyComStatusButton_[i].Text = statusForm.screenControl.CmdButtonList[i].Value;
				historyComStatusButton_[i].Visible = statusForm.screenControl.CmdButtonList[i].Visible;
			}

			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
			
			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			selectFlg = true;

			base.Focus();
			sipOn(0);
		}

		private void btnComHisStatus1_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryStatus statusForm = (GTXHistoryStatus)this.action_;
			// The command index equals the button number: status buttons 1 to 4 send 1 to 4.
			int ret = statusForm.btnCommand_Click(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnComHisStatus2_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryStatus statusForm = (GTXHistoryStatus)this.action_;
			int ret = statusForm.btnCommand_Click(2);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnComHisStatus3_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryStatus statusForm = (GTXHistoryStatus)this.action_;
			// Only a 0 result is passed on, so any other result from this button leaves the form
			// as it is.
			int ret = statusForm.btnCommand_Click(3);

			//ボタン処理ルーチンにて次画面へ対応する処理
			if (ret == 0)
			{
				btnControl(ret);
			}
			InOperationFlg_ = false;
		}

		private void btnComHisStatus4_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXHistoryStatus statusForm = (GTXHistoryStatus)this.action_;
			// The result of command index 4 is not passed on, so the form stays as it is after
			// this button.
			statusForm.btnCommand_Click(4);
			InOperationFlg_ = false;
		}
		#endregion

		#region ZeroCalibHistory
		private void btnZeroCalibHistory1_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationHistory zeroCalibHistory = (GTXZeroCalibrationHistory)this.action_;
			int ret = zeroCalibHistory.btnCommand_Click(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnZeroCalibHistory2_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationHistory zeroCalibHistory = (GTXZeroCalibrationHistory)this.action_;
			int ret = zeroCalibHistory.btnCommand_Click(2);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnZeroCalibHistory3_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			GTXZeroCalibrationHistory historyForm = (GTXZeroCalibrationHistory)this.action_;
			GTXZeroCalibrationHistoryForm historyForm2 = (GTXZeroCalibrationHistoryForm)this.action_;

			// DelIndex is set from the list selection before command 3 runs; it is -1 when no line
			// is selected.
			historyForm2.DelIndex = listBoxZeroCalibHistory1.SelectedIndex;

			int ret = historyForm.btnCommand_Click(3);

			//ボタン処理ルーチンにて次画面へ対応する処理
			if (ret == 0)
			{
				btnControl(ret);
			}
			InOperationFlg_ = false;
		}

		private void comboxZeroCalibHistory1_SelectedIndexChanged(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationHistory zeroCalibHistory = (GTXZeroCalibrationHistory)this.action_;

			//画面よりデータ取得
			getZeroCalibHistoryData();

			//処理ロジック
			int ret = zeroCalibHistory.selectChange(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			if (ret != 0)
			{
				initialize();
			}
			else
			{
				initializeZeroCalibHistory();
			}
			InOperationFlg_ = false;
		}

		protected void initializeZeroCalibHistory()
		{
			selectFlg = false;
			
			GTXZeroCalibrationHistoryForm history = (GTXZeroCalibrationHistoryForm)this.action_;
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			//画面にデータを反映
			this.lblText.Text = action_.Title;

			// Each non-null entry is shown as its 1-based number padded to three characters, two
			// spaces, then the entry text without its first two characters. For example, the fifth
			// entry with text "xx0.12" shows as "  5  0.12". Entries need at least two characters
			// for Substring(2).
			ArrayList historys = history.zeroCalibHistory;
			if (historys != null)
			{
				this.listBoxZeroCalibHistory1.Items.Clear();
				for (int i=0;i < historys.Count;i++)
				{
					if (historys[i] != null)
					{
						int ii = i + 1;
						string ss = ii.ToString().PadLeft(3);
						listBoxZeroCalibHistory1.Items.Add(ss + "  " + historys[i].ToString().Substring(2));
					}
				}
			}

			//画面にデータを反映
			for (int i=0; i < zeroCalibHistoryLabel_.Length; i++)
			{
				// Two labels map to LabelList entries 0 and 1, with the same alignment rules as
				// the zero-calibration panel.
				zeroCalibHistoryLabel_[i].Text = history.screenControl.LabelList[i].Value;
				zeroCalibHistoryLabel_[i].Visible = history.screenControl.LabelList[i].Visible;
				if (history.screenControl.LabelList[i].Align == (int)TextAlign.RIGHT)
				{
					//右寄せ
					zeroCalibHistoryLabel_[i].TextAlign = ContentAlignment.TopRight;
				}
				else if (history.screenControl.LabelList[i].Align == (int)TextAlign.CENTER)
				{
					//中央寄せ
					zeroCalibHistoryLabel_[i].TextAlign = ContentAlignment.TopCenter;
				}
				else
				{
					//左寄せ
					zeroCalibHistoryLabel_[i].TextAlign = ContentAlignment.TopLeft;
				}
			}
			for (int i=0; i < zeroCalibHistoryComboBox_.Length; i++)
			{
				if (zeroCalibHistoryComboBox_[i].Items.Count > 0)
				{
					zeroCalibHistoryComboBox_[i].Items.Clear();
				}

				if (history.screenControl.PullDownList[i].Visible)
				{
					zeroCalibHistoryComboBox_[i].Visible = true;
					for (int j=0; j < history.screenControl.PullDownList[i].ListItem.Length; j++)
					{
						zeroCalibHistoryComboBox_[i].Items.Add(history.screenControl.PullDownList[i].ListItem[j]);
					}
					// This uses the same rule as the zero-calibration panel: only a Listindex
					// below the item count is applied.
					if (zeroCalibHistoryComboBox_[i].Items.Count > history.screenControl.PullDownList[i].Listindex)
					{
						zeroCalibHistoryComboBox_[i].SelectedIndex = history.screenControl.PullDownList[i].Listindex;
					}
				}
				else
				{
					zeroCalibHistoryComboBox_[i].Visible = false;
				}
			}
			for (int i=0; i < zeroCalibHistoryCommandButton_.Length; i++)
			{
				zeroCalibHistoryCommandButton_[i].Text = history.screenControl.CmdButtonList[i].Value;
				zeroCalibHistoryCommandButton_[i].Visible = history.screenControl.CmdButtonList[i].Visible;
			}

			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
			
			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			selectFlg = true;

			base.Focus();
			sipOn(0);
		}

		private void getZeroCalibHistoryData()
		{
			GTXZeroCalibrationHistory history = (GTXZeroCalibrationHistory)this.action_;

			for (int i=0; i < zeroCalibHistoryComboBox_.Length; i++)
			{
				if (zeroCalibHistoryComboBox_[i].Items.Count > 0)
				{
					history.screenControl.PullDownList[i].Listindex = zeroCalibHistoryComboBox_[i].SelectedIndex;
				}
			}
		}
		#endregion

		#region ZeroCalibGraph
		protected void initializeZeroCalibGraph()
		{
			selectFlg = false;
			
			GTXZeroCalibrationGraphForm graph = (GTXZeroCalibrationGraphForm)this.action_;

			//画面にデータを反映
			this.lblText.Text = action_.Title;

			for (int i=0; i < zeroCalibGraphCommandButton_.Length; i++)
			{
				// CmdButtonList must hold at least two entries for this loop.
				zeroCalibGraphCommandButton_[i].Text = graph.screenControl.CmdButtonList[i].Value;
				zeroCalibGraphCommandButton_[i].Visible = graph.screenControl.CmdButtonList[i].Visible;
			}

			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
			
			//デバッグログ用
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			selectFlg = true;

			base.Focus();
			sipOn(0);
		}

		private bool showGraph()
		{
			bool ret = true;

			string lang = "";

			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			GTXZeroCalibrationGraphForm graphForm = (GTXZeroCalibrationGraphForm)this.action_;

			// Without system parameters the font size keeps its previous value. With them, only
			// the Japanese language code selects 8 pt, and any other code selects 7 pt.
			Hashtable sysparam = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (sysparam != null)
			{
				lang = (string)sysparam[Constant.SYSPRM_LANG];

				//言語取得
				if (lang.Equals(Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP))
				{
					//"スケール表示"フォントサイズ設定
					strFontSize = SUM_GRAPH_FONTSIZE_JP;
				}
				else
				{
					//"スケール表示"フォントサイズ設定
					strFontSize = SUM_GRAPH_FONTSIZE_EN;
				}
			}

			this.picZeroCalibGraph.Visible = true;

			// The chart is drawn off-screen on a bitmap the size of the picture box (233 by 145),
			// which is assigned to the picture box at the end.
			Image img1 = new Bitmap(this.picZeroCalibGraph.Width, this.picZeroCalibGraph.Height);
			Graphics g1 = Graphics.FromImage(img1);
			Pen pen1 = new Pen(Color.Black);
			Pen pen2 = new Pen(Color.LightGray);
			SolidBrush solidBrush = new SolidBrush(Color.White);
			SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(255,255,153));
			Font font = new Font("MS UI Gothic", this.strFontSize, FontStyle.Regular);
			SolidBrush solidBrush3 = new SolidBrush(Color.Black);
	
			g1.FillRectangle(solidBrush,0,0,img1.Width,img1.Height);

			// dScale is pixels per percent. The default ±7% gives 144 / 14 ≈ 10.29, and a largest
			// value of 3 from getMaxAbs gives 144 / 6 = 24.
			double dScale = 0;
			double graphWidth = 0;
			// The default scale applies when scaleKind is 0 or there is no history; otherwise
			// getMaxAbs sets the limit.
			if (graphForm.scaleKind == 0 || graphForm.HistList.Count <= 0 )
			{
				//既定のスケールは±7%
				graphWidth = 7;
				dScale = GRAPH_HEIGHT / (graphWidth * 2);
			}
			else
			{
				//最大絶対値*2分のGRAPH_HEIGHTで割った値が実体値1当たりのdot数
				graphWidth = getMaxAbs();
				dScale = GRAPH_HEIGHT / (graphWidth * 2);
			}

			//Yの中心値から上下5%の領域色付け
			int iVal = 72;
			// iVal 72 is the zero line, half of GRAPH_HEIGHT. The yellow bands beyond ±5% are
			// drawn on the default scale or when the largest value exceeds ToRoundUp(5,1), which
			// is 5.0. At dScale 10.29 each band is 72 - 51 = 21 pixels high, covering y 0 to 21
			// and y 123 to 144.
			if (graphForm.scaleKind == 0 || graphForm.HistList.Count <= 0 || getMaxAbs() > (ToRoundUp(5,1)))
			{
				g1.FillRectangle(solidBrush2, GRAPH_LEFT, 0, GRAPH_WIDTH, iVal - (int)(dScale * 5)); 
				g1.FillRectangle(solidBrush2, GRAPH_LEFT, iVal + (int)(dScale * 5), GRAPH_WIDTH, iVal - (int)(dScale * 5));

				g1.DrawString("5%".PadLeft(4, ' '), font, solidBrush3, 35, (iVal - (int)(dScale * 5))-4);
				g1.DrawString("-5%".PadLeft(4, ' '), font, solidBrush3, 35, (iVal + (int)(dScale * 5))-4);
			}
			// Gray guides are drawn at +5%, 0 and -5%. On a scale smaller than ±5, such as ±3 with
			// dScale 24, the outer guides fall outside the bitmap.
			g1.DrawLine(pen2, GRAPH_LEFT, iVal -(int)(dScale * 5), 232, iVal -(int)(dScale * 5));
			g1.DrawLine(pen2, GRAPH_LEFT, iVal, 232, iVal);
			g1.DrawLine(pen2, GRAPH_LEFT, iVal+(int)(dScale * 5), 232, iVal + (int)(dScale * 5));

			// The scale limits are labelled at the top edge of the plot and, shifted up 8 pixels,
			// at its bottom edge. PadLeft widens "7%" to "  7%" and "-7%" to " -7%".
			g1.DrawString((graphWidth.ToString() + "%").PadLeft(4, ' '), font, solidBrush3, 35, (iVal - (int)(dScale * graphWidth)));
			g1.DrawString(((-1 * graphWidth).ToString() + "%").PadLeft(4, ' '), font, solidBrush3, 35, iVal + (int)(dScale * graphWidth) - 8);
			// The black frame of the plot runs from x 60 to 232 and from y 0 to GRAPH_HEIGHT.
			g1.DrawLine(pen1,GRAPH_LEFT,0,GRAPH_LEFT,GRAPH_HEIGHT);
			g1.DrawLine(pen1,GRAPH_LEFT,0,232,0);
			g1.DrawLine(pen1,GRAPH_LEFT,GRAPH_HEIGHT,232,GRAPH_HEIGHT);
			g1.DrawLine(pen1,232,0,232,GRAPH_HEIGHT);
			
			// The unit text from resource 10361, the same suffix dataSet appends to the zero
			// value, is drawn to the left of the zero line at y 68.
			g1.DrawString(rm.GetString("10361"), font, solidBrush3, 2, 68);

			//TimeTitle画像の表示
			this.picXTitle.Image = imageList2.Images[0];

			//折れ線グラフを書く処理
			img1 = makeGraph(img1);
			// makeGraph draws on the bitmap and returns it, so the picture box receives the
			// finished chart.
			g1 = Graphics.FromImage(img1);

			this.picZeroCalibGraph.Image = img1;
			
			g1.Dispose();
			
			pen1.Dispose();
			pen2.Dispose();
			solidBrush.Dispose();
			solidBrush2.Dispose();

			return ret;
		}

		private Image makeGraph(Image img1)
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			GTXZeroCalibrationGraphForm graphForm = (GTXZeroCalibrationGraphForm)this.action_;

			ArrayList histList = graphForm.HistList;
			// With no history the bitmap comes back unchanged, showing only the frame, guides and
			// bands.
			if (histList.Count <= 0)
			{
				return img1;
			}
			Graphics g1 = Graphics.FromImage(img1);
			Pen pen2 = new Pen(Color.Black);
			Pen pen1 = new Pen(Color.Blue);
			SolidBrush solidBrush = new SolidBrush(Color.Black);
	

			//始点日時
			HistoryZeroCalib startHist = (HistoryZeroCalib)histList[0];

			//終点日時
			HistoryZeroCalib endHist = (HistoryZeroCalib)histList[(histList.Count - 1)];

			//始点日時と終点日時の差
			TimeSpan ts = startHist.HistoryDate - endHist.HistoryDate;

			//始点日時から終点日時までの時間を分数に変換する
			double durationTimeM = ts.TotalHours * 60;

			//Graph上の最大高さ
			int maxLength = GRAPH_TOP + 72;  // Graph中心Pixel

			//Graph上の最小長さ
			int minLength = GRAPH_LEFT + 3;  // Graph左Pixel

			//X軸のPixel値
			double maxWeight = 166;

			//X軸1Minの値
			//最小期間を分数に分割した値
			double minWeight = maxWeight / durationTimeM;
			// x covers 166 pixels starting at 63. A point's x is its minutes after the last list
			// entry, times 166, divided by the minutes between the first and last entries. For two
			// entries 120 minutes apart the factor is 166 / 120 ≈ 1.38, so the points land at 63
			// and 229. A zero span makes the division give infinity, so the factor is reset to 0
			// and every point sits at x 63.
			if (durationTimeM == 0)
			{
				minWeight = 0d;
			}

			double dScale = 0;
			if (graphForm.scaleKind == 0 || graphForm.HistList.Count <= 0)
			{
				//既定のスケールは±7%
				dScale = GRAPH_HEIGHT / (7d * 2);
			}
			else
			{
				//最大絶対値*2分のGRAPH_HEIGHTで割った値が実体値1当たりのdot数
				dScale = GRAPH_HEIGHT / (getMaxAbs() * 2);
			}

			//始点をあらかじめ設定する
			//日時
			HistoryZeroCalib hist1 = (HistoryZeroCalib)histList[histList.Count - 1];

			//Y軸
			int yPos = (int)(-1 * hist1.UrlData * dScale + maxLength);

			// y is 72 minus the value times dScale. On the default scale a value of 2.0 gives 72 -
			// 20.57, truncated to 51, so positive values plot above the zero line.
			TimeSpan ts2 = hist1.HistoryDate - endHist.HistoryDate;

			//X軸
			double durationTimeM2 = ts2.TotalHours * 60;
			// The start point is the last list entry; its span to itself is zero, so it lands at x
			// 63.
			int xPos = (int)(durationTimeM2 * minWeight + minLength );

			// Walks from the last entry to the first, drawing a 3 by 3 dot at each point and a
			// line to the next one; n entries give n dots and n - 1 lines.
			for (int i = (histList.Count - 1); i >= 0; i--)
			{
				g1.FillEllipse(solidBrush, xPos - 1, yPos - 1, 3, 3);
				g1.DrawEllipse(pen2, xPos - 1, yPos - 1, 3, 3);

				if (i > 0)
				{
					//次の点の表示位置を算出する
					hist1 = (HistoryZeroCalib)histList[i - 1];

					//Y軸
					int yPos1 = (int)(-1 * hist1.UrlData * dScale + maxLength);

					TimeSpan ts3 = hist1.HistoryDate - endHist.HistoryDate;

					//X軸
					double durationTimeM1 = ts3.TotalHours * 60;
					int xPos1 = (int)(durationTimeM1 * minWeight + minLength );

					//線を描く
					g1.DrawLine(pen2, xPos, yPos, xPos1, yPos1);
					xPos = xPos1;
					yPos = yPos1;
				}
			}

			return img1;
		}

		/// <summary>
		/// Returns the largest absolute value in HistList rounded up to one decimal. A result of 0
		/// becomes 0.1 so dScale never divides by zero, and results of 1 or more are raised to the
		/// next whole number. For example, values -1.23 and 0.4 give 1.3 and then 2, and a single
		/// 0.42 gives 0.5.
		/// </summary>
		private double  getMaxAbs()
		{
			double max = 0;
			double growScale = 0;

			GTXZeroCalibrationGraphForm graphForm = (GTXZeroCalibrationGraphForm)this.action_;

			for (int i=0; i < graphForm.HistList.Count; i++)
			{
				HistoryZeroCalib hist = (HistoryZeroCalib)graphForm.HistList[i];
				growScale = ToRoundUp(Math.Abs(hist.UrlData), 1);
				if (growScale > max)
				{
					max = growScale;
				}
			}
			if (max == 0.0)
			{
				max = 0.1;
			}
			else if (max >= 1)
			{
				max = Math.Ceiling(max);
			}
			return max;
		}


		/// <summary>
		/// 指定された小数点以下が切り上がる数値。
		/// </summary>
		/// <param name="dValue">対象の倍精度浮動小数点数</param>
		/// <param name="iDigits">返される小数点以下の有効桁数</param>
		/// <returns>dValue に等しい数値のうち最も小さい数値</returns>
		public static double ToRoundUp(double dValue, int iDigits)
		{
			// Rounds away from zero at iDigits decimals: positive values go up with Ceiling, and
			// all others go down with Floor. With iDigits 1, 1.21 gives 1.3, -1.21 gives -1.3, and
			// 0 stays 0.
			double dCoef = System.Math.Pow(10, iDigits);

			return dValue > 0 ? (Math.Ceiling(dValue * dCoef) / dCoef) :
				(Math.Floor(dValue * dCoef) / dCoef);
		}

		private void btnZeroCalibGraph1_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationGraph graph = (GTXZeroCalibrationGraph)this.action_;
			// The graph buttons send indexes 1 and 2, and the result goes through btnControl as on
			// the other screens.
			int ret = graph.btnCommand_Click(1);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}

		private void btnZeroCalibGraph2_Click(object sender, System.EventArgs e)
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

			//処理ロジック
			GTXZeroCalibrationGraph graph = (GTXZeroCalibrationGraph)this.action_;
			int ret = graph.btnCommand_Click(2);

			//ボタン処理ルーチンにて次画面へ対応する処理
			btnControl(ret);
			InOperationFlg_ = false;
		}
		#endregion
	}
}
