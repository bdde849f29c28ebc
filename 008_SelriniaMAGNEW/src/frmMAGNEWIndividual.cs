/*
 * Builds a fixed 240 by 319 settings screen in Windows Forms. The constructor takes the shared
 * resource manager from the application context singleton, builds the form's controls, and then
 * passes the finished form to a menuBase helper. The designer method lays out a header strip,
 * device labels, four navigation buttons along the bottom and ten content panels that all start
 * hidden, and it wires the click, timer, focus, load, close and paint handlers. The Action
 * property links the form to a SeparateSetting object and sets that object's curForm back to this
 * form, so each refers to the other.
 */
using System;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using System.Drawing;
using System.Windows.Forms;

namespace Selrinia.MAGNEW
{
	/// <summary>
	/// 説明 :個別設定画面
	/// </summary>
	public partial class frmMAGNEWIndividual: System.Windows.Forms.Form
	{
		/// <summary>
		/// Declared as FormBase, but the Action setter casts every value to SeparateSetting before
		/// storing it, so the object held here is always a SeparateSetting or a type derived from
		/// it.
		/// </summary>
		private Selrinia.Comm.SFCabst.form.FormBase	action_;
		private string							userName_;
		/// <summary>
		/// Arrays that group each content panel's controls by kind, with types matching the
		/// numbered controls declared at the end of the class. For example, twoColsLabel_ has the
		/// same element type as lblTwoCols1 to lblTwoCols15. Each array is null until it is
		/// assigned.
		/// </summary>
		private Label[]							pictureLabel_;
		private PictureBox[]						picturePictureBox_;
		private Button[]							pictureCommandButton_;
		private Label[]							twoColsLabel_;
		private TextBox[]							twoColsTextBox_;
		private ComboBox[]						twoColsComboBox_;
		private Button[]							twoColsCommandButton_;
		private Button[]							threeColsButton_;
		private Label[]							threeColsLabel_;
		private TextBox[]							threeColsTextBox_;
		private ComboBox[]						threeColsComboBox_;
		private Button[]							threeColsCommandButton_;
		private Button[]							outputButton_;
		private Label[]							outputLabel_;
		private TextBox[]							outputTextBox_;
		private ComboBox[]						outputComboBox_;
		private Button[]							outputCommandButton_;
		private Button[]							childMenuButton_;
		private Label[]							childMenuLabel_;
		private Button[]							childMenuCommandButton_;
		private Button[]							errorHistoryButton_;
		private Label[]							errorHistoryLabel_;
		private Button[]							errorHistoryCommandButton_;
		private Label[]							flowDirectionLabel_;
		private ComboBox[]						flowDirectionComboBox_;
		private Button[]							flowDirectionCommandButton_;
		private Button[]							zeroAdjustmentButton_;
		private Label[]							zeroAdjustmentLabel_;
		/// <summary>
		/// This is the only Panel array, and it sits alongside pnlSubZeroAdjustment, the only
		/// nested panel declared among the content panels.
		/// </summary>
		private Panel[]							zeroAdjustmentPanel_;
		private ComboBox[]						zeroAdjustmentComboBox_;
		private Button[]							zeroAdjustmentCommandButton_;
		private Button[]							resetBuiltInCounterButton_;
		private Label[]							resetBuiltInCounterLabel_;
		private TextBox[]							resetBuiltInCounterTextBox_;
		private Button[]							resetBuiltInCounterCommandButton_;
		private Button[]							calib4_20mAButton_;
		private Label[]							calib4_20mALabel_;
		private Button[]							calib4_20mACommandButton_;

