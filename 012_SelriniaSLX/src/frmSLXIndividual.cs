// --------------------------------------------------------------------------
// アプリケーション名 ： スマート流量計(SLXシリーズ)
// 機能概要         ：  本プログラムは、入力したコードに紐付くフォームを生成し
//                      操作を行うフォームである。
// システム名       ：　Windows CE
// コンパイラ       :   VisualStudio2008
// ＯＳ名           ：　WindowsMobile / Windows CE 7
// 生成日           ：　2018.02.28
// バージョン       ：  Ver1.00
// --------------------------------------------------------------------------
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.SLX;
using Selrinia.SLX.form;
using Selrinia.Comm.SELRINIA;

namespace Selrinia.SLX
{
    /// --------------------------------------------------------------------------
    /// <Class Name>
    ///     frmSLXIndividual
    /// </Class Name>
    /// ---------------------------------------------------------------------------
    public class frmSLXIndividual : Form
    {
        /// <summary>
        /// 必須な入力の項目
        /// </summary>
        private Label[] lblSpecificGravity_ = null;

        /// <summary>
        /// 条件で入力した項目
        /// </summary>
        private TextBox[] txtSpecificGravity_ = null;

        /// <summary>
        /// 通信を行う項目
        /// </summary>
        private Button[] btnComSpecificGravity_ = null;

        /// <summary>
        /// [読込]コマンドボタン
        /// </summary>
        private Button btnReadSpecificGravity = null;

        /// <summary>
        /// [戻る]コマンドボタン
        /// </summary>
        private Button btnBackSpecificGravity = null;

        /// <summary>
        /// [書込]コマンドボタン
        /// </summary>
        private Button btnSendSpecificGravity = null;

        /// <summary>
        /// バリアブルラベル1行表示
        /// </summary>
        private Label lblSpecificGravity1 = null;

        /// <summary>
        /// バリアブルラベル2行表示
        /// </summary>
        private Label lblSpecificGravity2 = null;

        /// <summary>
        /// バリアブルラベル3行表示
        /// </summary>
        private Label lblSpecificGravity3 = null;

        /// <summary>
        /// バリアブルラベル4行表示
        /// </summary>
        private Label lblSpecificGravity4 = null;

        /// <summary>
        /// バリアブルラベル5行表示
        /// </summary>
        private Label lblSpecificGravity5 = null;

        /// <summary>
        /// 入力テキスト1行表示
        /// </summary>
        private TextBox txtSpecificGravity1 = null;

        /// <summary>
        /// 必須な入力の項目
        /// </summary>
        private Label[] lblTQTempCoef_ = null;

        /// <summary>
        /// 条件で入力した項目
        /// </summary>
        private TextBox[] txtTQTempCoef_ = null;

        /// <summary>
        /// 通信を行う項目
        /// </summary>
        private Button[] btnComTQTempCoef_ = null;

        /// <summary>
        /// [読込]コマンドボタン
        /// </summary>
        private Button btnReadTQTempCoef = null;

        /// <summary>
        /// [戻る]コマンドボタン
        /// </summary>
        private Button btnBackTQTempCoef = null;

        /// <summary>
        /// [書込]コマンドボタン
        /// </summary>
        private Button btnSendTQTempCoef = null;

        /// <summary>
        /// バリアブルラベル1行表示
        /// </summary>
        private Label lblTQTempCoef1 = null;

        /// <summary>
        /// バリアブルラベル2行表示
        /// </summary>
        private Label lblTQTempCoef2 = null;

        /// <summary>
        /// バリアブルラベル3行表示
        /// </summary>
        private Label lblTQTempCoef3 = null;

        /// <summary>
        /// バリアブルラベル4行表示
        /// </summary>
        private Label lblTQTempCoef4 = null;

        /// <summary>
        /// 入力テキスト1行表示
        /// </summary>
        private TextBox txtTQTempCoef1 = null;

        /// <summary>
        /// 必須な入力の項目
        /// </summary>
        private Label[] lblHardwareInformation_ = null;

        /// <summary>
        /// 条件で入力した項目
        /// </summary>
        private TextBox[] txtHardwareInformation_ = null;

        /// <summary>
        /// プルダウン
        /// </summary>
        private ComboBox[] cmbHardwareInformation_ = null;

        /// <summary>
        /// 通信を行う項目
        /// </summary>
        private Button[] btnComHardwareInformation_ = null;

        /// <summary>
        /// [読込]コマンドボタン
        /// </summary>
        private Button btnReadHardwareInformation = null;

        /// <summary>
        /// [戻る]コマンドボタン
        /// </summary>
        private Button btnBackHardwareInformation = null;

        /// <summary>
        /// [書込]コマンドボタン
        /// </summary>
        private Button btnSendHardwareInformation = null;

        /// <summary>
        /// バリアブルラベル1行表示
        /// </summary>
        private Label lblHardwareInformation1 = null;

        /// <summary>
        /// バリアブルラベル2行表示
        /// </summary>
        private Label lblHardwareInformation2 = null;

        /// <summary>
        /// バリアブルラベル3行表示
        /// </summary>
        private Label lblHardwareInformation3 = null;

        /// <summary>
        /// バリアブルラベル4行表示
        /// </summary>
        private Label lblHardwareInformation4 = null;

        /// <summary>
        /// バリアブルラベル5行表示
        /// </summary>
        private Label lblHardwareInformation5 = null;

        /// <summary>
        /// バリアブルラベル6行表示
        /// </summary>
        private Label lblHardwareInformation6 = null;

        /// <summary>
        /// バリアブルラベル7行表示
        /// </summary>
        private Label lblHardwareInformation7 = null;

        /// <summary>
        /// 入力テキスト1行表示
        /// </summary>
        private TextBox txtHardwareInformation1 = null;

        /// <summary>
        /// 入力テキスト2行表示
        /// </summary>
        private TextBox txtHardwareInformation2 = null;

        /// <summary>
        /// 入力テキスト3行表示
        /// </summary>
        private TextBox txtHardwareInformation3 = null;

        /// <summary>
        /// プルダウン(リモート・ローカル設定)
        /// </summary>
        private ComboBox cmbHardwareInformation1 = null;

        /// <summary>
        /// 必須な入力の項目
        /// </summary>
        private Label[] lblRestoreDefaults_ = null;

        /// <summary>
        /// 条件で入力した項目
        /// </summary>
        private Button[] btnRestoreDefaults_ = null;

        /// <summary>
        /// 通信を行う項目
        /// </summary>
        private Button[] btnComRestoreDefaults_ = null;

        /// <summary>
        /// [戻る]コマンドボタン
        /// </summary>
        private Button btnBackRestoreDefaults = null;

        /// <summary>
        /// バリアブルラベル1行表示
        /// </summary>
        private Label lblRestoreDefaults1 = null;

        /// <summary>
        /// バリアブルラベル2行表示
        /// </summary>
        private Label lblRestoreDefaults2 = null;

        /// <summary>
        /// ボタン1行表示
        /// </summary>
        private Button btnRestoreDefaults1 = null;

        /// <summary>
        /// 必須な入力の項目
        /// </summary>
        private Label[] lblExternalSwitch_ = null;

        /// <summary>
        /// プルダウン
        /// </summary>
        private ComboBox[] cmbExternalSwitch_ = null;

        /// <summary>
        /// 通信を行う項目
        /// </summary>
        private Button[] btnComExternalSwitch_ = null;

        /// <summary>
        /// [読込]コマンドボタン
        /// </summary>
        private Button btnReadExternalSwitch = null;

        /// <summary>
        /// [戻る]コマンドボタン
        /// </summary>
        private Button btnBackExternalSwitch = null;

        /// <summary>
        /// [書込]コマンドボタン
        /// </summary>
        private Button btnSendExternalSwitch = null;

        /// <summary>
        /// バリアブルラベル1行表示
        /// </summary>
        private Label lblExternalSwitch1 = null;

        /// <summary>
        /// バリアブルラベル2行表示
        /// </summary>
        private Label lblExternalSwitch2 = null;

        /// <summary>
        /// バリアブルラベル3行表示
        /// </summary>
        private Label lblExternalSwitch3 = null;

        /// <summary>
        /// バリアブルラベル4行表示
        /// </summary>
        private Label lblExternalSwitch4 = null;

        /// <summary>
        /// バリアブルラベル5行表示
        /// </summary>
        private Label lblExternalSwitch5 = null;

        /// <summary>
        /// プルダウン
        /// </summary>
        private ComboBox cmbExternalSwitch1 = null;

        /// <summary>
        /// プルダウン
        /// </summary>
        private ComboBox cmbExternalSwitch2 = null;

        /// <summary>
        /// 必須な入力の項目
        /// </summary>
        private Label[] lblFailSafeDir_ = null;

        /// <summary>
        /// プルダウン
        /// </summary>
        private ComboBox[] cmbFailSafeDir_ = null;

        /// <summary>
        /// 通信を行う項目
        /// </summary>
        private Button[] btnComFailSafeDir_ = null;

        /// <summary>
        /// [読込]コマンドボタン
        /// </summary>
        private Button btnReadFailSafeDir = null;

        /// <summary>
        /// [戻る]コマンドボタン
        /// </summary>
        private Button btnBackFailSafeDir = null;

        /// <summary>
        /// [書込]コマンドボタン
        /// </summary>
        private Button btnSendFailSafeDir = null;

        /// <summary>
        /// バリアブルラベル1行表示
        /// </summary>
        private Label lblFailSafeDir1 = null;

        /// <summary>
        /// プルダウン
        /// </summary>
        private ComboBox cmbFailSafeDir1 = null;

        /// <summary>
        ///  ボタンコードの列挙
        /// </summary>
        private enum ButtonRtnCode
        {
            // 表示
            disp = 0,

            // 初期
            ini = 1,

            // 戻る
            back = 2,

            // 戻る、初期
            backIni = 3,

            // 戻る、ホーム
            backHome = 4
        }

        /// <summary>
        /// クリックしたボタンの番号格納する変数
        /// </summary>
        private int clickBtnCode_ = (int)ButtonRtnCode.ini;

        /// <summary>
        /// クリックしたボタンの番号を返す。
        /// </summary>
        public int ClickBtnCode
        {
            // Reads the code the button handlers store just before they close the form: 1 from
            // [戻る] when the action answers 1, 2 from [ホーム] or the restore-defaults button, 3 from
            // [サマリー], 4 from [設定], 5 from [表示]. If the form closes any other way, for example
            // through timer1 after a failed initialize, the value stays at the initial ini value
            // of 1.
            get { return clickBtnCode_; }
            // Lets the owner of the form preset or reset the code. Nothing inside this class reads
            // the value back, so it only matters to whoever inspects the form after it closes.
            set { clickBtnCode_ = value; }
        }

        /// <summary>
        /// 読込フォームに対応したコントロール作成
        /// </summary>
        private bool IsLoadFlg1_ = false;

        /// <summary>
        /// 読込フォームに対応したコントロール作成
        /// </summary>
        private bool IsLoadFlg2_ = false;

        /// <summary>
        /// 読込フォームに対応したコントロール作成
        /// </summary>
        private bool IsLoadFlg3_ = false;

        /// <summary>
        /// 読込フォームに対応したコントロール作成
        /// </summary>
        private bool IsLoadFlg4_ = false;

        /// <summary>
        /// 読込フォームに対応したコントロール作成
        /// </summary>
        private bool IsLoadFlg5_ = false;

        /// <summary>
        /// 読込フォームに対応したコントロール作成
        /// </summary>
        private bool IsLoadFlg6_ = false;

        /// <summary>
        /// アプリケーションコンテキスト
        /// </summary>
        private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

        /// <summary>
        /// ウィンドウハンドル
        /// </summary>
        private IntPtr hWnd_ = IntPtr.Zero;

        /// <summary>
        /// セッション
        /// </summary>
        private SessionContext session_;

        /// <summary>
        /// フォーム処理基本クラス
        /// </summary>
        private FormBase action_;

