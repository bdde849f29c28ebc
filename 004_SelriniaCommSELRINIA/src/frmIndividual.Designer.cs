using System;
using System.Windows.Forms;
using System.Drawing;

namespace Selrinia.Comm.SELRINIA
{
    /// <summary>
    /// Summary description for frmIndividual.
    /// </summary>
    public partial class frmIndividual : Form
    {
        #region Windows Form Designer generated code
        public Selrinia.Comm.SFCabst.form.FormBase Action
        {
            set
            {
                this.action_ = (Selrinia.Comm.SFCabst.form.SeparateSetting)value;
                value.curForm = this;
            }
            get
            {
                return action_;
            }
        }

        public string userName
        {
            set
            {
                this.userName_ = value;
            }
        }



        private bool iniFlag_ = false;
        private bool redraw_ = false;
        private bool selectFlg = true;
        private bool recycleFlg = false;
        private Selrinia.Comm.SFCabst.ApplicationContext app_ =
            Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
        private IntPtr hWnd_ = IntPtr.Zero;

        
        //ドラムバス品質向上
        private bool InTransitionFlg_ = false;
        private bool InOperationFlg_  = false;
        private bool runTimerProc_ = false;


        public frmIndividual()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // リストビューを作ります。
            lvView = new CustomListView();
            lvView.Size = new Size(240, 178);
            lvView.Location = new Point(0, 40);
            lvView.Font = this.Font;
            this.pnlView.Controls.Add(lvView);

            this.leftLabel_ = new Label[] { 
				this.lblLeft1, this.lblLeft2, this.lblLeft3, this.lblLeft4, 
				this.lblLeft5, this.lblLeft6, this.lblLeft7, this.lblLeft8 };
            this.midLabel_ = new Label[] {
				this.lblMid1, this.lblMid2, this.lblMid3, this.lblMid4, 
				this.lblMid5, this.lblMid6, this.lblMid7, this.lblMid8 };
            this.rightLabel_ = new Label[] {
				this.lblRight1, this.lblRight2, this.lblRight3, this.lblRight4, 
				this.lblRight5, this.lblRight6, this.lblRight7, this.lblRight8 };

            this.midButton_ = new Button[] {
				this.btnMid1, this.btnMid2, this.btnMid3, this.btnMid4, 
				this.btnMid5, this.btnMid6, this.btnMid7, this.btnMid8};
            this.rightButton_ = new Button[] {
				this.btnRight1, this.btnRight2, this.btnRight3, this.btnRight4,
				this.btnRight5, this.btnRight6, this.btnRight7, this.btnRight8};

            //コントロールの登録
            this.midText_ = new TextBox[] {
				this.txtMid1, this.txtMid2, this.txtMid3, this.txtMid4, 
				this.txtMid5, this.txtMid6, this.txtMid7, this.txtMid8};
            this.rightCombo_ = new ComboBox[] {
				this.cmbRight1, this.cmbRight2, this.cmbRight3, this.cmbRight4,
				this.cmbRight5, this.cmbRight6, this.cmbRight7, this.cmbRight8};

            //コマンドボタン4個
            this.commandButton_ = new Button[] {
				this.btnCommand1,this.btnCommand2,this.btnCommand3,this.btnCommand4};

            //下段ファンクションメニュー
            this.funcMenu_ = new Button[] {
				this.btnMenu1, this.btnMenu3, this.btnMenu5, 
				this.btnMenu7, this.btnMenu9,this.btnMenu2, 
				this.btnMenu4, this.btnMenu6, this.btnMenu8,
				this.btnMenu10};

            this.commandButton2_ = new Button[] {
				this.btnCommand21, this.btnCommand23,
				this.btnCommand24};

            //補正値入力画面のボタン
            this.correctButton_ = new Button[]{
				this.btnCorr1,this.btnCorr2,this.btnCorr3,this.btnCorr4,
				this.btnCorr5,this.btnCorr6,this.btnCorr7,this.btnCorr8,this.btnCorr9,
				this.btnCorr10,this.btnCorr11,this.btnCorr12, this.btnCorr13, this.btnCorr14};

