/*
 * Builds a 240-pixel-wide settings screen: a blue header with the user name, device and mode
 * labels, four bottom buttons (home, summary, setting, view), and a stack of overlapping panels,
 * one per settings area. The constructor first gets the resource manager from the shared
 * ApplicationContext, then lays out the controls, then hands the finished form to menuBase_. On
 * Load, the form reads the user and device from the session, sizes the window, and records which
 * window was active before it. It then registers itself as the active window. If initialize()
 * fails, a one-shot timer closes the form after Load has returned.
 */
using System;
using System.Drawing;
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
		/// <summary>
		/// The X pair spans 215 - 81 = 134 pixels. In the Y pair the _0 end has the larger
		/// coordinate (130) and the _120 end the smaller (10), because screen y grows downward, so
		/// that span is 120 pixels.
		/// </summary>
		private const int SUM_GRAPH_POSITION_X_0	= 81;
		private const int SUM_GRAPH_POSITION_X_24	= 215;
		private const int SUM_GRAPH_POSITION_Y_0	= 130;
		private const int SUM_GRAPH_POSITION_Y_120	= 10;
		/// <summary>
		/// The line box runs from (70,10) to (230,140), which encloses both position ranges above:
		/// x 81..215 and y 10..130.
		/// </summary>
		private const int SUM_GRAPH_LINE_START_X	= 70;
		private const int SUM_GRAPH_LINE_START_Y	= 10;
		private const int SUM_GRAPH_LINE_END_X	    = 230;
		private const int SUM_GRAPH_LINE_END_Y		= 140;
		/// <summary>
		/// The two font sizes are the only point sizes given for the graph.
		/// </summary>
		private const float SUM_GRAPH_FONTSIZE_SEVEN = 7;
		private const float SUM_GRAPH_FONTSIZE_EIGHT = 8;
		/// <summary>
		/// strFontSize starts equal to SUM_GRAPH_FONTSIZE_SEVEN but is a field rather than a const,
		/// so it can be switched at run time, for example to the size-8 value.
		/// </summary>
		private float strFontSize = 7f;

		private bool		iniFlag_ = false;
		// 汎用個別設定form用
		private Selrinia.Comm.SFCabst.form.FormBase action_;
		
		/// <summary>
		/// Links a shared settings object to this form in both directions: this form keeps the
		/// object in action_, and the object gets this form in its curForm.
		/// </summary>
		public Selrinia.Comm.SFCabst.form.FormBase Action
		{
			get
			{
				return this.action_;
			}
			set
			{
				// The cast requires a SeparateSetting (or a type derived from it). Any other
				// FormBase throws InvalidCastException here, before action_ or curForm is touched.
				this.action_ = (Selrinia.Comm.SFCabst.form.SeparateSetting)value;
				// curForm is set only after action_ is stored, so the object learns its owner form
				// only once the assignment has succeeded.
				value.curForm = this;
			}
		}
		
		private string				userName_;

		/// <summary>
		/// This property is write-only and just stores userName_. Load fills lblUser from the
		/// session attribute, not from this field.
		/// </summary>
		public string userName
		{
			set
			{
				userName_ = value;
			}
		}
		
		/// <summary>
		/// Each group of arrays below holds one settings area's controls, sorted by role (buttons,
		/// labels, combo boxes, command buttons, text boxes). The groups run flow, travel cutoff,
		/// save/reset, zero angle, control configuration, and so on. None is assigned in the
		/// constructor or Load, so each stays null until it is filled.
		/// </summary>
		private System.Windows.Forms.Button[]			flowButton_;
		private System.Windows.Forms.Label[]			flowLabel_;
		private System.Windows.Forms.ComboBox[]			flowCombo_;
		private System.Windows.Forms.Button[]			flowCommandButton_;
		private System.Windows.Forms.TextBox[]			flowTextBox_;
		
		/// <summary>
		/// The travel-cutoff group has no combo box array, unlike the flow group above. Its inputs
		/// are labels, command buttons and text boxes only.
		/// </summary>
		private System.Windows.Forms.Label[]			travelCutOffLabel_;
		private System.Windows.Forms.Button[]			travelCutOffCommandButton_;
		private System.Windows.Forms.TextBox[]			travelCutOffTextBox_;

		private System.Windows.Forms.Button[]			saveMenuButton_;
		private System.Windows.Forms.Button[]			saveResetCommandButton_;
		
		/// <summary>
		/// The zero-angle group has two button arrays: zeroAngleCommandButton_ and
		/// zeroAngleButton_. Keep them apart when indexing.
		/// </summary>
		private System.Windows.Forms.Label[]			zeroAngleLabel_;
		private System.Windows.Forms.Button[]			zeroAngleCommandButton_;
		private System.Windows.Forms.Button[]			zeroAngleButton_;
		private System.Windows.Forms.TextBox[]			zeroAngleTextBox_;

		private System.Windows.Forms.Label[]			controlConfLabel_;
		private System.Windows.Forms.ComboBox[]			controlConfCombo_;
		private System.Windows.Forms.TextBox[]			controlConfTextBox_;
		private System.Windows.Forms.Button[]			controlConfCommandButton_;

		private System.Windows.Forms.Label[]			deLabel_;
		private System.Windows.Forms.ComboBox[]			deCombo_;
		private System.Windows.Forms.Button[]			deButton_;
		private System.Windows.Forms.Button[]			deCommandButton_;

		private System.Windows.Forms.Label[]			dummyInputLabel_;
		private System.Windows.Forms.Button[]			dummyInputButton_;
		private System.Windows.Forms.Button[]			dummyInputCommandButton_;
		private System.Windows.Forms.TextBox[]			dummyInputModeTextBox_;

		private System.Windows.Forms.Label[]			autoSetupLabel_;
		private System.Windows.Forms.Button[]			autoSetupButton_;
		private System.Windows.Forms.Button[]			autoSetupCommandButton_;

		private System.Windows.Forms.Label[]			autoSetupDisplayLabel_;
		private System.Windows.Forms.Button[]			autoSetupDisplayCommandButton_;

		private System.Windows.Forms.Label[]			summaryLabel_;
		private System.Windows.Forms.Button[]			summaryButton_;
		private System.Windows.Forms.Button[]			summaryCommandButton_;
		private System.Windows.Forms.Button[]			summaryGraphButton_;

		private System.Windows.Forms.Label[]			deviceInfoLabel_;
		private System.Windows.Forms.Button[]			deviceInfoCommandButton_;

		private System.Windows.Forms.Label[]			travelTransmissiorLabel_;
		private System.Windows.Forms.Button[]			travelTransmissiorButton_;
		private System.Windows.Forms.Button[]			travelTransmissiorCommandButton_;

		private System.Windows.Forms.Label[]			correctDACLabel_;
		private System.Windows.Forms.ComboBox[]			correctDACCombo_;
		private System.Windows.Forms.Button[]			correctDACButton_;
		private System.Windows.Forms.Button[]			correctDACCommandButton_;

		private System.Windows.Forms.Label[]			monitorLabel_;
		private System.Windows.Forms.Button[]			monitorButton_;
		private System.Windows.Forms.Button[]			monitorCommandButton_;


		
		/// <summary>
		/// The property has no range check, so any int is stored as is. It reads back 1 until
		/// something sets it.
		/// </summary>
		public int ClickBtnCode
		{
			set
			{
				clickBtnCode_ = value;
			}
			get
			{
				return clickBtnCode_;
			}
		}
		
		/// <summary>
		/// Backs ClickBtnCode, which starts at 1.
		/// </summary>
		private int				clickBtnCode_ = 1;
		/// <summary>
		/// session_ is null until Load assigns it from app_.getSession(). Code that runs before
		/// Load, including setCaption inside Load, can't read it through this field.
		/// </summary>
		private SessionContext	session_;
		/// <summary>
		/// The singleton is fetched in a field initializer, which runs before the constructor body.
		/// That is why the constructor can already call app_.getAttribute for rm.
		/// </summary>
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
		/// <summary>
		/// rm is the shared resource manager taken from the application context. It is distinct
		/// from the local resources object that InitializeComponent builds from this form's own
		/// type.
		/// </summary>
		private System.Resources.ResourceManager rm;
		private IntPtr hWnd_ = IntPtr.Zero;

		/// <summary>
		/// prev_ holds the window that was registered as active before this form. Load reads it
		/// just before putting this form in its place.
		/// </summary>
		private Form			prev_;
		/// <summary>
		/// menuBase_ is created with the form's fields. Its InitializeComponent receives this form
		/// only after the form's own InitializeComponent has run.
		/// </summary>
		private menuBase		menuBase_ =new menuBase();
		private bool selectFlg = true;
		private System.Windows.Forms.Panel panel1;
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
		private System.Windows.Forms.Button btnComFlow4;
		private System.Windows.Forms.Button btnComFlow3;
		private System.Windows.Forms.Button btnComFlow2;
		private System.Windows.Forms.Button btnComFlow1;
		private System.Windows.Forms.ComboBox cmbBoxFlow1;
		private System.Windows.Forms.Button btnFlow1;
		private System.Windows.Forms.Panel pnlFlow;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblText;
		/// <summary>
		/// timer1 is set to a 1 ms interval, and its Tick handler closes the form. It is enabled
		/// only by Load, and only when initialize() returns false.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Panel pnlTravelCutoff;
		private System.Windows.Forms.Label travelCutOffHilab1;
		private System.Windows.Forms.Label travelCutOffLolab2;
		private System.Windows.Forms.Label travelCutOffHilab3;
		private System.Windows.Forms.Label travelCutOffLolab4;
		private System.Windows.Forms.TextBox travelCutOffHitex1;
		private System.Windows.Forms.TextBox travelCutOffLotex2;
		private System.Windows.Forms.Button travelbut1;
		private System.Windows.Forms.Button travelbut2;
		private System.Windows.Forms.Button travelbut3;
		private System.Windows.Forms.Button travelbut4;
		private System.Windows.Forms.Button btnUserDataSave;
		private System.Windows.Forms.Button btnResetCorrects;
		private System.Windows.Forms.Button btnInitialData;
		private System.Windows.Forms.Button btnSaveReset1;
		private System.Windows.Forms.Button btnSaveReset2;
		private System.Windows.Forms.Button btnSaveReset4;
		private System.Windows.Forms.Panel pnlSaveReset;
		private System.Windows.Forms.Button btnSaveReset3;
		private System.Windows.Forms.Panel pnlZeroSpanAngle;
		private System.Windows.Forms.Label zeroAngle100lab1;
		private System.Windows.Forms.Label zeroAngle0lab2;
		private System.Windows.Forms.Label zeroAnglelab3;
		private System.Windows.Forms.TextBox zeroAngle100tex1;
		private System.Windows.Forms.TextBox zeroAngle0tex2;
		private System.Windows.Forms.Label zeroAnglelab4;
		private System.Windows.Forms.Label zeroAnglelab5;
		private System.Windows.Forms.Label zeroAnglelab6;
		private System.Windows.Forms.Button zeroAnglebut1;
		private System.Windows.Forms.Button zeroAnglebut2;
		private System.Windows.Forms.Button zeroAnglebut3;
		private System.Windows.Forms.Button zeroAnglebut4;
		private System.Windows.Forms.Button zeroAngleReadbut5;
		private System.Windows.Forms.Label zeroAnglelab7;
		private System.Windows.Forms.Label lblCC1;
		private System.Windows.Forms.Label lblCC2;
		private System.Windows.Forms.ComboBox comboBoxCC1;
		private System.Windows.Forms.ComboBox comboBoxCC2;
		private System.Windows.Forms.Label lblCC3;
		private System.Windows.Forms.Label lblCC4;
		private System.Windows.Forms.Label lblCC5;
		private System.Windows.Forms.Label lblCC6;
		private System.Windows.Forms.Label lblCC7;
		private System.Windows.Forms.Label lblCC8;
		private System.Windows.Forms.Label lblCC9;
		private System.Windows.Forms.Label lblCC10;
		private System.Windows.Forms.Label lblCC11;
		private System.Windows.Forms.Label lblCC12;
		private System.Windows.Forms.Label lblCC13;
		private System.Windows.Forms.Label lblCC14;
		private System.Windows.Forms.Label lblCC15;
		private System.Windows.Forms.Label lblCC16;
		private System.Windows.Forms.Label lblCC17;
		private System.Windows.Forms.TextBox textBoxCC1;
		private System.Windows.Forms.TextBox textBoxCC2;
		private System.Windows.Forms.TextBox textBoxCC3;
		private System.Windows.Forms.TextBox textBoxCC4;
		private System.Windows.Forms.TextBox textBoxCC5;
		private System.Windows.Forms.TextBox textBoxCC6;
		private System.Windows.Forms.TextBox textBoxCC7;
		private System.Windows.Forms.Panel pnlControlConf;
		private System.Windows.Forms.Button btnCC1;
		private System.Windows.Forms.Button btnCC2;
		private System.Windows.Forms.Button btnCC3;
		private System.Windows.Forms.Button btnCC4;
		// 保番固有処理　デバイス関連設定開始
		private System.Windows.Forms.Panel pnlDE;
		private System.Windows.Forms.Button debut1;
		private System.Windows.Forms.Button debut4;
		private System.Windows.Forms.Label deConfiglab1;
		private System.Windows.Forms.Label deFsModelab2;
		private System.Windows.Forms.Label deFormat3;
		private System.Windows.Forms.Label dePvType4;
		private System.Windows.Forms.ComboBox deFsModecombo1;
		private System.Windows.Forms.ComboBox deFormatcombo2;
		private System.Windows.Forms.ComboBox dePvTypecombo3;
		private System.Windows.Forms.Button debut2;
		private System.Windows.Forms.Button debut3;
		private System.Windows.Forms.Label deDEANA5;
		private System.Windows.Forms.Button deSwitchbut5;
		private System.Windows.Forms.Label deCurrModeTitle;
		private System.Windows.Forms.Label deCurrMode;
		// 保番固有処理　デバイス関連設定終了
		private System.Windows.Forms.Panel pnlDummyInput;
		private System.Windows.Forms.Button duInputbut1;
		private System.Windows.Forms.Button duInputbut2;
		private System.Windows.Forms.Button duInputbut3;
		private System.Windows.Forms.Button duInputbut4;
		private System.Windows.Forms.Button duInputbut5;
		private System.Windows.Forms.Button duInputbut7;
		private System.Windows.Forms.Button duInputbut6;
		private System.Windows.Forms.Button duInputReadbut8;
		private System.Windows.Forms.Button duInputbutBack10;
		private System.Windows.Forms.Button duInputbutBack11;
		private System.Windows.Forms.Label duInputlab1;
		private System.Windows.Forms.Label duInputlab2;
		private System.Windows.Forms.Label duInputlab3;
		private System.Windows.Forms.Label duInputlab4;
		private System.Windows.Forms.Label duInputlab5;
		private System.Windows.Forms.Label duInputlab6;
		private System.Windows.Forms.Label duInputlab7;
		private System.Windows.Forms.Label duInputlab9;
		private System.Windows.Forms.Button duInputReadbut9;
		private System.Windows.Forms.Label duInputlab8;
		private System.Windows.Forms.Label duInputlab10;
		private System.Windows.Forms.Button duInputReadbut12;
		private System.Windows.Forms.Button btnAT1;
		private System.Windows.Forms.Label lblAT1;
		private System.Windows.Forms.Button btnAT2;
		private System.Windows.Forms.Panel pnlAutoSetup;
		private System.Windows.Forms.Label lblleftAT1;
		private System.Windows.Forms.Label lblMidAT1;
		private System.Windows.Forms.Label lblRightAT1;
		private System.Windows.Forms.Label lblleftAT2;
		private System.Windows.Forms.Label lblleftAT3;
		private System.Windows.Forms.Label lblleftAT4;
		private System.Windows.Forms.Label lblleftAT5;
		private System.Windows.Forms.Label lblleftAT6;
		private System.Windows.Forms.Label lblleftAT7;
		private System.Windows.Forms.Label lblRightAT2;
		private System.Windows.Forms.Label lblMidAT2;
		private System.Windows.Forms.Label lblRightAT3;
		private System.Windows.Forms.Label lblMidAT3;
		private System.Windows.Forms.Label lblRightAT4;
		private System.Windows.Forms.Label lblMidAT4;
		private System.Windows.Forms.Label lblRightAT5;
		private System.Windows.Forms.Label lblMidAT5;
		private System.Windows.Forms.Label lblRightAT6;
		private System.Windows.Forms.Label lblMidAT6;
		private System.Windows.Forms.Label lblRightAT7;
		private System.Windows.Forms.Label lblMidAT7;
		private System.Windows.Forms.Panel pnlAutoSetupDisaplay;
		private System.Windows.Forms.Button btnATDis1;
		private System.Windows.Forms.Button btnATDis2;
		private System.Windows.Forms.Button btnComAT1;
		private System.Windows.Forms.Button btnComAT2;
		// 保番固有処理　OutputModeSeting開始
		private System.Windows.Forms.Panel pnlOutputMod;
		private System.Windows.Forms.Label outPutModelab1;
		private System.Windows.Forms.Label outPutModelab2;
		private System.Windows.Forms.TextBox outputModetex1;
		private System.Windows.Forms.Button outputModebut3;
		private System.Windows.Forms.Button outputModebut1;
		private System.Windows.Forms.Button outputModebut2;
		// 保番固有処理　OutputModeSeting終了
		private System.Windows.Forms.Panel pnlSummary;
		private System.Windows.Forms.Button suBtnGraph;
		private System.Windows.Forms.Button suBtnCmd1;
		private System.Windows.Forms.Label sulblLeft0;
		private System.Windows.Forms.Label sulblLeft1;
		private System.Windows.Forms.Label sulblLeft2;
		private System.Windows.Forms.Label sulblMid0;
		private System.Windows.Forms.Label sulblMid1;
		private System.Windows.Forms.Label sulblMid2;
		private System.Windows.Forms.Label sulblRight2;
		private System.Windows.Forms.Label sulblRight1;
		private System.Windows.Forms.Panel pnlSummaryGraph;
		private System.Windows.Forms.Button suBtnExit;
		private System.Windows.Forms.Button suBtnUpdate;
		private System.Windows.Forms.Panel pnlDeviceInfo;
		private System.Windows.Forms.Button deviceInfobut1;
		private System.Windows.Forms.Button deviceInfobut2;
		private System.Windows.Forms.Label deviceInfolab1;
		private System.Windows.Forms.Label deviceInfolab2;
		private System.Windows.Forms.Label deviceInfolab4;
		private System.Windows.Forms.Label deviceInfolab3;
		private System.Windows.Forms.Label deviceInfolab6;
		private System.Windows.Forms.Label deviceInfolab5;
		private System.Windows.Forms.Panel pnlTravelTransmissior;
		private System.Windows.Forms.Button travelTransmissorbut1;
		private System.Windows.Forms.Button travelTransmissorbut3;
		private System.Windows.Forms.Button travelTransmissorbut4;
		private System.Windows.Forms.Button travelTransmissorbut2;
		private System.Windows.Forms.Label travelTransmissorlab1;
		private System.Windows.Forms.Label travelTransmissorlab2;
		private System.Windows.Forms.Label travelTransmissorlab3;
		private System.Windows.Forms.Panel pnlCorrectDAC;
		private System.Windows.Forms.Label correctDAClab1;
		private System.Windows.Forms.Label correctDAClab2;
		private System.Windows.Forms.ComboBox correctDACcombo1;
		private System.Windows.Forms.Button correctDACbut1;
		private System.Windows.Forms.Button correctDACbut2;
		private System.Windows.Forms.Button correctDACbut3;
		private System.Windows.Forms.Button btnComMonitor2;
		private System.Windows.Forms.Button btnMonitor12;
		private System.Windows.Forms.Button btnComMonitor1;
		private System.Windows.Forms.Button btnMonitor11;
		private System.Windows.Forms.Button btnMonitor2;
		private System.Windows.Forms.Button btnMonitor1;
		private System.Windows.Forms.Button btnMonitor3;
		private System.Windows.Forms.Button btnMonitor4;
		private System.Windows.Forms.Button btnMonitor5;
		private System.Windows.Forms.Button btnMonitor6;
		private System.Windows.Forms.Button btnMonitor7;
		private System.Windows.Forms.Button btnMonitor8;
		private System.Windows.Forms.Button btnMonitor9;
		private System.Windows.Forms.Button btnMonitor10;
		private System.Windows.Forms.Panel pnlMonitor;
		private System.Windows.Forms.Label labelMonitor16;
		private System.Windows.Forms.Label labelMonitor15;
		private System.Windows.Forms.Label labelMonitor14;
		private System.Windows.Forms.Label labelMonitor13;
		private System.Windows.Forms.Label labelMonitor12;
		private System.Windows.Forms.Label labelMonitor11;
		private System.Windows.Forms.Label labelMonitor10;
		private System.Windows.Forms.Label labelMonitor9;
		private System.Windows.Forms.Label labelMonitor8;
		private System.Windows.Forms.Label labelMonitor7;
		private System.Windows.Forms.Label labelMonitor6;
		private System.Windows.Forms.Label labelMonitor5;
		private System.Windows.Forms.Label labelMonitor4;
		private System.Windows.Forms.Label labelMonitor3;
		private System.Windows.Forms.Label labelMonitor2;
		private System.Windows.Forms.Label labelMonitor1;
		// 保番固有処理　ボード情報モニタリング開始
		// Monitor Board
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Button btnComMonitor3;
		// 保番固有処理　ボード情報モニタリング終了
		private System.Windows.Forms.Timer timer3;
		// 保番固有処理　INSモード切替え開始
		private System.Windows.Forms.TextBox dummySignal;
		// 保番固有処理　INSモード切替え終了
		private System.Windows.Forms.PictureBox suPicGraph;
		private System.Windows.Forms.Timer timer4;
		// 保番固有処理　v1.01 offset雑音処置開始
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.Button correctDACbut4;
		// 保番固有処理　v1.01 offset雑音処置終了

		public frmAVPIndividual()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			rm = (System.Resources.ResourceManager)(app_.getAttribute(
				Constant.APPLICATION_SELRINIA_RESMNG));
			// rm is read from the application context before any control exists. The explicit cast
			// throws InvalidCastException if the stored attribute is not a ResourceManager, while
			// a null attribute passes the cast and leaves rm null.
			InitializeComponent();
			// This call must follow the form's own InitializeComponent, so that menuBase_ receives
			// a form whose controls are already created and added.
			menuBase_.InitializeComponent(this);
		}
		protected override void Dispose( bool disposing )
		{
			// Only forwards to Form.Dispose; nothing else is released here.
			base.Dispose( disposing );
		}
		private bool InTransitionFlg_ =  false;
		private bool InOperationFlg_ =  false;

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAVPIndividual));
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
			this.pnlFlow = new System.Windows.Forms.Panel();
			this.pnlTravelCutoff = new System.Windows.Forms.Panel();
			this.pnlZeroSpanAngle = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.pnlSaveReset = new System.Windows.Forms.Panel();
			this.pnlControlConf = new System.Windows.Forms.Panel();
			this.pnlTravelTransmissior = new System.Windows.Forms.Panel();
			this.pnlCorrectDAC = new System.Windows.Forms.Panel();
			this.pnlDE = new System.Windows.Forms.Panel();
			this.pnlDummyInput = new System.Windows.Forms.Panel();
			this.pnlOutputMod = new System.Windows.Forms.Panel();
			this.pnlAutoSetup = new System.Windows.Forms.Panel();
			this.pnlAutoSetupDisaplay = new System.Windows.Forms.Panel();
			this.pnlSummary = new System.Windows.Forms.Panel();
			this.pnlDeviceInfo = new System.Windows.Forms.Panel();
			this.pnlSummaryGraph = new System.Windows.Forms.Panel();
			this.pnlMonitor = new System.Windows.Forms.Panel();
			this.timer1 = new System.Windows.Forms.Timer();
			this.lblMode = new System.Windows.Forms.Label();
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.Text = "label1";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(143, 16);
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
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.ImageSize = new System.Drawing.Size(27, 11);
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.lblMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMode.Location = new System.Drawing.Point(64, 50);
			this.lblMode.Size = new System.Drawing.Size(114, 14);
			this.lblMode.Visible = false;
			this.ClientSize = new System.Drawing.Size(240, 319);
			this.Controls.Add(this.btnSindan);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.pnlAutoSetup);
			this.Controls.Add(this.pnlDummyInput);
			this.Controls.Add(this.pnlMonitor);
			this.Controls.Add(this.pnlTravelTransmissior);
			this.Controls.Add(this.pnlCorrectDAC);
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
			this.Controls.Add(this.pnlAutoSetupDisaplay);
			this.Controls.Add(this.pnlDE);
			this.Controls.Add(this.pnlFlow);
			this.Controls.Add(this.pnlDeviceInfo);
			this.Controls.Add(this.pnlSummary);
			this.Controls.Add(this.pnlControlConf);
			this.Controls.Add(this.pnlTravelCutoff);
			this.Controls.Add(this.pnlSaveReset);
			this.Controls.Add(this.pnlSummaryGraph);
			this.Controls.Add(this.pnlZeroSpanAngle);
			this.Text = "frmAVPIndividual";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.GotFocus += new System.EventHandler(this.frmAVPIndividual_GotFocus);
			this.Load += new System.EventHandler(this.frmAVPIndividual_Load);
			this.Closed += new System.EventHandler(this.frmAVPIndividual_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAVPIndividual_Paint);
		}
		#endregion
		/// <summary>
		/// Order matters: the caption is set first, then the session is read, then the window is
		/// sized, then the active-window hand-over happens, and only then does initialize() run.
		/// </summary>
		private void frmAVPIndividual_Load(object sender, System.EventArgs e)
		{
			// setCaption runs before session_ is assigned two lines below.
			setCaption();
			session_ = app_.getSession();
			// The session attributes are cast with (string). A non-string value throws
			// InvalidCastException, while a missing (null) attribute passes the cast.
			this.lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);

			this.lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
			// The window is placed at the origin at 240 x 320, the same width as the 240 x 319
			// client size set in InitializeComponent.
			OperateWindow.InitWindow2(0,0,240,320);
			// prev_ must be read before the next line overwrites the attribute. In the other
			// order, prev_ would point at this form itself.
			prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
			// initialize() runs only after this form is registered as the active window. So even a
			// failed initialization leaves this form registered until something changes the
			// attribute.
			if (!initialize()) {
				// Close is not called from inside Load. The 1 ms timer defers it to the first tick
				// after Load returns to the message loop.
				timer1.Enabled = true;	// 初期化失敗時はタイマーで閉じる。
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled before Close, so the handler acts only once even if another
			// tick is already queued.
			timer1.Enabled = false;
			Close();
		}

	}
}