		/// <summary>
		/// The setter does two things in order: it stores the value cast to SeparateSetting, then
		/// sets value.curForm to this form. Passing any other FormBase type fails the cast with
		/// InvalidCastException before anything is stored. Passing null gets through the cast but
		/// then throws NullReferenceException on curForm, after action_ has already been set to
		/// null.
		/// </summary>
		public	Selrinia.Comm.SFCabst.form.FormBase		Action{get{return action_;}set{action_ = (Selrinia.Comm.SFCabst.form.SeparateSetting)value;value.curForm = this;}}
		/// <summary>
		/// Write-only, so the stored name can be read only from inside this class.
		/// </summary>
		public	string								userName{set{userName_ = value;}}
		/// <summary>
		/// Reads and writes clickBtnCode_, which starts at 1 until a caller or handler sets another
		/// button code.
		/// </summary>
		public int ClickBtnCode { get { return clickBtnCode_; } set { clickBtnCode_ = value; } }
		/// <summary>
		/// Not assigned by the constructor or by InitializeComponent, so it stays null until it is
		/// set.
		/// </summary>
		private SessionContext session_;

		//企画・行政共通処理
		private bool			iniFlag_				= false;				//画面を初めて開いた時だけTrueで、画面が開いているときFalse
		private bool			selectFlg				= true;					//ボタンが押されたとき以外はFalse
		private int				clickBtnCode_			= 1;	//戻るボタンが押された時は、Constant.CANCELBTN	適用ボタンが押された時は、Constant.APPLYBTN	OKボタンが押された時はConstant.OKBTN
		private System.Resources.ResourceManager rm;//アプリケーションのリソース～背景色・前色
		/// <summary>
		/// Field initializers run before the constructor body, so this singleton is already
		/// available when the constructor looks up the resource manager through it.
		/// </summary>
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();//アプリケーションのコンテキスト
		private Form prev_;//1つまえの画面
		/// <summary>
		/// IntPtr.Zero means no window handle has been stored in this field yet.
		/// </summary>
		private IntPtr	hWnd_				= IntPtr.Zero;

		private Selrinia.Comm.SFCabst.form.menuBase	menuBase_				= new Selrinia.Comm.SFCabst.form.menuBase();			//メニュー画面をスマートデバイス画面サイズに変更する継承クラス
		/// <summary>
		/// Both flags start false when the form is created.
		/// </summary>
		private bool InTransitionFlg_ = false;
		private bool InOperationFlg_ = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmMAGNEWIndividual()
		{
			//リソースファイルを、アプリケーションに登録
			rm = (System.Resources.ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SELRINIA_RESMNG);				//リソース設定

			// Must run before the menuBase call on the next line, because that call receives this
			// form with its controls already built. It sets the wait cursor, which stays until
			// something resets Cursor.Current. It adds the controls to the form in a fixed order,
			// and because WinForms draws earlier-added controls on top, the ten content panels
			// added last lie beneath the header and buttons wherever they overlap. It also sets
			// WindowState to Maximized and hooks the GotFocus, Load, Closed and Paint handlers.
			InitializeComponent();
			// menuBase_ is created by its field initializer, so it already exists here. It
			// receives the form only after the designer layout has been built, so it works on the
			// real controls.
			menuBase_.InitializeComponent(this);

		}

