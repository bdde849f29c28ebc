/*
 * Lays out the form's controls: a header strip, four bottom buttons, and several stacked panels
 * sharing the area between them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;


namespace Selrinia.Comm.SELRINIA
{
	public partial class frmIndividual : System.Windows.Forms.Form
    {
		#region データ定義
		#region フォームウィンドウ定義
		
        /// <summary>
        /// Only pnlView and pnlHighPressurePosition start visible; the other panels start hidden,
        /// so any code that switches panels must toggle Visible itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmIndividual));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lblKishu = new System.Windows.Forms.Label();
            this.btnSindan = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblTag = new System.Windows.Forms.Label();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.dummy = new System.Windows.Forms.TextBox();
            this.btnCommand4 = new System.Windows.Forms.Button();
            this.btnCommand3 = new System.Windows.Forms.Button();
            this.btnCommand2 = new System.Windows.Forms.Button();
            this.txtMid8 = new System.Windows.Forms.TextBox();
            this.btnMid8 = new System.Windows.Forms.Button();
            this.btnRight8 = new System.Windows.Forms.Button();
            this.cmbRight8 = new System.Windows.Forms.ComboBox();
            this.lblRight8 = new System.Windows.Forms.Label();
            this.lblMid8 = new System.Windows.Forms.Label();
            this.btnCommand1 = new System.Windows.Forms.Button();
            this.cmbRight7 = new System.Windows.Forms.ComboBox();
            this.txtMid3 = new System.Windows.Forms.TextBox();
            this.btnMid3 = new System.Windows.Forms.Button();
            this.txtMid2 = new System.Windows.Forms.TextBox();
            this.btnMid2 = new System.Windows.Forms.Button();
            this.lblLeft7 = new System.Windows.Forms.Label();
            this.lblLeft6 = new System.Windows.Forms.Label();
            this.lblLeft5 = new System.Windows.Forms.Label();
            this.lblLeft4 = new System.Windows.Forms.Label();
            this.lblLeft3 = new System.Windows.Forms.Label();
            this.lblLeft2 = new System.Windows.Forms.Label();
            this.lblLeft1 = new System.Windows.Forms.Label();
            this.btnRight6 = new System.Windows.Forms.Button();
            this.btnRight5 = new System.Windows.Forms.Button();
            this.btnRight4 = new System.Windows.Forms.Button();
            this.btnRight1 = new System.Windows.Forms.Button();
            this.btnRight3 = new System.Windows.Forms.Button();
            this.btnRight2 = new System.Windows.Forms.Button();
            this.btnRight7 = new System.Windows.Forms.Button();
            this.cmbRight4 = new System.Windows.Forms.ComboBox();
            this.cmbRight1 = new System.Windows.Forms.ComboBox();
            this.cmbRight6 = new System.Windows.Forms.ComboBox();
            this.cmbRight5 = new System.Windows.Forms.ComboBox();
            this.cmbRight3 = new System.Windows.Forms.ComboBox();
            this.cmbRight2 = new System.Windows.Forms.ComboBox();
            this.txtMid6 = new System.Windows.Forms.TextBox();
            this.txtMid5 = new System.Windows.Forms.TextBox();
            this.txtMid4 = new System.Windows.Forms.TextBox();
            this.txtMid7 = new System.Windows.Forms.TextBox();
            this.btnMid6 = new System.Windows.Forms.Button();
            this.btnMid5 = new System.Windows.Forms.Button();
            this.btnMid4 = new System.Windows.Forms.Button();
            this.btnMid7 = new System.Windows.Forms.Button();
            this.txtMid1 = new System.Windows.Forms.TextBox();
            this.btnMid1 = new System.Windows.Forms.Button();
            this.lblRight1 = new System.Windows.Forms.Label();
            this.lblRight7 = new System.Windows.Forms.Label();
            this.lblMid7 = new System.Windows.Forms.Label();
            this.lblMid6 = new System.Windows.Forms.Label();
            this.lblRight6 = new System.Windows.Forms.Label();
            this.lblMid5 = new System.Windows.Forms.Label();
            this.lblRight5 = new System.Windows.Forms.Label();
            this.lblRight4 = new System.Windows.Forms.Label();
            this.lblMid4 = new System.Windows.Forms.Label();
            this.lblMid3 = new System.Windows.Forms.Label();
            this.lblRight3 = new System.Windows.Forms.Label();
            this.lblMid2 = new System.Windows.Forms.Label();
            this.lblRight2 = new System.Windows.Forms.Label();
            this.lblMid1 = new System.Windows.Forms.Label();
            this.lblLeft8 = new System.Windows.Forms.Label();
            this.panelCorrectForm = new System.Windows.Forms.Panel();
            this.btnCorr14 = new System.Windows.Forms.Button();
            this.lblCorr27 = new System.Windows.Forms.Label();
            this.lblCorr26 = new System.Windows.Forms.Label();
            this.btnCorr6 = new System.Windows.Forms.Button();
            this.btnCorr5 = new System.Windows.Forms.Button();
            this.btnCorr9 = new System.Windows.Forms.Button();
            this.btnCorr8 = new System.Windows.Forms.Button();
            this.btnCorr7 = new System.Windows.Forms.Button();
            this.btnCorr4 = new System.Windows.Forms.Button();
            this.btnCorr3 = new System.Windows.Forms.Button();
            this.btnCorr2 = new System.Windows.Forms.Button();
            this.btnCorr13 = new System.Windows.Forms.Button();
            this.btnCorr12 = new System.Windows.Forms.Button();
            this.btnCorr11 = new System.Windows.Forms.Button();
            this.btnCorr10 = new System.Windows.Forms.Button();
            this.btnCorr1 = new System.Windows.Forms.Button();
            this.lblCorr25 = new System.Windows.Forms.Label();
            this.lblCorr24 = new System.Windows.Forms.Label();
            this.lblCorr23 = new System.Windows.Forms.Label();
            this.cmbBoxCorr15 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr10 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr14 = new System.Windows.Forms.ComboBox();
            this.lblCorr22 = new System.Windows.Forms.Label();
            this.lblCorr21 = new System.Windows.Forms.Label();
            this.lblCorr20 = new System.Windows.Forms.Label();
            this.txtCorr7 = new System.Windows.Forms.TextBox();
            this.dummyTextBox = new System.Windows.Forms.TextBox();
            this.lblCorr16 = new System.Windows.Forms.Label();
            this.lblCorr7 = new System.Windows.Forms.Label();
            this.btnComCor4 = new System.Windows.Forms.Button();
            this.btnComCor3 = new System.Windows.Forms.Button();
            this.btnComCor2 = new System.Windows.Forms.Button();
            this.lblCorr4 = new System.Windows.Forms.Label();
            this.btnComCor1 = new System.Windows.Forms.Button();
            this.lblCorr6 = new System.Windows.Forms.Label();
            this.cmbBoxCorr2 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr3 = new System.Windows.Forms.ComboBox();
            this.txtCorr2 = new System.Windows.Forms.TextBox();
            this.lblCorr5 = new System.Windows.Forms.Label();
            this.cmbBoxCorr8 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr6 = new System.Windows.Forms.ComboBox();
            this.txtCorr4 = new System.Windows.Forms.TextBox();
            this.txtCorr6 = new System.Windows.Forms.TextBox();
            this.lblCorr14 = new System.Windows.Forms.Label();
            this.cmbBoxCorr7 = new System.Windows.Forms.ComboBox();
            this.lblCorr9 = new System.Windows.Forms.Label();
            this.lblCorr1 = new System.Windows.Forms.Label();
            this.txtCorr1 = new System.Windows.Forms.TextBox();
            this.lblCorr2 = new System.Windows.Forms.Label();
            this.lblCorr3 = new System.Windows.Forms.Label();
            this.cmbBoxCorr1 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr9 = new System.Windows.Forms.ComboBox();
            this.lblCorr8 = new System.Windows.Forms.Label();
            this.txtCorr3 = new System.Windows.Forms.TextBox();
            this.lblCorr13 = new System.Windows.Forms.Label();
            this.cmbBoxCorr13 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr11 = new System.Windows.Forms.ComboBox();
            this.cmbBoxCorr4 = new System.Windows.Forms.ComboBox();
            this.lblCorr18 = new System.Windows.Forms.Label();
            this.cmbBoxCorr12 = new System.Windows.Forms.ComboBox();
            this.lblCorr11 = new System.Windows.Forms.Label();
            this.lblCorr10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCorr17 = new System.Windows.Forms.Label();
            this.lblCorr19 = new System.Windows.Forms.Label();
            this.cmbBoxCorr5 = new System.Windows.Forms.ComboBox();
            this.lblCorr15 = new System.Windows.Forms.Label();
            this.txtCorr5 = new System.Windows.Forms.TextBox();
            this.lblCorr12 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnSummary = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.pnlDeviceForm = new System.Windows.Forms.Panel();
            this.lblOpeMode = new System.Windows.Forms.Label();
            this.btnSetMode = new System.Windows.Forms.Button();
            this.btnMoniMode = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnMent = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.pnlFuncMenu = new System.Windows.Forms.Panel();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnMenu10 = new System.Windows.Forms.Button();
            this.btnMenu9 = new System.Windows.Forms.Button();
            this.btnMenu8 = new System.Windows.Forms.Button();
            this.btnMenu7 = new System.Windows.Forms.Button();
            this.btnMenu6 = new System.Windows.Forms.Button();
            this.btnMenu5 = new System.Windows.Forms.Button();
            this.btnMenu4 = new System.Windows.Forms.Button();
            this.btnMenu3 = new System.Windows.Forms.Button();
            this.btnMenu2 = new System.Windows.Forms.Button();
            this.btnMenu1 = new System.Windows.Forms.Button();
            this.btnCommand24 = new System.Windows.Forms.Button();
            this.btnCommand23 = new System.Windows.Forms.Button();
            this.btnCommand21 = new System.Windows.Forms.Button();
            this.pnlView = new System.Windows.Forms.Panel();
            this.btnViewHelp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCommand34 = new System.Windows.Forms.Button();
            this.button2btnCommand33 = new System.Windows.Forms.Button();
            this.btnCommand32 = new System.Windows.Forms.Button();
            this.btnCommand31 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panelTwoColumnesForm = new System.Windows.Forms.Panel();
            this.lab1 = new System.Windows.Forms.Label();
            this.btnCom2col4 = new System.Windows.Forms.Button();
            this.btnCom2col3 = new System.Windows.Forms.Button();
            this.btnCom2col2 = new System.Windows.Forms.Button();
            this.btnCom2col1 = new System.Windows.Forms.Button();
            this.btn2Col2 = new System.Windows.Forms.Button();
            this.btn2Col1 = new System.Windows.Forms.Button();
            this.btn2Col3 = new System.Windows.Forms.Button();
            this.btn2Col4 = new System.Windows.Forms.Button();
            this.btn2Col5 = new System.Windows.Forms.Button();
            this.btn2Col6 = new System.Windows.Forms.Button();
            this.btn2Col7 = new System.Windows.Forms.Button();
            this.btn2Col8 = new System.Windows.Forms.Button();
            this.btn2Col9 = new System.Windows.Forms.Button();
            this.btn2Col10 = new System.Windows.Forms.Button();
            this.lab2 = new System.Windows.Forms.Label();
            this.lab3 = new System.Windows.Forms.Label();
            this.lab4 = new System.Windows.Forms.Label();
            this.svFile = new System.Windows.Forms.SaveFileDialog();
            this.lblDE = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.pnlHighPressurePosition = new System.Windows.Forms.Panel();
            this.picPressImage = new System.Windows.Forms.PictureBox();
            this.btnPressNext = new System.Windows.Forms.Button();
            this.btnPressCancel = new System.Windows.Forms.Button();
            this.rdoLowerSide = new System.Windows.Forms.RadioButton();
            this.rdoUpperSide = new System.Windows.Forms.RadioButton();
            this.lblPressMsg = new System.Windows.Forms.Label();
            this.lblPressTitle = new System.Windows.Forms.Label();
            this.imgListHighPress = new System.Windows.Forms.ImageList();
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
            this.lblText.Size = new System.Drawing.Size(136, 16);
            this.lblText.ParentChanged += new System.EventHandler(this.lblText_ParentChanged);
            // 
            // lblKishu
            // 
            this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblKishu.Location = new System.Drawing.Point(0, 32);
            this.lblKishu.Size = new System.Drawing.Size(72, 16);
            // 
            // btnSindan
            // 
            this.btnSindan.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSindan.Location = new System.Drawing.Point(160, 28);
            this.btnSindan.Size = new System.Drawing.Size(48, 24);
            this.btnSindan.Click += new System.EventHandler(this.btnSindan_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnHelp.Location = new System.Drawing.Point(216, 28);
            this.btnHelp.Size = new System.Drawing.Size(16, 24);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblTag
            // 
            this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblTag.Location = new System.Drawing.Point(0, 48);
            this.lblTag.Size = new System.Drawing.Size(64, 16);
            // 
            // pnlSetting
            // 
            this.pnlSetting.Controls.Add(this.dummy);
            this.pnlSetting.Controls.Add(this.btnCommand4);
            this.pnlSetting.Controls.Add(this.btnCommand3);
            this.pnlSetting.Controls.Add(this.btnCommand2);
            this.pnlSetting.Controls.Add(this.txtMid8);
            this.pnlSetting.Controls.Add(this.btnMid8);
            this.pnlSetting.Controls.Add(this.btnRight8);
            this.pnlSetting.Controls.Add(this.cmbRight8);
            this.pnlSetting.Controls.Add(this.lblRight8);
            this.pnlSetting.Controls.Add(this.lblMid8);
            this.pnlSetting.Controls.Add(this.btnCommand1);
            this.pnlSetting.Controls.Add(this.cmbRight7);
            this.pnlSetting.Controls.Add(this.txtMid3);
            this.pnlSetting.Controls.Add(this.btnMid3);
            this.pnlSetting.Controls.Add(this.txtMid2);
            this.pnlSetting.Controls.Add(this.btnMid2);
            this.pnlSetting.Controls.Add(this.lblLeft7);
            this.pnlSetting.Controls.Add(this.lblLeft6);
            this.pnlSetting.Controls.Add(this.lblLeft5);
            this.pnlSetting.Controls.Add(this.lblLeft4);
            this.pnlSetting.Controls.Add(this.lblLeft3);
            this.pnlSetting.Controls.Add(this.lblLeft2);
            this.pnlSetting.Controls.Add(this.lblLeft1);
            this.pnlSetting.Controls.Add(this.btnRight6);
            this.pnlSetting.Controls.Add(this.btnRight5);
            this.pnlSetting.Controls.Add(this.btnRight4);
            this.pnlSetting.Controls.Add(this.btnRight1);
            this.pnlSetting.Controls.Add(this.btnRight3);
            this.pnlSetting.Controls.Add(this.btnRight2);
            this.pnlSetting.Controls.Add(this.btnRight7);
            this.pnlSetting.Controls.Add(this.cmbRight4);
            this.pnlSetting.Controls.Add(this.cmbRight1);
            this.pnlSetting.Controls.Add(this.cmbRight6);
            this.pnlSetting.Controls.Add(this.cmbRight5);
            this.pnlSetting.Controls.Add(this.cmbRight3);
            this.pnlSetting.Controls.Add(this.cmbRight2);
            this.pnlSetting.Controls.Add(this.txtMid6);
            this.pnlSetting.Controls.Add(this.txtMid5);
            this.pnlSetting.Controls.Add(this.txtMid4);
            this.pnlSetting.Controls.Add(this.txtMid7);
            this.pnlSetting.Controls.Add(this.btnMid6);
            this.pnlSetting.Controls.Add(this.btnMid5);
            this.pnlSetting.Controls.Add(this.btnMid4);
            this.pnlSetting.Controls.Add(this.btnMid7);
            this.pnlSetting.Controls.Add(this.txtMid1);
            this.pnlSetting.Controls.Add(this.btnMid1);
            this.pnlSetting.Controls.Add(this.lblRight1);
            this.pnlSetting.Controls.Add(this.lblRight7);
            this.pnlSetting.Controls.Add(this.lblMid7);
            this.pnlSetting.Controls.Add(this.lblMid6);
            this.pnlSetting.Controls.Add(this.lblRight6);
            this.pnlSetting.Controls.Add(this.lblMid5);
            this.pnlSetting.Controls.Add(this.lblRight5);
            this.pnlSetting.Controls.Add(this.lblRight4);
            this.pnlSetting.Controls.Add(this.lblMid4);
            this.pnlSetting.Controls.Add(this.lblMid3);
            this.pnlSetting.Controls.Add(this.lblRight3);
            this.pnlSetting.Controls.Add(this.lblMid2);
            this.pnlSetting.Controls.Add(this.lblRight2);
            this.pnlSetting.Controls.Add(this.lblMid1);
            this.pnlSetting.Controls.Add(this.lblLeft8);
            this.pnlSetting.Location = new System.Drawing.Point(0, 68);
            this.pnlSetting.Size = new System.Drawing.Size(240, 168);
            this.pnlSetting.Visible = false;
            // 
            // dummy
            // 
            this.dummy.Location = new System.Drawing.Point(0, 300);
            this.dummy.Size = new System.Drawing.Size(0, 20);
            this.dummy.Text = "";
            this.dummy.Visible = false;
            // 
            // btnCommand4
            // 
            this.btnCommand4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand4.Location = new System.Drawing.Point(180, 172);
            this.btnCommand4.Size = new System.Drawing.Size(60, 24);
            this.btnCommand4.Click += new System.EventHandler(this.btnCommand4_Click);
            // 
            // btnCommand3
            // 
            this.btnCommand3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand3.Location = new System.Drawing.Point(120, 172);
            this.btnCommand3.Size = new System.Drawing.Size(60, 24);
            this.btnCommand3.Click += new System.EventHandler(this.btnCommand3_Click);
            // 
            // btnCommand2
            // 
            this.btnCommand2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand2.Location = new System.Drawing.Point(60, 172);
            this.btnCommand2.Size = new System.Drawing.Size(60, 24);
            this.btnCommand2.Click += new System.EventHandler(this.btnCommand2_Click);
            // 
            // txtMid8
            // 
            this.txtMid8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid8.Location = new System.Drawing.Point(80, 172);
            this.txtMid8.MaxLength = 8;
            this.txtMid8.Size = new System.Drawing.Size(80, 20);
            this.txtMid8.Text = "";
            // 
            // btnMid8
            // 
            this.btnMid8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid8.Location = new System.Drawing.Point(104, 172);
            this.btnMid8.Size = new System.Drawing.Size(56, 20);
            this.btnMid8.Text = "button19";
            this.btnMid8.Visible = false;
            // 
            // btnRight8
            // 
            this.btnRight8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight8.Location = new System.Drawing.Point(184, 172);
            this.btnRight8.Size = new System.Drawing.Size(56, 20);
            this.btnRight8.Text = "button12";
            this.btnRight8.Visible = false;
            this.btnRight8.Click += new System.EventHandler(this.btnRight8_Click);
            // 
            // cmbRight8
            // 
            this.cmbRight8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight8.Location = new System.Drawing.Point(168, 172);
            this.cmbRight8.Size = new System.Drawing.Size(72, 21);
            // 
            // lblRight8
            // 
            this.lblRight8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight8.Location = new System.Drawing.Point(168, 176);
            this.lblRight8.Size = new System.Drawing.Size(80, 16);
            this.lblRight8.Text = "label21";
            this.lblRight8.Visible = false;
            // 
            // lblMid8
            // 
            this.lblMid8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid8.Location = new System.Drawing.Point(80, 176);
            this.lblMid8.Size = new System.Drawing.Size(80, 16);
            this.lblMid8.Text = "label15";
            this.lblMid8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid8.Visible = false;
            // 
            // btnCommand1
            // 
            this.btnCommand1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand1.Location = new System.Drawing.Point(0, 172);
            this.btnCommand1.Size = new System.Drawing.Size(60, 24);
            this.btnCommand1.Click += new System.EventHandler(this.btnCommand1_Click);
            // 
            // cmbRight7
            // 
            this.cmbRight7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight7.Location = new System.Drawing.Point(168, 148);
            this.cmbRight7.Size = new System.Drawing.Size(72, 21);
            this.cmbRight7.SelectedIndexChanged += new System.EventHandler(this.cmbRight7_SelectedIndexChanged);
            // 
            // txtMid3
            // 
            this.txtMid3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid3.Location = new System.Drawing.Point(80, 52);
            this.txtMid3.MaxLength = 8;
            this.txtMid3.Size = new System.Drawing.Size(80, 20);
            this.txtMid3.Text = "";
            this.txtMid3.LostFocus += new System.EventHandler(this.txtMid3_LostFocus);
            this.txtMid3.GotFocus += new System.EventHandler(this.txtMid3_GotFocus);
            // 
            // btnMid3
            // 
            this.btnMid3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid3.Location = new System.Drawing.Point(104, 52);
            this.btnMid3.Size = new System.Drawing.Size(56, 20);
            this.btnMid3.Text = "button16";
            this.btnMid3.Visible = false;
            this.btnMid3.Click += new System.EventHandler(this.btnMid3_Click);
            // 
            // txtMid2
            // 
            this.txtMid2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid2.Location = new System.Drawing.Point(80, 28);
            this.txtMid2.MaxLength = 8;
            this.txtMid2.Size = new System.Drawing.Size(80, 20);
            this.txtMid2.Text = "";
            this.txtMid2.LostFocus += new System.EventHandler(this.txtMid2_LostFocus);
            this.txtMid2.GotFocus += new System.EventHandler(this.txtMid2_GotFocus);
            this.txtMid2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMid2_KeyUp);
            // 
            // btnMid2
            // 
            this.btnMid2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid2.Location = new System.Drawing.Point(104, 28);
            this.btnMid2.Size = new System.Drawing.Size(56, 20);
            this.btnMid2.Text = "button15";
            this.btnMid2.Visible = false;
            this.btnMid2.Click += new System.EventHandler(this.btnMid2_Click);
            // 
            // lblLeft7
            // 
            this.lblLeft7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft7.Location = new System.Drawing.Point(0, 152);
            this.lblLeft7.Size = new System.Drawing.Size(80, 16);
            this.lblLeft7.Text = "label1";
            this.lblLeft7.Visible = false;
            // 
            // lblLeft6
            // 
            this.lblLeft6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft6.Location = new System.Drawing.Point(0, 128);
            this.lblLeft6.Size = new System.Drawing.Size(80, 16);
            this.lblLeft6.Text = "label1";
            this.lblLeft6.Visible = false;
            // 
            // lblLeft5
            // 
            this.lblLeft5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft5.Location = new System.Drawing.Point(0, 104);
            this.lblLeft5.Size = new System.Drawing.Size(80, 16);
            this.lblLeft5.Text = "label1";
            this.lblLeft5.Visible = false;
            // 
            // lblLeft4
            // 
            this.lblLeft4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft4.Location = new System.Drawing.Point(0, 80);
            this.lblLeft4.Size = new System.Drawing.Size(80, 16);
            this.lblLeft4.Text = "label1";
            this.lblLeft4.Visible = false;
            // 
            // lblLeft3
            // 
            this.lblLeft3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft3.Location = new System.Drawing.Point(0, 56);
            this.lblLeft3.Size = new System.Drawing.Size(88, 16);
            this.lblLeft3.Text = "label1";
            this.lblLeft3.Visible = false;
            // 
            // lblLeft2
            // 
            this.lblLeft2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft2.Location = new System.Drawing.Point(0, 32);
            this.lblLeft2.Size = new System.Drawing.Size(80, 16);
            this.lblLeft2.Text = "label1";
            this.lblLeft2.Visible = false;
            // 
            // lblLeft1
            // 
            this.lblLeft1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft1.Location = new System.Drawing.Point(0, 8);
            this.lblLeft1.Size = new System.Drawing.Size(80, 16);
            this.lblLeft1.Text = "label1";
            this.lblLeft1.Visible = false;
            // 
            // btnRight6
            // 
            this.btnRight6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight6.Location = new System.Drawing.Point(184, 124);
            this.btnRight6.Size = new System.Drawing.Size(56, 20);
            this.btnRight6.Text = "button12";
            this.btnRight6.Visible = false;
            this.btnRight6.Click += new System.EventHandler(this.btnRight6_Click);
            // 
            // btnRight5
            // 
            this.btnRight5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight5.Location = new System.Drawing.Point(184, 100);
            this.btnRight5.Size = new System.Drawing.Size(56, 20);
            this.btnRight5.Text = "button11";
            this.btnRight5.Visible = false;
            this.btnRight5.Click += new System.EventHandler(this.btnRight5_Click);
            // 
            // btnRight4
            // 
            this.btnRight4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight4.Location = new System.Drawing.Point(184, 76);
            this.btnRight4.Size = new System.Drawing.Size(56, 20);
            this.btnRight4.Text = "button10";
            this.btnRight4.Visible = false;
            this.btnRight4.Click += new System.EventHandler(this.btnRight4_Click);
            // 
            // btnRight1
            // 
            this.btnRight1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight1.Location = new System.Drawing.Point(184, 4);
            this.btnRight1.Size = new System.Drawing.Size(56, 20);
            this.btnRight1.Text = "button1";
            this.btnRight1.Visible = false;
            this.btnRight1.Click += new System.EventHandler(this.btnRight1_Click);
            // 
            // btnRight3
            // 
            this.btnRight3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight3.Location = new System.Drawing.Point(184, 52);
            this.btnRight3.Size = new System.Drawing.Size(56, 20);
            this.btnRight3.Text = "button9";
            this.btnRight3.Visible = false;
            this.btnRight3.Click += new System.EventHandler(this.btnRight3_Click);
            // 
            // btnRight2
            // 
            this.btnRight2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight2.Location = new System.Drawing.Point(184, 28);
            this.btnRight2.Size = new System.Drawing.Size(56, 20);
            this.btnRight2.Text = "button8";
            this.btnRight2.Visible = false;
            this.btnRight2.Click += new System.EventHandler(this.btnRight2_Click);
            // 
            // btnRight7
            // 
            this.btnRight7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnRight7.Location = new System.Drawing.Point(184, 148);
            this.btnRight7.Size = new System.Drawing.Size(56, 20);
            this.btnRight7.Text = "button13";
            this.btnRight7.Visible = false;
            this.btnRight7.Click += new System.EventHandler(this.btnRight7_Click);
            // 
            // cmbRight4
            // 
            this.cmbRight4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight4.Location = new System.Drawing.Point(168, 76);
            this.cmbRight4.Size = new System.Drawing.Size(72, 21);
            this.cmbRight4.SelectedIndexChanged += new System.EventHandler(this.cmbRight4_SelectedIndexChanged);
            // 
            // cmbRight1
            // 
            this.cmbRight1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight1.Location = new System.Drawing.Point(168, 4);
            this.cmbRight1.Size = new System.Drawing.Size(72, 21);
            this.cmbRight1.SelectedIndexChanged += new System.EventHandler(this.cmbRight1_SelectedIndexChanged);
            // 
            // cmbRight6
            // 
            this.cmbRight6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight6.Location = new System.Drawing.Point(168, 124);
            this.cmbRight6.Size = new System.Drawing.Size(72, 21);
            this.cmbRight6.SelectedIndexChanged += new System.EventHandler(this.cmbRight6_SelectedIndexChanged);
            // 
            // cmbRight5
            // 
            this.cmbRight5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight5.Location = new System.Drawing.Point(168, 100);
            this.cmbRight5.Size = new System.Drawing.Size(72, 21);
            this.cmbRight5.SelectedIndexChanged += new System.EventHandler(this.cmbRight5_SelectedIndexChanged);
            // 
            // cmbRight3
            // 
            this.cmbRight3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight3.Location = new System.Drawing.Point(168, 52);
            this.cmbRight3.Size = new System.Drawing.Size(72, 21);
            this.cmbRight3.SelectedIndexChanged += new System.EventHandler(this.cmbRight3_SelectedIndexChanged);
            // 
            // cmbRight2
            // 
            this.cmbRight2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbRight2.Location = new System.Drawing.Point(168, 28);
            this.cmbRight2.Size = new System.Drawing.Size(72, 21);
            this.cmbRight2.SelectedIndexChanged += new System.EventHandler(this.cmbRight2_SelectedIndexChanged);
            // 
            // txtMid6
            // 
            this.txtMid6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid6.Location = new System.Drawing.Point(80, 124);
            this.txtMid6.MaxLength = 8;
            this.txtMid6.Size = new System.Drawing.Size(80, 20);
            this.txtMid6.Text = "";
            this.txtMid6.LostFocus += new System.EventHandler(this.txtMid6_LostFocus);
            this.txtMid6.GotFocus += new System.EventHandler(this.txtMid6_GotFocus);
            // 
            // txtMid5
            // 
            this.txtMid5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid5.Location = new System.Drawing.Point(80, 100);
            this.txtMid5.MaxLength = 8;
            this.txtMid5.Size = new System.Drawing.Size(80, 20);
            this.txtMid5.Text = "";
            this.txtMid5.LostFocus += new System.EventHandler(this.txtMid5_LostFocus);
            this.txtMid5.GotFocus += new System.EventHandler(this.txtMid5_GotFocus);
            // 
            // txtMid4
            // 
            this.txtMid4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid4.Location = new System.Drawing.Point(80, 76);
            this.txtMid4.MaxLength = 8;
            this.txtMid4.Size = new System.Drawing.Size(80, 20);
            this.txtMid4.Text = "";
            this.txtMid4.LostFocus += new System.EventHandler(this.txtMid4_LostFocus);
            this.txtMid4.GotFocus += new System.EventHandler(this.txtMid4_GotFocus);
            // 
            // txtMid7
            // 
            this.txtMid7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid7.Location = new System.Drawing.Point(80, 148);
            this.txtMid7.MaxLength = 8;
            this.txtMid7.Size = new System.Drawing.Size(80, 20);
            this.txtMid7.Text = "";
            this.txtMid7.LostFocus += new System.EventHandler(this.txtMid7_LostFocus);
            this.txtMid7.GotFocus += new System.EventHandler(this.txtMid7_GotFocus);
            // 
            // btnMid6
            // 
            this.btnMid6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid6.Location = new System.Drawing.Point(104, 124);
            this.btnMid6.Size = new System.Drawing.Size(56, 20);
            this.btnMid6.Text = "button20";
            this.btnMid6.Visible = false;
            this.btnMid6.Click += new System.EventHandler(this.btnMid6_Click);
            // 
            // btnMid5
            // 
            this.btnMid5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid5.Location = new System.Drawing.Point(104, 100);
            this.btnMid5.Size = new System.Drawing.Size(56, 20);
            this.btnMid5.Text = "button18";
            this.btnMid5.Visible = false;
            this.btnMid5.Click += new System.EventHandler(this.btnMid5_Click);
            // 
            // btnMid4
            // 
            this.btnMid4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid4.Location = new System.Drawing.Point(104, 76);
            this.btnMid4.Size = new System.Drawing.Size(56, 20);
            this.btnMid4.Text = "button17";
            this.btnMid4.Visible = false;
            this.btnMid4.Click += new System.EventHandler(this.btnMid4_Click);
            // 
            // btnMid7
            // 
            this.btnMid7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid7.Location = new System.Drawing.Point(104, 148);
            this.btnMid7.Size = new System.Drawing.Size(56, 20);
            this.btnMid7.Text = "button19";
            this.btnMid7.Visible = false;
            this.btnMid7.Click += new System.EventHandler(this.btnMid7_Click);
            // 
            // txtMid1
            // 
            this.txtMid1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtMid1.Location = new System.Drawing.Point(80, 4);
            this.txtMid1.MaxLength = 8;
            this.txtMid1.Size = new System.Drawing.Size(80, 20);
            this.txtMid1.Text = "";
            this.txtMid1.LostFocus += new System.EventHandler(this.txtMid1_LostFocus);
            this.txtMid1.GotFocus += new System.EventHandler(this.txtMid1_GotFocus);
            // 
            // btnMid1
            // 
            this.btnMid1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMid1.Location = new System.Drawing.Point(104, 4);
            this.btnMid1.Size = new System.Drawing.Size(56, 20);
            this.btnMid1.Text = "button14";
            this.btnMid1.Visible = false;
            this.btnMid1.Click += new System.EventHandler(this.btnMid1_Click);
            // 
            // lblRight1
            // 
            this.lblRight1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight1.Location = new System.Drawing.Point(168, 8);
            this.lblRight1.Size = new System.Drawing.Size(80, 16);
            this.lblRight1.Text = "label9";
            this.lblRight1.Visible = false;
            // 
            // lblRight7
            // 
            this.lblRight7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight7.Location = new System.Drawing.Point(168, 152);
            this.lblRight7.Size = new System.Drawing.Size(80, 16);
            this.lblRight7.Text = "label21";
            this.lblRight7.Visible = false;
            // 
            // lblMid7
            // 
            this.lblMid7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid7.Location = new System.Drawing.Point(80, 152);
            this.lblMid7.Size = new System.Drawing.Size(80, 16);
            this.lblMid7.Text = "label15";
            this.lblMid7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid7.Visible = false;
            // 
            // lblMid6
            // 
            this.lblMid6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid6.Location = new System.Drawing.Point(80, 128);
            this.lblMid6.Size = new System.Drawing.Size(80, 16);
            this.lblMid6.Text = "label14";
            this.lblMid6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid6.Visible = false;
            // 
            // lblRight6
            // 
            this.lblRight6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight6.Location = new System.Drawing.Point(168, 128);
            this.lblRight6.Size = new System.Drawing.Size(80, 16);
            this.lblRight6.Text = "label20";
            this.lblRight6.Visible = false;
            // 
            // lblMid5
            // 
            this.lblMid5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid5.Location = new System.Drawing.Point(80, 104);
            this.lblMid5.Size = new System.Drawing.Size(80, 16);
            this.lblMid5.Text = "label13";
            this.lblMid5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid5.Visible = false;
            // 
            // lblRight5
            // 
            this.lblRight5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight5.Location = new System.Drawing.Point(168, 104);
            this.lblRight5.Size = new System.Drawing.Size(80, 16);
            this.lblRight5.Text = "label19";
            this.lblRight5.Visible = false;
            // 
            // lblRight4
            // 
            this.lblRight4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight4.Location = new System.Drawing.Point(168, 80);
            this.lblRight4.Size = new System.Drawing.Size(80, 16);
            this.lblRight4.Text = "label18";
            this.lblRight4.Visible = false;
            // 
            // lblMid4
            // 
            this.lblMid4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid4.Location = new System.Drawing.Point(80, 80);
            this.lblMid4.Size = new System.Drawing.Size(80, 16);
            this.lblMid4.Text = "label12";
            this.lblMid4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid4.Visible = false;
            // 
            // lblMid3
            // 
            this.lblMid3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid3.Location = new System.Drawing.Point(80, 56);
            this.lblMid3.Size = new System.Drawing.Size(80, 16);
            this.lblMid3.Text = "label11";
            this.lblMid3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid3.Visible = false;
            // 
            // lblRight3
            // 
            this.lblRight3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight3.Location = new System.Drawing.Point(168, 56);
            this.lblRight3.Size = new System.Drawing.Size(80, 16);
            this.lblRight3.Text = "label17";
            this.lblRight3.Visible = false;
            // 
            // lblMid2
            // 
            this.lblMid2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid2.Location = new System.Drawing.Point(80, 32);
            this.lblMid2.Size = new System.Drawing.Size(80, 16);
            this.lblMid2.Text = "label10";
            this.lblMid2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid2.Visible = false;
            // 
            // lblRight2
            // 
            this.lblRight2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRight2.Location = new System.Drawing.Point(168, 32);
            this.lblRight2.Size = new System.Drawing.Size(80, 16);
            this.lblRight2.Text = "label16";
            this.lblRight2.Visible = false;
            // 
            // lblMid1
            // 
            this.lblMid1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMid1.Location = new System.Drawing.Point(80, 8);
            this.lblMid1.Size = new System.Drawing.Size(80, 16);
            this.lblMid1.Text = "label8";
            this.lblMid1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMid1.Visible = false;
            // 
            // lblLeft8
            // 
            this.lblLeft8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblLeft8.Location = new System.Drawing.Point(0, 176);
            this.lblLeft8.Size = new System.Drawing.Size(80, 16);
            this.lblLeft8.Text = "label1";
            this.lblLeft8.Visible = false;
            // 
            // panelCorrectForm
            // 
            this.panelCorrectForm.Controls.Add(this.btnCorr14);
            this.panelCorrectForm.Controls.Add(this.lblCorr27);
            this.panelCorrectForm.Controls.Add(this.lblCorr26);
            this.panelCorrectForm.Controls.Add(this.btnCorr6);
            this.panelCorrectForm.Controls.Add(this.btnCorr5);
            this.panelCorrectForm.Controls.Add(this.btnCorr9);
            this.panelCorrectForm.Controls.Add(this.btnCorr8);
            this.panelCorrectForm.Controls.Add(this.btnCorr7);
            this.panelCorrectForm.Controls.Add(this.btnCorr4);
            this.panelCorrectForm.Controls.Add(this.btnCorr3);
            this.panelCorrectForm.Controls.Add(this.btnCorr2);
            this.panelCorrectForm.Controls.Add(this.btnCorr13);
            this.panelCorrectForm.Controls.Add(this.btnCorr12);
            this.panelCorrectForm.Controls.Add(this.btnCorr11);
            this.panelCorrectForm.Controls.Add(this.btnCorr10);
            this.panelCorrectForm.Controls.Add(this.btnCorr1);
            this.panelCorrectForm.Controls.Add(this.lblCorr25);
            this.panelCorrectForm.Controls.Add(this.lblCorr24);
            this.panelCorrectForm.Controls.Add(this.lblCorr23);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr15);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr10);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr14);
            this.panelCorrectForm.Controls.Add(this.lblCorr22);
            this.panelCorrectForm.Controls.Add(this.lblCorr21);
            this.panelCorrectForm.Controls.Add(this.lblCorr20);
            this.panelCorrectForm.Controls.Add(this.txtCorr7);
            this.panelCorrectForm.Controls.Add(this.dummyTextBox);
            this.panelCorrectForm.Controls.Add(this.lblCorr16);
            this.panelCorrectForm.Controls.Add(this.lblCorr7);
            this.panelCorrectForm.Controls.Add(this.btnComCor4);
            this.panelCorrectForm.Controls.Add(this.btnComCor3);
            this.panelCorrectForm.Controls.Add(this.btnComCor2);
            this.panelCorrectForm.Controls.Add(this.lblCorr4);
            this.panelCorrectForm.Controls.Add(this.btnComCor1);
            this.panelCorrectForm.Controls.Add(this.lblCorr6);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr2);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr3);
            this.panelCorrectForm.Controls.Add(this.txtCorr2);
            this.panelCorrectForm.Controls.Add(this.lblCorr5);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr8);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr6);
            this.panelCorrectForm.Controls.Add(this.txtCorr4);
            this.panelCorrectForm.Controls.Add(this.txtCorr6);
            this.panelCorrectForm.Controls.Add(this.lblCorr14);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr7);
            this.panelCorrectForm.Controls.Add(this.lblCorr9);
            this.panelCorrectForm.Controls.Add(this.lblCorr1);
            this.panelCorrectForm.Controls.Add(this.txtCorr1);
            this.panelCorrectForm.Controls.Add(this.lblCorr2);
            this.panelCorrectForm.Controls.Add(this.lblCorr3);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr1);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr9);
            this.panelCorrectForm.Controls.Add(this.lblCorr8);
            this.panelCorrectForm.Controls.Add(this.txtCorr3);
            this.panelCorrectForm.Controls.Add(this.lblCorr13);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr13);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr11);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr4);
            this.panelCorrectForm.Controls.Add(this.lblCorr18);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr12);
            this.panelCorrectForm.Controls.Add(this.lblCorr11);
            this.panelCorrectForm.Controls.Add(this.lblCorr10);
            this.panelCorrectForm.Controls.Add(this.label2);
            this.panelCorrectForm.Controls.Add(this.lblCorr17);
            this.panelCorrectForm.Controls.Add(this.lblCorr19);
            this.panelCorrectForm.Controls.Add(this.cmbBoxCorr5);
            this.panelCorrectForm.Controls.Add(this.lblCorr15);
            this.panelCorrectForm.Controls.Add(this.txtCorr5);
            this.panelCorrectForm.Controls.Add(this.lblCorr12);
            this.panelCorrectForm.Location = new System.Drawing.Point(0, 64);
            this.panelCorrectForm.Size = new System.Drawing.Size(240, 196);
            this.panelCorrectForm.Visible = false;
            this.panelCorrectForm.GotFocus += new System.EventHandler(this.panelCorrectForm_GotFocus);
            // 
            // btnCorr14
            // 
            this.btnCorr14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr14.Location = new System.Drawing.Point(54, 101);
            this.btnCorr14.Size = new System.Drawing.Size(132, 20);
            this.btnCorr14.Text = "btnCorr14";
            this.btnCorr14.Visible = false;
            this.btnCorr14.Click += new System.EventHandler(this.btnCorr14_Click);
            // 
            // lblCorr27
            // 
            this.lblCorr27.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr27.Location = new System.Drawing.Point(128, 32);
            this.lblCorr27.Size = new System.Drawing.Size(72, 20);
            this.lblCorr27.Text = "lblCorr27";
            this.lblCorr27.Visible = false;
            // 
            // lblCorr26
            // 
            this.lblCorr26.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr26.Location = new System.Drawing.Point(40, 32);
            this.lblCorr26.Text = "lblCorr26";
            this.lblCorr26.Visible = false;
            // 
            // btnCorr6
            // 
            this.btnCorr6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr6.Location = new System.Drawing.Point(80, 80);
            this.btnCorr6.Size = new System.Drawing.Size(72, 44);
            this.btnCorr6.Text = "▼";
            this.btnCorr6.Visible = false;
            this.btnCorr6.Click += new System.EventHandler(this.btnCorr6_Click);
            // 
            // btnCorr5
            // 
            this.btnCorr5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr5.Location = new System.Drawing.Point(80, 28);
            this.btnCorr5.Size = new System.Drawing.Size(72, 44);
            this.btnCorr5.Text = "▲";
            this.btnCorr5.Visible = false;
            this.btnCorr5.Click += new System.EventHandler(this.btnCorr5_Click);
            // 
            // btnCorr9
            // 
            this.btnCorr9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr9.Location = new System.Drawing.Point(40, 53);
            this.btnCorr9.Size = new System.Drawing.Size(168, 20);
            this.btnCorr9.Text = "btnCorr9";
            this.btnCorr9.Visible = false;
            this.btnCorr9.Click += new System.EventHandler(this.btnCorr9_Click);
            // 
            // btnCorr8
            // 
            this.btnCorr8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr8.Location = new System.Drawing.Point(40, 29);
            this.btnCorr8.Size = new System.Drawing.Size(168, 20);
            this.btnCorr8.Text = "btnCorr8";
            this.btnCorr8.Visible = false;
            this.btnCorr8.Click += new System.EventHandler(this.btnCorr8_Click);
            // 
            // btnCorr7
            // 
            this.btnCorr7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr7.Location = new System.Drawing.Point(40, 5);
            this.btnCorr7.Size = new System.Drawing.Size(168, 20);
            this.btnCorr7.Text = "btnCorr7";
            this.btnCorr7.Visible = false;
            this.btnCorr7.Click += new System.EventHandler(this.btnCorr7_Click);
            // 
            // btnCorr4
            // 
            this.btnCorr4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr4.Location = new System.Drawing.Point(64, 77);
            this.btnCorr4.Size = new System.Drawing.Size(112, 20);
            this.btnCorr4.Text = "btnCorr4";
            this.btnCorr4.Visible = false;
            this.btnCorr4.Click += new System.EventHandler(this.btnCorr4_Click);
            // 
            // btnCorr3
            // 
            this.btnCorr3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr3.Location = new System.Drawing.Point(64, 53);
            this.btnCorr3.Size = new System.Drawing.Size(112, 20);
            this.btnCorr3.Text = "btnCorr3";
            this.btnCorr3.Visible = false;
            this.btnCorr3.Click += new System.EventHandler(this.btnCorr3_Click);
            // 
            // btnCorr2
            // 
            this.btnCorr2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr2.Location = new System.Drawing.Point(64, 29);
            this.btnCorr2.Size = new System.Drawing.Size(112, 20);
            this.btnCorr2.Text = "btnCorr2";
            this.btnCorr2.Visible = false;
            this.btnCorr2.Click += new System.EventHandler(this.btnCorr2_Click);
            // 
            // btnCorr13
            // 
            this.btnCorr13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr13.Location = new System.Drawing.Point(40, 100);
            this.btnCorr13.Size = new System.Drawing.Size(168, 20);
            this.btnCorr13.Text = "btnCorr13";
            this.btnCorr13.Visible = false;
            this.btnCorr13.Click += new System.EventHandler(this.btnCorr13_Click);
            // 
            // btnCorr12
            // 
            this.btnCorr12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr12.Location = new System.Drawing.Point(82, 100);
            this.btnCorr12.Size = new System.Drawing.Size(144, 20);
            this.btnCorr12.Text = "btnCorr12";
            this.btnCorr12.Visible = false;
            this.btnCorr12.Click += new System.EventHandler(this.btnCorr12_Click);
            // 
            // btnCorr11
            // 
            this.btnCorr11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr11.Location = new System.Drawing.Point(8, 100);
            this.btnCorr11.Text = "btnCorr11";
            this.btnCorr11.Visible = false;
            this.btnCorr11.Click += new System.EventHandler(this.btnCorr11_Click);
            // 
            // btnCorr10
            // 
            this.btnCorr10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr10.Location = new System.Drawing.Point(40, 77);
            this.btnCorr10.Size = new System.Drawing.Size(168, 20);
            this.btnCorr10.Text = "btnCorr10";
            this.btnCorr10.Visible = false;
            this.btnCorr10.Click += new System.EventHandler(this.btnCorr10_Click);
            // 
            // btnCorr1
            // 
            this.btnCorr1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCorr1.Location = new System.Drawing.Point(64, 5);
            this.btnCorr1.Size = new System.Drawing.Size(112, 20);
            this.btnCorr1.Text = "btnCorr1";
            this.btnCorr1.Visible = false;
            this.btnCorr1.Click += new System.EventHandler(this.btnCorr1_Click);
            // 
            // lblCorr25
            // 
            this.lblCorr25.Location = new System.Drawing.Point(8, 127);
            this.lblCorr25.Size = new System.Drawing.Size(230, 16);
            this.lblCorr25.Text = "lblCorr25";
            this.lblCorr25.Visible = false;
            // 
            // lblCorr24
            // 
            this.lblCorr24.Location = new System.Drawing.Point(8, 106);
            this.lblCorr24.Size = new System.Drawing.Size(230, 16);
            this.lblCorr24.Text = "lblCorr24";
            this.lblCorr24.Visible = false;
            // 
            // lblCorr23
            // 
            this.lblCorr23.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr23.Location = new System.Drawing.Point(162, 31);
            this.lblCorr23.Size = new System.Drawing.Size(30, 16);
            this.lblCorr23.Text = "lblCorr23";
            this.lblCorr23.Visible = false;
            // 
            // cmbBoxCorr15
            // 
            this.cmbBoxCorr15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr15.Location = new System.Drawing.Point(72, 28);
            this.cmbBoxCorr15.Size = new System.Drawing.Size(80, 21);
            this.cmbBoxCorr15.Visible = false;
            this.cmbBoxCorr15.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr15_SelectedIndexChanged);
            // 
            // cmbBoxCorr10
            // 
            this.cmbBoxCorr10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr10.Location = new System.Drawing.Point(172, 29);
            this.cmbBoxCorr10.Size = new System.Drawing.Size(64, 21);
            this.cmbBoxCorr10.Visible = false;
            this.cmbBoxCorr10.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr10_SelectedIndexChanged);
            // 
            // cmbBoxCorr14
            // 
            this.cmbBoxCorr14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr14.Location = new System.Drawing.Point(160, 56);
            this.cmbBoxCorr14.Size = new System.Drawing.Size(50, 21);
            this.cmbBoxCorr14.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr14_SelectedIndexChanged);
            // 
            // lblCorr22
            // 
            this.lblCorr22.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr22.Location = new System.Drawing.Point(160, 80);
            this.lblCorr22.Size = new System.Drawing.Size(50, 16);
            this.lblCorr22.Text = "lblCorr22";
            this.lblCorr22.Visible = false;
            // 
            // lblCorr21
            // 
            this.lblCorr21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr21.Location = new System.Drawing.Point(72, 80);
            this.lblCorr21.Size = new System.Drawing.Size(80, 16);
            this.lblCorr21.Text = "lblCorr21";
            this.lblCorr21.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCorr21.Visible = false;
            // 
            // lblCorr20
            // 
            this.lblCorr20.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr20.Location = new System.Drawing.Point(72, 56);
            this.lblCorr20.Size = new System.Drawing.Size(80, 16);
            this.lblCorr20.Text = "lblCorr20";
            this.lblCorr20.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCorr20.Visible = false;
            // 
            // txtCorr7
            // 
            this.txtCorr7.Location = new System.Drawing.Point(90, 29);
            this.txtCorr7.Size = new System.Drawing.Size(80, 20);
            this.txtCorr7.Text = "txtCorr7";
            this.txtCorr7.LostFocus += new System.EventHandler(this.txtCorr7_LostFocus);
            this.txtCorr7.GotFocus += new System.EventHandler(this.txtCorr7_GotFocus);
            // 
            // dummyTextBox
            // 
            this.dummyTextBox.Location = new System.Drawing.Point(0, 152);
            this.dummyTextBox.Size = new System.Drawing.Size(8, 20);
            this.dummyTextBox.Text = "dummyTextBox";
            this.dummyTextBox.Visible = false;
            // 
            // lblCorr16
            // 
            this.lblCorr16.Location = new System.Drawing.Point(176, 56);
            this.lblCorr16.Size = new System.Drawing.Size(48, 16);
            this.lblCorr16.Text = "lblCorr16";
            this.lblCorr16.Visible = false;
            // 
            // lblCorr7
            // 
            this.lblCorr7.Location = new System.Drawing.Point(8, 148);
            this.lblCorr7.Size = new System.Drawing.Size(70, 16);
            this.lblCorr7.Text = "lblCorr7";
            this.lblCorr7.Visible = false;
            // 
            // btnComCor4
            // 
            this.btnComCor4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnComCor4.Location = new System.Drawing.Point(180, 172);
            this.btnComCor4.Size = new System.Drawing.Size(60, 24);
            this.btnComCor4.Click += new System.EventHandler(this.btnComCor4_Click);
            // 
            // btnComCor3
            // 
            this.btnComCor3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnComCor3.Location = new System.Drawing.Point(120, 172);
            this.btnComCor3.Size = new System.Drawing.Size(60, 24);
            this.btnComCor3.Click += new System.EventHandler(this.btnComCor3_Click);
            // 
            // btnComCor2
            // 
            this.btnComCor2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnComCor2.Location = new System.Drawing.Point(60, 172);
            this.btnComCor2.Size = new System.Drawing.Size(60, 24);
            this.btnComCor2.Click += new System.EventHandler(this.btnComCor2_Click);
            // 
            // lblCorr4
            // 
            this.lblCorr4.Location = new System.Drawing.Point(8, 127);
            this.lblCorr4.Size = new System.Drawing.Size(60, 16);
            this.lblCorr4.Text = "lblCorr4";
            this.lblCorr4.Visible = false;
            this.lblCorr4.ParentChanged += new System.EventHandler(this.lblCorr4_ParentChanged);
            // 
            // btnComCor1
            // 
            this.btnComCor1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnComCor1.Location = new System.Drawing.Point(0, 172);
            this.btnComCor1.Size = new System.Drawing.Size(60, 24);
            this.btnComCor1.Click += new System.EventHandler(this.btnComCor1_Click);
            // 
            // lblCorr6
            // 
            this.lblCorr6.Location = new System.Drawing.Point(160, 127);
            this.lblCorr6.Size = new System.Drawing.Size(74, 16);
            this.lblCorr6.Text = "lblCorr6";
            this.lblCorr6.Visible = false;
            // 
            // cmbBoxCorr2
            // 
            this.cmbBoxCorr2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr2.Location = new System.Drawing.Point(160, 123);
            this.cmbBoxCorr2.Size = new System.Drawing.Size(80, 21);
            this.cmbBoxCorr2.Visible = false;
            this.cmbBoxCorr2.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr2_SelectedIndexChanged);
            // 
            // cmbBoxCorr3
            // 
            this.cmbBoxCorr3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr3.Location = new System.Drawing.Point(160, 145);
            this.cmbBoxCorr3.Size = new System.Drawing.Size(80, 21);
            this.cmbBoxCorr3.Visible = false;
            this.cmbBoxCorr3.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr3_SelectedIndexChanged);
            // 
            // txtCorr2
            // 
            this.txtCorr2.Location = new System.Drawing.Point(78, 123);
            this.txtCorr2.Size = new System.Drawing.Size(80, 20);
            this.txtCorr2.Text = "txtCorr2";
            // 
            // lblCorr5
            // 
            this.lblCorr5.Location = new System.Drawing.Point(80, 127);
            this.lblCorr5.Size = new System.Drawing.Size(72, 16);
            this.lblCorr5.Text = "lblCorr5";
            this.lblCorr5.Visible = false;
            // 
            // cmbBoxCorr8
            // 
            this.cmbBoxCorr8.Location = new System.Drawing.Point(44, 52);
            this.cmbBoxCorr8.Size = new System.Drawing.Size(166, 21);
            this.cmbBoxCorr8.Visible = false;
            // 
            // cmbBoxCorr6
            // 
            this.cmbBoxCorr6.Location = new System.Drawing.Point(96, 52);
            this.cmbBoxCorr6.Size = new System.Drawing.Size(144, 21);
            this.cmbBoxCorr6.Visible = false;
            // 
            // txtCorr4
            // 
            this.txtCorr4.Location = new System.Drawing.Point(88, 54);
            this.txtCorr4.Size = new System.Drawing.Size(80, 20);
            this.txtCorr4.Text = "txtCorr4";
            this.txtCorr4.LostFocus += new System.EventHandler(this.txtCorr4_LostFocus);
            this.txtCorr4.GotFocus += new System.EventHandler(this.txtCorr4_GotFocus);
            // 
            // txtCorr6
            // 
            this.txtCorr6.Location = new System.Drawing.Point(40, 77);
            this.txtCorr6.MaxLength = 16;
            this.txtCorr6.Size = new System.Drawing.Size(176, 20);
            this.txtCorr6.Text = "txtCorr6";
            this.txtCorr6.LostFocus += new System.EventHandler(this.txtCorr6_LostFocus);
            this.txtCorr6.GotFocus += new System.EventHandler(this.txtCorr6_GotFocus);
            this.txtCorr6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCorr6_KeyUp);
            // 
            // lblCorr14
            // 
            this.lblCorr14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr14.Location = new System.Drawing.Point(8, 80);
            this.lblCorr14.Size = new System.Drawing.Size(80, 16);
            this.lblCorr14.Text = "lblCorr14";
            this.lblCorr14.Visible = false;
            // 
            // cmbBoxCorr7
            // 
            this.cmbBoxCorr7.Location = new System.Drawing.Point(96, 80);
            this.cmbBoxCorr7.Size = new System.Drawing.Size(144, 21);
            this.cmbBoxCorr7.Visible = false;
            // 
            // lblCorr9
            // 
            this.lblCorr9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr9.Location = new System.Drawing.Point(160, 148);
            this.lblCorr9.Size = new System.Drawing.Size(74, 16);
            this.lblCorr9.Text = "lblCorr9";
            this.lblCorr9.Visible = false;
            // 
            // lblCorr1
            // 
            this.lblCorr1.Location = new System.Drawing.Point(8, 105);
            this.lblCorr1.Size = new System.Drawing.Size(60, 16);
            this.lblCorr1.Text = "lblCorr1";
            this.lblCorr1.Visible = false;
            // 
            // txtCorr1
            // 
            this.txtCorr1.Location = new System.Drawing.Point(78, 101);
            this.txtCorr1.Size = new System.Drawing.Size(80, 20);
            this.txtCorr1.Text = "txtCorr1";
            // 
            // lblCorr2
            // 
            this.lblCorr2.Location = new System.Drawing.Point(80, 105);
            this.lblCorr2.Size = new System.Drawing.Size(72, 16);
            this.lblCorr2.Text = "lblCorr2";
            this.lblCorr2.Visible = false;
            // 
            // lblCorr3
            // 
            this.lblCorr3.Location = new System.Drawing.Point(160, 105);
            this.lblCorr3.Size = new System.Drawing.Size(74, 16);
            this.lblCorr3.Text = "lblCorr3";
            this.lblCorr3.Visible = false;
            // 
            // cmbBoxCorr1
            // 
            this.cmbBoxCorr1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr1.Location = new System.Drawing.Point(160, 101);
            this.cmbBoxCorr1.Size = new System.Drawing.Size(72, 21);
            this.cmbBoxCorr1.Visible = false;
            this.cmbBoxCorr1.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr1_SelectedIndexChanged);
            // 
            // cmbBoxCorr9
            // 
            this.cmbBoxCorr9.Location = new System.Drawing.Point(80, 28);
            this.cmbBoxCorr9.Size = new System.Drawing.Size(112, 21);
            this.cmbBoxCorr9.Visible = false;
            // 
            // lblCorr8
            // 
            this.lblCorr8.Location = new System.Drawing.Point(80, 148);
            this.lblCorr8.Size = new System.Drawing.Size(72, 16);
            this.lblCorr8.Text = "lblCorr8";
            this.lblCorr8.Visible = false;
            // 
            // txtCorr3
            // 
            this.txtCorr3.Location = new System.Drawing.Point(78, 145);
            this.txtCorr3.Size = new System.Drawing.Size(80, 20);
            this.txtCorr3.Text = "txtCorr3";
            // 
            // lblCorr13
            // 
            this.lblCorr13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr13.Location = new System.Drawing.Point(8, 56);
            this.lblCorr13.Size = new System.Drawing.Size(80, 16);
            this.lblCorr13.Text = "lblCorr13";
            this.lblCorr13.Visible = false;
            // 
            // cmbBoxCorr13
            // 
            this.cmbBoxCorr13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr13.Location = new System.Drawing.Point(72, 32);
            this.cmbBoxCorr13.Size = new System.Drawing.Size(112, 21);
            this.cmbBoxCorr13.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr13_SelectedIndexChanged);
            // 
            // cmbBoxCorr11
            // 
            this.cmbBoxCorr11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr11.Location = new System.Drawing.Point(90, 6);
            this.cmbBoxCorr11.Size = new System.Drawing.Size(104, 21);
            this.cmbBoxCorr11.Visible = false;
            this.cmbBoxCorr11.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr11_SelectedIndexChanged);
            // 
            // cmbBoxCorr4
            // 
            this.cmbBoxCorr4.Location = new System.Drawing.Point(96, 4);
            this.cmbBoxCorr4.Size = new System.Drawing.Size(144, 21);
            this.cmbBoxCorr4.Visible = false;
            // 
            // lblCorr18
            // 
            this.lblCorr18.Location = new System.Drawing.Point(80, 8);
            this.lblCorr18.Size = new System.Drawing.Size(144, 20);
            this.lblCorr18.Text = "lblCorr18";
            // 
            // cmbBoxCorr12
            // 
            this.cmbBoxCorr12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.cmbBoxCorr12.Location = new System.Drawing.Point(72, 8);
            this.cmbBoxCorr12.Size = new System.Drawing.Size(112, 21);
            this.cmbBoxCorr12.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCorr12_SelectedIndexChanged);
            // 
            // lblCorr11
            // 
            this.lblCorr11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr11.Location = new System.Drawing.Point(8, 8);
            this.lblCorr11.Size = new System.Drawing.Size(80, 16);
            this.lblCorr11.Text = "lblCorr11";
            this.lblCorr11.Visible = false;
            // 
            // lblCorr10
            // 
            this.lblCorr10.Location = new System.Drawing.Point(16, 4);
            this.lblCorr10.Size = new System.Drawing.Size(96, 20);
            this.lblCorr10.Text = "label10";
            this.lblCorr10.Visible = false;
            // 
            // label2
            // 
            this.label2.Size = new System.Drawing.Size(88, 20);
            this.label2.Visible = false;
            // 
            // lblCorr17
            // 
            this.lblCorr17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr17.Location = new System.Drawing.Point(8, 8);
            this.lblCorr17.Size = new System.Drawing.Size(224, 16);
            this.lblCorr17.Text = "lblCorr17";
            this.lblCorr17.Visible = false;
            // 
            // lblCorr19
            // 
            this.lblCorr19.Location = new System.Drawing.Point(192, 28);
            this.lblCorr19.Size = new System.Drawing.Size(32, 24);
            this.lblCorr19.Text = "lblCorr19";
            this.lblCorr19.Visible = false;
            // 
            // cmbBoxCorr5
            // 
            this.cmbBoxCorr5.Location = new System.Drawing.Point(96, 28);
            this.cmbBoxCorr5.Size = new System.Drawing.Size(144, 21);
            this.cmbBoxCorr5.Visible = false;
            // 
            // lblCorr15
            // 
            this.lblCorr15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr15.Location = new System.Drawing.Point(8, 32);
            this.lblCorr15.Size = new System.Drawing.Size(216, 16);
            this.lblCorr15.Text = "lblCorr15";
            this.lblCorr15.Visible = false;
            // 
            // txtCorr5
            // 
            this.txtCorr5.Location = new System.Drawing.Point(40, 29);
            this.txtCorr5.MaxLength = 16;
            this.txtCorr5.Size = new System.Drawing.Size(176, 20);
            this.txtCorr5.Text = "txtCorr5";
            this.txtCorr5.LostFocus += new System.EventHandler(this.txtCorr5_LostFocus);
            this.txtCorr5.GotFocus += new System.EventHandler(this.txtCorr5_GotFocus);
            this.txtCorr5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCorr5_KeyUp);
            // 
            // lblCorr12
            // 
            this.lblCorr12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblCorr12.Location = new System.Drawing.Point(8, 32);
            this.lblCorr12.Size = new System.Drawing.Size(80, 16);
            this.lblCorr12.Text = "lblCorr12";
            this.lblCorr12.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(120, 32);
            this.pictureBox1.Size = new System.Drawing.Size(30, 15);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnHome
            // 
            this.btnHome.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnHome.Location = new System.Drawing.Point(0, 268);
            this.btnHome.Size = new System.Drawing.Size(60, 24);
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnSummary
            // 
            this.btnSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSummary.Location = new System.Drawing.Point(60, 268);
            this.btnSummary.Size = new System.Drawing.Size(60, 24);
            this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(120, 268);
            this.btnSetting.Size = new System.Drawing.Size(60, 24);
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnView.Location = new System.Drawing.Point(180, 268);
            this.btnView.Size = new System.Drawing.Size(60, 24);
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // pnlDeviceForm
            // 
            this.pnlDeviceForm.Controls.Add(this.lblOpeMode);
            this.pnlDeviceForm.Controls.Add(this.btnSetMode);
            this.pnlDeviceForm.Controls.Add(this.btnMoniMode);
            this.pnlDeviceForm.Controls.Add(this.btnAll);
            this.pnlDeviceForm.Controls.Add(this.btnMent);
            this.pnlDeviceForm.Controls.Add(this.btnPre);
            this.pnlDeviceForm.Location = new System.Drawing.Point(0, 68);
            this.pnlDeviceForm.Size = new System.Drawing.Size(240, 196);
            this.pnlDeviceForm.Visible = false;
            // 
            // lblOpeMode
            // 
            this.lblOpeMode.Location = new System.Drawing.Point(28, 114);
            this.lblOpeMode.Size = new System.Drawing.Size(176, 20);
            this.lblOpeMode.Visible = false;
            // 
            // btnSetMode
            // 
            this.btnSetMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSetMode.Location = new System.Drawing.Point(44, 170);
            this.btnSetMode.Size = new System.Drawing.Size(160, 24);
            this.btnSetMode.Visible = false;
            this.btnSetMode.Click += new System.EventHandler(this.btnSetMode_Click);
            // 
            // btnMoniMode
            // 
            this.btnMoniMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMoniMode.Location = new System.Drawing.Point(44, 136);
            this.btnMoniMode.Size = new System.Drawing.Size(160, 24);
            this.btnMoniMode.Visible = false;
            this.btnMoniMode.Click += new System.EventHandler(this.btnMoniMode_Click);
            // 
            // btnAll
            // 
            this.btnAll.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnAll.Location = new System.Drawing.Point(44, 84);
            this.btnAll.Size = new System.Drawing.Size(160, 24);
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnMent
            // 
            this.btnMent.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMent.Location = new System.Drawing.Point(44, 48);
            this.btnMent.Size = new System.Drawing.Size(160, 24);
            this.btnMent.Click += new System.EventHandler(this.btnMent_Click);
            // 
            // btnPre
            // 
            this.btnPre.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnPre.Location = new System.Drawing.Point(44, 12);
            this.btnPre.Size = new System.Drawing.Size(160, 24);
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // pnlFuncMenu
            // 
            this.pnlFuncMenu.Controls.Add(this.lblPage);
            this.pnlFuncMenu.Controls.Add(this.btnMenu10);
            this.pnlFuncMenu.Controls.Add(this.btnMenu9);
            this.pnlFuncMenu.Controls.Add(this.btnMenu8);
            this.pnlFuncMenu.Controls.Add(this.btnMenu7);
            this.pnlFuncMenu.Controls.Add(this.btnMenu6);
            this.pnlFuncMenu.Controls.Add(this.btnMenu5);
            this.pnlFuncMenu.Controls.Add(this.btnMenu4);
            this.pnlFuncMenu.Controls.Add(this.btnMenu3);
            this.pnlFuncMenu.Controls.Add(this.btnMenu2);
            this.pnlFuncMenu.Controls.Add(this.btnMenu1);
            this.pnlFuncMenu.Controls.Add(this.btnCommand24);
            this.pnlFuncMenu.Controls.Add(this.btnCommand23);
            this.pnlFuncMenu.Controls.Add(this.btnCommand21);
            this.pnlFuncMenu.Location = new System.Drawing.Point(0, 68);
            this.pnlFuncMenu.Size = new System.Drawing.Size(32, 28);
            this.pnlFuncMenu.Visible = false;
            // 
            // lblPage
            // 
            this.lblPage.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblPage.Location = new System.Drawing.Point(64, 176);
            this.lblPage.Size = new System.Drawing.Size(48, 12);
            this.lblPage.Text = "1/1";
            this.lblPage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnMenu10
            // 
            this.btnMenu10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu10.Location = new System.Drawing.Point(128, 136);
            this.btnMenu10.Size = new System.Drawing.Size(112, 24);
            this.btnMenu10.Text = "button1";
            this.btnMenu10.Click += new System.EventHandler(this.btnMenu10_Click);
            // 
            // btnMenu9
            // 
            this.btnMenu9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu9.Location = new System.Drawing.Point(0, 136);
            this.btnMenu9.Size = new System.Drawing.Size(112, 24);
            this.btnMenu9.Text = "button1";
            this.btnMenu9.Click += new System.EventHandler(this.btnMenu9_Click);
            // 
            // btnMenu8
            // 
            this.btnMenu8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu8.Location = new System.Drawing.Point(128, 104);
            this.btnMenu8.Size = new System.Drawing.Size(112, 24);
            this.btnMenu8.Text = "button1";
            this.btnMenu8.Click += new System.EventHandler(this.btnMenu8_Click);
            // 
            // btnMenu7
            // 
            this.btnMenu7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu7.Location = new System.Drawing.Point(0, 104);
            this.btnMenu7.Size = new System.Drawing.Size(112, 24);
            this.btnMenu7.Text = "button1";
            this.btnMenu7.Click += new System.EventHandler(this.btnMenu7_Click);
            // 
            // btnMenu6
            // 
            this.btnMenu6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu6.Location = new System.Drawing.Point(128, 72);
            this.btnMenu6.Size = new System.Drawing.Size(112, 24);
            this.btnMenu6.Text = "button1";
            this.btnMenu6.Click += new System.EventHandler(this.btnMenu6_Click);
            // 
            // btnMenu5
            // 
            this.btnMenu5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu5.Location = new System.Drawing.Point(0, 72);
            this.btnMenu5.Size = new System.Drawing.Size(112, 24);
            this.btnMenu5.Text = "button1";
            this.btnMenu5.Click += new System.EventHandler(this.btnMenu5_Click);
            // 
            // btnMenu4
            // 
            this.btnMenu4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu4.Location = new System.Drawing.Point(128, 40);
            this.btnMenu4.Size = new System.Drawing.Size(112, 24);
            this.btnMenu4.Text = "button1";
            this.btnMenu4.Click += new System.EventHandler(this.btnMenu4_Click);
            // 
            // btnMenu3
            // 
            this.btnMenu3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu3.Location = new System.Drawing.Point(0, 40);
            this.btnMenu3.Size = new System.Drawing.Size(112, 24);
            this.btnMenu3.Text = "button1";
            this.btnMenu3.Click += new System.EventHandler(this.btnMenu3_Click);
            // 
            // btnMenu2
            // 
            this.btnMenu2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu2.Location = new System.Drawing.Point(128, 8);
            this.btnMenu2.Size = new System.Drawing.Size(112, 24);
            this.btnMenu2.Text = "button1";
            this.btnMenu2.Click += new System.EventHandler(this.btnMenu2_Click);
            // 
            // btnMenu1
            // 
            this.btnMenu1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnMenu1.Location = new System.Drawing.Point(0, 8);
            this.btnMenu1.Size = new System.Drawing.Size(112, 24);
            this.btnMenu1.Text = "button1";
            this.btnMenu1.Click += new System.EventHandler(this.btnMenu1_Click);
            // 
            // btnCommand24
            // 
            this.btnCommand24.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand24.Location = new System.Drawing.Point(180, 172);
            this.btnCommand24.Size = new System.Drawing.Size(60, 24);
            this.btnCommand24.Click += new System.EventHandler(this.btnCommand24_Click);
            // 
            // btnCommand23
            // 
            this.btnCommand23.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand23.Location = new System.Drawing.Point(120, 172);
            this.btnCommand23.Size = new System.Drawing.Size(60, 24);
            this.btnCommand23.Click += new System.EventHandler(this.btnCommand23_Click);
            // 
            // btnCommand21
            // 
            this.btnCommand21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand21.Location = new System.Drawing.Point(0, 172);
            this.btnCommand21.Size = new System.Drawing.Size(60, 24);
            this.btnCommand21.Click += new System.EventHandler(this.btnCommand21_Click);
            // 
            // pnlView
            // 
            this.pnlView.Controls.Add(this.btnViewHelp);
            this.pnlView.Controls.Add(this.label1);
            this.pnlView.Controls.Add(this.btnCommand34);
            this.pnlView.Controls.Add(this.button2btnCommand33);
            this.pnlView.Controls.Add(this.btnCommand32);
            this.pnlView.Controls.Add(this.btnCommand31);
            this.pnlView.Location = new System.Drawing.Point(0, 24);
            this.pnlView.Size = new System.Drawing.Size(248, 240);
            // 
            // btnViewHelp
            // 
            this.btnViewHelp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnViewHelp.Location = new System.Drawing.Point(216, 4);
            this.btnViewHelp.Size = new System.Drawing.Size(16, 24);
            this.btnViewHelp.Click += new System.EventHandler(this.btnViewHelp_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 4);
            this.label1.Size = new System.Drawing.Size(8, 12);
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // btnCommand34
            // 
            this.btnCommand34.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand34.Location = new System.Drawing.Point(180, 216);
            this.btnCommand34.Size = new System.Drawing.Size(60, 24);
            this.btnCommand34.Click += new System.EventHandler(this.btnCommand34_Click);
            // 
            // button2btnCommand33
            // 
            this.button2btnCommand33.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.button2btnCommand33.Location = new System.Drawing.Point(120, 216);
            this.button2btnCommand33.Size = new System.Drawing.Size(60, 24);
            this.button2btnCommand33.Click += new System.EventHandler(this.button2btnCommand33_Click);
            // 
            // btnCommand32
            // 
            this.btnCommand32.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand32.Location = new System.Drawing.Point(60, 216);
            this.btnCommand32.Size = new System.Drawing.Size(60, 24);
            this.btnCommand32.Click += new System.EventHandler(this.btnCommand32_Click);
            // 
            // btnCommand31
            // 
            this.btnCommand31.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCommand31.Location = new System.Drawing.Point(0, 216);
            this.btnCommand31.Size = new System.Drawing.Size(60, 24);
            this.btnCommand31.Click += new System.EventHandler(this.button6_Click);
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
            // panelTwoColumnesForm
            // 
            this.panelTwoColumnesForm.Controls.Add(this.lab1);
            this.panelTwoColumnesForm.Controls.Add(this.btnCom2col4);
            this.panelTwoColumnesForm.Controls.Add(this.btnCom2col3);
            this.panelTwoColumnesForm.Controls.Add(this.btnCom2col2);
            this.panelTwoColumnesForm.Controls.Add(this.btnCom2col1);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col2);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col1);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col3);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col4);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col5);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col6);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col7);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col8);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col9);
            this.panelTwoColumnesForm.Controls.Add(this.btn2Col10);
            this.panelTwoColumnesForm.Controls.Add(this.lab2);
            this.panelTwoColumnesForm.Controls.Add(this.lab3);
            this.panelTwoColumnesForm.Controls.Add(this.lab4);
            this.panelTwoColumnesForm.Location = new System.Drawing.Point(0, 64);
            this.panelTwoColumnesForm.Size = new System.Drawing.Size(240, 196);
            this.panelTwoColumnesForm.Visible = false;
            // 
            // lab1
            // 
            this.lab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lab1.Location = new System.Drawing.Point(8, 140);
            this.lab1.Size = new System.Drawing.Size(72, 20);
            this.lab1.Text = "lab1";
            this.lab1.Visible = false;
            // 
            // btnCom2col4
            // 
            this.btnCom2col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCom2col4.Location = new System.Drawing.Point(180, 172);
            this.btnCom2col4.Size = new System.Drawing.Size(60, 24);
            this.btnCom2col4.Click += new System.EventHandler(this.btnCom2col4_Click);
            // 
            // btnCom2col3
            // 
            this.btnCom2col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCom2col3.Location = new System.Drawing.Point(120, 172);
            this.btnCom2col3.Size = new System.Drawing.Size(60, 24);
            this.btnCom2col3.Click += new System.EventHandler(this.btnCom2col3_Click);
            // 
            // btnCom2col2
            // 
            this.btnCom2col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCom2col2.Location = new System.Drawing.Point(60, 172);
            this.btnCom2col2.Size = new System.Drawing.Size(60, 24);
            this.btnCom2col2.Click += new System.EventHandler(this.btnCom2col2_Click);
            // 
            // btnCom2col1
            // 
            this.btnCom2col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnCom2col1.Location = new System.Drawing.Point(0, 172);
            this.btnCom2col1.Size = new System.Drawing.Size(60, 24);
            this.btnCom2col1.Click += new System.EventHandler(this.btnCom2col1_Click);
            // 
            // btn2Col2
            // 
            this.btn2Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col2.Location = new System.Drawing.Point(8, 28);
            this.btn2Col2.Size = new System.Drawing.Size(102, 20);
            this.btn2Col2.Text = "btn2Col2";
            this.btn2Col2.Click += new System.EventHandler(this.btn2Col2_Click);
            // 
            // btn2Col1
            // 
            this.btn2Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col1.Location = new System.Drawing.Point(8, 4);
            this.btn2Col1.Size = new System.Drawing.Size(102, 20);
            this.btn2Col1.Text = "btn2Col1";
            this.btn2Col1.Click += new System.EventHandler(this.btn2Col1_Click);
            // 
            // btn2Col3
            // 
            this.btn2Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col3.Location = new System.Drawing.Point(8, 52);
            this.btn2Col3.Size = new System.Drawing.Size(102, 20);
            this.btn2Col3.Text = "btn2Col3";
            this.btn2Col3.Click += new System.EventHandler(this.btn2Col3_Click);
            // 
            // btn2Col4
            // 
            this.btn2Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col4.Location = new System.Drawing.Point(8, 76);
            this.btn2Col4.Size = new System.Drawing.Size(102, 20);
            this.btn2Col4.Text = "btn2Col4";
            this.btn2Col4.Click += new System.EventHandler(this.btn2Col4_Click);
            // 
            // btn2Col5
            // 
            this.btn2Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col5.Location = new System.Drawing.Point(8, 100);
            this.btn2Col5.Size = new System.Drawing.Size(102, 20);
            this.btn2Col5.Text = "btn2Col5";
            this.btn2Col5.Click += new System.EventHandler(this.btn2Col5_Click);
            // 
            // btn2Col6
            // 
            this.btn2Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col6.Location = new System.Drawing.Point(122, 4);
            this.btn2Col6.Size = new System.Drawing.Size(102, 20);
            this.btn2Col6.Text = "btn2Col6";
            this.btn2Col6.Click += new System.EventHandler(this.btn2Col6_Click);
            // 
            // btn2Col7
            // 
            this.btn2Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col7.Location = new System.Drawing.Point(122, 28);
            this.btn2Col7.Size = new System.Drawing.Size(102, 20);
            this.btn2Col7.Text = "btn2Col7";
            this.btn2Col7.Click += new System.EventHandler(this.btn2Col7_Click);
            // 
            // btn2Col8
            // 
            this.btn2Col8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col8.Location = new System.Drawing.Point(122, 52);
            this.btn2Col8.Size = new System.Drawing.Size(102, 20);
            this.btn2Col8.Text = "btn2Col8";
            this.btn2Col8.Click += new System.EventHandler(this.btn2Col8_Click);
            // 
            // btn2Col9
            // 
            this.btn2Col9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col9.Location = new System.Drawing.Point(122, 76);
            this.btn2Col9.Size = new System.Drawing.Size(102, 20);
            this.btn2Col9.Text = "btn2Col9";
            this.btn2Col9.Click += new System.EventHandler(this.btn2Col9_Click);
            // 
            // btn2Col10
            // 
            this.btn2Col10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btn2Col10.Location = new System.Drawing.Point(122, 100);
            this.btn2Col10.Size = new System.Drawing.Size(102, 20);
            this.btn2Col10.Text = "btn2Col10";
            this.btn2Col10.Click += new System.EventHandler(this.btn2Col10_Click);
            // 
            // lab2
            // 
            this.lab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lab2.Location = new System.Drawing.Point(96, 140);
            this.lab2.Size = new System.Drawing.Size(72, 20);
            this.lab2.Text = "lab2";
            this.lab2.Visible = false;
            // 
            // lab3
            // 
            this.lab3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lab3.Location = new System.Drawing.Point(176, 140);
            this.lab3.Size = new System.Drawing.Size(32, 20);
            this.lab3.Text = "lab3";
            this.lab3.Visible = false;
            // 
            // lab4
            // 
            this.lab4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lab4.Location = new System.Drawing.Point(208, 136);
            this.lab4.Size = new System.Drawing.Size(24, 16);
            this.lab4.Visible = false;
            // 
            // svFile
            // 
            this.svFile.FileName = "doc1";
            // 
            // lblDE
            // 
            this.lblDE.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblDE.Location = new System.Drawing.Point(80, 32);
            this.lblDE.Size = new System.Drawing.Size(32, 16);
            // 
            // lblMode
            // 
            this.lblMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMode.Location = new System.Drawing.Point(64, 50);
            this.lblMode.Size = new System.Drawing.Size(114, 14);
            this.lblMode.Visible = false;
            // 
            // pnlHighPressurePosition
            // 
            this.pnlHighPressurePosition.Controls.Add(this.picPressImage);
            this.pnlHighPressurePosition.Controls.Add(this.btnPressNext);
            this.pnlHighPressurePosition.Controls.Add(this.btnPressCancel);
            this.pnlHighPressurePosition.Controls.Add(this.rdoLowerSide);
            this.pnlHighPressurePosition.Controls.Add(this.rdoUpperSide);
            this.pnlHighPressurePosition.Controls.Add(this.lblPressMsg);
            this.pnlHighPressurePosition.Controls.Add(this.lblPressTitle);
            this.pnlHighPressurePosition.Location = new System.Drawing.Point(0, 68);
            this.pnlHighPressurePosition.Size = new System.Drawing.Size(240, 226);
            // 
            // picPressImage
            // 
            this.picPressImage.Location = new System.Drawing.Point(8, 93);
            this.picPressImage.Size = new System.Drawing.Size(224, 110);
            // 
            // btnPressNext
            // 
            this.btnPressNext.Location = new System.Drawing.Point(88, 204);
            this.btnPressNext.Size = new System.Drawing.Size(144, 20);
            this.btnPressNext.Text = "btnPressNext";
            this.btnPressNext.Click += new System.EventHandler(this.btnPressNext_Click);
            // 
            // btnPressCancel
            // 
            this.btnPressCancel.Location = new System.Drawing.Point(8, 204);
            this.btnPressCancel.Text = "btnPressCancel";
            this.btnPressCancel.Click += new System.EventHandler(this.btnPressCancel_Click);
            // 
            // rdoLowerSide
            // 
            this.rdoLowerSide.Location = new System.Drawing.Point(32, 78);
            this.rdoLowerSide.Size = new System.Drawing.Size(112, 16);
            this.rdoLowerSide.Text = "radioButton1";
            this.rdoLowerSide.CheckedChanged += new System.EventHandler(this.rdoLowerSide_CheckedChanged);
            // 
            // rdoUpperSide
            // 
            this.rdoUpperSide.Checked = true;
            this.rdoUpperSide.Location = new System.Drawing.Point(32, 60);
            this.rdoUpperSide.Size = new System.Drawing.Size(112, 16);
            this.rdoUpperSide.Text = "radioButton1";
            this.rdoUpperSide.CheckedChanged += new System.EventHandler(this.rdoUpperSide_CheckedChanged);
            // 
            // lblPressMsg
            // 
            this.lblPressMsg.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular);
            this.lblPressMsg.Location = new System.Drawing.Point(2, 28);
            this.lblPressMsg.Size = new System.Drawing.Size(250, 30);
            this.lblPressMsg.Text = "Select position where High-Pressure(HP) flange is installed.";
            // 
            // lblPressTitle
            // 
            this.lblPressTitle.Location = new System.Drawing.Point(8, 8);
            this.lblPressTitle.Size = new System.Drawing.Size(224, 16);
            this.lblPressTitle.Text = "lblPressTitle";
            // 
            // imgListHighPress
            // 
            this.imgListHighPress.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imgListHighPress.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imgListHighPress.ImageSize = new System.Drawing.Size(224, 110);
            // 
            // frmIndividual
            // 
            this.ClientSize = new System.Drawing.Size(240, 319);
            this.ControlBox = false;
            this.Controls.Add(this.pnlHighPressurePosition);
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.panelCorrectForm);
            this.Controls.Add(this.pnlDeviceForm);
            this.Controls.Add(this.panelTwoColumnesForm);
            this.Controls.Add(this.pnlSetting);
            this.Controls.Add(this.pnlFuncMenu);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnSummary);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.lblTag);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSindan);
            this.Controls.Add(this.lblKishu);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblDE);
            this.Controls.Add(this.lblMode);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.Text = "frmIndividual";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.GotFocus += new System.EventHandler(this.frmIndividual_GotFocus);
            this.Load += new System.EventHandler(this.frmIndividual_Load);
            this.Closed += new System.EventHandler(this.frmIndividual_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmIndividual_Paint);
        }
		#endregion
		#endregion
	}
}