        /// <summary>
        /// 共通的な画面処理
        /// </summary>
        private menuBase menuBase_ = new menuBase();

        /// <summary>
        /// 通信クラス
        /// </summary>
        private SLXCommunication com_;

        /// <summary>
        /// リソースデータ
        /// </summary>
        private System.Resources.ResourceManager rm_;

        /// <summary>
        /// SLX固有のリソースデータ
        /// </summary>
        private System.Resources.ResourceManager rmSlx_;

        /// <summary>
        /// Form初期化フラグ
        /// </summary>
        private bool iniFlag_ = false;

        /// <summary>
        /// 画面初期表示中はフォーカス時の入力パッド表示を抑止するフラグ
        /// </summary>
        private bool selectFlg = true;

        /// <summary>
        /// 画面遷移中フラグ
        /// </summary>
        private bool InTransitionFlg_ = false;

        /// <summary>
        /// ボタン操作中フラグ
        /// </summary>
        private bool InOperationFlg_ = false;

        /// <summary>
        /// ポップアップで移動したら前画面用
        /// </summary>
        private Form prev_;

        /// <summary>
        /// Form初期化
        /// </summary>
        public frmSLXIndividual()
        {
            // The controls have to exist before anything else runs, because
            // menuBase_.InitializeComponent below is handed this form and may reach its controls.
            InitializeComponent();

            // Both resource managers come from the shared application context rather than being
            // created here. rm_ supplies the common captions and message keys, for example 00057
            // and 00129 used by [ホーム]. rmSlx_ supplies the device-specific keys used by the
            // hardware information prompts.
            rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            rmSlx_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // 共通的な画面処理の初期化
            menuBase_.InitializeComponent(this);
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) { base.Dispose(disposing); }

        /// <summary>
        /// 対象制御処理
        /// </summary>
        public FormBase Action
        {
            set
            {
                // The setter casts to SeparateSetting, so assigning any FormBase that is not a
                // SeparateSetting throws InvalidCastException before curForm is set. Note that
                // initialize() later replaces action_ directly through getAction, which bypasses
                // this cast.
                action_ = (SeparateSetting)value;
                // This links the action back to this form so the action can drive the screen.
                // initialize() sets curForm the same way for the action it creates.
                value.curForm = this;
            }

            get
            {
                // Returns whatever action_ currently holds. That is the object from getAction
                // after each initialize(), or the last value assigned through the setter.
                return action_;
            }
        }

        /// <summary>
        /// 通信処理
        /// </summary>
        public SLXCommunication com
        {
            // The communication object is only stored and returned here. The screen code in this
            // class talks to the device through action_.ComStack instead of through com_.
            set { com_ = value; }
            get { return com_; }
        }

        /// <summary>
        /// ユーザー名前
        /// </summary>
        public string userName
        {
            // The name passed in here is only stored. The user label is filled from the session
            // attribute SESSION_USERNAME in the Load handler instead.
            set { userName_ = value; }
        }

        /// <summary>
        /// ユーザー名前
        /// </summary>
        private string userName_;
        /// <summary>
        /// This is the blue 240x24 header strip. It holds lblText, which shows the action title,
        /// and lblUser, which is right-aligned from x=140.
        /// </summary>
        private Panel panel1;
        private Button btnView;
        private Button btnSetting;
        private Button btnSummary;
        private Button btnHome;
        private Button btnHelp;
        private Button btnSindan;
        private PictureBox pictureBox1;
        private Label lblKishu;
        private Label lblDE;
        /// <summary>
        /// timer1 is enabled only when initialize() fails during Load. Its first tick switches it
        /// off again and closes the form.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Holds the three status icons from the resources. The image at the index returned by
        /// getGrossStatus() is shown in pictureBox1.
        /// </summary>
        private ImageList imageList1;
        private Label lblText;
        private Label lblTag;
        /// <summary>
        /// These six panels each host one kind of screen. operatePanel shows exactly one of them at
        /// a time, and its controls are created lazily by the matching operateControl* method.
        /// </summary>
        private Panel pnlHardwareInformation;
        private Panel pnlExternalSwitch;
        private Panel pnlRestoreDefaults;
        private Panel pnlSpecificGravity;
        private Panel pnlTQTempCoef;
        private Panel pnlFaiSafeDir;
        private Label lblUser;