		/// <summary>
		/// 使用済みのリソースを解放します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The base call disposes the child controls in the form's Controls collection. The two
			// image lists and the timer were never added to Controls, so they are not children of
			// the form.
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMAGNEWIndividual));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblText = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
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
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.timer1 = new System.Windows.Forms.Timer();
			this.lblMode = new System.Windows.Forms.Label();
			this.pnlPicture = new System.Windows.Forms.Panel();
			this.pnlTwoCols = new System.Windows.Forms.Panel();
			this.pnlThreeCols = new System.Windows.Forms.Panel();
			this.pnlOutput = new System.Windows.Forms.Panel();
			this.pnlChildMenu = new System.Windows.Forms.Panel();
			this.pnlErrorHistory = new System.Windows.Forms.Panel();
			this.pnlFlowDirection = new System.Windows.Forms.Panel();
			this.pnlZeroAdjustment = new System.Windows.Forms.Panel();
			this.pnlResetBuiltInCounter = new System.Windows.Forms.Panel();
			this.pnl4_20mACalib = new System.Windows.Forms.Panel();
			this.imgListSummary = new System.Windows.Forms.ImageList();
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(143, 16);
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.Text = "label1";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblTag.Location = new System.Drawing.Point(0, 48);
			this.lblTag.Size = new System.Drawing.Size(64, 16);

			this.btnHelp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnHelp.Location = new System.Drawing.Point(216, 28);
			this.btnHelp.Size = new System.Drawing.Size(16, 24);
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			this.btnSindan.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSindan.Location = new System.Drawing.Point(160, 28);
			this.btnSindan.Size = new System.Drawing.Size(48, 24);
			this.btnSindan.Click += new System.EventHandler(this.btnSindan_Click);
			this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblKishu.Location = new System.Drawing.Point(0, 32);
			this.lblKishu.Size = new System.Drawing.Size(72, 16);
			this.lblKishu.Text = "label1";
			this.pictureBox1.Location = new System.Drawing.Point(120, 32);
			this.pictureBox1.Size = new System.Drawing.Size(30, 15);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.lblDE.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblDE.Location = new System.Drawing.Point(80, 32);
			this.lblDE.Size = new System.Drawing.Size(32, 16);
			this.btnView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnView.Location = new System.Drawing.Point(180, 268);
			this.btnView.Size = new System.Drawing.Size(60, 24);
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			this.btnSetting.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSetting.Location = new System.Drawing.Point(120, 268);
			this.btnSetting.Size = new System.Drawing.Size(60, 24);
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			this.btnSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSummary.Location = new System.Drawing.Point(60, 268);
			this.btnSummary.Size = new System.Drawing.Size(60, 24);
			this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
			this.btnHome.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnHome.Location = new System.Drawing.Point(0, 268);
			this.btnHome.Size = new System.Drawing.Size(60, 24);
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
			this.imageList1.ImageSize = new System.Drawing.Size(27, 11);
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.lblMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMode.Location = new System.Drawing.Point(64, 50);
			this.lblMode.Size = new System.Drawing.Size(114, 14);
			this.pnlPicture.Visible = false;
			this.pnlTwoCols.Visible = false;
			this.pnlThreeCols.Visible = false;
			this.pnlOutput.Visible = false;
			this.pnlChildMenu.Visible = false;
			this.pnlErrorHistory.Visible = false;
			this.pnlFlowDirection.Visible = false;
			this.pnlZeroAdjustment.Visible = false;
			this.pnlResetBuiltInCounter.Visible = false;
			this.pnl4_20mACalib.Visible = false;
			this.ClientSize = new System.Drawing.Size(240, 319);
			this.Controls.Add(this.btnSindan);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnSetting);
			this.Controls.Add(this.btnSummary);
			this.Controls.Add(this.btnHome);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblKishu);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblDE);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlPicture);
			this.Controls.Add(this.pnlTwoCols);
			this.Controls.Add(this.pnlThreeCols);
			this.Controls.Add(this.pnlOutput);
			this.Controls.Add(this.pnlChildMenu);
			this.Controls.Add(this.pnlErrorHistory);
			this.Controls.Add(this.pnlFlowDirection);
			this.Controls.Add(this.pnlZeroAdjustment);
			this.Controls.Add(this.pnlResetBuiltInCounter);
			this.Controls.Add(this.pnl4_20mACalib);
			this.Text = "frmMAGNEWIndividual";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.GotFocus += new System.EventHandler(this.frmMAGNEWIndividual_GotFocus);
			this.Load += new System.EventHandler(this.frmMAGNEWIndividual_Load);
			this.Closed += new System.EventHandler(this.frmMAGNEWIndividual_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMAGNEWIndividual_Paint);
		}

		#endregion

		/// <summary>
		/// The header strip is 240 by 24 and holds lblText at x 0 to 143 and lblUser at x 140 to
		/// 240. The two labels overlap by 3 pixels, and lblUser is right-aligned so its text ends
		/// at the right edge of the screen.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblTag;
		/// <summary>
		/// btnHelp (16 by 24 at x 216) and btnSindan (48 by 24 at x 160) share the row at y 28, to
		/// the right of lblKishu, lblDE and pictureBox1 at y 32.
		/// </summary>
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnSindan;
		private System.Windows.Forms.Label lblKishu;
		/// <summary>
		/// StretchImage scales any image given to this 30 by 15 box to fill it. A 27 by 11 image,
		/// the size set for imageList1, is therefore drawn slightly enlarged.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblDE;
		/// <summary>
		/// The four bottom buttons sit at y 268 at x 180, 120, 60 and 0, each 60 wide, so together
		/// they span the full 240-pixel width. They end at y 292, leaving 27 pixels below them
		/// inside the 319-high client area.
		/// </summary>
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.Button btnSummary;
		private System.Windows.Forms.Button btnHome;
		/// <summary>
		/// Holds three images loaded from the form's own resources under the keys resource,
		/// resource1 and resource2, each sized 27 by 11.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label lblText;
		/// <summary>
		/// With Interval set to 1, timer1_Tick runs as soon as the message loop services the timer
		/// after it is started. InitializeComponent never enables the timer, so ticks begin only
		/// when something starts it.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.ImageList imgListSummary;
		/// <summary>
		/// Every content panel starts with Visible set to false, so the form first shows only the
		/// header, device labels and navigation buttons. The picture panel groups two labels, one
		/// picture box and two command buttons.
		/// </summary>
		private System.Windows.Forms.Panel pnlPicture;
		private System.Windows.Forms.Label lblPicture1;
		private System.Windows.Forms.Label lblPicture2;
		private System.Windows.Forms.PictureBox picPicture1;
		private System.Windows.Forms.Button btnComPicture1;
		private System.Windows.Forms.Button btnComPicture2;
		/// <summary>
		/// Two-column panel: 15 labels, 7 text boxes, 7 combo boxes and 4 command buttons. Apart
		/// from the picture panel, which has 2, every content panel ends with four command buttons.
		/// </summary>
		private System.Windows.Forms.Panel pnlTwoCols;
		private System.Windows.Forms.Label lblTwoCols1;
		private System.Windows.Forms.Label lblTwoCols2;
		private System.Windows.Forms.Label lblTwoCols3;
		private System.Windows.Forms.Label lblTwoCols4;
		private System.Windows.Forms.Label lblTwoCols5;
		private System.Windows.Forms.Label lblTwoCols6;
		private System.Windows.Forms.Label lblTwoCols7;
		private System.Windows.Forms.Label lblTwoCols8;
		private System.Windows.Forms.Label lblTwoCols9;
		private System.Windows.Forms.Label lblTwoCols10;
		private System.Windows.Forms.Label lblTwoCols11;
		private System.Windows.Forms.Label lblTwoCols12;
		private System.Windows.Forms.Label lblTwoCols13;
		private System.Windows.Forms.Label lblTwoCols14;
		private System.Windows.Forms.Label lblTwoCols15;
		private System.Windows.Forms.TextBox txtTwoCols1;
		private System.Windows.Forms.TextBox txtTwoCols2;
		private System.Windows.Forms.TextBox txtTwoCols3;
		private System.Windows.Forms.TextBox txtTwoCols4;
		private System.Windows.Forms.TextBox txtTwoCols5;
		private System.Windows.Forms.TextBox txtTwoCols6;
		private System.Windows.Forms.TextBox txtTwoCols7;
		private System.Windows.Forms.ComboBox cmbTwoCols1;
		private System.Windows.Forms.ComboBox cmbTwoCols2;
		private System.Windows.Forms.ComboBox cmbTwoCols3;
		private System.Windows.Forms.ComboBox cmbTwoCols4;
		private System.Windows.Forms.ComboBox cmbTwoCols5;
		private System.Windows.Forms.ComboBox cmbTwoCols6;
		private System.Windows.Forms.ComboBox cmbTwoCols7;
		private System.Windows.Forms.Button btnComTwoCols1;
		private System.Windows.Forms.Button btnComTwoCols2;
		private System.Windows.Forms.Button btnComTwoCols3;
		private System.Windows.Forms.Button btnComTwoCols4;
		/// <summary>
		/// Three-column panel: 14 buttons, 28 labels, 7 text boxes, 14 combo boxes and 4 command
		/// buttons, the largest set of any panel.
		/// </summary>
		private System.Windows.Forms.Panel pnlThreeCols;
		private System.Windows.Forms.Button btnThreeCols1;
		private System.Windows.Forms.Button btnThreeCols2;
		private System.Windows.Forms.Button btnThreeCols3;
		private System.Windows.Forms.Button btnThreeCols4;
		private System.Windows.Forms.Button btnThreeCols5;
		private System.Windows.Forms.Button btnThreeCols6;
		private System.Windows.Forms.Button btnThreeCols7;
		private System.Windows.Forms.Button btnThreeCols8;
		private System.Windows.Forms.Button btnThreeCols9;
		private System.Windows.Forms.Button btnThreeCols10;
		private System.Windows.Forms.Button btnThreeCols11;
		private System.Windows.Forms.Button btnThreeCols12;
		private System.Windows.Forms.Button btnThreeCols13;
		private System.Windows.Forms.Button btnThreeCols14;
		private System.Windows.Forms.Label lblThreeCols1;
		private System.Windows.Forms.Label lblThreeCols2;
		private System.Windows.Forms.Label lblThreeCols3;
		private System.Windows.Forms.Label lblThreeCols4;
		private System.Windows.Forms.Label lblThreeCols5;
		private System.Windows.Forms.Label lblThreeCols6;
		private System.Windows.Forms.Label lblThreeCols7;
		private System.Windows.Forms.Label lblThreeCols8;
		private System.Windows.Forms.Label lblThreeCols9;
		private System.Windows.Forms.Label lblThreeCols10;
		private System.Windows.Forms.Label lblThreeCols11;
		private System.Windows.Forms.Label lblThreeCols12;
		private System.Windows.Forms.Label lblThreeCols13;
		private System.Windows.Forms.Label lblThreeCols14;
		private System.Windows.Forms.Label lblThreeCols15;
		private System.Windows.Forms.Label lblThreeCols16;
		private System.Windows.Forms.Label lblThreeCols17;
		private System.Windows.Forms.Label lblThreeCols18;
		private System.Windows.Forms.Label lblThreeCols19;
		private System.Windows.Forms.Label lblThreeCols20;
		private System.Windows.Forms.Label lblThreeCols21;
		private System.Windows.Forms.Label lblThreeCols22;
		private System.Windows.Forms.Label lblThreeCols23;
		private System.Windows.Forms.Label lblThreeCols24;
		private System.Windows.Forms.Label lblThreeCols25;
		private System.Windows.Forms.Label lblThreeCols26;
		private System.Windows.Forms.Label lblThreeCols27;
		private System.Windows.Forms.Label lblThreeCols28;
		private System.Windows.Forms.TextBox txtThreeCols1;
		private System.Windows.Forms.TextBox txtThreeCols2;
		private System.Windows.Forms.TextBox txtThreeCols3;
		private System.Windows.Forms.TextBox txtThreeCols4;
		private System.Windows.Forms.TextBox txtThreeCols5;
		private System.Windows.Forms.TextBox txtThreeCols6;
		private System.Windows.Forms.TextBox txtThreeCols7;
		private System.Windows.Forms.ComboBox cmbThreeCols1;
		private System.Windows.Forms.ComboBox cmbThreeCols2;
		private System.Windows.Forms.ComboBox cmbThreeCols3;
		private System.Windows.Forms.ComboBox cmbThreeCols4;
		private System.Windows.Forms.ComboBox cmbThreeCols5;
		private System.Windows.Forms.ComboBox cmbThreeCols6;
		private System.Windows.Forms.ComboBox cmbThreeCols7;
		private System.Windows.Forms.ComboBox cmbThreeCols8;
		private System.Windows.Forms.ComboBox cmbThreeCols9;
		private System.Windows.Forms.ComboBox cmbThreeCols10;
		private System.Windows.Forms.ComboBox cmbThreeCols11;
		private System.Windows.Forms.ComboBox cmbThreeCols12;
		private System.Windows.Forms.ComboBox cmbThreeCols13;
		private System.Windows.Forms.ComboBox cmbThreeCols14;
		private System.Windows.Forms.Button btnComThreeCols1;
		private System.Windows.Forms.Button btnComThreeCols2;
		private System.Windows.Forms.Button btnComThreeCols3;
		private System.Windows.Forms.Button btnComThreeCols4;
		/// <summary>
		/// Output panel: 14 buttons, 23 labels, 7 text boxes, 7 combo boxes and 4 command buttons.
		/// It matches the three-column panel's button and text box counts but has fewer labels and
		/// combo boxes.
		/// </summary>
		private System.Windows.Forms.Panel pnlOutput;
		private System.Windows.Forms.Button btnOutput1;
		private System.Windows.Forms.Button btnOutput2;
		private System.Windows.Forms.Button btnOutput3;
		private System.Windows.Forms.Button btnOutput4;
		private System.Windows.Forms.Button btnOutput5;
		private System.Windows.Forms.Button btnOutput6;
		private System.Windows.Forms.Button btnOutput7;
		private System.Windows.Forms.Button btnOutput8;
		private System.Windows.Forms.Button btnOutput9;
		private System.Windows.Forms.Button btnOutput10;
		private System.Windows.Forms.Button btnOutput11;
		private System.Windows.Forms.Button btnOutput12;
		private System.Windows.Forms.Button btnOutput13;
		private System.Windows.Forms.Button btnOutput14;
		private System.Windows.Forms.Label lblOutput1;
		private System.Windows.Forms.Label lblOutput2;
		private System.Windows.Forms.Label lblOutput3;
		private System.Windows.Forms.Label lblOutput4;
		private System.Windows.Forms.Label lblOutput5;
		private System.Windows.Forms.Label lblOutput6;
		private System.Windows.Forms.Label lblOutput7;
		private System.Windows.Forms.Label lblOutput8;
		private System.Windows.Forms.Label lblOutput9;
		private System.Windows.Forms.Label lblOutput10;
		private System.Windows.Forms.Label lblOutput11;
		private System.Windows.Forms.Label lblOutput12;
		private System.Windows.Forms.Label lblOutput13;
		private System.Windows.Forms.Label lblOutput14;
		private System.Windows.Forms.Label lblOutput15;
		private System.Windows.Forms.Label lblOutput16;
		private System.Windows.Forms.Label lblOutput17;
		private System.Windows.Forms.Label lblOutput18;
		private System.Windows.Forms.Label lblOutput19;
		private System.Windows.Forms.Label lblOutput20;
		private System.Windows.Forms.Label lblOutput21;
		private System.Windows.Forms.Label lblOutput22;
		private System.Windows.Forms.Label lblOutput23;
		private System.Windows.Forms.TextBox txtOutput1;
		private System.Windows.Forms.TextBox txtOutput2;
		private System.Windows.Forms.TextBox txtOutput3;
		private System.Windows.Forms.TextBox txtOutput4;
		private System.Windows.Forms.TextBox txtOutput5;
		private System.Windows.Forms.TextBox txtOutput6;
		private System.Windows.Forms.TextBox txtOutput7;
		private System.Windows.Forms.ComboBox cmbOutput1;
		private System.Windows.Forms.ComboBox cmbOutput2;
		private System.Windows.Forms.ComboBox cmbOutput3;
		private System.Windows.Forms.ComboBox cmbOutput4;
		private System.Windows.Forms.ComboBox cmbOutput5;
		private System.Windows.Forms.ComboBox cmbOutput6;
		private System.Windows.Forms.ComboBox cmbOutput7;
		private System.Windows.Forms.Button btnComOutput1;
		private System.Windows.Forms.Button btnComOutput2;
		private System.Windows.Forms.Button btnComOutput3;
		private System.Windows.Forms.Button btnComOutput4;
		/// <summary>
		/// Child menu panel: 7 buttons paired one to one with 7 labels, followed by 4 command
		/// buttons.
		/// </summary>
		private System.Windows.Forms.Panel pnlChildMenu;
		private System.Windows.Forms.Button btnChildMenu1;
		private System.Windows.Forms.Button btnChildMenu2;
		private System.Windows.Forms.Button btnChildMenu3;
		private System.Windows.Forms.Button btnChildMenu4;
		private System.Windows.Forms.Button btnChildMenu5;
		private System.Windows.Forms.Button btnChildMenu6;
		private System.Windows.Forms.Button btnChildMenu7;
		private System.Windows.Forms.Label lblChildMenu1;
		private System.Windows.Forms.Label lblChildMenu2;
		private System.Windows.Forms.Label lblChildMenu3;
		private System.Windows.Forms.Label lblChildMenu4;
		private System.Windows.Forms.Label lblChildMenu5;
		private System.Windows.Forms.Label lblChildMenu6;
		private System.Windows.Forms.Label lblChildMenu7;
		private System.Windows.Forms.Button btnComChildMenu1;
		private System.Windows.Forms.Button btnComChildMenu2;
		private System.Windows.Forms.Button btnComChildMenu3;
		private System.Windows.Forms.Button btnComChildMenu4;
		/// <summary>
		/// Error history panel: one button, 16 labels and 4 command buttons, with no text or combo
		/// boxes.
		/// </summary>
		private System.Windows.Forms.Panel pnlErrorHistory;
		private System.Windows.Forms.Button btnErrorHistory1;
		private System.Windows.Forms.Label lblErrorHistory1;
		private System.Windows.Forms.Label lblErrorHistory2;
		private System.Windows.Forms.Label lblErrorHistory3;
		private System.Windows.Forms.Label lblErrorHistory4;
		private System.Windows.Forms.Label lblErrorHistory5;
		private System.Windows.Forms.Label lblErrorHistory6;
		private System.Windows.Forms.Label lblErrorHistory7;
		private System.Windows.Forms.Label lblErrorHistory8;
		private System.Windows.Forms.Label lblErrorHistory9;
		private System.Windows.Forms.Label lblErrorHistory10;
		private System.Windows.Forms.Label lblErrorHistory11;
		private System.Windows.Forms.Label lblErrorHistory12;
		private System.Windows.Forms.Label lblErrorHistory13;
		private System.Windows.Forms.Label lblErrorHistory14;
		private System.Windows.Forms.Label lblErrorHistory15;
		private System.Windows.Forms.Label lblErrorHistory16;
		private System.Windows.Forms.Button btnComErrorHistory1;
		private System.Windows.Forms.Button btnComErrorHistory2;
		private System.Windows.Forms.Button btnComErrorHistory3;
		private System.Windows.Forms.Button btnComErrorHistory4;
		/// <summary>
		/// Flow direction panel: 2 labels, each next to one of 2 combo boxes, and 4 command
		/// buttons.
		/// </summary>
		private System.Windows.Forms.Panel pnlFlowDirection;
		private System.Windows.Forms.Label lblFlowDirection1;
		private System.Windows.Forms.Label lblFlowDirection2;
		private System.Windows.Forms.ComboBox cmbFlowDirection1;
		private System.Windows.Forms.ComboBox cmbFlowDirection2;
		private System.Windows.Forms.Button btnComFlowDirection1;
		private System.Windows.Forms.Button btnComFlowDirection2;
		private System.Windows.Forms.Button btnComFlowDirection3;
		private System.Windows.Forms.Button btnComFlowDirection4;
		/// <summary>
		/// Zero adjustment panel: 8 labels, 6 buttons, one combo box, the nested
		/// pnlSubZeroAdjustment panel and 4 command buttons. It is the only content panel that
		/// declares a panel of its own.
		/// </summary>
		private System.Windows.Forms.Panel pnlZeroAdjustment;
		private System.Windows.Forms.Label lblZeroAdjustment1;
		private System.Windows.Forms.Label lblZeroAdjustment2;
		private System.Windows.Forms.Label lblZeroAdjustment3;
		private System.Windows.Forms.Label lblZeroAdjustment4;
		private System.Windows.Forms.Label lblZeroAdjustment5;
		private System.Windows.Forms.Label lblZeroAdjustment6;
		private System.Windows.Forms.Label lblZeroAdjustment7;
		private System.Windows.Forms.Label lblZeroAdjustment8;
		private System.Windows.Forms.Button btnZeroAdjustment1;
		private System.Windows.Forms.Button btnZeroAdjustment2;
		private System.Windows.Forms.Button btnZeroAdjustment3;
		private System.Windows.Forms.Button btnZeroAdjustment4;
		private System.Windows.Forms.Button btnZeroAdjustment5;
		private System.Windows.Forms.Button btnZeroAdjustment6;
		private System.Windows.Forms.ComboBox cmbZeroAdjustment1;
		private System.Windows.Forms.Panel pnlSubZeroAdjustment;
		private System.Windows.Forms.Button btnComZeroAdjustment1;
		private System.Windows.Forms.Button btnComZeroAdjustment2;
		private System.Windows.Forms.Button btnComZeroAdjustment3;
		private System.Windows.Forms.Button btnComZeroAdjustment4;
		/// <summary>
		/// Reset panel: one button, 3 labels, one text box and 4 command buttons.
		/// </summary>
		private System.Windows.Forms.Panel pnlResetBuiltInCounter;
		private System.Windows.Forms.Button btnResetBuiltInCounter1;
		private System.Windows.Forms.Label lblResetBuiltInCounter1;
		private System.Windows.Forms.Label lblResetBuiltInCounter2;
		private System.Windows.Forms.Label lblResetBuiltInCounter3;
		private System.Windows.Forms.TextBox txtResetBuiltInCounter1;
		private System.Windows.Forms.Button btnComResetBuiltInCounter1;
		private System.Windows.Forms.Button btnComResetBuiltInCounter2;
		private System.Windows.Forms.Button btnComResetBuiltInCounter3;
		private System.Windows.Forms.Button btnComResetBuiltInCounter4;
		/// <summary>
		/// 4 to 20 mA calibration panel: one label, 4 buttons and 4 command buttons, the smallest
		/// set of controls among the panels.
		/// </summary>
		private System.Windows.Forms.Panel pnl4_20mACalib;
		private System.Windows.Forms.Label lbl4_20mACalib1;
		private System.Windows.Forms.Button btn4_20mACalib1;
		private System.Windows.Forms.Button btn4_20mACalib2;
		private System.Windows.Forms.Button btn4_20mACalib3;
		private System.Windows.Forms.Button btn4_20mACalib4;
		private System.Windows.Forms.Button btnCom4_20mACalib1;
		private System.Windows.Forms.Button btnCom4_20mACalib2;
		private System.Windows.Forms.Button btnCom4_20mACalib3;
		private System.Windows.Forms.Button btnCom4_20mACalib4;
	}
}