            //補正値入力画面下のコマンドボタン
            this.commandCorrectButton_ = new Button[]{
				this.btnComCor1,this.btnComCor2,this.btnComCor3,this.btnComCor4};

                      
            //補正値入力画面のラベル
            this.correctLabel_ = new Label[]{
				this.lblCorr1,this.lblCorr2,this.lblCorr3,this.lblCorr4,this.lblCorr5,
				this.lblCorr6,this.lblCorr7,this.lblCorr8,this.lblCorr9,this.lblCorr10,this.lblCorr11,
                this.lblCorr12,this.lblCorr13,this.lblCorr14,this.lblCorr15,this.lblCorr16,
				this.lblCorr17,this.lblCorr18,this.lblCorr19,this.lblCorr20,this.lblCorr21,
				this.lblCorr22,this.lblCorr23,this.lblCorr24,this.lblCorr25,this.lblCorr26,this.lblCorr27};

            //補正値入力画面のコンボボックス
            this.correctCombo_ = new ComboBox[]{
				this.cmbBoxCorr1,this.cmbBoxCorr2,
            this.cmbBoxCorr3,this.cmbBoxCorr4,this.cmbBoxCorr5,this.cmbBoxCorr6,this.cmbBoxCorr7,
				this.cmbBoxCorr8,this.cmbBoxCorr9,this.cmbBoxCorr10,this.cmbBoxCorr11,
            this.cmbBoxCorr12,this.cmbBoxCorr13,this.cmbBoxCorr14,this.cmbBoxCorr15};

            //補正値入力画面の入力ボックス
            this.correctTextBox_ = new TextBox[]{
				this.txtCorr1,this.txtCorr2,this.txtCorr3,this.txtCorr4,this.txtCorr5,
            this.txtCorr6,this.txtCorr7};

            //二列表示情報入力ボタン
            this.twoColumnsButton_ = new Button[]{
				this.btn2Col1,this.btn2Col2,this.btn2Col3,this.btn2Col4,this.btn2Col5,
				this.btn2Col6,this.btn2Col7,this.btn2Col8,this.btn2Col9,this.btn2Col10};

            this.commandTwoColumnsButton_ = new Button[]{
				this.btnCom2col1,this.btnCom2col2,this.btnCom2col3,this.btnCom2col4};

            this.twoColumnsLabel_ = new Label[]{
				this.lab1,this.lab2,this.lab3};

            this.highPressLabel_ = new Label[]{
				this.lblPressTitle, this.lblPressMsg};

            this.highPressButton_ = new Button[]{
				this.btnPressCancel, this.btnPressNext};

            this.highPressRadioButton_ = new RadioButton[]{
				this.rdoUpperSide, this.rdoLowerSide};
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private Selrinia.Comm.SFCabst.form.FormBase action_;
        private string userName_;
        private Label[] leftLabel_;
        private Label[] midLabel_;
        private Label[] rightLabel_;
        private Button[] midButton_;
        private Button[] rightButton_;
        private Button[] commandButton_;
        private Button[] funcMenu_;
        private Button[] commandButton2_;
        private TextBox[] midText_;
        private ComboBox[] rightCombo_;
        private Button[] correctButton_;
        private Label[] correctLabel_;
        private ComboBox[] correctCombo_;
        private Button[] commandCorrectButton_;
        private TextBox[] correctTextBox_;
        private Button[] twoColumnsButton_;
        private Button[] commandTwoColumnsButton_;
        private Label[] twoColumnsLabel_;
        private Label[] highPressLabel_;
        private Button[] highPressButton_;
        private RadioButton[] highPressRadioButton_;
        private Selrinia.Comm.SFCabst.SessionContext session_;