        /// <summary>
        /// 画面のレイアウト作成
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSLXIndividual));
            this.panel1 = new Panel();
            this.lblText = new Label();
            this.lblUser = new Label();
            this.btnView = new Button();
            this.btnSetting = new Button();
            this.btnSummary = new Button();
            this.btnHome = new Button();
            this.btnHelp = new Button();
            this.btnSindan = new Button();
            this.pictureBox1 = new PictureBox();
            this.lblKishu = new Label();
            this.lblDE = new Label();
            this.timer1 = new Timer();
            this.imageList1 = new ImageList();
            this.lblTag = new Label();
            this.pnlHardwareInformation = new Panel();
            this.pnlExternalSwitch = new Panel();
            this.pnlRestoreDefaults = new Panel();
            this.pnlSpecificGravity = new Panel();
            this.pnlTQTempCoef = new Panel();
            this.pnlFaiSafeDir = new Panel();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.DodgerBlue;
            this.panel1.Controls.Add(this.lblText);
            this.panel1.Controls.Add(this.lblUser);
            this.panel1.Size = new Size(240, 24);
            // 
            // lblText
            // 
            this.lblText.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            this.lblText.Location = new Point(0, 8);
            this.lblText.Size = new Size(136, 16);
            this.lblText.Text = "lblText";
            // 
            // lblUser
            // 
            this.lblUser.Font = new Font("Courier New", 9F, FontStyle.Regular);
            this.lblUser.Location = new Point(140, 8);
            this.lblUser.Size = new Size(100, 16);
            this.lblUser.Text = "lblUser";
            this.lblUser.TextAlign = ContentAlignment.TopRight;
            // 
            // btnView
            // 
            this.btnView.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Bold);
            this.btnView.Location = new Point(180, 268);
            this.btnView.Size = new Size(60, 24);
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Bold);
            this.btnSetting.Location = new Point(120, 268);
            this.btnSetting.Size = new Size(60, 24);
            this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
            // 
            // btnSummary
            // 
            this.btnSummary.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Bold);
            this.btnSummary.Location = new Point(60, 268);
            this.btnSummary.Size = new Size(60, 24);
            this.btnSummary.Click += new EventHandler(this.btnSummary_Click);
            // 
            // btnHome
            // 
            this.btnHome.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Bold);
            this.btnHome.Location = new Point(0, 268);
            this.btnHome.Size = new Size(60, 24);
            this.btnHome.Click += new EventHandler(this.btnHome_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            this.btnHelp.Location = new Point(216, 28);
            this.btnHelp.Size = new Size(16, 24);
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnSindan
            // 
            this.btnSindan.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            this.btnSindan.Location = new Point(160, 28);
            this.btnSindan.Size = new Size(48, 24);
            this.btnSindan.Click += new EventHandler(this.btnSindan_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(120, 32);
            this.pictureBox1.Size = new Size(30, 15);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // lblKishu
            // 
            this.lblKishu.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            this.lblKishu.Location = new Point(0, 32);
            this.lblKishu.Size = new Size(72, 16);
            // 
            // lblDE
            // 
            this.lblDE.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            this.lblDE.Location = new Point(80, 32);
            this.lblDE.Size = new Size(32, 16);
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.Images.Add((Image)resources.GetObject("resource"));
            this.imageList1.Images.Add((Image)resources.GetObject("resource1"));
            this.imageList1.Images.Add((Image)resources.GetObject("resource2"));
            this.imageList1.ImageSize = new Size(27, 11);
            // 
            // lblTag
            // 
            this.lblTag.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            this.lblTag.Location = new Point(0, 48);
            this.lblTag.Size = new Size(72, 16);
            // 
            // pnlHardwareInformation
            // 
            this.pnlHardwareInformation.Visible = false;
            // 
            // pnlExternalSwitch
            // 
            this.pnlExternalSwitch.Visible = false;
            // 
            // pnlRestoreDefaults
            // 
            this.pnlRestoreDefaults.Visible = false;
            // 
            // pnlSpecificGravity
            // 
            this.pnlSpecificGravity.Location = new Point(8, 56);
            this.pnlSpecificGravity.Visible = false;
            // 
            // pnlTQTempCoef
            // 
            this.pnlTQTempCoef.Location = new Point(48, 72);
            this.pnlTQTempCoef.Visible = false;
            // 
            // pnlFaiSafeDir
            // 
            this.pnlFaiSafeDir.Location = new Point(64, 88);
            this.pnlFaiSafeDir.Visible = false;
            // 
            // frmSLXIndividual
            // 
            this.ClientSize = new Size(240, 319);
            this.ControlBox = false;
            this.Controls.Add(this.pnlFaiSafeDir);
            this.Controls.Add(this.pnlTQTempCoef);
            this.Controls.Add(this.pnlSpecificGravity);
            this.Controls.Add(this.lblTag);
            this.Controls.Add(this.lblKishu);
            this.Controls.Add(this.lblDE);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSindan);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnSummary);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlHardwareInformation);
            this.Controls.Add(this.pnlRestoreDefaults);
            this.Controls.Add(this.pnlExternalSwitch);
            this.Text = "frmSLXIndividual";
            this.WindowState = FormWindowState.Maximized;
            this.GotFocus += new EventHandler(this.frmSLXIndividual_GotFocus);
            this.Load += new EventHandler(this.frmSLXIndividual_Load);
            this.Closed += new EventHandler(this.frmSLXIndividual_Closed);
            this.Paint += new PaintEventHandler(this.frmSLXIndividual_Paint);
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        private void frmSLXIndividual_Load(object sender, EventArgs e)
        {
            // Captions are set from rm_ before anything else, so the command buttons have text
            // even when initialize() fails.
            setCaption();
            session_ = app_.getSession();
            // The user and device labels are filled from the session that was current when the
            // form loaded. The same session_ object is used afterwards for the display-form,
            // factory and action attributes.
            lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
            lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
            // Pins the window to the full 240x320 screen area. initialize() and the GotFocus
            // handler repeat this so the window stays in place after transitions.
            OperateWindow.InitWindow2(0, 0, 240, 320);

            // The window that was active before is kept in prev_, and this form is registered as
            // the active window. The Closed handler hands the slot back to prev_, so child screens
            // nest and unwind in order.
            prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

            // initialize() returns false only when action_.collectdata() fails. The form cannot
            // usefully be shown in that case, so it is closed.
            if (!initialize())
            {
                // Closing is deferred to a timer tick instead of calling Close inside the Load
                // handler. That way the Load event finishes before the form goes away.
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 画面クローズ
        /// </summary>
        private void frmSLXIndividual_Closed(object sender, EventArgs e)
        {
            // Restores the window that was active before this form loaded. The restore happens
            // however the form was closed, whether by a button, by the timer, or otherwise.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
        }

        /// <summary>
        /// フォーカス取得
        /// </summary>
        private void frmSLXIndividual_GotFocus(object sender, EventArgs e)
        {
            // Focus events that arrive while initialize() is rebuilding the screen are ignored.
            // This keeps the window from being re-initialised or refreshed halfway through.
            if (InTransitionFlg_)
            {
                return;
            }

            // InitWindow receives the previous handle and returns the one to keep. hWnd_ starts as
            // IntPtr.Zero on the first focus event.
            hWnd_ = OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);
            this.BringToFront();

            SessionContext session = app_.getSession();
            if (session != null)
            {
                // A refresh on focus happens only when the session model is "D" after trimming and
                // an action exists. For any other model the handler just repositions the window.
                string model = (string)session.getAttribute(Constant.SESSION_MODEL);
                if (action_ != null && model != null && "D".Equals(model.Trim()))
                {
                    // The display form is read from session_ rather than from the local session
                    // variable. The refresh applies only to the hardware information screen, and
                    // this check also makes the cast below valid.
                    displayForms disp = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
                    if (disp != displayForms.displayHardwareInformation)
                    {
                        return;
                    }

                    // This cast is reached only after the display form was confirmed to be
                    // displayHardwareInformation. That means action_ came from
                    // factory.getHardwareInformation().
                    SLXHardwareInformation hardwareInformation = (SLXHardwareInformation)action_;
                    // ChgUnitFlg set on the action means its data changed while another window had
                    // focus. The hardware information controls are refilled from the action's
                    // screenControl lists in that case.
                    if (hardwareInformation.ChgUnitFlg)
                    {
                        initializeHardwareInformation();
                    }
                    // The flag is cleared whether or not a refresh happened. Each change is
                    // therefore applied on the next focus only once.
                    hardwareInformation.ChgUnitFlg = false;
                }
            }
        }

        /// <summary>
        /// 画面描画
        /// </summary>
        private void frmSLXIndividual_Paint(object sender, PaintEventArgs e)
        {
            // Draws on a Graphics obtained from CreateGraphics, not on e.Graphics. Both the pen
            // and the Graphics are disposed straight after drawing.
            Graphics g = this.CreateGraphics();
            Pen pen = new Pen(Color.Black);
            // The black line at y=65 separates the header area (title bar, device, DE and status
            // rows) from the content panels. Those panels are placed at y=68 by operatePanel.
            g.DrawLine(pen, 0, 65, 246, 65);
            pen.Dispose();
            g.Dispose();
            // Pending messages are processed before the SIP button is hidden and iniFlag_ is set.
            // Every repaint hides the SIP button again.
            Application.DoEvents();
            // Hides the soft input panel button each time the form paints. This is separate from
            // sipOn, which toggles the panel itself.
            SIPControl.setSipButton(false);
            iniFlag_ = true;
        }

        /// <summary>
        /// 初期化失敗時に画面を閉じる
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that a second tick cannot call Close again while the
            // form is closing.
            timer1.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private bool initialize()
        {
            // Both this form's flag and menuBase_'s flag are raised for the whole rebuild. While
            // they are set, the button handlers, GotFocus and the hardware combo handler return
            // immediately instead of acting on a half-built screen.
            InTransitionFlg_ = true;
            menuBase_.InTransitionFlg = true;
            bool result = true;

            // The soft input panel is hidden before controls are created and focused. Each
            // initialize* refresh ends by hiding it again.
            sipOn(0);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

            // The screen to build is chosen only by the SESSION_DISPLAYFORM attribute. Action code
            // can change that attribute to send this form to a different screen, which
            // initialize() detects after collectdata.
            displayForms disp = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            // Controls are created before the panel is shown and before the action is fetched.
            // initializeForm later needs the control arrays to exist, because it pairs them index
            // by index with the action's lists.
            operateControl(disp);
            // Hides all six panels and shows the one that matches disp.
            operatePanel(disp);

            // A fresh action is taken from the session factory on every initialize(), including
            // the re-runs from [戻る] and from a display-form change. It is also published in the
            // session under SESSION_ACTION.
            action_ = getAction(disp);
            session_.setAttribute(Constant.SESSION_ACTION, action_);
            // curForm is set before designDisplay so that the action can reach this form while it
            // builds its screen model.
            action_.curForm = this;
            // designDisplay fills the action's Title and screenControl lists. The first
            // initializeForm call below copies these design-time values onto the controls before
            // any device data is collected.
            action_.designDisplay();

            lblText.Text = action_.Title;
            // The smaller 7.75pt font is used only for one specific title. The normal 9.75pt font
            // is restored first, so a previous shrink does not carry over into the next
            // initialize().
            float smallFontSize = 7.75f;
            System.Resources.ResourceManager rmDevice = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            lblText.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular);
            // The title is compared with the device resource string for key 10347, and the OS
            // language must equal Constant.PRM_LANG_US. Only when both hold does the title label
            // switch to the smaller font.
            if (lblText.Text.Equals(rmDevice.GetString("10347")) && Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                lblText.Font = new Font("ＭＳ ゴシック", smallFontSize, FontStyle.Regular);
            }

            // The tag label shows the id from the action's communication stack database.
            lblTag.Text = action_.ComStack.db.id;
            // First refresh, using the design values, followed by Update, so the screen is drawn
            // while collectdata may be busy talking to the device.
            initializeForm(disp);
            this.Update();

            // collectdata returns false on failure. The screen is left as designed in that case,
            // and the false result makes the Load handler close the form through timer1.
            if (action_.collectdata())
            {
                // The display form is read again because collectdata may have switched the session
                // to another screen.
                displayForms nextDisp = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
                if (!disp.Equals(nextDisp))
                {
                    // When collectdata changed the display form, initialize() runs again for the
                    // new screen. That creates or reuses its controls and takes a new action. The
                    // return value of this inner call is not used.
                    initialize();
                }
                else
                {
                    // Same screen: the controls are refilled with the values collectdata loaded
                    // into the action's screenControl lists.
                    initializeForm(disp);
                }
                this.Update();
                this.Focus();
            }
            else
            {
                // The DE mode label, the status icon, the flag reset and the repaint below still
                // run after a failure.
                result = false;
            }

            // Both the DE label and the status icon come from action_.ComStack, so they reflect
            // the state after collectdata.
            setDEMode();
            setGrossStatus();

            // Input and focus handling are re-enabled only here, after every refresh step has
            // finished.
            InTransitionFlg_ = false;
            menuBase_.InTransitionFlg = false;
            // Repositions the window to the full screen again and invalidates the form, which
            // triggers Paint and redraws the separator line.
            OperateWindow.InitWindow2(0, 0, 240, 320);
            this.Invalidate();
            return result;
        }

        /// <summary>
        /// ステータスアイコンの表示
        /// </summary>
        private void setGrossStatus()
        {
            // imageList1 holds three images. getGrossStatus() therefore has to return 0, 1 or 2,
            // or the indexer throws.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut log = LogOut.GetInstance();
            // The same gross status is also handed to the log singleton as an int, so that later
            // log entries carry it.
            log.Status = (int)action_.ComStack.db.gs;
        }

        /// <summary>
        /// DEモードの表示
        /// </summary>
        private void setDEMode()
        {
            string mode = "";
            // The label reads "DE" only when ComStack.Mode equals 1. Every other mode value clears
            // the label.
            if (action_.ComStack.Mode == 1)
            {
                mode = "DE";
            }
            lblDE.Text = mode;
        }

        /// <summary>
        /// 表示するパネルの切替
        /// </summary>
        private void operatePanel(displayForms form)
        {
            // All six panels are hidden first, so at most one is visible after a switch from any
            // previous screen. Only the matching panel is then reshown.
            Panel panel = null;
            pnlExternalSwitch.Visible = false;
            pnlHardwareInformation.Visible = false;
            pnlRestoreDefaults.Visible = false;
            pnlSpecificGravity.Visible = false;
            pnlTQTempCoef.Visible = false;
            pnlFaiSafeDir.Visible = false;

            switch (form)
            {
                case displayForms.displaySpecificGravity:
                    panel = pnlSpecificGravity;
                    break;
                case displayForms.displayTQTemp:
                    panel = pnlTQTempCoef;
                    break;
                case displayForms.displayRestoreDefaults:
                    panel = pnlRestoreDefaults;
                    break;
                case displayForms.displayExternalSwitch:
                    panel = pnlExternalSwitch;
                    break;
                case displayForms.displayHardwareInformation:
                    panel = pnlHardwareInformation;
                    break;
                case displayForms.displayFailSafeDir:
                    panel = pnlFaiSafeDir;
                    break;
            }

            // The chosen panel always gets the same geometry, 240x196 at (0,68), whatever Location
            // the designer gave it. Its bottom edge ends at 68+196=264, just above the navigation
            // buttons at y=268. The command buttons inside it sit at y=172 and are 24 high, which
            // fills the panel down to 196.
            panel.Top = 68;
            panel.Left = 0;
            panel.Width = 240;
            panel.Height = 196;
            panel.Visible = true;
        }

        /// <summary>
        /// 表示するフォームのコントロール作成
        /// </summary>
        private void operateControl(displayForms form)
        {
            // Dispatches on the display form to the builder for that screen. Values that do not
            // match any case build nothing.
            switch (form)
            {
                case displayForms.displaySpecificGravity:
                    operateControlSpecificGravity();
                    return;
                case displayForms.displayTQTemp:
                    operateControlTQTemp();
                    return;
                case displayForms.displayRestoreDefaults:
                    operateControlRestoreDefaults();
                    return;
                case displayForms.displayExternalSwitch:
                    operateControlExternalSwitch();
                    return;
                case displayForms.displayHardwareInformation:
                    operateControlHardwareInformation();
                    return;
                case displayForms.displayFailSafeDir:
                    operateControlFailSafeDir();
                    return;
            }
        }

        /// <summary>
        /// 比重画面のコントロール作成
        /// </summary>
        private void operateControlSpecificGravity()
        {
            // Each builder runs its body once per form instance. The load flag stops later
            // initialize() calls from adding a second set of controls to the panel and from
            // subscribing the handlers twice.
            if (IsLoadFlg1_)
            {
                return;
            }

            lblSpecificGravity1 = new Label();
            lblSpecificGravity2 = new Label();
            lblSpecificGravity3 = new Label();
            lblSpecificGravity4 = new Label();
            lblSpecificGravity5 = new Label();
            txtSpecificGravity1 = new TextBox();
            btnReadSpecificGravity = new Button();
            btnBackSpecificGravity = new Button();
            btnSendSpecificGravity = new Button();

            // The placeholder texts such as "lblLine1" are shown only until setLabelControl copies
            // the action's values onto the labels.
            lblSpecificGravity1.Location = new Point(0, 8);
            lblSpecificGravity1.Size = new Size(240, 20);
            lblSpecificGravity1.Text = "lblLine1";
            lblSpecificGravity2.Location = new Point(0, 80);
            lblSpecificGravity2.Size = new Size(240, 20);
            lblSpecificGravity2.Text = "lblLine2";
            lblSpecificGravity3.Location = new Point(0, 104);
            lblSpecificGravity3.Size = new Size(240, 20);
            lblSpecificGravity3.Text = "lblLine3";
            lblSpecificGravity4.Location = new Point(0, 128);
            lblSpecificGravity4.Size = new Size(240, 20);
            lblSpecificGravity4.Text = "lblLine4";
            lblSpecificGravity5.Location = new Point(0, 152);
            lblSpecificGravity5.Size = new Size(240, 20);
            lblSpecificGravity5.Text = "lblLine5";

            // Entering this text box opens the numeric input pad through
            // txtSpecificGravity1_GotFocus. Leaving it hides the SIP.
            txtSpecificGravity1.Location = new Point(60, 32);
            txtSpecificGravity1.Size = new Size(100, 20);
            txtSpecificGravity1.GotFocus += new EventHandler(txtSpecificGravity1_GotFocus);
            txtSpecificGravity1.LostFocus += new EventHandler(txtSpecificGravity1_LostFocus);

            // The three command buttons sit side by side at x=0, 60 and 120, each 60 wide, along
            // the panel bottom: [戻る], [読込], [書込]. The TQTemp, hardware information, external
            // switch and fail-safe screens repeat this layout.
            btnSendSpecificGravity.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnSendSpecificGravity.Location = new Point(120, 172);
            btnSendSpecificGravity.Size = new Size(60, 24);
            btnSendSpecificGravity.Click += new EventHandler(btnSend_Click);
            btnReadSpecificGravity.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnReadSpecificGravity.Location = new Point(60, 172);
            btnReadSpecificGravity.Size = new Size(60, 24);
            btnReadSpecificGravity.Click += new EventHandler(btnRead_Click);
            btnBackSpecificGravity.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnBackSpecificGravity.Location = new Point(0, 172);
            btnBackSpecificGravity.Size = new Size(60, 24);
            btnBackSpecificGravity.Click += new EventHandler(btnBack_Click);

            pnlSpecificGravity.Controls.Add(lblSpecificGravity1);
            pnlSpecificGravity.Controls.Add(lblSpecificGravity2);
            pnlSpecificGravity.Controls.Add(lblSpecificGravity3);
            pnlSpecificGravity.Controls.Add(lblSpecificGravity4);
            pnlSpecificGravity.Controls.Add(lblSpecificGravity5);
            pnlSpecificGravity.Controls.Add(txtSpecificGravity1);
            pnlSpecificGravity.Controls.Add(btnSendSpecificGravity);
            pnlSpecificGravity.Controls.Add(btnReadSpecificGravity);
            pnlSpecificGravity.Controls.Add(btnBackSpecificGravity);

            // The order of these arrays matters. setLabelControl and setTextBoxControl pair
            // element i with LabelList[i] and TextBoxList[i] of the action, so the first label
            // takes the action's first label entry.
            lblSpecificGravity_ = new Label[] { lblSpecificGravity1, lblSpecificGravity2, lblSpecificGravity3, lblSpecificGravity4, lblSpecificGravity5 };
            txtSpecificGravity_ = new TextBox[] { txtSpecificGravity1 };
            // The array order is back, read, send, which pairs with CmdButtonList[0], [1] and [2].
            // The same indexes 0, 1 and 2 are what btnBack_Click, btnRead_Click and btnSend_Click
            // pass to btnCommand_Click.
            btnComSpecificGravity_ = new Button[] { btnBackSpecificGravity, btnReadSpecificGravity, btnSendSpecificGravity };

            // The flag is set only after all controls are added and the arrays are built.
            IsLoadFlg1_ = true;
        }

        /// <summary>
        /// 温度係数画面のコントロール作成
        /// </summary>
        private void operateControlTQTemp()
        {
            // Builds the TQTemp screen once. On later calls the early return keeps the existing
            // controls and their handlers.
            if (IsLoadFlg2_)
            {
                return;
            }

            lblTQTempCoef1 = new Label();
            lblTQTempCoef2 = new Label();
            lblTQTempCoef3 = new Label();
            lblTQTempCoef4 = new Label();
            txtTQTempCoef1 = new TextBox();
            btnReadTQTempCoef = new Button();
            btnBackTQTempCoef = new Button();
            btnSendTQTempCoef = new Button();

            // No placeholder text is set on these labels, so they stay empty until the first
            // setLabelControl refresh.
            lblTQTempCoef1.Location = new Point(0, 8);
            lblTQTempCoef1.Size = new Size(112, 16);
            lblTQTempCoef2.Location = new Point(0, 56);
            lblTQTempCoef2.Size = new Size(240, 16);
            lblTQTempCoef3.Location = new Point(0, 80);
            lblTQTempCoef3.Size = new Size(240, 16);
            lblTQTempCoef4.Location = new Point(0, 104);
            lblTQTempCoef4.Size = new Size(240, 16);

            // The single text box sits beside the first label, starting at x=120 on the same row.
            // Its GotFocus opens the input pad for TextBoxList[0].
            txtTQTempCoef1.Location = new Point(120, 4);
            txtTQTempCoef1.Size = new Size(105, 20);
            txtTQTempCoef1.GotFocus += new EventHandler(txtTQTempCoef1_GotFocus);
            txtTQTempCoef1.LostFocus += new EventHandler(txtTQTempCoef1_LostFocus);

            btnSendTQTempCoef.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnSendTQTempCoef.Location = new Point(120, 172);
            btnSendTQTempCoef.Size = new Size(60, 24);
            btnSendTQTempCoef.Click += new EventHandler(btnSend_Click);
            btnReadTQTempCoef.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnReadTQTempCoef.Location = new Point(60, 172);
            btnReadTQTempCoef.Size = new Size(60, 24);
            btnReadTQTempCoef.Click += new EventHandler(btnRead_Click);
            btnBackTQTempCoef.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnBackTQTempCoef.Location = new Point(0, 172);
            btnBackTQTempCoef.Size = new Size(60, 24);
            btnBackTQTempCoef.Click += new EventHandler(btnBack_Click);

            pnlTQTempCoef.Controls.Add(lblTQTempCoef1);
            pnlTQTempCoef.Controls.Add(lblTQTempCoef2);
            pnlTQTempCoef.Controls.Add(lblTQTempCoef3);
            pnlTQTempCoef.Controls.Add(lblTQTempCoef4);
            pnlTQTempCoef.Controls.Add(txtTQTempCoef1);
            pnlTQTempCoef.Controls.Add(btnSendTQTempCoef);
            pnlTQTempCoef.Controls.Add(btnReadTQTempCoef);
            pnlTQTempCoef.Controls.Add(btnBackTQTempCoef);

            // Four labels map to LabelList[0] through [3], and the single text box maps to
            // TextBoxList[0], for every refresh of this screen.
            lblTQTempCoef_ = new Label[] { lblTQTempCoef1, lblTQTempCoef2, lblTQTempCoef3, lblTQTempCoef4 };
            txtTQTempCoef_ = new TextBox[] { txtTQTempCoef1 };
            btnComTQTempCoef_ = new Button[] { btnBackTQTempCoef, btnReadTQTempCoef, btnSendTQTempCoef };

            IsLoadFlg2_ = true;
        }

        /// <summary>
        /// ハードウェア情報画面のコントロール作成
        /// </summary>
        private void operateControlHardwareInformation()
        {
            // The hardware information controls, once built, are also refreshed from GotFocus when
            // the action's ChgUnitFlg is set.
            if (IsLoadFlg3_)
            {
                return;
            }

            lblHardwareInformation1 = new Label();
            lblHardwareInformation2 = new Label();
            lblHardwareInformation3 = new Label();
            lblHardwareInformation4 = new Label();
            lblHardwareInformation5 = new Label();
            lblHardwareInformation6 = new Label();
            lblHardwareInformation7 = new Label();
            txtHardwareInformation1 = new TextBox();
            txtHardwareInformation2 = new TextBox();
            txtHardwareInformation3 = new TextBox();
            cmbHardwareInformation1 = new ComboBox();
            btnReadHardwareInformation = new Button();
            btnBackHardwareInformation = new Button();
            btnSendHardwareInformation = new Button();

            lblHardwareInformation1.Location = new Point(0, 8);
            lblHardwareInformation1.Size = new Size(112, 20);
            lblHardwareInformation1.Text = "lblLine1";
            lblHardwareInformation2.Location = new Point(0, 32);
            lblHardwareInformation2.Size = new Size(112, 20);
            lblHardwareInformation2.Text = "lblLine2";
            lblHardwareInformation3.Location = new Point(0, 56);
            lblHardwareInformation3.Size = new Size(112, 20);
            lblHardwareInformation3.Text = "lblLine3";
            lblHardwareInformation4.Location = new Point(0, 104);
            lblHardwareInformation4.Size = new Size(240, 20);
            lblHardwareInformation4.Text = "lblLine4";
            lblHardwareInformation5.Location = new Point(0, 128);
            lblHardwareInformation5.Size = new Size(240, 20);
            lblHardwareInformation5.Text = "lblLine5";
            lblHardwareInformation6.Location = new Point(0, 152);
            lblHardwareInformation6.Size = new Size(240, 20);
            lblHardwareInformation6.Text = "lblLine6";
            // lblHardwareInformation7 and cmbHardwareInformation1 both start at (196,8). Which one
            // is seen depends on the Visible values the action supplies for LabelList[6] and
            // PullDownList[0].
            lblHardwareInformation7.Location = new Point(196, 8);
            lblHardwareInformation7.Size = new Size(32, 20);
            lblHardwareInformation7.Text = "lblLine7";

            txtHardwareInformation1.Location = new Point(120, 8);
            txtHardwareInformation1.Size = new Size(60, 20);
            txtHardwareInformation1.GotFocus += new EventHandler(txtHardwareInformation1_GotFocus);
            txtHardwareInformation1.LostFocus += new EventHandler(txtHardwareInformation1_LostFocus);
            txtHardwareInformation2.Location = new Point(120, 32);
            txtHardwareInformation2.Size = new Size(60, 20);
            txtHardwareInformation2.GotFocus += new EventHandler(txtHardwareInformation2_GotFocus);
            txtHardwareInformation2.LostFocus += new EventHandler(txtHardwareInformation2_LostFocus);
            txtHardwareInformation3.Location = new Point(120, 56);
            txtHardwareInformation3.Size = new Size(60, 20);
            txtHardwareInformation3.GotFocus += new EventHandler(txtHardwareInformation3_GotFocus);
            txtHardwareInformation3.LostFocus += new EventHandler(txtHardwareInformation3_LostFocus);

            // Changing the selection in this combo writes the index back to the action and
            // recalculates the text boxes. During initialize() this is suppressed by the
            // InTransitionFlg_ check in the handler.
            cmbHardwareInformation1.Location = new Point(196, 8);
            cmbHardwareInformation1.Size = new Size(40, 20);
            cmbHardwareInformation1.SelectedIndexChanged += new EventHandler(cmbHardwareInformation1_SelectedIndexChanged);

            btnSendHardwareInformation.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnSendHardwareInformation.Location = new Point(120, 172);
            btnSendHardwareInformation.Size = new Size(60, 24);
            btnSendHardwareInformation.Click += new EventHandler(btnSend_Click);
            btnReadHardwareInformation.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnReadHardwareInformation.Location = new Point(60, 172);
            btnReadHardwareInformation.Size = new Size(60, 24);
            btnReadHardwareInformation.Click += new EventHandler(btnRead_Click);
            btnBackHardwareInformation.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnBackHardwareInformation.Location = new Point(0, 172);
            btnBackHardwareInformation.Size = new Size(60, 24);
            btnBackHardwareInformation.Click += new EventHandler(btnBack_Click);

            pnlHardwareInformation.Controls.Add(lblHardwareInformation1);
            pnlHardwareInformation.Controls.Add(lblHardwareInformation2);
            pnlHardwareInformation.Controls.Add(lblHardwareInformation3);
            pnlHardwareInformation.Controls.Add(lblHardwareInformation4);
            pnlHardwareInformation.Controls.Add(lblHardwareInformation5);
            pnlHardwareInformation.Controls.Add(lblHardwareInformation6);
            pnlHardwareInformation.Controls.Add(lblHardwareInformation7);
            pnlHardwareInformation.Controls.Add(txtHardwareInformation1);
            pnlHardwareInformation.Controls.Add(txtHardwareInformation2);
            pnlHardwareInformation.Controls.Add(txtHardwareInformation3);
            pnlHardwareInformation.Controls.Add(cmbHardwareInformation1);
            pnlHardwareInformation.Controls.Add(btnSendHardwareInformation);
            pnlHardwareInformation.Controls.Add(btnReadHardwareInformation);
            pnlHardwareInformation.Controls.Add(btnBackHardwareInformation);

            // Three text boxes pair with TextBoxList[0] to [2], seven labels with LabelList[0] to
            // [6], and one combo with PullDownList[0]. The focus handlers and showInputPad rely on
            // these same indexes.
            cmbHardwareInformation_ = new ComboBox[] { cmbHardwareInformation1 };
            lblHardwareInformation_ = new Label[] { lblHardwareInformation1, lblHardwareInformation2, lblHardwareInformation3, lblHardwareInformation4, lblHardwareInformation5, lblHardwareInformation6, lblHardwareInformation7 };
            txtHardwareInformation_ = new TextBox[] { txtHardwareInformation1, txtHardwareInformation2, txtHardwareInformation3 };
            btnComHardwareInformation_ = new Button[] { btnBackHardwareInformation, btnReadHardwareInformation, btnSendHardwareInformation };

            IsLoadFlg3_ = true;
        }

        /// <summary>
        /// 初期値に戻す画面のコントロール作成
        /// </summary>
        private void operateControlRestoreDefaults()
        {
            // This screen has no read or send buttons. Its only command button is [戻る], and the
            // wide button at the top triggers the action's menu handling.
            if (IsLoadFlg4_)
            {
                return;
            }

            lblRestoreDefaults1 = new Label();
            lblRestoreDefaults2 = new Label();
            btnRestoreDefaults1 = new Button();
            btnBackRestoreDefaults = new Button();

            lblRestoreDefaults1.Location = new Point(8, 56);
            lblRestoreDefaults1.Size = new Size(224, 16);
            lblRestoreDefaults1.Text = "lblLine1";
            lblRestoreDefaults2.Location = new Point(8, 80);
            lblRestoreDefaults2.Size = new Size(224, 16);
            lblRestoreDefaults2.Text = "lblLine2";

            btnRestoreDefaults1.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            // The main button, 168 wide at x=40, is the one entry of btnRestoreDefaults_. It is
            // refreshed from the action's ButtonList instead of CmdButtonList.
            btnRestoreDefaults1.Location = new Point(40, 5);
            btnRestoreDefaults1.Size = new Size(168, 20);
            btnRestoreDefaults1.Click += new EventHandler(btnRestoreDefaults1_Click);
            btnBackRestoreDefaults.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnBackRestoreDefaults.Location = new Point(0, 172);
            btnBackRestoreDefaults.Size = new Size(60, 24);
            btnBackRestoreDefaults.Click += new EventHandler(btnBack_Click);

            pnlRestoreDefaults.Controls.Add(lblRestoreDefaults1);
            pnlRestoreDefaults.Controls.Add(lblRestoreDefaults2);
            pnlRestoreDefaults.Controls.Add(btnRestoreDefaults1);
            pnlRestoreDefaults.Controls.Add(btnBackRestoreDefaults);

            // Two separate button arrays are kept because they map to two different action lists:
            // ButtonList for the screen button and CmdButtonList for the command row.
            btnRestoreDefaults_ = new Button[] { btnRestoreDefaults1 };
            lblRestoreDefaults_ = new Label[] { lblRestoreDefaults1, lblRestoreDefaults2 };
            // With a single element, only CmdButtonList[0] is applied to this screen's command
            // row.
            btnComRestoreDefaults_ = new Button[] { btnBackRestoreDefaults };

            IsLoadFlg4_ = true;
        }

        /// <summary>
        /// 外部スイッチ画面のコントロール作成
        /// </summary>
        private void operateControlExternalSwitch()
        {
            // Builds the external switch screen once. It has one combo box and five labels, and no
            // text box.
            if (IsLoadFlg5_)
            {
                return;
            }

            lblExternalSwitch1 = new Label();
            lblExternalSwitch2 = new Label();
            lblExternalSwitch3 = new Label();
            lblExternalSwitch4 = new Label();
            lblExternalSwitch5 = new Label();
            cmbExternalSwitch1 = new ComboBox();
            btnReadExternalSwitch = new Button();
            btnBackExternalSwitch = new Button();
            btnSendExternalSwitch = new Button();

            lblExternalSwitch1.Location = new Point(0, 8);
            lblExternalSwitch1.Size = new Size(120, 20);
            lblExternalSwitch1.Text = "lblLine1";
            lblExternalSwitch2.Location = new Point(0, 80);
            lblExternalSwitch2.Size = new Size(240, 20);
            lblExternalSwitch2.Text = "lblLine2";
            lblExternalSwitch3.Location = new Point(0, 104);
            lblExternalSwitch3.Size = new Size(240, 20);
            lblExternalSwitch3.Text = "lblLine3";
            lblExternalSwitch4.Location = new Point(0, 128);
            lblExternalSwitch4.Size = new Size(240, 20);
            lblExternalSwitch4.Text = "lblLine4";
            lblExternalSwitch5.Location = new Point(0, 152);
            lblExternalSwitch5.Size = new Size(240, 20);
            lblExternalSwitch5.Text = "lblLine5";

            // Changing this combo's selection updates PullDownList[0] and then refreshes the
            // labels. Its handler has no InTransitionFlg_ check, so it also reacts to changes made
            // during initialize().
            cmbExternalSwitch1.Location = new Point(16, 30);
            cmbExternalSwitch1.Size = new Size(192, 20);
            cmbExternalSwitch1.SelectedIndexChanged += new EventHandler(cmbExternalSwitch1_SelectedIndexChanged);

            btnSendExternalSwitch.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnSendExternalSwitch.Location = new Point(120, 172);
            btnSendExternalSwitch.Size = new Size(60, 24);
            btnSendExternalSwitch.Click += new EventHandler(btnSend_Click);
            btnReadExternalSwitch.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnReadExternalSwitch.Location = new Point(60, 172);
            btnReadExternalSwitch.Size = new Size(60, 24);
            btnReadExternalSwitch.Click += new EventHandler(btnRead_Click);
            btnBackExternalSwitch.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnBackExternalSwitch.Location = new Point(0, 172);
            btnBackExternalSwitch.Size = new Size(60, 24);
            btnBackExternalSwitch.Click += new EventHandler(btnBack_Click);

            pnlExternalSwitch.Controls.Add(lblExternalSwitch1);
            pnlExternalSwitch.Controls.Add(lblExternalSwitch2);
            pnlExternalSwitch.Controls.Add(lblExternalSwitch3);
            pnlExternalSwitch.Controls.Add(lblExternalSwitch4);
            pnlExternalSwitch.Controls.Add(lblExternalSwitch5);
            pnlExternalSwitch.Controls.Add(cmbExternalSwitch1);
            pnlExternalSwitch.Controls.Add(btnSendExternalSwitch);
            pnlExternalSwitch.Controls.Add(btnReadExternalSwitch);
            pnlExternalSwitch.Controls.Add(btnBackExternalSwitch);

            // LabelList[0] to [4] map to the five labels, and PullDownList[0] maps to the combo.
            // cmbExternalSwitch2 is not created here, so it stays null.
            lblExternalSwitch_ = new Label[] { lblExternalSwitch1, lblExternalSwitch2, lblExternalSwitch3, lblExternalSwitch4, lblExternalSwitch5 };
            cmbExternalSwitch_ = new ComboBox[] { cmbExternalSwitch1 };
            btnComExternalSwitch_ = new Button[] { btnBackExternalSwitch, btnReadExternalSwitch, btnSendExternalSwitch };

            IsLoadFlg5_ = true;
        }

        /// <summary>
        /// フェイルセーフ方向画面のコントロール作成
        /// </summary>
        private void operateControlFailSafeDir()
        {
            // Builds the fail-safe direction screen once, on the panel named pnlFaiSafeDir.
            if (IsLoadFlg6_)
            {
                return;
            }

            lblFailSafeDir1 = new Label();
            cmbFailSafeDir1 = new ComboBox();
            btnReadFailSafeDir = new Button();
            btnBackFailSafeDir = new Button();
            btnSendFailSafeDir = new Button();

            // A single label and a single combo form the whole screen above the command row.
            lblFailSafeDir1.Location = new Point(0, 10);
            lblFailSafeDir1.Size = new Size(100, 20);
            lblFailSafeDir1.Text = "lblLine1";

            cmbFailSafeDir1.Location = new Point(120, 8);
            cmbFailSafeDir1.Size = new Size(105, 20);
            cmbFailSafeDir1.SelectedIndexChanged += new EventHandler(cmbFailSafeDir1_SelectedIndexChanged);

            btnSendFailSafeDir.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnSendFailSafeDir.Location = new Point(120, 172);
            btnSendFailSafeDir.Size = new Size(60, 24);
            btnSendFailSafeDir.Click += new EventHandler(btnSend_Click);
            btnReadFailSafeDir.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnReadFailSafeDir.Location = new Point(60, 172);
            btnReadFailSafeDir.Size = new Size(60, 24);
            btnReadFailSafeDir.Click += new EventHandler(btnRead_Click);
            btnBackFailSafeDir.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular);
            btnBackFailSafeDir.Location = new Point(0, 172);
            btnBackFailSafeDir.Size = new Size(60, 24);
            btnBackFailSafeDir.Click += new EventHandler(btnBack_Click);

            pnlFaiSafeDir.Controls.Add(lblFailSafeDir1);
            pnlFaiSafeDir.Controls.Add(cmbFailSafeDir1);
            pnlFaiSafeDir.Controls.Add(btnSendFailSafeDir);
            pnlFaiSafeDir.Controls.Add(btnReadFailSafeDir);
            pnlFaiSafeDir.Controls.Add(btnBackFailSafeDir);

            // One label, one combo and the three command buttons are the pairs
            // initializeFailSafeFir refreshes from the action's lists.
            lblFailSafeDir_ = new Label[] { lblFailSafeDir1 };
            cmbFailSafeDir_ = new ComboBox[] { cmbFailSafeDir1 };
            btnComFailSafeDir_ = new Button[] { btnBackFailSafeDir, btnReadFailSafeDir, btnSendFailSafeDir };

            IsLoadFlg6_ = true;
        }

        /// <summary>
        /// 表示するフォームの処理クラス取得
        /// </summary>
        private FormBase getAction(displayForms nextDisplay)
        {
            FormBase action = null;
            // The factory is taken from the session on each call, so every initialize() obtains
            // the action object from the factory currently stored there.
            SLXFactory factory = (SLXFactory)session_.getAttribute(Constant.SESSION_FACTORY);

            switch (nextDisplay)
            {
                case displayForms.displaySpecificGravity:
                    action = factory.getSpecificGravity();
                    break;
                case displayForms.displayTQTemp:
                    action = factory.getTQTemp();
                    break;
                case displayForms.displayRestoreDefaults:
                    action = factory.getRestoreDefaults();
                    break;
                case displayForms.displayExternalSwitch:
                    action = factory.getExternalSwitch();
                    break;
                case displayForms.displayHardwareInformation:
                    action = factory.getHardwareInformation();
                    break;
                case displayForms.displayFailSafeDir:
                    action = factory.getFailSafeDir();
                    break;
            }
            // Returns null when nextDisplay matches none of the six screens.
            return action;
        }

        /// <summary>
        /// SIPの表示切替
        /// </summary>
        private void sipOn(int flg)
        {
            // Passes the flag straight on to SIPControl.visible. This class uses 0 to hide the
            // input panel and 1 to show it.
            SIPControl.visible(flg);
        }

        /// <summary>
        /// ボタンのキャプション設定
        /// </summary>
        private void setCaption()
        {
            // The six navigation and header buttons take their captions from the common resource
            // manager. No device-specific strings are used for them.
            btnSindan.Text = rm_.GetString("00132");
            btnHelp.Text = rm_.GetString("00115");
            btnHome.Text = rm_.GetString("00079");
            btnSummary.Text = rm_.GetString("00071");
            btnSetting.Text = rm_.GetString("00076");
            btnView.Text = rm_.GetString("00077");
        }

        /// <summary>
        /// [?]ボタン押下
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Every header and navigation handler starts with the same two guards. It ignores
            // clicks during a rebuild and while another button handler is still running, which
            // prevents re-entry through nested message loops such as dialogs.
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            // The operation flag is held for the whole handler and cleared at its end.
            InOperationFlg_ = true;

            // The manual is shown by the current action, so the help that appears follows the
            // screen that is displayed.
            SLXForm slxForm = (SLXForm)action_;
            slxForm.dispManual();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [ホーム]ボタン押下
        /// </summary>
        private void btnHome_Click(object sender, EventArgs e)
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

            SLXForm slxForm = (SLXForm)action_;
            // The action first decides whether leaving is allowed. Only a return value of 0 leads
            // on to the confirmation question.
            int rtn = slxForm.btnHome_Click(0);
            if (rtn == 0)
            {
                LogOut log = LogOut.GetInstance();
                string operation = rm_.GetString("00057") + " " + rm_.GetString("00129");
                // The question defaults to the second button, and only Yes counts as confirmation.
                // The text is resource 00057 and resource 00129 on two lines, while the logged
                // operation string joins them with a space.
                if (CommonCommand.QuestionMessage(rm_.GetString("00057") + "\n" + rm_.GetString("00129"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The answer is logged against the current title, with resource 00002 appended
                    // for Yes and 00003 for No.
                    log.write_log(action_.Title, operation + ", " + rm_.GetString("00002"));
                    // Code 2 tells the owner of the form that the home button closed it.
                    clickBtnCode_ = 2;
                    this.Close();
                }
                else
                {
                    log.write_log(action_.Title, operation + ", " + rm_.GetString("00003"));
                }
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [サマリー]ボタン押下
        /// </summary>
        private void btnSummary_Click(object sender, EventArgs e)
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

            SLXForm slxForm = (SLXForm)action_;
            // Leaves without a confirmation question when the action returns 0.
            int rtn = slxForm.btnSummary_Click(0);
            if (rtn == 0)
            {
                // Both summary first-display flags are raised in the session before closing, so
                // the summary screens can tell that they are being entered fresh.
                session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY1, true);
                session_.setAttribute(Constant.SESSION_FIRST_DISP_SUMMARY2, true);
                // Code 3 marks a close through [サマリー].
                clickBtnCode_ = 3;
                this.Close();
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [設定]ボタン押下
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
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

            SLXForm slxForm = (SLXForm)action_;
            // No confirmation is asked here. A return value of 0 from the action closes the form
            // directly with code 4.
            int rtn = slxForm.btnSetting_Click(0);
            if (rtn == 0)
            {
                // Code 4 marks a close through [設定].
                clickBtnCode_ = 4;
                this.Close();
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [表示]ボタン押下
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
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

            SLXForm slxForm = (SLXForm)action_;
            // Same pattern as [ホーム]: the action's approval is followed by a Yes/No question. This
            // question is the single resource string 00080.
            int rtn = slxForm.btnView_Click(0);
            if (rtn == 0)
            {
                LogOut log = LogOut.GetInstance();
                // The default button is No, so an accidental confirm does not leave the screen.
                if (CommonCommand.QuestionMessage(rm_.GetString("00080"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(action_.Title, rm_.GetString("00080") + ", " + rm_.GetString("00002"));
                    // Code 5 marks a close through [表示].
                    clickBtnCode_ = 5;
                    this.Close();
                }
                else
                {
                    log.write_log(action_.Title, rm_.GetString("00080") + ", " + rm_.GetString("00003"));
                }
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [診断]ボタン押下
        /// </summary>
        private void btnSindan_Click(object sender, EventArgs e)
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

            // The status dialog is built from the session factory, independently of action_. It
            // runs modally and is disposed as soon as it closes.
            SLXFactory factory = (SLXFactory)session_.getAttribute(Constant.SESSION_FACTORY);
            StatusForm statusForm = factory.getStatusForm();
            frmStatus status = new frmStatus(statusForm);
            // ShowDialog blocks here, and InOperationFlg_ stays set the whole time, so the other
            // buttons on this form ignore clicks until the dialog returns.
            status.ShowDialog();
            status.Dispose();

            // The status icon and the log status are refreshed after the dialog, because the
            // diagnosis may have changed the gross status in the shared database.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut log = LogOut.GetInstance();
            log.Status = (int)action_.ComStack.db.gs;

            InOperationFlg_ = false;
        }

        /// <summary>
        /// タイトルの設定
        /// </summary>
        private void setTitle()
        {
            // The title label is written only when the text differs, which avoids a needless
            // relayout on each refresh.
            string title = action_.Title;
            if (!title.Equals(lblText.Text))
            {
                lblText.Text = action_.Title;
            }
        }

        /// <summary>
        /// ラベルの設定
        /// </summary>
        private void setLabelControl(Label[] labelList, SLXForm.ColControl[] actLabelList)
        {
            // fontName and fontSize are declared outside the loop. Once a label supplies its own
            // name or a positive size, later labels with an empty name or a size of 0 keep that
            // value instead of returning to the 9.75pt default.
            string value = "";
            bool visible = false;
            bool enabled = false;
            int align = 0;
            ContentAlignment alignment = ContentAlignment.TopLeft;
            Font font = null;
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75f;
            bool bold = false;

            // The loop runs over the control array, so the action's list must hold at least as
            // many entries as there are labels. Extra entries in the action's list are ignored.
            for (int i = 0; i < labelList.Length; i++)
            {
                value = actLabelList[i].Value;
                // A null Value leaves the label's current text untouched. Text, Visible and
                // Enabled are each written only when they change.
                if (value != null && !value.Equals(labelList[i].Text))
                {
                    labelList[i].Text = value;
                }

                visible = actLabelList[i].Visible;
                if (visible != labelList[i].Visible)
                {
                    labelList[i].Visible = visible;
                }

                enabled = actLabelList[i].Enabled;
                if (enabled != labelList[i].Enabled)
                {
                    labelList[i].Enabled = enabled;
                }

                // longMidLabel narrows the label to 100 pixels. Nothing here widens it again, so
                // the width stays at 100 for later refreshes.
                if (actLabelList[i].Type == SLXForm.ColControl.DataType.longMidLabel)
                {
                    labelList[i].Width = 100;
                }

                // Align 2 means right, 1 means centre, and every other value, including 0 and
                // negatives, means left.
                align = actLabelList[i].Align;
                if (align == 2)
                {
                    alignment = ContentAlignment.TopRight;
                }
                else if (align == 1)
                {
                    alignment = ContentAlignment.TopCenter;
                }
                else
                {
                    alignment = ContentAlignment.TopLeft;
                }
                if (alignment != labelList[i].TextAlign)
                {
                    labelList[i].TextAlign = alignment;
                }

                // An empty FontName keeps the current name, which is the default typeface or the
                // one carried over from an earlier label. FontName must not be null here, because
                // Equals is called on it.
                if (!actLabelList[i].FontName.Equals(""))
                {
                    fontName = actLabelList[i].FontName;
                }
                if (actLabelList[i].FontSize > 0f)
                {
                    fontSize = actLabelList[i].FontSize;
                }

                // A new Font is built on every pass, but it is assigned only when the name, size
                // or style differs from the label's current font.
                bold = actLabelList[i].Bold;
                if (bold)
                {
                    font = new Font(fontName, fontSize, FontStyle.Bold);
                }
                else
                {
                    font = new Font(fontName, fontSize, FontStyle.Regular);
                }

                // Compares name, size and style separately. For example, a label already at 9.75pt
                // Regular in the default typeface keeps its font when the action asks for the same
                // values.
                if ((font.Name != null && !font.Name.Equals(labelList[i].Font.Name))
                    || font.Size != labelList[i].Font.Size
                    || font.Style != labelList[i].Font.Style)
                {
                    labelList[i].Font = font;
                }
            }
        }

        /// <summary>
        /// テキストボックスの設定
        /// </summary>
        private void setTextBoxControl(TextBox[] textBoxList, SLXForm.ColControl[] actTextBoxList)
        {
            // The text box refresh applies only Value, Visible and Enabled from the action's list.
            // Fonts and positions are left unchanged.
            string value = "";
            bool visible = false;
            bool enabled = false;

            for (int i = 0; i < textBoxList.Length; i++)
            {
                value = actTextBoxList[i].Value;
                // A null Value keeps whatever the user or the input pad last put in the box.
                if (value != null && !value.Equals(textBoxList[i].Text))
                {
                    textBoxList[i].Text = value;
                }

                visible = actTextBoxList[i].Visible;
                if (visible != textBoxList[i].Visible)
                {
                    textBoxList[i].Visible = visible;
                }

                enabled = actTextBoxList[i].Enabled;
                if (enabled != textBoxList[i].Enabled)
                {
                    textBoxList[i].Enabled = enabled;
                }

                // Multiline is reset on every refresh, so the centred single-row look applies only
                // while the current state calls for it.
                textBoxList[i].Multiline = false;
                // Disabled boxes are shown centred, with Multiline turned on and TextAlign set to
                // Center.
                if (!enabled)
                {
                    textBoxList[i].Multiline = true;
                    textBoxList[i].TextAlign = HorizontalAlignment.Center;
                }
                else if ("-".Equals(textBoxList[i].Text))
                {
                    // An enabled box that holds exactly "-" is also centred, the same way as a
                    // disabled one.
                    textBoxList[i].Multiline = true;
                    textBoxList[i].TextAlign = HorizontalAlignment.Center;
                }
            }
        }

        /// <summary>
        /// プルダウンの設定
        /// </summary>
        private void setComboBoxControl(ComboBox[] comboBoxList, SLXForm.ColControl[] actComboBoxList)
        {
            // Here only fontSize can carry over between combos. The typeface is always the default
            // one, and the style is always Regular.
            string value = "";
            bool visible = false;
            bool enabled = false;
            Font font = null;
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75f;

            // The selected indexes are copied before any Items.Clear or SelectedIndex change. The
            // SelectedIndexChanged handlers write the combo's index back into
            // PullDownList[0].Listindex, so the value restored later comes from the model as it
            // stood on entry.
            int[] listIndex = new int[comboBoxList.Length];
            for (int i = 0; i < comboBoxList.Length; i++)
            {
                listIndex[i] = actComboBoxList[i].Listindex;
            }

            // The loop runs over the combo array, so the action's PullDownList needs at least as
            // many entries as there are combos.
            for (int i = 0; i < comboBoxList.Length; i++)
            {
                // The items are always rebuilt from scratch. A combo that is invisible, or that is
                // filtered out below, ends up empty.
                if (comboBoxList[i].Items.Count > 0)
                {
                    comboBoxList[i].Items.Clear();
                }

                visible = actComboBoxList[i].Visible;
                if (visible != comboBoxList[i].Visible)
                {
                    comboBoxList[i].Visible = visible;
                }

                // longPullDown moves the combo to x=30 with a width of 210, ending at 240.
                // longMidPullDown uses x=60 and a width of 120. rightFixedPullDown changes only
                // the width. Other types keep the position and width they were built with.
                if (actComboBoxList[i].Type == SLXForm.ColControl.DataType.longPullDown)
                {
                    comboBoxList[i].Left = 30;
                    comboBoxList[i].Width = 210;
                }
                else if (actComboBoxList[i].Type == SLXForm.ColControl.DataType.longMidPullDown)
                {
                    comboBoxList[i].Left = 60;
                    comboBoxList[i].Width = 120;
                }
                else if (actComboBoxList[i].Type == SLXForm.ColControl.DataType.rightFixedPullDown)
                {
                    comboBoxList[i].Width = 120;
                }

                // Text, Enabled and items are applied only to visible combos. An invisible combo
                // keeps its old Enabled state and has no items.
                if (visible)
                {
                    value = actComboBoxList[i].Value;
                    if (value != null && !value.Equals(comboBoxList[i].Text))
                    {
                        comboBoxList[i].Text = value;
                    }

                    enabled = actComboBoxList[i].Enabled;
                    if (enabled != comboBoxList[i].Enabled)
                    {
                        comboBoxList[i].Enabled = enabled;
                    }

                    if (enabled)
                    {
                        // Enabled combos get the action's ListItem entries in order. ListItem must
                        // not be null when the combo is visible and enabled.
                        for (int j = 0; j < actComboBoxList[i].ListItem.Length; j++)
                        {
                            comboBoxList[i].Items.Add(actComboBoxList[i].ListItem[j]);
                        }
                        // The saved index is applied only when it is below the item count. For
                        // example, with 3 items an index of 3 is skipped, while -1 passes the test
                        // and clears the selection.
                        if (comboBoxList[i].Items.Count > listIndex[i])
                        {
                            comboBoxList[i].SelectedIndex = listIndex[i];
                        }
                    }
                    else
                    {
                        // A disabled but visible combo gets one fixed entry, device resource key
                        // 10212, which is selected. The action's own list items are not shown.
                        System.Resources.ResourceManager rmDevice = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                        comboBoxList[i].Items.Add(rmDevice.GetString("10212"));
                        comboBoxList[i].SelectedIndex = 0;
                    }
                }

                // A positive FontSize replaces the size for this combo and for the ones after it.
                // Zero or a negative value keeps the size already in effect.
                if (actComboBoxList[i].FontSize > 0f)
                {
                    fontSize = actComboBoxList[i].FontSize;
                }
                font = new Font(fontName, fontSize, FontStyle.Regular);
                if ((font.Name != null && !font.Name.Equals(comboBoxList[i].Font.Name))
                    || font.Size != comboBoxList[i].Font.Size
                    || font.Style != comboBoxList[i].Font.Style)
                {
                    comboBoxList[i].Font = font;
                }
            }
        }

        /// <summary>
        /// ボタンの設定
        /// </summary>
        private void setButtonControl(Button[] buttonList, SLXForm.ColControl[] actButtonList)
        {
            // Buttons always use the default typeface at 9.75pt. Only the bold flag from the
            // action changes the font.
            string value = "";
            bool visible = false;
            bool enabled = false;
            Font font = null;
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75f;
            bool bold = false;

            for (int i = 0; i < buttonList.Length; i++)
            {
                value = actButtonList[i].Value;
                if (value != null && !value.Equals(buttonList[i].Text))
                {
                    buttonList[i].Text = value;
                }

                visible = actButtonList[i].Visible;
                if (visible != buttonList[i].Visible)
                {
                    buttonList[i].Visible = visible;
                }

                enabled = actButtonList[i].Enabled;
                if (enabled != buttonList[i].Enabled)
                {
                    buttonList[i].Enabled = enabled;
                }

                // Bold in the action selects FontStyle.Bold. Otherwise the button uses Regular.
                bold = actButtonList[i].Bold;
                if (bold)
                {
                    font = new Font(fontName, fontSize, FontStyle.Bold);
                }
                else
                {
                    font = new Font(fontName, fontSize, FontStyle.Regular);
                }
                // Only the style is compared, because the name and size here never differ from the
                // defaults this method builds.
                if (font.Style != buttonList[i].Font.Style)
                {
                    buttonList[i].Font = font;
                }

                // longButton stretches the button from x=128 to the right edge at 240 (128+112).
                // Other button types keep their built position and width.
                if (actButtonList[i].Type == SLXForm.ColControl.DataType.longButton)
                {
                    buttonList[i].Left = 128;
                    buttonList[i].Width = 112;
                }
            }
        }

        /// <summary>
        /// 表示するフォームの初期化
        /// </summary>
        private void initializeForm(displayForms form)
        {
            // Routes to the refresh for the given screen. Both initialize() and btnRead_Click use
            // it, passing the display form read from the session.
            switch (form)
            {
                case displayForms.displaySpecificGravity:
                    initializeSpecificGravity();
                    return;
                case displayForms.displayTQTemp:
                    initializeTQTemp();
                    return;
                case displayForms.displayRestoreDefaults:
                    initializeRestoreDefaults();
                    return;
                case displayForms.displayExternalSwitch:
                    initializeExternalSwitch();
                    return;
                case displayForms.displayHardwareInformation:
                    initializeHardwareInformation();
                    return;
                case displayForms.displayFailSafeDir:
                    initializeFailSafeFir();
                    return;
            }
        }

        /// <summary>
        /// 比重画面の初期化
        /// </summary>
        private void initializeSpecificGravity()
        {
            // selectFlg is cleared while controls are refreshed and focused. A text box that gains
            // focus during the refresh then only turns the SIP on, instead of opening the input
            // pad.
            selectFlg = false;
            SLXForm slxForm = (SLXForm)action_;
            setTitle();
            // Labels, text boxes and command buttons are refreshed from the action's current
            // screenControl lists. They pair by index with the arrays built in
            // operateControlSpecificGravity.
            setLabelControl(lblSpecificGravity_, slxForm.screenControl.LabelList);
            setTextBoxControl(txtSpecificGravity_, slxForm.screenControl.TextBoxList);
            setButtonControl(btnComSpecificGravity_, slxForm.screenControl.CmdButtonList);
            setGrossStatus();
            // Pad handling is re-enabled before the form takes focus. this.Focus() then moves
            // focus off the text boxes, and sipOn(0) hides any SIP the refresh opened.
            selectFlg = true;
            this.Focus();
            // Every initialize* refresh ends this way, so the SIP is hidden after each screen
            // update.
            sipOn(0);
        }

        /// <summary>
        /// 温度係数画面の初期化
        /// </summary>
        private void initializeTQTemp()
        {
            // Same refresh order as the specific gravity screen, using the TQTemp arrays and
            // lists.
            selectFlg = false;
            SLXForm slxForm = (SLXForm)action_;
            setTitle();
            setLabelControl(lblTQTempCoef_, slxForm.screenControl.LabelList);
            setTextBoxControl(txtTQTempCoef_, slxForm.screenControl.TextBoxList);
            setButtonControl(btnComTQTempCoef_, slxForm.screenControl.CmdButtonList);
            setGrossStatus();
            selectFlg = true;
            this.Focus();
            sipOn(0);
        }

        /// <summary>
        /// ハードウェア情報画面の初期化
        /// </summary>
        private void initializeHardwareInformation()
        {
            // Besides running from initialize(), this refresh is also called from GotFocus when
            // ChgUnitFlg is set, and from showInputPad after a hardware value has been entered.
            selectFlg = false;
            SLXForm slxForm = (SLXForm)action_;
            setTitle();
            setLabelControl(lblHardwareInformation_, slxForm.screenControl.LabelList);
            setTextBoxControl(txtHardwareInformation_, slxForm.screenControl.TextBoxList);
            // The combo refresh sits between text boxes and buttons. Because InTransitionFlg_ may
            // be false at this point when called from GotFocus or showInputPad, the combo's
            // selection handler can run while the items are being rebuilt.
            setComboBoxControl(cmbHardwareInformation_, slxForm.screenControl.PullDownList);
            setButtonControl(btnComHardwareInformation_, slxForm.screenControl.CmdButtonList);
            setGrossStatus();
            selectFlg = true;
            this.Focus();
            sipOn(0);
        }

        /// <summary>
        /// 初期値に戻す画面の初期化
        /// </summary>
        private void initializeRestoreDefaults()
        {
            // The restore defaults screen has no text boxes, so only its buttons and labels are
            // refreshed.
            selectFlg = false;
            SLXForm slxForm = (SLXForm)action_;
            setTitle();
            // The wide screen button takes its state from ButtonList. The command row further down
            // takes its state from CmdButtonList.
            setButtonControl(btnRestoreDefaults_, slxForm.screenControl.ButtonList);
            setLabelControl(lblRestoreDefaults_, slxForm.screenControl.LabelList);
            setButtonControl(btnComRestoreDefaults_, slxForm.screenControl.CmdButtonList);
            setGrossStatus();
            selectFlg = true;
            this.Focus();
            sipOn(0);
        }

        /// <summary>
        /// 外部スイッチ画面の初期化
        /// </summary>
        private void initializeExternalSwitch()
        {
            // Labels, the single combo and the command row are refreshed. Selection changes made
            // during the combo refresh reach cmbExternalSwitch1_SelectedIndexChanged.
            selectFlg = false;
            SLXForm slxForm = (SLXForm)action_;
            setTitle();
            setLabelControl(lblExternalSwitch_, slxForm.screenControl.LabelList);
            setComboBoxControl(cmbExternalSwitch_, slxForm.screenControl.PullDownList);
            setButtonControl(btnComExternalSwitch_, slxForm.screenControl.CmdButtonList);
            setGrossStatus();
            selectFlg = true;
            this.Focus();
            sipOn(0);
        }

        /// <summary>
        /// フェイルセーフ方向画面の初期化
        /// </summary>
        private void initializeFailSafeFir()
        {
            // This refresh serves the fail-safe direction screen, which consists of one label, one
            // combo and the command row.
            selectFlg = false;
            SLXForm slxForm = (SLXForm)action_;
            setTitle();
            setLabelControl(lblFailSafeDir_, slxForm.screenControl.LabelList);
            setComboBoxControl(cmbFailSafeDir_, slxForm.screenControl.PullDownList);
            setButtonControl(btnComFailSafeDir_, slxForm.screenControl.CmdButtonList);
            setGrossStatus();
            selectFlg = true;
            this.Focus();
            sipOn(0);
        }

        /// <summary>
        /// 入力パッドの表示
        /// </summary>
        private void showInputPad(TextBox currentTxt, SLXForm.ColControl col)
        {
            // The pad is disposed in the finally block, whatever path the dialog takes, including
            // exceptions thrown while filling in its properties.
            frmInputPad inputPad = new frmInputPad();
            try
            {
                inputPad.Title = col.InputPadTitle;
                inputPad.Midashi = lblText.Text;
                inputPad.User = lblUser.Text;
                inputPad.inputMode = col.InputPadMode;
                inputPad.Adjustment = col.Adjustment;
                inputPad.OverRangeMaxPermission = col.OverRangMax;
                inputPad.OverRangeMinPermission = col.OverRangMin;
                inputPad.inputDigit = col.InputDigit;

                // The lower limit is passed on only when the trimmed text is non-empty and
                // numeric. Otherwise the pad keeps its own Kagenti value.
                string min = col.InputPadMin;
                if (min != null && min.Trim().Length != 0 && Check.checkIsNumeric(min.Trim()))
                {
                    inputPad.Kagenti = Convert.ToDouble(min.Trim());
                }

                string max = col.InputPadMax;
                if (max != null && max.Trim().Length != 0 && Check.checkIsNumeric(max.Trim()))
                {
                    inputPad.Zyougenti = Convert.ToDouble(max.Trim());
                }

                // A null text box is allowed. The current value is then treated as empty, and
                // nothing is written back after OK.
                string current = "";
                if (currentTxt != null)
                {
                    current = currentTxt.Text.Trim();
                }
                // An empty or non-numeric current text, such as "-", gives the pad a fixed
                // sentinel instead of a parse. For example, "12.5" becomes 12.5, and "-" becomes
                // -9999999999.0.
                if (current.Length == 0 || !Check.checkIsNumeric(current))
                {
                    // This is the sentinel value handed to the pad whenever the current text
                    // cannot be parsed.
                    inputPad.Genzaiti = -9999999999.0;
                }
                else
                {
                    inputPad.Genzaiti = double.Parse(current);
                }

                // Only OK writes anything back. Cancelling leaves the text box and the action's
                // lists unchanged.
                if (inputPad.ShowDialog() == DialogResult.OK)
                {
                    System.Resources.ResourceManager rmDevice = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                    SLXForm slxForm = (SLXForm)action_;
                    if (currentTxt != null)
                    {
                        // The visible box is updated first with the formatted value. The checks
                        // below decide which action list entry also receives it.
                        currentTxt.Text = StringUtil.formatString(inputPad.inputValue);
                    }

                    // The target is chosen by comparing Midashi, which was copied from the title
                    // label, and the pad Title with device resource strings. Here key 10397 with
                    // 10415 stores the value in TextBoxList[0] and refreshes the specific gravity
                    // screen.
                    if (rmDevice.GetString("10397").Equals(inputPad.Midashi) && rmDevice.GetString("10415").Equals(inputPad.Title))
                    {
                        slxForm.screenControl.TextBoxList[0].Value = StringUtil.formatString(inputPad.inputValue);
                        initializeSpecificGravity();
                    }

                    if (rmDevice.GetString("10398").Equals(inputPad.Midashi) && rmDevice.GetString("10402").Equals(inputPad.Title))
                    {
                        slxForm.screenControl.TextBoxList[0].Value = StringUtil.formatString(inputPad.inputValue);
                        initializeTQTemp();
                    }

                    // For the screen title with key 10399, the pad title picks the entry: key
                    // 10422 goes to TextBoxList[0], 10423 to [1] and 10424 to [2], each followed
                    // by a hardware information refresh. These checks are independent ifs, not
                    // else-ifs.
                    if (rmDevice.GetString("10399").Equals(inputPad.Midashi))
                    {
                        if (rmDevice.GetString("10422").Equals(inputPad.Title))
                        {
                            slxForm.screenControl.TextBoxList[0].Value = StringUtil.formatString(inputPad.inputValue);
                            initializeHardwareInformation();
                        }
                        if (rmDevice.GetString("10423").Equals(inputPad.Title))
                        {
                            slxForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                            initializeHardwareInformation();
                        }
                        if (rmDevice.GetString("10424").Equals(inputPad.Title))
                        {
                            slxForm.screenControl.TextBoxList[2].Value = StringUtil.formatString(inputPad.inputValue);
                            initializeHardwareInformation();
                        }
                    }
                }
            }
            finally
            {
                // Disposing the pad releases its window once it has been shown or when an
                // exception interrupts the setup.
                inputPad.Dispose();
            }
        }

        /// <summary>
        /// 比重入力テキストのフォーカス取得
        /// </summary>
        private void txtSpecificGravity1_GotFocus(object sender, EventArgs e)
        {
            // While a refresh runs, selectFlg is false, so focus arriving then only shows the SIP.
            // The input pad opens only on focus that comes from the user afterwards.
            if (selectFlg)
            {
                SLXForm slxForm = (SLXForm)action_;
                // InputVisible on the model entry decides whether this box accepts input through
                // the pad at all.
                if (slxForm.screenControl.TextBoxList[0].InputVisible)
                {
                    // setInputPadInfo(0) prepares entry 0's pad settings (title, mode, limits)
                    // before showInputPad reads them from the same ColControl.
                    slxForm.setInputPadInfo(0);
                    showInputPad(txtSpecificGravity1, slxForm.screenControl.TextBoxList[0]);
                }
            }
            else
            {
                // Focus that arrives during a refresh turns the SIP on. The refresh then ends with
                // sipOn(0), which hides it again.
                sipOn(1);
            }
        }

        /// <summary>
        /// 比重入力テキストのフォーカス喪失
        /// </summary>
        private void txtSpecificGravity1_LostFocus(object sender, EventArgs e)
        {
            // Leaving any input box always hides the SIP.
            sipOn(0);
        }

        /// <summary>
        /// 温度係数入力テキストのフォーカス取得
        /// </summary>
        private void txtTQTempCoef1_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg)
            {
                SLXForm slxForm = (SLXForm)action_;
                if (slxForm.screenControl.TextBoxList[0].InputVisible)
                {
                    slxForm.setInputPadInfo(0);
                    showInputPad(txtTQTempCoef1, slxForm.screenControl.TextBoxList[0]);
                    // After the pad closes, the text boxes are refreshed again from TextBoxList,
                    // so the centring and enabled state match the new value.
                    setTextBoxControl(txtTQTempCoef_, slxForm.screenControl.TextBoxList);
                }
            }
            else
            {
                sipOn(1);
            }
        }

        /// <summary>
        /// 温度係数入力テキストのフォーカス喪失
        /// </summary>
        private void txtTQTempCoef1_LostFocus(object sender, EventArgs e)
        {
            sipOn(0);
        }

        /// <summary>
        /// ハードウェア情報プルダウンの選択変更
        /// </summary>
        private void cmbHardwareInformation1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler alone among the combo handlers ignores changes during initialize().
            // Those changes come from setComboBoxControl rebuilding the items, not from the user.
            if (InTransitionFlg_)
            {
                return;
            }

            SLXForm slxForm = (SLXForm)action_;
            // Changes are ignored while the action has no pull-down list.
            if (slxForm.screenControl.PullDownList == null)
            {
                return;
            }
            // The new index, which can be -1 when the selection is cleared, is stored in the model
            // before selectChange(0) works from it.
            slxForm.screenControl.PullDownList[0].Listindex = cmbHardwareInformation1.SelectedIndex;
            slxForm.selectChange(0);
            // show() is called after selectChange, and only the text boxes are refreshed
            // afterwards. Labels and buttons keep their current state.
            slxForm.show();
            // Refreshes the three text boxes from the model once the action has reacted to the new
            // selection.
            setTextBoxControl(txtHardwareInformation_, slxForm.screenControl.TextBoxList);
        }

        /// <summary>
        /// ハードウェア情報入力テキスト1のフォーカス取得
        /// </summary>
        private void txtHardwareInformation1_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg)
            {
                SLXForm slxForm = (SLXForm)action_;
                if (slxForm.screenControl.TextBoxList[0].InputVisible)
                {
                    LogOut log = LogOut.GetInstance();
                    // Editing hardware value 1 first needs a Yes to the question from device
                    // resource key 10428. The default is No, and both answers are logged with the
                    // screen title.
                    if (CommonCommand.QuestionMessage(rmSlx_.GetString("10428"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(slxForm.Title, rmSlx_.GetString("10428") + ", " + rm_.GetString("00002"));
                        slxForm.setInputPadInfo(0);
                        showInputPad(txtHardwareInformation1, slxForm.screenControl.TextBoxList[0]);
                        setTextBoxControl(txtHardwareInformation_, slxForm.screenControl.TextBoxList);
                        return;
                    }
                    // On No, nothing is edited and focus stays in the box. The user can trigger
                    // the question again by giving the box focus again.
                    log.write_log(slxForm.Title, rmSlx_.GetString("10428") + ", " + rm_.GetString("00003"));
                }
            }
            else
            {
                sipOn(1);
            }
        }

        /// <summary>
        /// ハードウェア情報入力テキスト1のフォーカス喪失
        /// </summary>
        private void txtHardwareInformation1_LostFocus(object sender, EventArgs e)
        {
            sipOn(0);
        }

        /// <summary>
        /// ハードウェア情報入力テキスト2のフォーカス取得
        /// </summary>
        private void txtHardwareInformation2_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg)
            {
                SLXForm slxForm = (SLXForm)action_;
                // Same confirm-then-edit sequence as value 1, but for TextBoxList[1], with the
                // question from device resource key 10429.
                if (slxForm.screenControl.TextBoxList[1].InputVisible)
                {
                    LogOut log = LogOut.GetInstance();
                    if (CommonCommand.QuestionMessage(rmSlx_.GetString("10429"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(slxForm.Title, rmSlx_.GetString("10429") + ", " + rm_.GetString("00002"));
                        slxForm.setInputPadInfo(1);
                        showInputPad(txtHardwareInformation2, slxForm.screenControl.TextBoxList[1]);
                        setTextBoxControl(txtHardwareInformation_, slxForm.screenControl.TextBoxList);
                        return;
                    }
                    log.write_log(slxForm.Title, rmSlx_.GetString("10429") + ", " + rm_.GetString("00003"));
                }
            }
            else
            {
                sipOn(1);
            }
        }

        /// <summary>
        /// ハードウェア情報入力テキスト2のフォーカス喪失
        /// </summary>
        private void txtHardwareInformation2_LostFocus(object sender, EventArgs e)
        {
            sipOn(0);
        }

        /// <summary>
        /// ハードウェア情報入力テキスト3のフォーカス取得
        /// </summary>
        private void txtHardwareInformation3_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg)
            {
                SLXForm slxForm = (SLXForm)action_;
                // The third hardware value is checked against TextBoxList[2]. It uses the same key
                // 10429 question and logging as the second value.
                if (slxForm.screenControl.TextBoxList[2].InputVisible)
                {
                    LogOut log = LogOut.GetInstance();
                    if (CommonCommand.QuestionMessage(rmSlx_.GetString("10429"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(slxForm.Title, rmSlx_.GetString("10429") + ", " + rm_.GetString("00002"));
                        slxForm.setInputPadInfo(2);
                        showInputPad(txtHardwareInformation3, slxForm.screenControl.TextBoxList[2]);
                        setTextBoxControl(txtHardwareInformation_, slxForm.screenControl.TextBoxList);
                        return;
                    }
                    log.write_log(slxForm.Title, rmSlx_.GetString("10429") + ", " + rm_.GetString("00003"));
                }
            }
            else
            {
                sipOn(1);
            }
        }

        /// <summary>
        /// ハードウェア情報入力テキスト3のフォーカス喪失
        /// </summary>
        private void txtHardwareInformation3_LostFocus(object sender, EventArgs e)
        {
            sipOn(0);
        }

        /// <summary>
        /// 初期値に戻すボタン押下
        /// </summary>
        private void btnRestoreDefaults1_Click(object sender, EventArgs e)
        {
            if (InOperationFlg_)
            {
                return;
            }
            if (InTransitionFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            // The restore step itself is handled by the action. A return of 2 is the only result
            // that closes this form.
            SLXForm slxForm = (SLXForm)action_;
            int rtn = slxForm.btnMenu_Click(0);
            // Code 2 is the same value [ホーム] uses, so the owner of the form handles both closes
            // alike.
            if (rtn == 2)
            {
                clickBtnCode_ = 2;
                this.Close();
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 外部スイッチプルダウンの選択変更
        /// </summary>
        private void cmbExternalSwitch1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There is no transition check here, so refilling the combo inside
            // initializeExternalSwitch also updates the model and the labels.
            SLXForm slxForm = (SLXForm)action_;
            if (slxForm.screenControl.PullDownList == null)
            {
                return;
            }
            // Stores the selected index in the model. The value is -1 when clearing the items
            // removes the selection.
            slxForm.screenControl.PullDownList[0].Listindex = cmbExternalSwitch1.SelectedIndex;
            slxForm.selectChange(0);
            // Only the labels are refreshed, since on this screen a selection change affects the
            // descriptive lines and not the command buttons.
            setLabelControl(lblExternalSwitch_, slxForm.screenControl.LabelList);
        }

        /// <summary>
        /// フェイルセーフ方向プルダウンの選択変更
        /// </summary>
        private void cmbFailSafeDir1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SLXForm slxForm = (SLXForm)action_;
            if (slxForm.screenControl.PullDownList == null)
            {
                return;
            }
            slxForm.screenControl.PullDownList[0].Listindex = cmbFailSafeDir1.SelectedIndex;
            // The fail-safe screen only records the selection in the action. No controls are
            // refreshed afterwards.
            slxForm.selectChange(0);
        }

        /// <summary>
        /// [戻る]ボタン押下
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // The command handlers also check for a missing action, because a click could arrive
            // before initialize() has assigned one.
            if (action_ == null)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            if (InTransitionFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            SLXForm slxForm = (SLXForm)action_;
            // Command index 0 is [戻る]. The action's answer decides whether to leave this form or
            // rebuild it.
            int rtn = slxForm.btnCommand_Click(0);
            // A return of 1 closes the form with code 1. A return of 2 means the action changed
            // the session's display form, so initialize() rebuilds the screen from it. Any other
            // value leaves the form as it is.
            if (rtn == 1)
            {
                clickBtnCode_ = 1;
                this.Close();
            }
            else if (rtn == 2)
            {
                // initialize() raises InTransitionFlg_ while it runs, so clicks during the rebuild
                // are ignored even though InOperationFlg_ is already held here.
                initialize();
            }

            // The operation flag is cleared after either path, including after a rebuild.
            InOperationFlg_ = false;
        }

        /// <summary>
        /// [読込]ボタン押下
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (action_ == null)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            if (InTransitionFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            SLXForm slxForm = (SLXForm)action_;
            // Command index 1 reads from the device. The result is not checked, so the screen is
            // always refreshed afterwards.
            slxForm.btnCommand_Click(1);
            // The display form is read from the session again, so the refresh targets whatever
            // screen the session currently names.
            displayForms disp = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            initializeForm(disp);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [書込]ボタン押下
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (action_ == null)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            if (InTransitionFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            SLXForm slxForm = (SLXForm)action_;
            // Command index 2 writes to the device. No refresh follows here, so any screen change
            // has to come from the action itself.
            slxForm.btnCommand_Click(2);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [保存]ボタン押下
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (action_ == null)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            if (InTransitionFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            SLXForm slxForm = (SLXForm)action_;
            // Command index 3 is handed to the action the same way as the other commands, with the
            // same null and re-entry guards.
            slxForm.btnCommand_Click(3);

            InOperationFlg_ = false;
        }
    }
}