        private CustomListView lvView;
        private Selrinia.Comm.SFCabst.form.menuBase menuBase_;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblKishu;
        private System.Windows.Forms.Button btnSindan;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.Button btnRight1;
        private System.Windows.Forms.Label lblLeft1;
        private System.Windows.Forms.Label lblLeft2;
        private System.Windows.Forms.Label lblLeft3;
        private System.Windows.Forms.Label lblLeft4;
        private System.Windows.Forms.Label lblLeft5;
        private System.Windows.Forms.Label lblLeft6;
        private System.Windows.Forms.Label lblLeft7;
        private System.Windows.Forms.Label lblMid1;
        private System.Windows.Forms.Label lblMid2;
        private System.Windows.Forms.Label lblMid3;
        private System.Windows.Forms.Label lblMid4;
        private System.Windows.Forms.Label lblMid5;
        private System.Windows.Forms.Label lblMid6;
        private System.Windows.Forms.Label lblMid7;
        private System.Windows.Forms.Label lblRight1;
        private System.Windows.Forms.Label lblRight2;
        private System.Windows.Forms.Label lblRight3;
        private System.Windows.Forms.Label lblRight4;
        private System.Windows.Forms.Label lblRight5;
        private System.Windows.Forms.Label lblRight6;
        private System.Windows.Forms.Label lblRight7;
        private System.Windows.Forms.Button btnRight2;
        private System.Windows.Forms.Button btnRight3;
        private System.Windows.Forms.Button btnRight4;
        private System.Windows.Forms.Button btnRight5;
        private System.Windows.Forms.Button btnRight6;
        private System.Windows.Forms.Button btnRight7;
        private System.Windows.Forms.Button btnMid1;
        private System.Windows.Forms.Button btnMid2;
        private System.Windows.Forms.Button btnMid3;
        private System.Windows.Forms.Button btnMid4;
        private System.Windows.Forms.Button btnMid5;
        private System.Windows.Forms.Button btnMid7;
        private System.Windows.Forms.Button btnMid6;
        private System.Windows.Forms.Button btnCommand4;
        private System.Windows.Forms.Button btnCommand3;
        private System.Windows.Forms.Button btnCommand2;
        private System.Windows.Forms.Button btnCommand1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlSetting;
        private System.Windows.Forms.Panel pnlDeviceForm;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Button btnMent;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.Panel pnlFuncMenu;
        private System.Windows.Forms.Button btnCommand24;
        private System.Windows.Forms.Button btnCommand23;
        private System.Windows.Forms.Button btnCommand21;
        private System.Windows.Forms.Button btnMenu1;
        private System.Windows.Forms.Button btnMenu2;
        private System.Windows.Forms.Button btnMenu4;
        private System.Windows.Forms.Button btnMenu3;
        private System.Windows.Forms.Button btnMenu6;
        private System.Windows.Forms.Button btnMenu5;
        private System.Windows.Forms.Button btnMenu8;
        private System.Windows.Forms.Button btnMenu7;
        private System.Windows.Forms.Button btnMenu10;
        private System.Windows.Forms.Button btnMenu9;
        private System.Windows.Forms.Button btnCommand34;
        private System.Windows.Forms.Button button2btnCommand33;
        private System.Windows.Forms.Button btnCommand32;
        private System.Windows.Forms.Button btnCommand31;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.TextBox txtMid1;
        private System.Windows.Forms.TextBox txtMid2;
        private System.Windows.Forms.TextBox txtMid3;
        private System.Windows.Forms.TextBox txtMid4;
        private System.Windows.Forms.TextBox txtMid5;
        private System.Windows.Forms.TextBox txtMid6;
        private System.Windows.Forms.TextBox txtMid7;
        private System.Windows.Forms.ComboBox cmbRight1;
        private System.Windows.Forms.ComboBox cmbRight2;
        private System.Windows.Forms.ComboBox cmbRight3;
        private System.Windows.Forms.ComboBox cmbRight4;
        private System.Windows.Forms.ComboBox cmbRight5;
        private System.Windows.Forms.ComboBox cmbRight6;
        private System.Windows.Forms.ComboBox cmbRight7;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelCorrectForm;
        private System.Windows.Forms.Button btnCorr1;
        private System.Windows.Forms.Button btnCorr2;
        private System.Windows.Forms.Button btnCorr4;
        private System.Windows.Forms.Label lblCorr1;
        private System.Windows.Forms.Label lblCorr4;
        private System.Windows.Forms.Label lblCorr2;
        private System.Windows.Forms.Label lblCorr5;
        private System.Windows.Forms.Label lblCorr3;
        private System.Windows.Forms.Label lblCorr7;
        private System.Windows.Forms.Label lblCorr8;
        private System.Windows.Forms.Label lblCorr9;
        private System.Windows.Forms.Label lblCorr6;
        private System.Windows.Forms.Button btnCorr3;
        private System.Windows.Forms.Button btnComCor4;
        private System.Windows.Forms.Button btnComCor3;
        private System.Windows.Forms.Button btnComCor2;
        private System.Windows.Forms.Button btnComCor1;
        private System.Windows.Forms.ComboBox cmbBoxCorr2;
        private System.Windows.Forms.ComboBox cmbBoxCorr3;
        private System.Windows.Forms.ComboBox cmbBoxCorr1;
        private System.Windows.Forms.TextBox txtCorr1;
        private System.Windows.Forms.TextBox txtCorr2;
        private System.Windows.Forms.TextBox txtCorr3;
        private System.Windows.Forms.Button btnCorr5;
        private System.Windows.Forms.Button btnCorr6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCorr10;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Button btnMoniMode;
        private System.Windows.Forms.Button btnSetMode;
        private System.Windows.Forms.Label lblOpeMode;
        private System.Windows.Forms.Button btnCorr7;
        private System.Windows.Forms.Button btnCorr8;
        private System.Windows.Forms.Button btnCorr9;
        private System.Windows.Forms.Button btnCorr10;
        private System.Windows.Forms.Label lblCorr11;
        private System.Windows.Forms.Label lblCorr12;
        private System.Windows.Forms.Label lblCorr13;
        private System.Windows.Forms.Label lblCorr14;
        private System.Windows.Forms.ComboBox cmbBoxCorr4;
        private System.Windows.Forms.ComboBox cmbBoxCorr5;
        private System.Windows.Forms.ComboBox cmbBoxCorr6;
        private System.Windows.Forms.ComboBox cmbBoxCorr7;
        private System.Windows.Forms.Label lblCorr15;
        private System.Windows.Forms.TextBox txtCorr4;
        private System.Windows.Forms.Label lblCorr16;
        private System.Windows.Forms.Panel panelTwoColumnesForm;
        private System.Windows.Forms.Button btn2Col2;
        private System.Windows.Forms.Button btn2Col1;
        private System.Windows.Forms.Button btn2Col3;
        private System.Windows.Forms.Button btn2Col4;
        private System.Windows.Forms.Button btn2Col5;
        private System.Windows.Forms.Button btnCom2col4;
        private System.Windows.Forms.Button btnCom2col3;
        private System.Windows.Forms.Button btnCom2col2;
        private System.Windows.Forms.Button btnCom2col1;
        private System.Windows.Forms.Button btn2Col6;
        private System.Windows.Forms.Button btn2Col7;
        private System.Windows.Forms.Button btn2Col8;
        private System.Windows.Forms.Button btn2Col9;
        private System.Windows.Forms.Button btn2Col10;
        private System.Windows.Forms.ComboBox cmbBoxCorr8;
        private System.Windows.Forms.Button btnCorr11;
        private System.Windows.Forms.Button btnCorr12;
        private TextBox dummyTextBox;
        private System.Windows.Forms.TextBox txtCorr5;
        private System.Windows.Forms.TextBox txtCorr6;
        private System.Windows.Forms.Label lblCorr17;
        private System.Windows.Forms.Label lblCorr18;
        private System.Windows.Forms.ComboBox cmbBoxCorr9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCorr19;
        private System.Windows.Forms.SaveFileDialog svFile;
        private System.Windows.Forms.Label lblDE;
        private System.Windows.Forms.ComboBox cmbBoxCorr10;
        private System.Windows.Forms.TextBox txtCorr7;
        private System.Windows.Forms.ComboBox cmbBoxCorr11;
        private System.Windows.Forms.Button btnCorr13;
        private System.Windows.Forms.ComboBox cmbBoxCorr14;
        private System.Windows.Forms.Label lblCorr22;
        private System.Windows.Forms.Label lblCorr21;
        private System.Windows.Forms.Label lblCorr20;
        private System.Windows.Forms.ComboBox cmbBoxCorr13;
        private System.Windows.Forms.ComboBox cmbBoxCorr12;
        private System.Windows.Forms.ComboBox cmbBoxCorr15;
        private System.Windows.Forms.Label lblCorr23;
        private System.Windows.Forms.Label lblCorr24;
        private System.Windows.Forms.Label lblCorr25;
        private System.Windows.Forms.Label lblLeft8;
        private Label lblMid8;
        private TextBox txtMid8;
        private Label lblRight8;
        private ComboBox cmbRight8;
        private Button btnRight8;
        private Button btnMid8;
        private System.Windows.Forms.TextBox dummy;
        private System.Windows.Forms.Label lab1;
        private System.Windows.Forms.Label lab2;
        private System.Windows.Forms.Label lab3;
        private System.Windows.Forms.Label lab4;
        private System.Windows.Forms.Label lblCorr26;
        private System.Windows.Forms.Label lblCorr27;
        private System.Windows.Forms.Button btnCorr14;
        private System.Windows.Forms.Panel pnlHighPressurePosition;
        private System.Windows.Forms.RadioButton rdoLowerSide;
        private System.Windows.Forms.RadioButton rdoUpperSide;
        private System.Windows.Forms.Label lblPressMsg;
        private System.Windows.Forms.Label lblPressTitle;
        private System.Windows.Forms.Button btnPressCancel;
        private System.Windows.Forms.Button btnPressNext;
        private System.Windows.Forms.PictureBox picPressImage;
        private System.Windows.Forms.ImageList imgListHighPress;
        private System.Windows.Forms.Button btnViewHelp;
        private System.Windows.Forms.Panel pnlView;
        #endregion
    }
}
