/*
 * Shows one of five GTX individual-setting panels on a 240x320 screen. The panel is chosen by the
 * display-form value stored in the session. initialize reads that value and builds the matching
 * panel's controls on first use. It then gets the matching action object from the session factory
 * and copies the action's screenControl lists (labels, text boxes, pull-downs, buttons) into the
 * controls by index. Event handlers write user choices back into those lists, call the action's
 * selectChange, btnMenu_Click or btnCommand_Click, and then copy the lists again. Menu buttons
 * store a code in clickBtnCode_ and close the form, while InTransitionFlg_ and InOperationFlg_
 * make overlapping events return early.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.GTX.form;

namespace Selrinia.GTX
{
    /// <summary>
    /// GTX個別設定画面のフォームクラスです。
    /// </summary>
    public class frmGTXIndividual : System.Windows.Forms.Form 
	{
        /// <summary>
        /// The setter casts the value to SeparateSetting, so a FormBase of any other type throws
        /// InvalidCastException before curForm is touched. After the cast it points the action's
        /// curForm back at this form. initialize later replaces action_ directly and does not go
        /// through this setter.
        /// </summary>
        public Selrinia.Comm.SFCabst.form.FormBase Action
        {
            set
            {
                // The cast comes before curForm is assigned, so a failed cast leaves both action_
                // and the value's curForm unchanged.
                action_ = (Selrinia.Comm.SFCabst.form.SeparateSetting)value;
                value.curForm = this;
            }
            get
            {
                return action_;
            }
        }
        public GTXCommunication com
        {
            set
            {
                // Stores the communication object as given; the getter returns the same reference.
                this.com_ = value;
            }
            get
            {
                return (com_);
            }
        }
        public string userName
        {
            set
            {
                // Write-only here. The header label lblUser is filled from the session attribute
                // SESSION_USERNAME in the Load handler, not from this value.
                userName_ = value;
            }
        }
        /// <summary>
        /// Tells the caller how the form was left: 1 after Back, 2 after Home, 3 after Summary, 4
        /// after Setting, 5 after View. Each handler sets the value just before it calls Close. It
        /// starts at 1, and a close from timer1 leaves it unchanged.
        /// </summary>
        public int ClickBtnCode
        {
            get
            {
                return (this.clickBtnCode_);
            }
            set
            {
                clickBtnCode_ = value;
            }
        }

        //応答時間コントロール
        private Label[] lblResponseTime_ = null;
        /// <summary>
        /// The control arrays for each panel are filled in that panel's operateControl method.
        /// Index i of a control array is paired with index i of the action's screenControl list
        /// that the set...Control methods copy from, so the order of each array decides which list
        /// entry a control shows.
        /// </summary>
        private ComboBox[] cmbResponseTime_ = null;
        /// <summary>
        /// The order is Back, Read, Send, Save, so these buttons take CmdButtonList entries 0 to 3
        /// in that order.
        /// </summary>
        private Button[] btnComResponseTime_ = null;
        private System.Windows.Forms.Button btnSaveResponseTime = null;
        private System.Windows.Forms.Button btnReadResponseTime = null;
        private System.Windows.Forms.Button btnBackResponseTime = null;
        private System.Windows.Forms.Button btnSendResponseTime = null;
        /// <summary>
        /// The individual response-time controls stay null until operateControlResponseTimeForm
        /// first runs; after that they live on inside pnlResponseTime.
        /// </summary>
        private System.Windows.Forms.Label lblResponseTime1 = null;
        private System.Windows.Forms.Label lblResponseTime2 = null;
        private System.Windows.Forms.Label lblResponseTime3 = null;
        private System.Windows.Forms.Label lblResponseTime4 = null;
        private System.Windows.Forms.Label lblResponseTime5 = null;
        //プルダウンメニュー
        private System.Windows.Forms.ComboBox cmbResponseTime1 = null;

        //警報接点コントロール
        private Label[] lblAlarmContactFirst_ = null;
        private ComboBox[] cmbAlarmContactFirst_ = null;
        /// <summary>
        /// Four text boxes. Each GotFocus handler opens the input pad for the TextBoxList entry
        /// with the same index, 0 to 3.
        /// </summary>
        private System.Windows.Forms.TextBox[] txtAlarmContactFirst_ = null;
        private Button[] btnAlarmContactFirst_ = null;
        /// <summary>
        /// Holds the four command buttons plus btnAlarmContactFirst1 as the fifth entry, so this
        /// panel reads CmdButtonList indexes 0 to 4.
        /// </summary>
        private Button[] btnComAlarmContactFirst_ = null;
        private System.Windows.Forms.Label lblAlarmContactFirst1 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst2 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst3 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst4 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst5 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst6 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst7 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst8 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst9 = null;
        private System.Windows.Forms.Label lblAlarmContactFirst10 = null;
        //プルダウンメニュー
        private System.Windows.Forms.ComboBox cmbAlarmContactFirst1 = null;
        private System.Windows.Forms.ComboBox cmbAlarmContactFirst2 = null;
        private System.Windows.Forms.ComboBox cmbAlarmContactFirst3 = null;
        private System.Windows.Forms.ComboBox cmbAlarmContactFirst4 = null;
        //テキストボックス
        private System.Windows.Forms.TextBox txtAlarmContactFirst1 = null;
        private System.Windows.Forms.TextBox txtAlarmContactFirst2 = null;
        private System.Windows.Forms.TextBox txtAlarmContactFirst3 = null;
        private System.Windows.Forms.TextBox txtAlarmContactFirst4 = null;
        //ボタン
        private System.Windows.Forms.Button btnAlarmContactFirst1 = null;
        private System.Windows.Forms.Button btnSaveAlarmContactFirst = null;//保存
        private System.Windows.Forms.Button btnReadAlarmContactFirst = null;//呼出
        private System.Windows.Forms.Button btnBackAlarmContactFirst = null;//戻る
        private System.Windows.Forms.Button btnSendAlarmContactFirst = null;//送信

        //警報接点2ｺﾝﾄﾛｰﾙ
        private Label[] lblAlarmContactSecond_ = null;
        /// <summary>
        /// Two pull-downs whose handlers only record the selected index in PullDownList entries 0
        /// and 1.
        /// </summary>
        private ComboBox[] cmbAlarmContactSecond_ = null;
        /// <summary>
        /// Three buttons that pass 0, 1 and 2 to the action's btnMenu_Click. Their text and state
        /// come from ButtonList, not CmdButtonList.
        /// </summary>
        private Button[] btnAlarmContactSecond_ = null;
        private Button[] btnComAlarmContactSecond_ = null;
        private System.Windows.Forms.Label lblAlarmContactSecond1 = null;
        private System.Windows.Forms.Label lblAlarmContactSecond2 = null;
        private System.Windows.Forms.Label lblAlarmContactSecond3 = null;
        private System.Windows.Forms.Label lblAlarmContactSecond4 = null;
        private System.Windows.Forms.Label lblAlarmContactSecond5 = null;
        //プルダウンメニュー
        private System.Windows.Forms.ComboBox cmbAlarmContactSecond1 = null;
        private System.Windows.Forms.ComboBox cmbAlarmContactSecond2 = null;
        //ボタン
        private System.Windows.Forms.Button btnAlarmContactSecond1 = null;
        private System.Windows.Forms.Button btnAlarmContactSecond2 = null;
        private System.Windows.Forms.Button btnAlarmContactSecond3 = null;
        private System.Windows.Forms.Button btnSaveAlarmContactSecond = null;
        private System.Windows.Forms.Button btnReadAlarmContactSecond = null;
        private System.Windows.Forms.Button btnBackAlarmContactSecond = null;
        private System.Windows.Forms.Button btnSendAlarmContactSecond = null;

        //保護コントロール
        private Label[] lblProtection_ = null;
        private ComboBox[] cmbProtection_ = null;
        /// <summary>
        /// The protection panel has one pull-down, fed by PullDownList[0], and the usual four
        /// command buttons.
        /// </summary>
        private Button[] btnComProtection_ = null;
        private System.Windows.Forms.Label lblProtection1 = null;
        private System.Windows.Forms.Label lblProtection2 = null;
        private System.Windows.Forms.Label lblProtection3 = null;
        private System.Windows.Forms.Label lblProtection4 = null;
        //プルダウンメニュー
        private System.Windows.Forms.ComboBox cmbProtection1 = null;
        private System.Windows.Forms.Button btnSaveProtection = null;
        private System.Windows.Forms.Button btnReadProtection = null;
        private System.Windows.Forms.Button btnBackProtection = null;
        private System.Windows.Forms.Button btnSendProtection = null;

        //フェールセーフ動作ｺﾝﾄﾛｰﾙ
        private Label[] lblFailSafeDir_ = null;
        /// <summary>
        /// Two buttons that pass 0 and 1 to btnMenu_Click and take their look from ButtonList.
        /// </summary>
        private Button[] btnFailSafeDir_ = null;
        /// <summary>
        /// The fail-safe panel has only Back and Read as command buttons, so CmdButtonList is read
        /// at indexes 0 and 1 only.
        /// </summary>
        private Button[] btnComFailSafeDir_ = null;
        private System.Windows.Forms.Label lblFailSafeDir1 = null;
        private System.Windows.Forms.Label lblFailSafeDir2 = null;
        private System.Windows.Forms.Label lblFailSafeDir3 = null;
        private System.Windows.Forms.Label lblFailSafeDir4 = null;
        private System.Windows.Forms.Label lblFailSafeDir5 = null;
        //ボタン
        private System.Windows.Forms.Button btnFailSafeDir1 = null;
        private System.Windows.Forms.Button btnFailSafeDir2 = null;
        private System.Windows.Forms.Button btnBackFailSafeDir = null;
        private System.Windows.Forms.Button btnReadFailSafeDir = null;

        /// <summary>
        /// Starts at 1, which is the same code Back uses, so a close that no menu handler set
        /// reports 1.
        /// </summary>
        private int clickBtnCode_ = 1;

        /// <summary>
        /// There is one flag per panel, in the order response time, alarm contact 1, alarm contact
        /// 2, protection, fail-safe. Each is set at the end of that panel's builder so the panel's
        /// children are created and added only once. initialize can run many times for the same
        /// form.
        /// </summary>
        private bool IsLoadFlg1_ = false; //ビューを初期化させないようにするフラグ
        private bool IsLoadFlg2_ = false;
        private bool IsLoadFlg3_ = false;
        private bool IsLoadFlg4_ = false;
        private bool IsLoadFlg5_ = false;

        /// <summary>
        /// The application context singleton. It supplies the resource managers, the active-window
        /// attribute and the session.
        /// </summary>
        private Selrinia.Comm.SFCabst.ApplicationContext app_  = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
        /// <summary>
        /// Window handle returned by OperateWindow.InitWindow. It is passed back in on every focus
        /// so the same window is placed again.
        /// </summary>
        private IntPtr  hWnd_ = IntPtr.Zero;
        /// <summary>
        /// Cached in Load and used by initialize and the handlers. Nothing before Load may use it.
        /// </summary>
        private SessionContext session_ = null;
        /// <summary>
        /// The window that was active before this one. The Closed handler restores it as the active
        /// window.
        /// </summary>
        private System.Windows.Forms.Form prev_;
        /// <summary>
        /// Menu helper attached to this form in the constructor. Its InTransitionFlg is kept in
        /// step with InTransitionFlg_ while initialize rebuilds the screen.
        /// </summary>
        private Selrinia.Comm.SFCabst.form.menuBase menuBase_ = new Selrinia.Comm.SFCabst.form.menuBase();

        private GTXCommunication com_;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSindan;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblKishu;
        private System.Windows.Forms.Label lblDE;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Panel pnlResponseTime;
        private System.Windows.Forms.Panel pnlAlarmContact1;
        private System.Windows.Forms.Panel pnlAlarmContact2;
        private System.Windows.Forms.Panel pnlProtection;
        private System.Windows.Forms.Panel pnlFailSafeDir;

        /// <summary>
        /// Action for the panel now shown, replaced on every initialize. Handlers cast it to
        /// GTXForm, and the focus handler casts it to GTXAlarmContactOutput on the alarm-contact
        /// panel.
        /// </summary>
        private Selrinia.Comm.SFCabst.form.FormBase action_;
        private string userName_;
        private bool iniFlag_ = false;
        //コンボボックスを自動変更した時に動かないフラグ
        private bool selectFlg = true;
        //Loadで設定した際にコンボボックスのイベントが動かないためのフラグ
        private bool comboFlg = true;

        /// <summary>
        /// Application-wide resource manager for captions and messages. Device strings come from
        /// the separate manager stored under APPLICATION_DEVICE_RESMNG.
        /// </summary>
        private ResourceManager rm_;
        /// <summary>
        /// True while initialize runs. Focus and click handlers return at once while it is set,
        /// because controls and the action are being replaced underneath them.
        /// </summary>
        private bool InTransitionFlg_ = false;
        /// <summary>
        /// True while a button handler is working. A click that arrives before it is cleared
        /// returns without doing anything, and because that early return does not reset the flag,
        /// only the handler that set it clears it.
        /// </summary>
        private bool InOperationFlg_ = false;

        #region 構築子

		/// <summary>
		/// InitializeComponent must run first so the header, menu buttons and empty panels exist.
		/// Only then are rm_ read and menuBase_ attached. No panel content is built here; that
		/// waits for Load.
		/// </summary>
		public frmGTXIndividual()
		{
			InitializeComponent();
            // rm_ is needed by setCaption, which Load calls before anything else, so it must be
            // set here in the constructor.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            menuBase_.InitializeComponent(this);

		}

        #endregion

        /// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose( disposing );
		}
 

		#region Windows フォーム デザイナで生成されたコード 


		/// <summary>
		/// Builds only the fixed header, the status area and the four menu buttons, and adds five
		/// empty, hidden panels. Panel contents are added later by the operateControl methods. The
		/// Load, GotFocus, Closed and Paint handlers wired at the end drive the rest of the form's
		/// life.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGTXIndividual));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnSummary = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSindan = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblKishu = new System.Windows.Forms.Label();
            this.lblDE = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.lblTag = new System.Windows.Forms.Label();
            this.pnlResponseTime = new System.Windows.Forms.Panel();
            this.pnlAlarmContact1 = new System.Windows.Forms.Panel();
            this.pnlAlarmContact2 = new System.Windows.Forms.Panel();
            this.pnlFailSafeDir = new System.Windows.Forms.Panel();
            this.pnlProtection = new System.Windows.Forms.Panel();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel1.Controls.Add(this.lblText);
            this.panel1.Controls.Add(this.lblUser);
            this.panel1.Size = new System.Drawing.Size(240, 24);
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(0, 8);
            this.lblText.Size = new System.Drawing.Size(136, 16);
            this.lblText.Text = "lblText";
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(140, 8);
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.Text = "lblUser";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnView.Location = new System.Drawing.Point(180, 268);
            this.btnView.Size = new System.Drawing.Size(60, 24);
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(120, 268);
            this.btnSetting.Size = new System.Drawing.Size(60, 24);
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnSummary
            // 
            this.btnSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSummary.Location = new System.Drawing.Point(60, 268);
            this.btnSummary.Size = new System.Drawing.Size(60, 24);
            this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
            // 
            // btnHome
            // 
            this.btnHome.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnHome.Location = new System.Drawing.Point(0, 268);
            this.btnHome.Size = new System.Drawing.Size(60, 24);
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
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
            this.btnSindan.Click += new System.EventHandler(this.btnSindan_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(120, 32);
            this.pictureBox1.Size = new System.Drawing.Size(30, 15);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblKishu
            // 
            this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblKishu.Location = new System.Drawing.Point(0, 32);
            this.lblKishu.Size = new System.Drawing.Size(72, 16);
            // 
            // lblDE
            // 
            this.lblDE.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblDE.Location = new System.Drawing.Point(80, 32);
            this.lblDE.Size = new System.Drawing.Size(32, 16);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList1.ImageSize = new System.Drawing.Size(27, 11);
            // 
            // lblTag
            // 
            this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblTag.Location = new System.Drawing.Point(0, 48);
            this.lblTag.Size = new System.Drawing.Size(72, 16);
            // 
            // pnlResponseTime
            // 
            this.pnlResponseTime.Visible = false;
            // 
            // pnlAlarmContact1
            // 
            this.pnlAlarmContact1.Visible = false;
            // 
            // pnlAlarmContact2
            // 
            this.pnlAlarmContact2.Visible = false;
            // 
            // pnlFailSafeDir
            // 
            this.pnlFailSafeDir.Visible = false;
            // 
            // pnlProtection
            // 
            this.pnlProtection.Visible = false;
            // 
            // frmGTXIndividual
            // 
            this.ClientSize = new System.Drawing.Size(240, 319);
            this.ControlBox = false;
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
            this.Controls.Add(this.pnlResponseTime);
            this.Controls.Add(this.pnlAlarmContact2);
            this.Controls.Add(this.pnlAlarmContact1);
            this.Controls.Add(this.pnlProtection);
            this.Controls.Add(this.pnlFailSafeDir);
            this.Text = "frmGTXIndividual";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.GotFocus += new System.EventHandler(this.frmGTXIndividual_GotFocus);
            this.Load += new System.EventHandler(this.frmGTXIndividual_Load);
            this.Closed += new System.EventHandler(this.frmGTXIndividual_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmGTXIndividual_Paint);

        }
		#endregion


        #region 基底クラスオーバーライド処理

        /// <summary>
        /// このフォームを表示します。
        /// </summary>
        private void frmGTXIndividual_Load(object sender, System.EventArgs e)
        {
            //キャプション設定
            setCaption();

            // The session is read once here and reused everywhere. initialize, called just below,
            // depends on it already being set.
            session_ = app_.getSession();

            //ログインユーザー表示
            lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);

            //形式表示
            lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);

            //ウィンドウの位置・大きさ調整
            OperateWindow.InitWindow2(0, 0, 240, 320);

            // The previous active window is saved before this form registers itself, so Closed can
            // put the old value back.
            prev_ = (System.Windows.Forms.Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

            // initialize returns false only when the action's collectdata fails. In that case the
            // form is not closed here; timer1 is enabled and its first tick closes it.
            if (!initialize())
			{ 
				timer1.Enabled = true;                
			}
        }

        /// <summary>
        /// フォームが閉じられた時に呼ばれます。
        /// </summary>
        private void frmGTXIndividual_Closed(object sender, System.EventArgs e)
        {
            // Puts back the window that was active when this form loaded.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
        }            

        /// <summary>
        /// フォームにフォーカスが移ったときに呼ばれます。
        /// </summary>
        private void frmGTXIndividual_GotFocus(object sender, System.EventArgs e)
        {
            // Focus events raised while initialize is swapping controls and actions are ignored.
            if (InTransitionFlg_)
            {
                return;
            }
            
            // Applies the fixed 0,0,240,320 placement again on each focus and keeps the returned
            // handle for the next call.
            hWnd_= OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);
            this.BringToFront();

            // The model is read from a fresh session lookup and trimmed, so trailing spaces in
            // "GTX " still match.
            SessionContext sCon = app_.getSession();
            if (sCon != null)
            {
                string type = (string)sCon.getAttribute(Constant.SESSION_MODEL);
                // The action must already exist; before the first initialize, action_ is null and
                // nothing else happens here.
                if(action_ != null && type != null && "GTX".Equals(type.Trim()))
                {
                    displayForms disp = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
                    // Only on the first alarm-contact panel: if the action's ChgUnitFlg is set,
                    // the panel is refilled from the action's lists. The flag is cleared
                    // afterwards whether or not it was set, so each change causes one refill.
                    if(displayForms.displayAlarmContactOutput == disp)
                    {
                        GTXAlarmContactOutput act = (GTXAlarmContactOutput)action_;
					    if(act.ChgUnitFlg)
					    {
						    initializeAlarmContact1();
					    }
					    act.ChgUnitFlg = false;
                    }
                }
            }
        }

        /// <summary>
        /// フォームを描画するときに発生します。
        /// </summary>
	    private void frmGTXIndividual_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            //線を描画
            Graphics g = CreateGraphics();
            // Draws a separator at y=65, just above the panel area that operatePanel starts at
            // y=68. The pen and graphics are disposed at once because this runs on every paint.
            Pen drawPen = new Pen(Color.Black);
            g.DrawLine(drawPen, 0, 65, 246, 65);
            drawPen.Dispose();
            g.Dispose();

            //sipが開いている可能性があるため、明示的に呼び出し
            Application.DoEvents();

            // This runs after DoEvents has handled pending messages, so the SIP button is turned
            // off after any input-panel messages already queued.
            SIPControl.setSipButton(false);

            iniFlag_ = true;
		}

        /// <summary>
		/// タイマー発生時にフォームを閉じます。
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled before Close so it fires only once. This tick is the exit path
			// when initialize failed during Load.
			timer1.Enabled = false;
			this.Close();
		}


		#endregion

        #region 画面生成
        /// <summary>
        /// 初期化処理を行う関数
        /// </summary>
        /// <returns>表示処理が成功した場合は、true</returns>
		private bool initialize()
		{
            // Returns false only when collectdata fails; the panel is still set up and both
            // transition flags are cleared in that case. The order matters: operateControl must
            // create the controls before operatePanel shows them, and the action must be created
            // and designDisplay run before initializeForm copies its lists into those controls.
            bool OkFlg = true;

            // Set before anything is replaced so focus and click events raised during the rebuild
            // are ignored. It is cleared near the end.
            InTransitionFlg_ = true;
            //sip開いた時に何故か動いていたイベント対策
            menuBase_.InTransitionFlg = true;

            // Closes the input panel before the controls change.
            sipOn(0);

            // Load already does this; initialize also runs from button handlers, so the form
            // registers itself as the active window each time.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

            //次帳票の取得
            displayForms nextForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);

            //次帳票に応じて表示内容の切替
            operateControl(nextForm);
            // operateControl runs first so that the panel operatePanel shows already holds its
            // controls.
            operatePanel(nextForm);

            //next action
            action_ = getAction(nextForm);
            // The new action is published in the session and told which form owns it before
            // designDisplay runs.
            session_.setAttribute(Constant.SESSION_ACTION, action_);
            action_.curForm = this;
            //デザイン作成
            action_.designDisplay();

            // The header shows the action's title. setTitle keeps it in step on later refills.
            lblText.Text = action_.Title;
            //フォントを変更させたいのが出て来るのか、一時的な対応であがるのか
            float fontSize = 7.75f;
            ResourceManager deRm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // The font is reset to 9.75 on every initialize. It drops to the 7.75 size above only
            // when the title equals device string 10347 and the OS language equals PRM_LANG_US. A
            // later title therefore gets the normal size back.
            lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);
            //やっぱり一時的にしかできなかった・・・
            if (lblText.Text.Equals(deRm.GetString("10347")) && Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", fontSize, System.Drawing.FontStyle.Regular);
            }
            // The tag label shows the id from the action's ComStack database object.
            lblTag.Text = action_.ComStack.db.id;

            // First fill, using whatever values the action holds before data is collected.
            initializeForm(nextForm);

            // Update repaints at once, so the first fill is visible while collectdata runs.
            Update();

            // After collectdata the display form is read from the session again. If it now names
            // another panel, initialize runs from the top for that panel, and its return value is
            // not used here. Otherwise the same panel is refilled with the collected values. For
            // example, entering with displayResponseTime and finding displayProtection afterwards
            // builds and shows the protection panel in the nested call.
            if (action_.collectdata())
            {
                displayForms disp = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
                if (!nextForm.Equals(disp))
                {
                    initialize();
                }
                else
                {
                    initializeForm(nextForm);
                }

                this.Update();
                this.Focus();
            }
            else
            {
                // Failure still falls through to the mode, status and flag reset below, so the
                // screen is left consistent before Load starts the close timer.
                OkFlg = false;
            }


            // The DE label and status image are set after collectdata so they reflect the
            // collected state.
            setDEMode();
            setGrossStatus();

            // The guard on both this form and menuBase_ is cleared only after the controls are
            // filled. The window placement is then applied again, and Invalidate makes Paint
            // redraw the separator.
            InTransitionFlg_ = false;
            menuBase_.InTransitionFlg = InTransitionFlg_;
            OperateWindow.InitWindow2(0, 0, 240, 320);

            this.Invalidate();

            return OkFlg;
        }

        /// <summary>
        /// ステータスの状態の処理
        /// </summary>
        private void setGrossStatus()
        {
            //ステータス部の詳細表示
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

            //ステータス都合でログ出しに失敗した場合に使用
            LogOut lo = LogOut.GetInstance();
            // The image index from getGrossStatus, used just above, indexes imageList1, which
            // InitializeComponent fills with three images. The index must therefore be 0, 1 or 2.
            // The raw gs value is also kept in the LogOut singleton.
            lo.Status = (int)action_.ComStack.db.gs;

        }

        /// <summary>
        /// DEモードかどうかを判断する
        /// </summary>
        private void setDEMode()
        {
            // lblDE shows "DE" only when ComStack.Mode is 1. Any other mode clears it to an empty
            // string.
            String dMode = "";
            if (action_.ComStack.Mode == 1)
            {
                dMode = "DE";
            }
            lblDE.Text = dMode;
        }

        /// <summary>
        /// 遷移先の詳細設定
        /// </summary>
        /// <param name="form">遷移先</param>
        private void initializeForm(displayForms form)
        {
            // Dispatches to the per-panel fill method; a display form outside the five cases does
            // nothing. initialize and the Read and Send handlers call it repeatedly, so every fill
            // method must work on controls that are already built and filled.
            switch (form)
            {
                case displayForms.displayResponseTime:
                    initializeReponseTime();
                    break;
                case displayForms.displayAlarmContactOutput:
                    initializeAlarmContact1();
                    break;
                case displayForms.displayAlarmContactOutput2:
                    initializeAlarmContact2();
                    break;
                case displayForms.displayProtection:
                    initializeProtection();
                    break;
                case displayForms.displayFailSafeDir:
                    initializeFailSafeDir();
                    break;
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// 次帳票に応じたパネルを表示
        /// </summary>
        /// <param name="form">遷移先</param>
        private void operatePanel(displayForms form)
        {
            // Hides all five panels first so only one is ever visible. The chosen one is then
            // placed at (0,68) and sized 240x196, so it ends at y=264, above the menu buttons at
            // y=268.
            Panel displayPanel = null;
            //パネルの初期化
            pnlResponseTime.Visible = false;
            pnlAlarmContact1.Visible = false;
            pnlAlarmContact2.Visible = false;
            pnlProtection.Visible = false;
            pnlFailSafeDir.Visible = false;

            // Uses the same five display-form cases as operateControl, initializeForm and
            // getAction; a new panel needs a case in all four.
            switch (form)
            {
                case displayForms.displayResponseTime:
                    displayPanel = pnlResponseTime;
                    break;
                case displayForms.displayAlarmContactOutput:
                    displayPanel = pnlAlarmContact1;
                    break;
                case displayForms.displayAlarmContactOutput2:
                    displayPanel = pnlAlarmContact2;
                    break;
                case displayForms.displayProtection:
                    displayPanel = pnlProtection;
                    break;
                case displayForms.displayFailSafeDir:
                    displayPanel = pnlFailSafeDir;
                    break;
                default:
                    break;
            }
            displayPanel.Top = 68;
            displayPanel.Left = 0;
            displayPanel.Width = 240;
            displayPanel.Height = 196;
            displayPanel.Visible = true;
        }

        /// <summary>
		/// 次帳票表示に応じた画面の表示初期化処理を行う。
		/// </summary>
		private void operateControl(displayForms form)
		{
            // Builds the controls for the chosen panel. Each builder returns early after its first
            // call.
            switch (form)
            {
                case displayForms.displayResponseTime:
                    operateControlResponseTimeForm();
                    break;
                case displayForms.displayAlarmContactOutput:
                    operateControlAlarmContactFirstForm();
                    break;
                case displayForms.displayAlarmContactOutput2:
                    operateControlAlarmContactSecondForm();
                    break;
                case displayForms.displayProtection:
                    operateControlProtectionForm();
                    break;
                case displayForms.displayFailSafeDir:
                    operateControlFailSafeDirForm();
                    break;
                default:
                    break;
            }
		}

        /// <summary>
        /// 応答時間
        /// </summary>
        private void operateControlResponseTimeForm()
        {
            // Already built: the panel keeps its children across re-initialisation, so adding them
            // again is skipped.
            if (IsLoadFlg1_)
            {
                return;
            }

            lblResponseTime1 = new System.Windows.Forms.Label();
            lblResponseTime2 = new System.Windows.Forms.Label();
            lblResponseTime3 = new System.Windows.Forms.Label();
            lblResponseTime4 = new System.Windows.Forms.Label();
            lblResponseTime5 = new System.Windows.Forms.Label();
            cmbResponseTime1 = new System.Windows.Forms.ComboBox();
            btnSaveResponseTime = new System.Windows.Forms.Button();
            btnSendResponseTime = new System.Windows.Forms.Button();
            btnReadResponseTime = new System.Windows.Forms.Button();
            btnBackResponseTime = new System.Windows.Forms.Button();

            // 
            // lblResponseTime1
            // 
            this.lblResponseTime1.Location = new System.Drawing.Point(0, 8);
            // Label 1 and the combo share the row at y=8. The other four labels are full-width
            // rows 24 pixels apart, at y 56, 80, 104 and 128.
            this.lblResponseTime1.Size = new System.Drawing.Size(112, 20);
            this.lblResponseTime1.Text = "lblLine1";
            // 
            // lblResponseTime2
            // 
            this.lblResponseTime2.Location = new System.Drawing.Point(0, 56);
            this.lblResponseTime2.Size = new System.Drawing.Size(240, 20);
            this.lblResponseTime2.Text = "lblLine2";
            // 
            // lblResponseTime3
            // 
            this.lblResponseTime3.Location = new System.Drawing.Point(0, 80);
            this.lblResponseTime3.Size = new System.Drawing.Size(240, 20);
            this.lblResponseTime3.Text = "lblLine3";
            // 
            // lblResponseTime4
            // 
            this.lblResponseTime4.Location = new System.Drawing.Point(0, 104);
            this.lblResponseTime4.Size = new System.Drawing.Size(240, 20);
            this.lblResponseTime4.Text = "lblLine4";
            // 
            // lblResponseTime5
            // 
            this.lblResponseTime5.Location = new System.Drawing.Point(0, 128);
            this.lblResponseTime5.Size = new System.Drawing.Size(240, 20);
            this.lblResponseTime5.Text = "lblLine5";
            // 
            // cmbResponseTime1
            // 
            this.cmbResponseTime1.Location = new System.Drawing.Point(136, 8);
            // Placed at x 136 to 236, to the right of lblResponseTime1, which spans x 0 to 112.
            this.cmbResponseTime1.Size = new System.Drawing.Size(100, 20);
            // This handler has no selectFlg check. A SelectedIndex set during a fill also runs it,
            // which writes PullDownList[0] and calls selectChange(0).
            this.cmbResponseTime1.SelectedIndexChanged += new System.EventHandler(this.cmbResponseTime1_SelectedIndexChanged);
            // 
            // btnSaveResponseTime
            // 
            this.btnSaveResponseTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSaveResponseTime.Location = new System.Drawing.Point(180, 172);
            this.btnSaveResponseTime.Size = new System.Drawing.Size(60, 24);
            // The Save, Send, Read and Back buttons of every panel share these four handlers. The
            // action's btnCommand_Click decides what each one does for the current panel.
            this.btnSaveResponseTime.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSendResponseTime
            // 
            this.btnSendResponseTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSendResponseTime.Location = new System.Drawing.Point(120, 172);
            this.btnSendResponseTime.Size = new System.Drawing.Size(60, 24);
            this.btnSendResponseTime.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnReadResponseTime
            // 
            this.btnReadResponseTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnReadResponseTime.Location = new System.Drawing.Point(60, 172);
            this.btnReadResponseTime.Size = new System.Drawing.Size(60, 24);
            this.btnReadResponseTime.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnBackResponseTime
            // 
            this.btnBackResponseTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            // The four 60-pixel command buttons fill the 240-pixel bottom row at x 0, 60, 120 and
            // 180, y 172, the last 24 pixels of the 196-pixel panel.
            this.btnBackResponseTime.Location = new System.Drawing.Point(0, 172);
            this.btnBackResponseTime.Size = new System.Drawing.Size(60, 24);
            this.btnBackResponseTime.Click += new System.EventHandler(this.btnBack_Click);

            // Added to the panel, not the form, so their coordinates are relative to the panel's
            // top-left at (0,68) on screen.
            this.pnlResponseTime.Controls.Add(this.lblResponseTime1);
            this.pnlResponseTime.Controls.Add(this.lblResponseTime2);
            this.pnlResponseTime.Controls.Add(this.lblResponseTime3);
            this.pnlResponseTime.Controls.Add(this.lblResponseTime4);
            this.pnlResponseTime.Controls.Add(this.lblResponseTime5);
            this.pnlResponseTime.Controls.Add(this.cmbResponseTime1);
            this.pnlResponseTime.Controls.Add(this.btnSaveResponseTime);
            this.pnlResponseTime.Controls.Add(this.btnSendResponseTime);
            this.pnlResponseTime.Controls.Add(this.btnReadResponseTime);
            this.pnlResponseTime.Controls.Add(this.btnBackResponseTime);

            // Label-array
            lblResponseTime_ = new Label[] { lblResponseTime1, lblResponseTime2, lblResponseTime3, lblResponseTime4, lblResponseTime5 };
            // combo-array
            cmbResponseTime_ = new ComboBox[] { cmbResponseTime1 };
            // button-array
            btnComResponseTime_ = new Button[] { btnBackResponseTime, btnReadResponseTime, btnSendResponseTime, btnSaveResponseTime };

            // Marked as built only after the arrays exist, so a later call can skip straight to
            // using them.
            IsLoadFlg1_ = true;
        }

        /// <summary>
        /// 電気的常開（接点入力情報）
        /// </summary>
        private void operateControlAlarmContactFirstForm()
        {
            // Returns early once built. This builder is also reached through initialize after
            // btnMenu_Click or btnCommand_Click asks for a rebuild.
            if (IsLoadFlg2_)
            {
                return;
            }

            lblAlarmContactFirst1 = new System.Windows.Forms.Label();
            lblAlarmContactFirst2 = new System.Windows.Forms.Label();
            lblAlarmContactFirst3 = new System.Windows.Forms.Label();
            lblAlarmContactFirst4 = new System.Windows.Forms.Label();
            lblAlarmContactFirst4 = new System.Windows.Forms.Label();
            lblAlarmContactFirst5 = new System.Windows.Forms.Label();
            lblAlarmContactFirst6 = new System.Windows.Forms.Label();
            lblAlarmContactFirst7 = new System.Windows.Forms.Label();
            lblAlarmContactFirst8 = new System.Windows.Forms.Label();
            lblAlarmContactFirst9 = new System.Windows.Forms.Label();
            cmbAlarmContactFirst1 = new System.Windows.Forms.ComboBox();
            cmbAlarmContactFirst2 = new System.Windows.Forms.ComboBox();
            cmbAlarmContactFirst3 = new System.Windows.Forms.ComboBox();
            cmbAlarmContactFirst4 = new System.Windows.Forms.ComboBox();
            txtAlarmContactFirst1 = new System.Windows.Forms.TextBox();
            txtAlarmContactFirst2 = new System.Windows.Forms.TextBox();
            txtAlarmContactFirst3 = new System.Windows.Forms.TextBox();
            txtAlarmContactFirst4 = new System.Windows.Forms.TextBox();
            btnAlarmContactFirst1 = new System.Windows.Forms.Button();
            btnSaveAlarmContactFirst = new System.Windows.Forms.Button();
            btnReadAlarmContactFirst = new System.Windows.Forms.Button();
            btnSendAlarmContactFirst = new System.Windows.Forms.Button();
            btnBackAlarmContactFirst = new System.Windows.Forms.Button();
            // 
            // lblAlarmContactFirst1
            // 
            this.lblAlarmContactFirst1.Location = new System.Drawing.Point(8, 8);
            // The left labels are 24 pixels apart from y=8: label 1 at 8, 2 at 32, and so on, with
            // label 6 at 128. Labels 7 to 9 sit at x=196, beside rows 2, 3 and 6.
            this.lblAlarmContactFirst1.Size = new System.Drawing.Size(108, 20);
            this.lblAlarmContactFirst1.Text = "lblLine1";
            // 
            // lblAlarmContactFirst2
            // 
            this.lblAlarmContactFirst2.Location = new System.Drawing.Point(8, 32);
            this.lblAlarmContactFirst2.Size = new System.Drawing.Size(108, 20);
            this.lblAlarmContactFirst2.Text = "lblLine2";
            // 
            // lblAlarmContactFirst3
            // 
            this.lblAlarmContactFirst3.Location = new System.Drawing.Point(8, 56);
            this.lblAlarmContactFirst3.Size = new System.Drawing.Size(108, 20);
            this.lblAlarmContactFirst3.Text = "lblLine3";
            // 
            // lblAlarmContactFirst4
            // 
            this.lblAlarmContactFirst4.Location = new System.Drawing.Point(8, 80);
            this.lblAlarmContactFirst4.Size = new System.Drawing.Size(108, 20);
            this.lblAlarmContactFirst4.Text = "lblLine4";
            // 
            // lblAlarmContactFirst5
            // 
            this.lblAlarmContactFirst5.Location = new System.Drawing.Point(8, 104);
            this.lblAlarmContactFirst5.Size = new System.Drawing.Size(108, 20);
            this.lblAlarmContactFirst5.Text = "lblLine5";
            // 
            // lblAlarmContactFirst6
            // 
            this.lblAlarmContactFirst6.Location = new System.Drawing.Point(8, 128);
            this.lblAlarmContactFirst6.Size = new System.Drawing.Size(108, 20);
            this.lblAlarmContactFirst6.Text = "lblLine6";
            // 
            // lblAlarmContactFirst7
            // 
            this.lblAlarmContactFirst7.Location = new System.Drawing.Point(196, 32);
            this.lblAlarmContactFirst7.Size = new System.Drawing.Size(24, 20);
            this.lblAlarmContactFirst7.Text = "lblLine7";
            // 
            // lblAlarmContactFirst8
            // 
            this.lblAlarmContactFirst8.Location = new System.Drawing.Point(196, 56);
            this.lblAlarmContactFirst8.Size = new System.Drawing.Size(24, 20);
            this.lblAlarmContactFirst8.Text = "lblLine8";
            // 
            // lblAlarmContactFirst9
            // 
            this.lblAlarmContactFirst9.Location = new System.Drawing.Point(196, 128);
            this.lblAlarmContactFirst9.Size = new System.Drawing.Size(24, 20);
            this.lblAlarmContactFirst9.Text = "lblLine9";
            // 
            // cmbAlarmContactFirst1
            // 
            this.cmbAlarmContactFirst1.Location = new System.Drawing.Point(120, 8);
            // Combos 1 and 2 are 116 wide at x=120, on rows y=8 and y=80. Combos 3 and 4 are 40
            // wide at x=196, on rows y=104 and y=128.
            this.cmbAlarmContactFirst1.Size = new System.Drawing.Size(116, 19);
            this.cmbAlarmContactFirst1.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmContactFirst1_SelectedIndexChanged);
            // 
            // cmbAlarmContactFirst2
            // 
            this.cmbAlarmContactFirst2.Location = new System.Drawing.Point(120, 80);
            this.cmbAlarmContactFirst2.Size = new System.Drawing.Size(116, 19);
            this.cmbAlarmContactFirst2.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmContactFirst2_SelectedIndexChanged);
            // 
            // cmbAlarmContactFirst3
            // 
            this.cmbAlarmContactFirst3.Location = new System.Drawing.Point(196, 104);
            this.cmbAlarmContactFirst3.Size = new System.Drawing.Size(40, 19);
            this.cmbAlarmContactFirst3.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmContactFirst3_SelectedIndexChanged);
            // 
            // cmbAlarmContactFirst4
            // 
            this.cmbAlarmContactFirst4.Location = new System.Drawing.Point(196, 128);
            // cmbAlarmContactFirst4 and lblAlarmContactFirst9 both sit at (196,128). The Visible
            // values the action supplies decide which one shows.
            this.cmbAlarmContactFirst4.Size = new System.Drawing.Size(40, 19);
            this.cmbAlarmContactFirst4.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmContactFirst4_SelectedIndexChanged);
            // 
            // txtAlarmContactFirst1
            // 
            this.txtAlarmContactFirst1.Location = new System.Drawing.Point(120, 32);
            // The text boxes are 72 wide at x=120 on rows 32, 56, 104 and 128, ending at x=192,
            // just before the column at x=196.
            this.txtAlarmContactFirst1.Size = new System.Drawing.Size(72, 19);
            this.txtAlarmContactFirst1.Text = "txtBox1";
            // GotFocus opens the numeric input pad when the entry allows it, and LostFocus closes
            // the SIP.
            this.txtAlarmContactFirst1.GotFocus += new System.EventHandler(this.txtAlarmContactFirst1_GotFocus);
            this.txtAlarmContactFirst1.LostFocus += new System.EventHandler(this.txtAlarmContactFirst1_LostFocus);
            // 
            // txtAlarmContactFirst2
            // 
            this.txtAlarmContactFirst2.Location = new System.Drawing.Point(120, 56);
            this.txtAlarmContactFirst2.Size = new System.Drawing.Size(72, 19);
            this.txtAlarmContactFirst2.Text = "txtBox2";
            this.txtAlarmContactFirst2.GotFocus += new System.EventHandler(this.txtAlarmContactFirst2_GotFocus);
            this.txtAlarmContactFirst2.LostFocus += new System.EventHandler(this.txtAlarmContactFirst2_LostFocus);
            // 
            // txtAlarmContactFirst3
            // 
            this.txtAlarmContactFirst3.Location = new System.Drawing.Point(120, 104);
            this.txtAlarmContactFirst3.Size = new System.Drawing.Size(72, 19);
            this.txtAlarmContactFirst3.Text = "txtBox3";
            this.txtAlarmContactFirst3.GotFocus += new System.EventHandler(this.txtAlarmContactFirst3_GotFocus);
            this.txtAlarmContactFirst3.LostFocus += new System.EventHandler(this.txtAlarmContactFirst3_LostFocus);
            // 
            // txtAlarmContactFirst4
            // 
            this.txtAlarmContactFirst4.Location = new System.Drawing.Point(120, 128);
            this.txtAlarmContactFirst4.Size = new System.Drawing.Size(72, 19);
            this.txtAlarmContactFirst4.Text = "txtBox4";
            this.txtAlarmContactFirst4.GotFocus += new System.EventHandler(this.txtAlarmContactFirst4_GotFocus);
            this.txtAlarmContactFirst4.LostFocus += new System.EventHandler(this.txtAlarmContactFirst4_LostFocus);
            // 
            // btnAlarmContactFirst1
            // 
            this.btnAlarmContactFirst1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            // This extra button sits above the Save button, at (180,148) with height 20.
            this.btnAlarmContactFirst1.Location = new System.Drawing.Point(180, 148);
            this.btnAlarmContactFirst1.Size = new System.Drawing.Size(60, 20);
            // Despite the handler's name, this calls the action's btnMenu_Click(0) and may rebuild
            // through initialize. It does not run the Back command, which btnBackAlarmContactFirst
            // wires to btnBack_Click below.
            this.btnAlarmContactFirst1.Click += new System.EventHandler(this.btnBackAlarmContactFirst_Click);
            // 
            // btnSaveAlarmContactFirst
            // 
            this.btnSaveAlarmContactFirst.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSaveAlarmContactFirst.Location = new System.Drawing.Point(180, 172);
            this.btnSaveAlarmContactFirst.Size = new System.Drawing.Size(60, 24);
            this.btnSaveAlarmContactFirst.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReadAlarmContactFirst
            // 
            this.btnReadAlarmContactFirst.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnReadAlarmContactFirst.Location = new System.Drawing.Point(60, 172);
            this.btnReadAlarmContactFirst.Size = new System.Drawing.Size(60, 24);
            this.btnReadAlarmContactFirst.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnSendAlarmContactFirst
            // 
            this.btnSendAlarmContactFirst.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSendAlarmContactFirst.Location = new System.Drawing.Point(120, 172);
            this.btnSendAlarmContactFirst.Size = new System.Drawing.Size(60, 24);
            this.btnSendAlarmContactFirst.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnBackAlarmContactFirst
            // 
            this.btnBackAlarmContactFirst.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnBackAlarmContactFirst.Location = new System.Drawing.Point(0, 172);
            this.btnBackAlarmContactFirst.Size = new System.Drawing.Size(60, 24);
            this.btnBackAlarmContactFirst.Click += new System.EventHandler(this.btnBack_Click);

            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst1);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst2);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst3);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst4);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst5);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst6);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst7);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst8);
            this.pnlAlarmContact1.Controls.Add(this.lblAlarmContactFirst9);
            this.pnlAlarmContact1.Controls.Add(this.cmbAlarmContactFirst1);
            this.pnlAlarmContact1.Controls.Add(this.cmbAlarmContactFirst2);
            this.pnlAlarmContact1.Controls.Add(this.cmbAlarmContactFirst3);
            this.pnlAlarmContact1.Controls.Add(this.cmbAlarmContactFirst4);
            this.pnlAlarmContact1.Controls.Add(this.txtAlarmContactFirst1);
            this.pnlAlarmContact1.Controls.Add(this.txtAlarmContactFirst2);
            this.pnlAlarmContact1.Controls.Add(this.txtAlarmContactFirst3);
            this.pnlAlarmContact1.Controls.Add(this.txtAlarmContactFirst4);
            this.pnlAlarmContact1.Controls.Add(this.btnAlarmContactFirst1);
            this.pnlAlarmContact1.Controls.Add(this.btnSaveAlarmContactFirst);
            this.pnlAlarmContact1.Controls.Add(this.btnSendAlarmContactFirst);
            this.pnlAlarmContact1.Controls.Add(this.btnReadAlarmContactFirst);
            this.pnlAlarmContact1.Controls.Add(this.btnBackAlarmContactFirst);

            // Label-array
            lblAlarmContactFirst_ = new Label[] { lblAlarmContactFirst1, lblAlarmContactFirst2, lblAlarmContactFirst3, lblAlarmContactFirst4, lblAlarmContactFirst5, lblAlarmContactFirst6, lblAlarmContactFirst7, lblAlarmContactFirst8, lblAlarmContactFirst9};
            // textBox-array
            txtAlarmContactFirst_ = new TextBox[] { txtAlarmContactFirst1, txtAlarmContactFirst2, txtAlarmContactFirst3, txtAlarmContactFirst4 };
            // combo-array
            cmbAlarmContactFirst_ = new ComboBox[] { cmbAlarmContactFirst1, cmbAlarmContactFirst2, cmbAlarmContactFirst3, cmbAlarmContactFirst4 };
            // button-array
            btnAlarmContactFirst_ = new Button[] {btnAlarmContactFirst1 };
            // The extra button is last, so its text, visibility and state come from
            // CmdButtonList[4].
            btnComAlarmContactFirst_ = new Button[] { btnBackAlarmContactFirst, btnReadAlarmContactFirst, btnSendAlarmContactFirst,btnSaveAlarmContactFirst, btnAlarmContactFirst1 };

            // Built once; later initialize calls reuse these controls and arrays.
            IsLoadFlg2_ = true;
        }

        /// <summary>
        /// 電気的常閉（接点入力情報2）
        /// </summary>
        private void operateControlAlarmContactSecondForm()
        {
            // Returns early once the second alarm-contact panel has been built.
            if (IsLoadFlg3_)
            {
                return;
            }

            lblAlarmContactSecond1 = new System.Windows.Forms.Label();
            lblAlarmContactSecond2 = new System.Windows.Forms.Label();
            lblAlarmContactSecond3 = new System.Windows.Forms.Label();
            lblAlarmContactSecond4 = new System.Windows.Forms.Label();
            lblAlarmContactSecond5 = new System.Windows.Forms.Label();
            cmbAlarmContactSecond1 = new System.Windows.Forms.ComboBox();
            cmbAlarmContactSecond2 = new System.Windows.Forms.ComboBox();
            btnAlarmContactSecond1 = new System.Windows.Forms.Button();
            btnAlarmContactSecond2 = new System.Windows.Forms.Button();
            btnAlarmContactSecond3 = new System.Windows.Forms.Button();
            btnBackAlarmContactSecond = new System.Windows.Forms.Button();
            btnReadAlarmContactSecond = new System.Windows.Forms.Button();
            btnSendAlarmContactSecond = new System.Windows.Forms.Button();
            btnSaveAlarmContactSecond = new System.Windows.Forms.Button();

            // 
            // lblAlarmContactSecond1
            // 
            this.lblAlarmContactSecond1.Location = new System.Drawing.Point(8, 8);
            // These labels start empty; their text comes only from LabelList in
            // initializeAlarmContact2.
            this.lblAlarmContactSecond1.Size = new System.Drawing.Size(112, 20);
            this.lblAlarmContactSecond1.Text = "";
            // 
            // lblAlarmContactSecond2
            // 
            this.lblAlarmContactSecond2.Location = new System.Drawing.Point(8, 32);
            this.lblAlarmContactSecond2.Size = new System.Drawing.Size(112, 20);
            this.lblAlarmContactSecond2.Text = "";
            // 
            // lblAlarmContactSecond3
            // 
            this.lblAlarmContactSecond3.Location = new System.Drawing.Point(8, 56);
            this.lblAlarmContactSecond3.Size = new System.Drawing.Size(112, 20);
            this.lblAlarmContactSecond3.Text = "";
            // 
            // lblAlarmContactSecond4
            // 
            this.lblAlarmContactSecond4.Location = new System.Drawing.Point(120, 56);
            // Label 4 shares row y=56 with label 3, in the right half at x=120.
            this.lblAlarmContactSecond4.Size = new System.Drawing.Size(112, 20);
            this.lblAlarmContactSecond4.Text = "";
            // 
            // lblAlarmContactSecond5
            // 
            this.lblAlarmContactSecond5.Location = new System.Drawing.Point(8, 104);
            // Label 5 spans 224 pixels at y=104, just above the row of menu buttons at y=124.
            this.lblAlarmContactSecond5.Size = new System.Drawing.Size(224, 20);
            this.lblAlarmContactSecond5.Text = "";
            // 
            // cmbAlarmContactSecond1
            // 
            this.cmbAlarmContactSecond1.Location = new System.Drawing.Point(120, 8);
            this.cmbAlarmContactSecond1.Size = new System.Drawing.Size(112, 20);
            this.cmbAlarmContactSecond1.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmContactSecond1_SelectedIndexChanged);
            // 
            // cmbAlarmContactSecond2
            // 
            this.cmbAlarmContactSecond2.Location = new System.Drawing.Point(120, 32);
            this.cmbAlarmContactSecond2.Size = new System.Drawing.Size(112, 20);
            this.cmbAlarmContactSecond2.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmContactSecond2_SelectedIndexChanged);
            // 
            // btnAlarmContactSecond1
            // 
            this.btnAlarmContactSecond1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            // Buttons 1 and 2 sit side by side at y=124 (x 8 and 124), and button 3 sits below
            // button 2 at y=148.
            this.btnAlarmContactSecond1.Location = new System.Drawing.Point(8, 124);
            this.btnAlarmContactSecond1.Size = new System.Drawing.Size(108, 20);
            // Each of the three buttons passes its index to btnMenu_Click and refills this panel
            // when the call returns 0.
            this.btnAlarmContactSecond1.Click += new System.EventHandler(this.btnAlarmContactSecond1_Click);
            // 
            // btnAlarmContactSecond2
            // 
            this.btnAlarmContactSecond2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnAlarmContactSecond2.Location = new System.Drawing.Point(124, 124);
            this.btnAlarmContactSecond2.Size = new System.Drawing.Size(108, 20);
            this.btnAlarmContactSecond2.Click += new System.EventHandler(this.btnAlarmContactSecond2_Click);
            // 
            // btnAlarmContactSecond3
            // 
            this.btnAlarmContactSecond3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnAlarmContactSecond3.Location = new System.Drawing.Point(124, 148);
            this.btnAlarmContactSecond3.Size = new System.Drawing.Size(108, 20);
            this.btnAlarmContactSecond3.Click += new System.EventHandler(this.btnAlarmContactSecond3_Click);
            // 
            // btnBackAlarmContactSecond
            // 
            this.btnBackAlarmContactSecond.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnBackAlarmContactSecond.Location = new System.Drawing.Point(0, 172);
            this.btnBackAlarmContactSecond.Size = new System.Drawing.Size(60, 24);
            this.btnBackAlarmContactSecond.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnReadAlarmContactSecond
            // 
            this.btnReadAlarmContactSecond.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnReadAlarmContactSecond.Location = new System.Drawing.Point(60, 172);
            this.btnReadAlarmContactSecond.Size = new System.Drawing.Size(60, 24);
            this.btnReadAlarmContactSecond.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnSendAlarmContactSecond
            // 
            this.btnSendAlarmContactSecond.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSendAlarmContactSecond.Location = new System.Drawing.Point(120, 172);
            this.btnSendAlarmContactSecond.Size = new System.Drawing.Size(60, 24);
            this.btnSendAlarmContactSecond.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnSaveAlarmContactSecond
            // 
            this.btnSaveAlarmContactSecond.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSaveAlarmContactSecond.Location = new System.Drawing.Point(180, 172);
            this.btnSaveAlarmContactSecond.Size = new System.Drawing.Size(60, 24);
            this.btnSaveAlarmContactSecond.Click += new System.EventHandler(this.btnSave_Click);

            this.pnlAlarmContact2.Controls.Add(this.lblAlarmContactSecond1);
            this.pnlAlarmContact2.Controls.Add(this.lblAlarmContactSecond2);
            this.pnlAlarmContact2.Controls.Add(this.lblAlarmContactSecond3);
            this.pnlAlarmContact2.Controls.Add(this.lblAlarmContactSecond4);
            this.pnlAlarmContact2.Controls.Add(this.lblAlarmContactSecond5);
            this.pnlAlarmContact2.Controls.Add(this.cmbAlarmContactSecond1);
            this.pnlAlarmContact2.Controls.Add(this.cmbAlarmContactSecond2);
            this.pnlAlarmContact2.Controls.Add(this.btnAlarmContactSecond1);
            this.pnlAlarmContact2.Controls.Add(this.btnAlarmContactSecond2);
            this.pnlAlarmContact2.Controls.Add(this.btnAlarmContactSecond3);
            this.pnlAlarmContact2.Controls.Add(this.btnBackAlarmContactSecond);
            this.pnlAlarmContact2.Controls.Add(this.btnReadAlarmContactSecond);
            this.pnlAlarmContact2.Controls.Add(this.btnSendAlarmContactSecond);
            this.pnlAlarmContact2.Controls.Add(this.btnSaveAlarmContactSecond);

            // Label-array
            lblAlarmContactSecond_ = new Label[] { lblAlarmContactSecond1, lblAlarmContactSecond2, lblAlarmContactSecond3, lblAlarmContactSecond4, lblAlarmContactSecond5 };
            // comboBox-array
            cmbAlarmContactSecond_ = new ComboBox[] { cmbAlarmContactSecond1, cmbAlarmContactSecond2 };
            // button-array
            btnAlarmContactSecond_ = new Button[] { btnAlarmContactSecond1, btnAlarmContactSecond2, btnAlarmContactSecond3 };
            // button-array
            btnComAlarmContactSecond_ = new Button[] { btnBackAlarmContactSecond, btnReadAlarmContactSecond, btnSendAlarmContactSecond, btnSaveAlarmContactSecond };

            // Built once; later initialize calls reuse these controls and arrays.
            IsLoadFlg3_ = true;
        }


        /// <summary>
        /// 保護
        /// </summary>
        private void operateControlProtectionForm()
        {
            // Returns early once the protection panel has been built.
            if (IsLoadFlg4_)
            {
                return;
            }

            lblProtection1 = new System.Windows.Forms.Label();
            lblProtection2 = new System.Windows.Forms.Label();
            lblProtection3 = new System.Windows.Forms.Label();
            lblProtection4 = new System.Windows.Forms.Label();
            cmbProtection1 = new System.Windows.Forms.ComboBox();
            btnSaveProtection = new System.Windows.Forms.Button();
            btnReadProtection = new System.Windows.Forms.Button();
            btnSendProtection = new System.Windows.Forms.Button();
            btnBackProtection = new System.Windows.Forms.Button();

            // 
            // lblProtection1
            // 
            this.lblProtection1.Location = new System.Drawing.Point(0, 8);
            this.lblProtection1.Size = new System.Drawing.Size(120, 20);
            this.lblProtection1.Text = "lblLine1";
            // 
            // lblProtection2
            // 
            this.lblProtection2.Location = new System.Drawing.Point(0, 32);
            this.lblProtection2.Size = new System.Drawing.Size(120, 20);
            this.lblProtection2.Text = "lblLine2";
            // 
            // lblProtection3
            // 
            this.lblProtection3.Location = new System.Drawing.Point(0, 56);
            this.lblProtection3.Size = new System.Drawing.Size(120, 20);
            this.lblProtection3.Text = "lblLine3";
            // 
            // lblProtection4
            // 
            this.lblProtection4.Location = new System.Drawing.Point(120, 56);
            // Label 4 shares row y=56 with label 3, in the right half at x=120.
            this.lblProtection4.Size = new System.Drawing.Size(120, 20);
            this.lblProtection4.Text = "lblLine4";
            // 
            // cmbProtection1
            // 
            this.cmbProtection1.Location = new System.Drawing.Point(120, 32);
            // The single pull-down sits on label 2's row at x 120 to 220.
            this.cmbProtection1.Size = new System.Drawing.Size(100, 20);
            this.cmbProtection1.SelectedIndexChanged += new System.EventHandler(this.cmbProtection1_SelectedIndexChanged);
            // 
            // btnSaveProtection
            // 
            this.btnSaveProtection.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSaveProtection.Location = new System.Drawing.Point(180, 172);
            this.btnSaveProtection.Size = new System.Drawing.Size(60, 24);
            this.btnSaveProtection.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSendProtection
            // 
            this.btnSendProtection.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnSendProtection.Location = new System.Drawing.Point(120, 172);
            this.btnSendProtection.Size = new System.Drawing.Size(60, 24);
            this.btnSendProtection.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnReadProtection
            // 
            this.btnReadProtection.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnReadProtection.Location = new System.Drawing.Point(60, 172);
            this.btnReadProtection.Size = new System.Drawing.Size(60, 24);
            this.btnReadProtection.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnBackProtection
            // 
            this.btnBackProtection.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnBackProtection.Location = new System.Drawing.Point(0, 172);
            this.btnBackProtection.Size = new System.Drawing.Size(60, 24);
            this.btnBackProtection.Click += new System.EventHandler(this.btnBack_Click);

            this.pnlProtection.Controls.Add(this.lblProtection1);
            this.pnlProtection.Controls.Add(this.lblProtection2);
            this.pnlProtection.Controls.Add(this.lblProtection3);
            this.pnlProtection.Controls.Add(this.lblProtection4);
            this.pnlProtection.Controls.Add(this.cmbProtection1);
            this.pnlProtection.Controls.Add(this.btnSaveProtection);
            this.pnlProtection.Controls.Add(this.btnSendProtection);
            this.pnlProtection.Controls.Add(this.btnReadProtection);
            this.pnlProtection.Controls.Add(this.btnBackProtection);

            // Label-array
            lblProtection_ = new Label[] { lblProtection1, lblProtection2, lblProtection3, lblProtection4 };
            // combo-array
            cmbProtection_ = new ComboBox[] { cmbProtection1 };
            // button-array
            btnComProtection_ = new Button[] { btnBackProtection, btnReadProtection, btnSendProtection, btnSaveProtection };

            // Built once; later initialize calls reuse these controls and arrays.
            IsLoadFlg4_ = true;
        }

        /// <summary>
        /// フェールセーフ動作
        /// </summary>
        private void operateControlFailSafeDirForm()
        {
            // Returns early once the fail-safe panel has been built.
            if (IsLoadFlg5_)
            {
                return;
            }

            lblFailSafeDir1 = new System.Windows.Forms.Label();
            lblFailSafeDir2 = new System.Windows.Forms.Label();
            lblFailSafeDir3 = new System.Windows.Forms.Label();
            lblFailSafeDir4 = new System.Windows.Forms.Label();
            lblFailSafeDir5 = new System.Windows.Forms.Label();
            btnFailSafeDir1 = new System.Windows.Forms.Button();
            btnFailSafeDir2 = new System.Windows.Forms.Button();
            btnBackFailSafeDir = new System.Windows.Forms.Button();
            btnReadFailSafeDir = new System.Windows.Forms.Button();

            // 
            // lblFailSafeDir1
            // 
            this.lblFailSafeDir1.Location = new System.Drawing.Point(8, 8);
            // Rows y=8 and y=32 each pair an 80-wide label at x=8 with a 152-wide label at x=88,
            // filling the row to x=240.
            this.lblFailSafeDir1.Size = new System.Drawing.Size(80, 16);
            this.lblFailSafeDir1.Text = "";
            // 
            // lblFailSafeDir2
            // 
            this.lblFailSafeDir2.Location = new System.Drawing.Point(88, 8);
            this.lblFailSafeDir2.Size = new System.Drawing.Size(152, 16);
            this.lblFailSafeDir2.Text = "";
            // 
            // lblFailSafeDir3
            // 
            this.lblFailSafeDir3.Location = new System.Drawing.Point(8, 32);
            this.lblFailSafeDir3.Size = new System.Drawing.Size(80, 16);
            this.lblFailSafeDir3.Text = "";
            // 
            // lblFailSafeDir4
            // 
            this.lblFailSafeDir4.Location = new System.Drawing.Point(88, 32);
            this.lblFailSafeDir4.Size = new System.Drawing.Size(152, 16);
            this.lblFailSafeDir4.Text = "";
            // 
            // lblFailSafeDir5
            // 
            this.lblFailSafeDir5.Location = new System.Drawing.Point(8, 80);
            this.lblFailSafeDir5.Size = new System.Drawing.Size(232, 16);
            this.lblFailSafeDir5.Text = "";
            // 
            // btnFailSafeDir1
            // 
            this.btnFailSafeDir1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            // The two menu buttons sit side by side at y=100, below the wide label 5 at y=80.
            this.btnFailSafeDir1.Location = new System.Drawing.Point(8, 100);
            this.btnFailSafeDir1.Size = new System.Drawing.Size(108, 20);
            this.btnFailSafeDir1.Click += new System.EventHandler(this.btnFailSafeDir1_Click);
            // 
            // btnFailSafeDir2
            // 
            this.btnFailSafeDir2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnFailSafeDir2.Location = new System.Drawing.Point(124, 100);
            this.btnFailSafeDir2.Size = new System.Drawing.Size(108, 20);
            this.btnFailSafeDir2.Click += new System.EventHandler(this.btnFailSafeDir2_Click);
            // 
            // btnBackFailSafeDir
            // 
            this.btnBackFailSafeDir.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnBackFailSafeDir.Location = new System.Drawing.Point(0, 172);
            this.btnBackFailSafeDir.Size = new System.Drawing.Size(60, 24);
            // This panel gets only Back and Read; there is no Send or Save button here.
            this.btnBackFailSafeDir.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnReadFailSafeDir
            // 
            this.btnReadFailSafeDir.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.btnReadFailSafeDir.Location = new System.Drawing.Point(60, 172);
            this.btnReadFailSafeDir.Size = new System.Drawing.Size(60, 24);
            this.btnReadFailSafeDir.Click += new System.EventHandler(this.btnRead_Click);

            this.pnlFailSafeDir.Controls.Add(this.lblFailSafeDir1);
            this.pnlFailSafeDir.Controls.Add(this.lblFailSafeDir2);
            this.pnlFailSafeDir.Controls.Add(this.lblFailSafeDir3);
            this.pnlFailSafeDir.Controls.Add(this.lblFailSafeDir4);
            this.pnlFailSafeDir.Controls.Add(this.lblFailSafeDir5);
            this.pnlFailSafeDir.Controls.Add(this.btnFailSafeDir1);
            this.pnlFailSafeDir.Controls.Add(this.btnFailSafeDir2);
            this.pnlFailSafeDir.Controls.Add(this.btnBackFailSafeDir);
            this.pnlFailSafeDir.Controls.Add(this.btnReadFailSafeDir);

            // Label-array
            lblFailSafeDir_ = new Label[] { lblFailSafeDir1, lblFailSafeDir2, lblFailSafeDir3, lblFailSafeDir4, lblFailSafeDir5 };
            // button-array
            btnFailSafeDir_ = new Button[] { btnFailSafeDir1, btnFailSafeDir2 };
            // button-array
            btnComFailSafeDir_ = new Button[] { btnBackFailSafeDir, btnReadFailSafeDir };

            // Built once; later initialize calls reuse these controls and arrays.
            IsLoadFlg5_ = true;
        }

        /// <summary>
        /// 次帳票を取得
        /// </summary>
        /// <param name="nextDisplay">遷移先フォーム名</param>
        /// <returns>actionのリンク先</returns>
        private Selrinia.Comm.SFCabst.form.FormBase getAction(displayForms nextDisplay)
        {

            // Each panel has its own getter on the GTXFactory stored in the session under
            // SESSION_FACTORY.
            Selrinia.Comm.SFCabst.form.FormBase ret = null;
            GTXFactory fact = (GTXFactory)session_.getAttribute(Constant.SESSION_FACTORY);

            switch (nextDisplay)
            {
                case displayForms.displayResponseTime:
                    ret = fact.getResponseTime();
                    break;
                case displayForms.displayAlarmContactOutput:
                    ret = fact.getAlarmContactOutput();
                    break;
                case displayForms.displayAlarmContactOutput2:
                    ret = fact.getAlarmContactOutput2();
                    break;
                case displayForms.displayProtection:
                    ret = fact.getProtection();
                    break;
                case displayForms.displayFailSafeDir:
                    ret = fact.getFailSafeDir();
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// sipのオンオフ切替
        /// </summary>
        /// <param name="flg">0：閉じる、1：開く</param>
        private void sipOn(int flg)
        {

            // Passes the flag straight to SIPControl.visible; callers here use 0 to close and 1 to
            // open.
            SIPControl.visible(flg);

            return;
        }

        /// <summary>
        /// キャプションの表示の設定
        /// </summary>
        private void setCaption()
        {
            // Captions come from rm_ by resource id. The constructor sets rm_, which is what lets
            // this run at the start of Load.
            btnSindan.Text = rm_.GetString("00132");
            btnHelp.Text = rm_.GetString("00115");
            btnHome.Text = rm_.GetString("00079");
            btnSummary.Text = rm_.GetString("00071");
            btnSetting.Text = rm_.GetString("00076");
            btnView.Text = rm_.GetString("00077");
        }
        #endregion

        #region メニューイベント
        /// <summary>
        /// ヘルプボタンを押したときの処理
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            // Neither guard resets InOperationFlg_, so only the call that set it clears it.
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            //  マニュアルファイルを呼びだす
            GTXForm tmp = (GTXForm)action_;
            // The action opens its manual. The form's own state is unchanged.
            tmp.dispManual();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// ホームボタンを押したときの処理
        /// </summary>
        private void btnHome_Click(object sender, System.EventArgs e)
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

            // The action gets the first say. Only a return of 0 leads to the confirmation dialog.
            int retCode = 0;
            //  メニューボタン下処理
            GTXForm tmp = (GTXForm)action_;
            retCode = tmp.btnHome_Click(0);
            if (retCode == 0)
            {
                LogOut lg = LogOut.GetInstance();
                // The second button is the default, and the answer, yes or no, is logged under the
                // action's title.
                if (CommonCommand.QuestionMessage(rm_.GetString("00057") + "\n" + rm_.GetString("00129"),
                                                  "",
                                                  MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    lg.write_log(action_.Title, rm_.GetString("00057") + " " + rm_.GetString("00129") + ", " + rm_.GetString("00002"));
                    int bkrm = 0;
                    displayForms sForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);

                    // ﾊﾟﾗﾒｰﾀ変更チェック処理追加
                    switch (sForm)
                    {
                        // Only the fail-safe and second alarm-contact panels consult the action's
                        // checkBack. For the other panels bkrm stays 0 and the form closes at
                        // once. A non-zero checkBack keeps the form open.
                        case displayForms.displayFailSafeDir:
                        case displayForms.displayAlarmContactOutput2:
                            bkrm = tmp.checkBack();
                            break;
                        default:
                            break;
                    }
                   
                    if (bkrm == 0)
                    {
                        //HOMEボタン処理
                        clickBtnCode_ = 2;
                        // clickBtnCode_ is set before Close, so a caller reading ClickBtnCode
                        // after the form closes sees 2.
                        this.Close();
                    }
                }
                else
                {
                    lg.write_log(action_.Title, rm_.GetString("00057") + " " + rm_.GetString("00129") + ", " + rm_.GetString("00003"));
                }
            }
            // Reached after Close as well, since the handler finishes normally once Close returns.
            InOperationFlg_ = false;
        }

        /// <summary>
        /// サマリボタンを押したときの処理
        /// </summary>
        private void btnSummary_Click(object sender, System.EventArgs e)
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
            int retCode = 0;

            //  メニューボタン下処理
            GTXForm tmp = (GTXForm)action_;
            // Unlike Home and View, Summary shows no confirmation; a 0 from the action goes
            // straight to the checkBack rule.
            retCode = tmp.btnSummary_Click(0);
            if (retCode == 0)
            {
                int bkrm = 0;
                displayForms sForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);

                // ﾊﾟﾗﾒｰﾀ変更チェック処理追加
                switch (sForm)
                {
                    case displayForms.displayFailSafeDir:
                    case displayForms.displayAlarmContactOutput2:
                        bkrm = tmp.checkBack();
                        break;
                    default:
                        break;
                }
               
                if (bkrm == 0)
                {
                    //サマリボタン処理
                    clickBtnCode_ = 3;
                    // Code 3 marks a Summary exit for the caller.
                    this.Close();
                }

            }
            InOperationFlg_ = false;

        }

        /// <summary>
        /// 設定ボタンを押したときの処理
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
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

            int retCode = 0;
            //  メニューボタン下処理
            GTXForm tmp = (GTXForm)action_;
            // The same sequence as Summary, with the action's btnSetting_Click deciding first.
            retCode = tmp.btnSetting_Click(0);
            if (retCode == 0)
            {
                int bkrm = 0;
                displayForms sForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);

                // ﾊﾟﾗﾒｰﾀ変更チェック処理追加
                switch (sForm)
                {
                    case displayForms.displayFailSafeDir:
                    case displayForms.displayAlarmContactOutput2:
                        bkrm = tmp.checkBack();
                        break;
                    default:
                        break;
                }
                
                if (bkrm == 0)
                {
                    //設定ボタン処理
                    clickBtnCode_ = 4;
                    // Code 4 marks a Setting exit for the caller.
                    this.Close();
                }

            }

            InOperationFlg_ = false;

        }

        /// <summary>
        /// ビューボタンを押したときの処理
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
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

            int retCode = 0;
            //  メニューボタン下処理
            GTXForm tmp = (GTXForm)action_;
            retCode = tmp.btnView_Click(0);
            if (retCode == 0)
            {
                LogOut lg = LogOut.GetInstance();
                // Asks with message 00080, default No. Either answer is logged with the action
                // title before anything else happens.
                if (CommonCommand.QuestionMessage(rm_.GetString("00080"),
                                                  "",
                                                  MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    lg.write_log(action_.Title, rm_.GetString("00080") + ", " + rm_.GetString("00002"));
                    int bkrm = 0;
                    displayForms sForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);

                    // ﾊﾟﾗﾒｰﾀ変更チェック処理追加
                    switch (sForm)
                    {
                        case displayForms.displayFailSafeDir:
                        case displayForms.displayAlarmContactOutput2:
                            bkrm = tmp.checkBack();
                            break;
                        default:
                            break;
                    }
                    
                    if (bkrm == 0)
                    {
                        //ビューボタン処理
                        clickBtnCode_ = 5;
                        // Code 5 marks a View exit for the caller.
                        this.Close();
                    }
                }
                else
                {
                   lg.write_log(action_.Title, rm_.GetString("00080") + ", " + rm_.GetString("00003"));
                }

            }
            InOperationFlg_ = false;
  
        }

        /// <summary>
        /// 診断ボタンを押したときの処理
        /// </summary>
        private void btnSindan_Click(object sender, System.EventArgs e)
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

            // The status form comes from the same session factory and is shown modally, so this
            // handler waits until it closes.
            GTXFactory fact = (GTXFactory)session_.getAttribute(Constant.SESSION_FACTORY);

            // ｽﾃｰﾀｽ確認初期化
            StatusForm status = fact.getStatusForm(); 

            frmStatus frmS = new frmStatus(status);
            frmS.ShowDialog();
            // The status form is disposed right after ShowDialog returns.
            frmS.Dispose();

            // ユニット情報更新
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut lo = LogOut.GetInstance();
            // Refreshes the status image and the LogOut status after the dialog closes, the same
            // way setGrossStatus does.
            lo.Status =(int) action_.ComStack.db.gs;

            InOperationFlg_ = false;
        }

        #endregion

        #region 画面生成
        
        /// <summary>
        /// 応答基本情報1 フォーム表示初期化
        /// </summary>
        private void initializeReponseTime()
        {
            // selectFlg is false during the fill, so handlers that check it skip the events the
            // fill raises. cmbResponseTime1's handler does not check it.
            this.selectFlg = false;

            GTXForm form = (GTXForm)action_;

            //タイトルの表示
            setTitle();

            // Labels, the pull-down and the command buttons are each paired by index with the
            // action's lists.
            setLabelControl(lblResponseTime_, form.screenControl.LabelList);
            setComboBoxControl(cmbResponseTime_, form.screenControl.PullDownList);
            setButtonControl(btnComResponseTime_, form.screenControl.CmdButtonList);

            setGrossStatus();
            // Restored only after every control is filled and the status image updated.
            this.selectFlg = true;
            this.Focus();

            // Closes the SIP at the end of each fill.
            sipOn(0);
        }

        /// <summary>
        /// 電気的常開（情報1） フォーム表示初期化
        /// </summary>
        private void initializeAlarmContact1()
        {
            // Called from initializeForm, from the focus handler when ChgUnitFlg is set, and from
            // showInputPad after a pad value is stored.
            this.selectFlg = false;

            GTXForm form = (GTXForm)action_;

            //タイトルの表示
            setTitle();

            setLabelControl(lblAlarmContactFirst_, form.screenControl.LabelList);
            // Text boxes are filled before the pull-downs, so text-box handlers see final values
            // before the combo events that refilling may raise.
            setTextBoxControl(txtAlarmContactFirst_, form.screenControl.TextBoxList);
            setComboBoxControl(cmbAlarmContactFirst_, form.screenControl.PullDownList);
            setButtonControl(btnComAlarmContactFirst_, form.screenControl.CmdButtonList);

            setGrossStatus();
            this.selectFlg = true;
            this.Focus();

            sipOn(0);
        }

        /// <summary>
        /// 電気的常閉（情報2）フォーム表示初期化
        /// </summary>
        private void initializeAlarmContact2()
        {
            this.selectFlg = false;

            GTXForm form = (GTXForm)action_;

            //タイトルの表示
            setTitle();

            // ButtonList feeds the three menu buttons and CmdButtonList feeds the four command
            // buttons; both go through setButtonControl.
            setButtonControl(btnAlarmContactSecond_, form.screenControl.ButtonList);
            setLabelControl(lblAlarmContactSecond_, form.screenControl.LabelList);
            setComboBoxControl(cmbAlarmContactSecond_, form.screenControl.PullDownList);
            setButtonControl(btnComAlarmContactSecond_, form.screenControl.CmdButtonList);

            setGrossStatus();
            this.selectFlg = true;
            this.Focus();

            sipOn(0);
        }

        /// <summary>
        /// 保護 フォーム表示初期化
        /// </summary>
        private void initializeProtection()
        {
            this.selectFlg = false;

            GTXForm form = (GTXForm)action_;

            //タイトルの表示
            setTitle();

            setLabelControl(lblProtection_, form.screenControl.LabelList);
            setComboBoxControl(cmbProtection_, form.screenControl.PullDownList);
            setButtonControl(btnComProtection_, form.screenControl.CmdButtonList);

            // Each fill also refreshes the status image from the database.
            setGrossStatus();
            this.selectFlg = true;
            this.Focus();

            sipOn(0);
        }

        /// <summary>
        /// フェールセーフ動作　フォーム表示初期化
        /// </summary>
        private void initializeFailSafeDir()
        {
            // Called from initializeForm and after btnFailSafeDir1 or btnFailSafeDir2 returns 0.
            this.selectFlg = false;

            GTXForm form = (GTXForm)action_;

            //タイトルの表示
            setTitle();

            setLabelControl(lblFailSafeDir_, form.screenControl.LabelList);
            // The fail-safe menu buttons use ButtonList and the two command buttons use
            // CmdButtonList.
            setButtonControl(btnFailSafeDir_, form.screenControl.ButtonList);
            setButtonControl(btnComFailSafeDir_, form.screenControl.CmdButtonList);

            setGrossStatus();
            this.selectFlg = true;
            this.Focus();

            sipOn(0);
        }

        /// <summary>
        /// タイトルの表示を設定
        /// </summary>
        private void setTitle()
        {

            ResourceManager deRm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            String lbl = action_.Title;
            // The header text is assigned only when it differs from the action's title, so
            // repeated fills do not redraw it.
            if (!lbl.Equals(this.lblText.Text))
            {
                this.lblText.Text = action_.Title;
            }
        }

        /// <summary>
        /// ラベルの中身を設定
        /// </summary>
        /// <param name="labelList">ラベルコントロール</param>
        /// <param name="actLabelList">ラベルコントロール定義</param>
        private void setLabelControl(Label[] labelList, GTXForm.ColControl[] actLabelList)
        {
            // fntNm and fntSi are declared outside the loop, so a name or size given for one entry
            // carries over to later entries that leave theirs empty or 0. For example, entry 0
            // with FontSize 12 followed by entry 1 with FontSize 0 gives both labels size 12.
            string Value = "";
            bool Vis = false;
            bool Enable = false;
            int align = 0;

            ContentAlignment ConAli = ContentAlignment.TopLeft;
            Font fnt = null;
            String fntNm = "ＭＳ ゴシック";
            float fntSi = 9.75f;
            bool fntBo = false;

            // Walks the control array and reads actLabelList at the same index, so actLabelList
            // needs at least as many entries as labelList. Each property is written only when it
            // differs, which avoids needless redraws.
            for (int idx = 0; idx < labelList.Length; idx++)
            {
                //表示値取得
                Value = actLabelList[idx].Value;
                //値が更新されるようであれば、設定
                if (Value != null && !Value.Equals(labelList[idx].Text))
                {
                    // A null Value leaves the label's current text as it is.
                    labelList[idx].Text = Value;
                }

                //表示可・不可の取得
                Vis = actLabelList[idx].Visible;
                //表示・非表示が変更されるようであれば、設定
                if (Vis != labelList[idx].Visible)
                {
                    labelList[idx].Visible = Vis;
                }

                //操作可・不可の取得
                Enable = actLabelList[idx].Enabled;
                //操作可・不可が変更されるようであれば、設定
                if (Enable != labelList[idx].Enabled)
                {
                    labelList[idx].Enabled = Enable;
                }

                //ベースサイズがlongMidLabelの場合は
                //文字列が見切れるので、幅を自動調整
                if (GTXForm.ColControl.DataType.longMidLabel == actLabelList[idx].Type)
                {
                    // longMidLabel entries are widened to 100 pixels. Other types never have their
                    // width set back.
                    labelList[idx].Width = 100;
                }

                //文字の位置
                align = actLabelList[idx].Align;
                //2:右寄せ、1:中央寄せ、それ以外：左寄せ
                if (align == 2)
                {
                    ConAli = ContentAlignment.TopRight;
                }
                else if (align == 1)
                {
                    ConAli = ContentAlignment.TopCenter;
                }
                else
                {
                    ConAli = ContentAlignment.TopLeft;
                }
                //指定の配置と異なる場合のみ変更
                if (ConAli != labelList[idx].TextAlign)
                {
                    // For example, Align 2 gives TopRight and Align 0 or 3 gives TopLeft, and the
                    // value is assigned only when it differs.
                    labelList[idx].TextAlign = ConAli;
                }

                //fnt変更

                //フォント名が設定されていればフォント名を取得
                if (!actLabelList[idx].FontName.Equals(""))
                {
                    // A FontName of "" keeps the name from an earlier entry, or the default if
                    // none set one.
                    fntNm = actLabelList[idx].FontName;
                }
                //フォントの大きさが設定されていればフォントの大きさを取得
                if (actLabelList[idx].FontSize > 0)
                {
                    fntSi = actLabelList[idx].FontSize;
                }
                //ボールド体か取得
                fntBo = actLabelList[idx].Bold;
                if (fntBo)
                {
                    // A new Font is made for every entry but assigned only when name, size or
                    // style differs from the label's current font.
                    fnt = new Font(fntNm, fntSi, FontStyle.Bold);
                }
                else
                {
                    fnt = new Font(fntNm, fntSi, FontStyle.Regular);
                }
                //nullでない＆変更される場合のみ変更
                //nullでない場合もあるようなので、ｼｽﾃﾑによってnullチェックが混在している事があります。
                if ((fnt.Name != null && !fnt.Name.Equals(labelList[idx].Font.Name)) ||
                   (fnt.Size != labelList[idx].Font.Size) ||
                   (fnt.Style != labelList[idx].Font.Style))
                {
                    labelList[idx].Font = fnt;
                }
            }
            return;
        }

        /// <summary>
        /// テキストボックスを設定
        /// </summary>
        /// <param name="textBoxList">テキストボックスコントロール</param>
        /// <param name="actTextBoxList">テキストボックスコントロール定義</param>
        private void setTextBoxControl(System.Windows.Forms.TextBox[] textBoxList, GTXForm.ColControl[] actTextBoxList)
        {
            string val = "";
            bool Vis = false;
            bool Enable = false;
            // Pairs text boxes with actTextBoxList by index, writing Text, Visible and Enabled
            // only when they change; a null Value keeps the current text.
            for (int idx = 0; idx < textBoxList.Length; idx++)
            {
                val = actTextBoxList[idx].Value;
                if (val != null && !val.Equals(textBoxList[idx].Text))
                {
                    textBoxList[idx].Text = val;
                }

                //表示可・不可の取得
                Vis = actTextBoxList[idx].Visible;
                //表示・非表示が変更されるようであれば、設定
                if (Vis != textBoxList[idx].Visible)
                {
                    textBoxList[idx].Visible = Vis;
                }
                Enable = actTextBoxList[idx].Enabled;
                //操作可・不可が変更されるようであれば、設定
                if (Enable != textBoxList[idx].Enabled)
                {
                    textBoxList[idx].Enabled = Enable;
                }

                //マルチ行を使用する場合は「-」の表示のみ。
                textBoxList[idx].Multiline = false;
                // Multiline is reset to false and then set to true, with centred text, for
                // disabled boxes and for enabled boxes that show exactly "-". TextAlign is not
                // reset in the single-line case.
                if (!Enable)
                {
                    textBoxList[idx].Multiline = true;
                    textBoxList[idx].TextAlign = HorizontalAlignment.Center;
                }
                else if (Enable && "-".Equals(textBoxList[idx].Text))
                {
                    textBoxList[idx].Multiline = true;
                    textBoxList[idx].TextAlign = HorizontalAlignment.Center;
                }
            }
            return;
        }

        /// <summary>
        /// コンボボックスを設定
        /// </summary>
        /// <param name="comboBoxList">コンボボックスコントロール</param>
        /// <param name="actComboBoxList">コンボボックスコントロール定義</param>
        private void setComboBoxControl(System.Windows.Forms.ComboBox[] comboBoxList, GTXForm.ColControl[] actComboBoxList)
        {
            // Same pairing as the other setters, but items are rebuilt from scratch on every call.
            string val = "";
            bool Vis = false;
            bool Enable = false;

            Font fnt = null;
            String fntNm = "ＭＳ ゴシック";
            float fntSi = 9.75f;

            //event処理で値のみ変更パターンにも対応するため、退避
            int[] cmbIdx = new int[comboBoxList.Length];

            // Every Listindex is saved first because clearing and refilling items can raise
            // SelectedIndexChanged, and those handlers write back into Listindex. With the copy,
            // each combo gets the index it had before this call began.
            for (int idx = 0; idx < comboBoxList.Length; idx++)
            {
                cmbIdx[idx] = actComboBoxList[idx].Listindex;
            }
            for (int idx = 0; idx < comboBoxList.Length; idx++)
            {

                // Old items are cleared for visible and hidden combos alike.
                if (comboBoxList[idx].Items.Count > 0)
                {
                    //コンボボックスに追加されているアイテムを削除
                    comboBoxList[idx].Items.Clear();
                }

                //表示可・不可の取得
                Vis = actComboBoxList[idx].Visible;
                //表示・非表示が変更されるようであれば、設定
                if (Vis != comboBoxList[idx].Visible)
                {
                    comboBoxList[idx].Visible = Vis;
                }

                //ベースサイズがlongPullDownの場合は
                //コンボボックスを左にずらして横幅を長くする
                if (GTXForm.ColControl.DataType.longPullDown == actComboBoxList[idx].Type)
                {
                    // longPullDown spans x 30 to 240, and longMidPullDown spans x 60 to 180.
                    // rightFixedPullDown keeps its Left and becomes 120 wide.
                    comboBoxList[idx].Left = 30;
                    comboBoxList[idx].Width = 210;
                }
                //ベースサイズがlongMidPullDownの場合は
                //コンボボックスを左にずらして横幅を短くする
                else if (GTXForm.ColControl.DataType.longMidPullDown == actComboBoxList[idx].Type)
                {
                    comboBoxList[idx].Left = 60;
                    comboBoxList[idx].Width = 120;
                }
                //ベースサイズがrightFixedPullDownの場合は
                //コンボボックスの横幅を縮める
                else if (GTXForm.ColControl.DataType.rightFixedPullDown == actComboBoxList[idx].Type)
                {
                    comboBoxList[idx].Width = 120;
                }

                // A hidden combo keeps no items after the clear, and its Text and Enabled are left
                // as they were.
                if (Vis)
                {
                    val = actComboBoxList[idx].Value;
                    if (val != null && !val.Equals(comboBoxList[idx].Text))
                    {
                        // A null Value keeps the current text.
                        comboBoxList[idx].Text = val;
                    }

                    Enable = actComboBoxList[idx].Enabled;
                    //操作可・不可が変更されるようであれば、設定
                    if (Enable != comboBoxList[idx].Enabled)
                    {
                        comboBoxList[idx].Enabled = Enable;
                    }

                    if (Enable)
                    {
                        //コンボボックスにアイテムを追加
                        for (int i = 0; i < actComboBoxList[idx].ListItem.Length; i++)
                        {
                            // After the items are added, the saved index is selected only when it
                            // is less than the item count. For example, 3 items with saved index 2
                            // selects the third item, while saved index 3 selects nothing. A saved
                            // -1 clears the selection.
                            comboBoxList[idx].Items.Add(actComboBoxList[idx].ListItem[i]);
                        }
                        //一応countチェックしておく
                        if (comboBoxList[idx].Items.Count > cmbIdx[idx])
                        {
                            //挿入
                            comboBoxList[idx].SelectedIndex = cmbIdx[idx];
                        }
                    }
                    else
                    {
                        ResourceManager deRm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                        // A disabled combo shows the single device string 10212 and selects it,
                        // which raises SelectedIndexChanged like any other selection.
                        comboBoxList[idx].Items.Add(deRm.GetString("10212"));
                        comboBoxList[idx].SelectedIndex = 0;
                    }
                }
                //フォントの大きさが設定されていればフォントの大きさを取得
                if (actComboBoxList[idx].FontSize > 0)
                {
                    // The name is always the default here; only a positive FontSize changes the
                    // size, and the size carries over to later entries.
                    fntSi = actComboBoxList[idx].FontSize;
                }
                fnt = new Font(fntNm, fntSi, FontStyle.Regular);
                //nullでない＆変更される場合のみ変更
                //nullでない場合もあるようなので、ｼｽﾃﾑによってnullチェックが混在している事があります。
                if ((fnt.Name != null && !fnt.Name.Equals(comboBoxList[idx].Font.Name)) ||
                   (fnt.Size != comboBoxList[idx].Font.Size) ||
                   (fnt.Style != comboBoxList[idx].Font.Style))
                {
                    // The font is assigned only when name, size or style differs.
                    comboBoxList[idx].Font = fnt;
                }
            }
            return;
        }

        /// <summary>
        /// コンボボックスを変更
        /// </summary>
        /// <param name="comboBox">コンボボックスオブジェクト</param>
        /// <param name="actComboBox">コンボボックスコントロール定義</param>
        private void setComboBoxControl(System.Windows.Forms.ComboBox comboBox, GTXForm.ColControl actComboBox)
        {
            // The same steps as the array version, for one combo. cmbAlarmContactFirst2's handler
            // uses it to rebuild combos 3 and 4 while comboFlg is false.
            string val = "";
            bool Vis = false;
            bool Enable = false;

            Font fnt = null;
            String fntNm = "ＭＳ ゴシック";
            float fntSi = 9.75f;

            //event処理で値のみ変更パターンにも対応するため、退避

            int cmbIdx = actComboBox.Listindex;

            // Clearing can raise the combo's own SelectedIndexChanged, which is why callers clear
            // comboFlg or selectFlg first.
            if (comboBox.Items.Count > 0)
            {
                //コンボボックスに追加されているアイテムを削除
                comboBox.Items.Clear();
            }

            //表示可・不可の取得
            Vis = actComboBox.Visible;
            //表示・非表示が変更されるようであれば、設定
            if (Vis != comboBox.Visible)
            {
                comboBox.Visible = Vis;
            }

            //ベースサイズがlongPullDownの場合は
            //コンボボックスを左にずらして横幅を長くする
            if (GTXForm.ColControl.DataType.longPullDown == actComboBox.Type)
            {
                comboBox.Left = 30;
                comboBox.Width = 210;
            }
            //ベースサイズがlongMidPullDownの場合は
            //コンボボックスを左にずらして横幅を短くする
            else if (GTXForm.ColControl.DataType.longMidPullDown == actComboBox.Type)
            {
                comboBox.Left = 60;
                comboBox.Width = 120;
            }
            //ベースサイズがrightFixedPullDownの場合は
            //コンボボックスの横幅を縮める
            else if (GTXForm.ColControl.DataType.rightFixedPullDown == actComboBox.Type)
            {
                comboBox.Width = 120;
            }

            // Hidden combos are left empty, with their text and enabled state unchanged.
            if (Vis)
            {
                val = actComboBox.Value;
                if (val != null && !val.Equals(comboBox.Text))
                {
                    comboBox.Text = val;
                }

                Enable = actComboBox.Enabled;
                //操作可・不可が変更されるようであれば、設定
                if (Enable != comboBox.Enabled)
                {
                    comboBox.Enabled = Enable;
                }

                // The saved index is selected only when it is below the new item count, as in the
                // array version.
                if (Enable)
                {
                    //コンボボックスにアイテムを追加
                    for (int i = 0; i < actComboBox.ListItem.Length; i++)
                    {
                        comboBox.Items.Add(actComboBox.ListItem[i]);
                    }
                    //一応countﾁｪｯｸしておく
                    if (comboBox.Items.Count > cmbIdx)
                    {
                        //挿入
                        comboBox.SelectedIndex = cmbIdx;
                    }
                }
                else
                {
                    ResourceManager deRm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                    // A disabled combo holds only device string 10212, selected at index 0.
                    comboBox.Items.Add(deRm.GetString("10212"));
                    comboBox.SelectedIndex = 0;
                }
            }
            //フォントの大きさが設定されていればフォントの大きさを取得
            if (actComboBox.FontSize > 0)
            {
                // The font name is fixed to the default and only a positive FontSize changes the
                // size.
                fntSi = actComboBox.FontSize;
            }
            fnt = new Font(fntNm, fntSi, FontStyle.Regular);
            //nullでない＆変更される場合のみ変更
            //nullでない場合もあるようなので、ｼｽﾃﾑによってnullチェックが混在している事があります。
            if ((fnt.Name != null && !fnt.Name.Equals(comboBox.Font.Name)) ||
               (fnt.Size != comboBox.Font.Size) ||
               (fnt.Style != comboBox.Font.Style))
            {
                comboBox.Font = fnt;
            }
            return;
        }

        /// <summary>
        /// ボタンを設定
        /// </summary>
        /// <param name="buttonList">ボタンコントロール</param>
        /// <param name="actButtonList">ボタンコントロール定義</param>
        private void setButtonControl(Button[] buttonList, GTXForm.ColControl[] actButtonList)
        {
            // Pairs buttons with actButtonList by index; text, visibility and enabled state are
            // written only when they change.
            string Value = "";
            bool Vis = false;
            bool Enable = false;

            Font fnt = null;
            String fntNm = "ＭＳ ゴシック";
            float fntSi = 9.75f;
            bool fntBo = false;

            // The font is compared by style only, so a button keeps the name and size it was
            // created with unless its style changes.
            for (int idx = 0; idx < buttonList.Length; idx++)
            {
                //表示値取得
                Value = actButtonList[idx].Value;
                //値が更新されるようであれば、設定
                if (Value != null && !Value.Equals(buttonList[idx].Text))
                {
                    buttonList[idx].Text = Value;
                }

                //表示可・不可の取得
                Vis = actButtonList[idx].Visible;
                //表示・非表示が変更されるようであれば、設定
                if (Vis != buttonList[idx].Visible)
                {
                    buttonList[idx].Visible = Vis;
                }

                //操作可・不可の取得
                Enable = actButtonList[idx].Enabled;
                //操作可・不可が変更されるようであれば、設定
                if (Enable != buttonList[idx].Enabled)
                {
                    buttonList[idx].Enabled = Enable;
                }

                //ボールド取得
                fntBo = actButtonList[idx].Bold;
                if (fntBo)
                {
                    fnt = new Font(fntNm, fntSi, FontStyle.Bold);
                }
                else
                {
                    fnt = new Font(fntNm, fntSi, FontStyle.Regular);
                }
                //変更される場合のみ変更
                if (fnt.Style != buttonList[idx].Font.Style)
                {
                    // The new font is assigned only when the bold setting changes the style.
                    buttonList[idx].Font = fnt;
                }

                //longButtonのサイズに該当する場合は
                //ボタンのサイズを長くする
                if (GTXForm.ColControl.DataType.longButton == actButtonList[idx].Type)
                {
                    // longButton entries move to x=128 and become 112 wide, ending at x=240.
                    // Buttons of other types keep their place.
                    buttonList[idx].Left = 128;
                    buttonList[idx].Width = 112;
                }
            }

        }
        #endregion


        #region イベント
        /// <summary>
        /// 入力パッドの表示遷移
        /// </summary>
        /// <param name="currentTxt">設定値格納テキストボックスオブジェクト</param>
        /// <param name="col">テキストボックス定義</param>
        private void showInputPad(System.Windows.Forms.TextBox currentTxt, GTXForm.ColControl col)
        {
            // The pad is disposed in finally, whether ShowDialog returns OK, returns another
            // result or throws.
            frmInputPad frmIP = new frmInputPad();
            
            try
            {
                // Title, mode, adjustment, range permissions and digit count come from the
                // ColControl entry that setInputPadInfo has just prepared.
                frmIP.Title = col.InputPadTitle;
                // Midashi gets the header text; the OK branch below compares it again to choose
                // where the value is stored.
                frmIP.Midashi = lblText.Text;
                frmIP.User = lblUser.Text;
                frmIP.inputMode = col.InputPadMode;
                frmIP.Adjustment = col.Adjustment;
                frmIP.OverRangeMaxPermission = col.OverRangMax;
                frmIP.OverRangeMinPermission = col.OverRangMin;
                frmIP.inputDigit = col.InputDigit;
                String obj = col.InputPadMin;
                // A limit is passed only when its trimmed string is numeric; otherwise the pad
                // keeps its own default for Kagenti or Zyougenti.
                if (obj != null && obj.Trim().Length > 0 && Check.checkIsNumeric(obj.Trim()))
                {
                    frmIP.Kagenti = Convert.ToDouble(obj.Trim());
                }
                obj = col.InputPadMax;
                if (obj != null && obj.Trim().Length > 0 && Check.checkIsNumeric(obj.Trim()))
                {
                    frmIP.Zyougenti = Convert.ToDouble(obj.Trim());
                }


                obj = "";
                if (currentTxt != null)
                {
                    obj = currentTxt.Text.Trim();
                }
                if (obj.Length > 0 && Check.checkIsNumeric(obj))
                {

                    // Genzaiti gets the number in the box. When the box is empty or not numeric,
                    // such as "-", the fixed value below is passed instead.
                    frmIP.Genzaiti = double.Parse(obj);
                }
                else
                {
                    frmIP.Genzaiti = -9999999999.0;
                }

                if (frmIP.ShowDialog() == DialogResult.OK)
                {
                    ResourceManager deRm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                    GTXForm curAct = (GTXForm)action_;
                    if (currentTxt != null)
                    {
                        // The text box shows the pad's value after formatString.
                        currentTxt.Text = StringUtil.formatString(frmIP.inputValue);
                    }

                    // When the header equals device string 10397 and the pad title equals one of
                    // strings 10440 to 10443, the formatted value is stored in TextBoxList entry 0
                    // to 3 respectively and the alarm-contact panel is refilled. Any other title
                    // leaves only the text box changed.
                    if (deRm.GetString("10397").Equals(frmIP.Midashi))
                    {
                        if (deRm.GetString("10440").Equals(frmIP.Title))
                        {
                            curAct.screenControl.TextBoxList[0].Value = StringUtil.formatString(frmIP.inputValue);
                            initializeAlarmContact1();
                        }
                        else if (deRm.GetString("10441").Equals(frmIP.Title))
                        {
                            curAct.screenControl.TextBoxList[1].Value = StringUtil.formatString(frmIP.inputValue);
                            initializeAlarmContact1();
                        }
                        else if (deRm.GetString("10442").Equals(frmIP.Title))
                        {
                            curAct.screenControl.TextBoxList[2].Value = StringUtil.formatString(frmIP.inputValue);
                            initializeAlarmContact1();
                        }
                        else if (deRm.GetString("10443").Equals(frmIP.Title))
                        {
                            curAct.screenControl.TextBoxList[3].Value = StringUtil.formatString(frmIP.inputValue);
                            initializeAlarmContact1();
                        }
                    }
                    
                }
            }
            finally
            {
                 // Disposal runs on every path out of the try.
                 frmIP.Dispose() ;
            }

        }

        // プルダウンメニューを選択したときの処理

        private void cmbResponseTime1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This handler has no selectFlg check, so it runs for user picks and for selections
            // made during a fill.
            GTXForm act = (GTXForm)action_;

            //初期化中の場合は処理無し
            if (act.screenControl.PullDownList == null)
                return;

            // The index is copied into PullDownList[0] before selectChange(0), so the action sees
            // the new choice. Only the labels are refreshed afterwards.
            act.screenControl.PullDownList[0].Listindex = cmbResponseTime1.SelectedIndex;

            //次のディスプレイ帳票を作成
            act.selectChange(0);

            setLabelControl(lblResponseTime_, act.screenControl.LabelList);

        }

        /// <summary>
        /// Calls the action's btnMenu_Click(0). A return of 1 rebuilds the whole screen through
        /// initialize, and if that reports failure initialize runs once more. InOperationFlg_ is
        /// cleared before the rebuild, during which InTransitionFlg_ blocks other events.
        /// </summary>
        private void btnBackAlarmContactFirst_Click(object sender, System.EventArgs e)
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
            // Set only after all three guards pass.
            InOperationFlg_ = true;

            GTXForm tmp = (GTXForm)action_;

            int retCode = tmp.btnMenu_Click(0);
            
            InOperationFlg_ = false;
            if (retCode == 1)
            {
                if (!initialize())
                {
                    initialize();
                }
            }
        }

        /// <summary>
        /// テキストボックスを選択したときの処理
        /// </summary>
        private void txtAlarmContactFirst1_GotFocus(object sender, System.EventArgs e)
        {
            // When selectFlg is true, focus opens the pad only if entry 0's InputVisible is set,
            // and setInputPadInfo(0) must run first so the entry holds the pad settings. After the
            // pad, the text boxes are copied again from TextBoxList. During a fill, focus opens
            // the SIP instead.
            if (this.selectFlg)
            {
                GTXForm curAct = (GTXForm)action_;
                if (curAct.screenControl.TextBoxList[0].InputVisible)
                {
                    curAct.setInputPadInfo(0);
                    showInputPad(txtAlarmContactFirst1, curAct.screenControl.TextBoxList[0]);
                    //入力パッドで設定された値を入れる
                    setTextBoxControl(txtAlarmContactFirst_, curAct.screenControl.TextBoxList);
                }
            }
            else
            {
                // Reached only while a fill has selectFlg cleared.
                this.sipOn(1);
            }
        }

        /// <summary>
        /// テキストボックスから離れた場合の処理
        /// </summary>
        private void txtAlarmContactFirst1_LostFocus(object sender, System.EventArgs e)
        {
            //sipを閉じる
            this.sipOn(0);
        }

        /// <summary>
        /// テキストボックスを選択したときの処理
        /// </summary>
        private void txtAlarmContactFirst2_GotFocus(object sender, System.EventArgs e)
        {
            // The same as the first box, using index 1 and txtAlarmContactFirst2.
            if (this.selectFlg)
            {
                GTXForm curAct = (GTXForm)action_;
                if (curAct.screenControl.TextBoxList[1].InputVisible)
                {
                    curAct.setInputPadInfo(1);
                    showInputPad(txtAlarmContactFirst2, curAct.screenControl.TextBoxList[1]);
                    //入力パッドで設定された値を入れる
                    setTextBoxControl(txtAlarmContactFirst_, curAct.screenControl.TextBoxList);
                }
            }
            else
            {
                this.sipOn(1);
            }
        }

        /// <summary>
        /// テキストボックスから離れた場合の処理
        /// </summary>
        private void txtAlarmContactFirst2_LostFocus(object sender, System.EventArgs e)
        {
            //sipを閉じる
            this.sipOn(0);
        }

        /// <summary>
        /// テキストボックスを選択したときの処理
        /// </summary>
        private void txtAlarmContactFirst3_GotFocus(object sender, System.EventArgs e)
        {
            // The same as the first box, using index 2 and txtAlarmContactFirst3.
            if (this.selectFlg)
            {
                GTXForm curAct = (GTXForm)action_;
                if (curAct.screenControl.TextBoxList[2].InputVisible)
                {
                    curAct.setInputPadInfo(2);
                    showInputPad(txtAlarmContactFirst3, curAct.screenControl.TextBoxList[2]);
                    //入力パッドで設定された値を入れる
                    setTextBoxControl(txtAlarmContactFirst_, curAct.screenControl.TextBoxList);
                }
            }
            else
            {
                this.sipOn(1);
            }
        }

        /// <summary>
        /// テキストボックスから離れた場合の処理
        /// </summary>
        private void txtAlarmContactFirst3_LostFocus(object sender, System.EventArgs e)
        {
            //sipを閉じる
            this.sipOn(0);
        }

        /// <summary>
        /// テキストボックスを選択したときの処理
        /// </summary>
        private void txtAlarmContactFirst4_GotFocus(object sender, System.EventArgs e)
        {
            // The same as the first box, using index 3 and txtAlarmContactFirst4.
            if (this.selectFlg)
            {
                GTXForm curAct = (GTXForm)action_;
                if (curAct.screenControl.TextBoxList[3].InputVisible)
                {
                    curAct.setInputPadInfo(3);
                    showInputPad(txtAlarmContactFirst4, curAct.screenControl.TextBoxList[3]);
                    //入力パッドで設定された値を入れる
                    setTextBoxControl(txtAlarmContactFirst_, curAct.screenControl.TextBoxList);
                }
            }
            else
            {
                this.sipOn(1);
            }
        }

        /// <summary>
        /// テキストボックスから離れた場合の処理
        /// </summary>
        private void txtAlarmContactFirst4_LostFocus(object sender, System.EventArgs e)
        {
            //sipを閉じる
            this.sipOn(0);
        }

        // プルダウンメニューを選択したときの処理

        private void cmbAlarmContactFirst1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored while a fill has selectFlg cleared. Otherwise PullDownList[0] takes the new
            // index, selectChange(0) runs, and only the text boxes are refreshed.
            if (this.selectFlg)
            {
                GTXForm act = (GTXForm)action_;

                //初期化中の場合は処理無し
                if (act.screenControl.PullDownList == null)
                    return;

                act.screenControl.PullDownList[0].Listindex = cmbAlarmContactFirst1.SelectedIndex;

                //次のディスプレイ帳票を作成
                act.selectChange(0);

                setTextBoxControl(txtAlarmContactFirst_, act.screenControl.TextBoxList);

            }
        }

        private void cmbAlarmContactFirst2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing combo 2 can change what combos 3 and 4 offer. After selectChange(1)
            // refreshes labels and text boxes, both combos are rebuilt with comboFlg false so
            // their handlers skip the events the rebuild raises. act.show then runs.
            if (this.selectFlg)
            {
                GTXForm act = (GTXForm)action_;

                //初期化中の場合は処理無し
                if (act.screenControl.PullDownList == null)
                    return;

                act.screenControl.PullDownList[1].Listindex = cmbAlarmContactFirst2.SelectedIndex;

                //次のディスプレイ帳票を作成
                act.selectChange(1);

                //ディスプレイ表示更新
                setLabelControl(lblAlarmContactFirst_, act.screenControl.LabelList);
                setTextBoxControl(txtAlarmContactFirst_, act.screenControl.TextBoxList);

                //パレットが変更される可能性があるのでここ。
                this.comboFlg = false;
                // The single-combo overload rebuilds the items and selection of combo 3 and then
                // combo 4 from PullDownList entries 2 and 3.
                setComboBoxControl(cmbAlarmContactFirst3, act.screenControl.PullDownList[2]);
                setComboBoxControl(cmbAlarmContactFirst4, act.screenControl.PullDownList[3]);
                act.show();
            }
            // Set back to true outside the if, so comboFlg ends true even when selectFlg was
            // false.
            this.comboFlg = true;
        }

        private void cmbAlarmContactFirst3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both flags are needed: selectFlg skips fills and comboFlg skips the rebuild driven
            // by combo 2. Here act.show runs before labels and text boxes are refreshed.
            if (this.selectFlg && this.comboFlg)
            {
                GTXForm act = (GTXForm)action_;

                //初期化中の場合は処理無し
                if (act.screenControl.PullDownList == null)
                    return;

                act.screenControl.PullDownList[2].Listindex = cmbAlarmContactFirst3.SelectedIndex;

                //次のディスプレイ帳票を作成
                act.selectChange(2);

                act.show();
                //ディスプレイ表示更新
                setLabelControl(lblAlarmContactFirst_, act.screenControl.LabelList);
                setTextBoxControl(txtAlarmContactFirst_, act.screenControl.TextBoxList);
            }

        }

        private void cmbAlarmContactFirst4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The same as combo 3, using PullDownList[3] and selectChange(3).
            if (this.selectFlg && this.comboFlg)
            {
                GTXForm act = (GTXForm)action_;

                //初期化中の場合は処理無し
                if (act.screenControl.PullDownList == null)
                    return;

                act.screenControl.PullDownList[3].Listindex = cmbAlarmContactFirst4.SelectedIndex;

                //次のディスプレイ帳票を作成
                act.selectChange(3);

                act.show();
                //ディスプレイ表示更新
                setLabelControl(lblAlarmContactFirst_, act.screenControl.LabelList);
                setTextBoxControl(txtAlarmContactFirst_, act.screenControl.TextBoxList);
            }
        }

        // プルダウンメニューを選択したときの処理

        private void cmbAlarmContactSecond1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only records the index in PullDownList[0]. Nothing is redrawn and selectChange is
            // not called. With no selectFlg check, fills also write here.
            GTXForm act = (GTXForm)action_;

            //初期化中の場合は処理無し
            if (act.screenControl.PullDownList == null)
                return;

            act.screenControl.PullDownList[0].Listindex = cmbAlarmContactSecond1.SelectedIndex;

        }

        private void cmbAlarmContactSecond2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            GTXForm act = (GTXForm)action_;

            //初期化中の場合は処理無し
            if (act.screenControl.PullDownList == null)
                return;

            // Only records the index in PullDownList[1].
            act.screenControl.PullDownList[1].Listindex = cmbAlarmContactSecond2.SelectedIndex;

        }

        /// <summary>
        /// btnMenu_Click gets 0. A return of 0 refills the second alarm-contact panel from the
        /// action's lists, and any other value leaves the screen as it is.
        /// </summary>
        private void btnAlarmContactSecond1_Click(object sender, System.EventArgs e)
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

            GTXForm tmp = (GTXForm)action_;

            int retCode = tmp.btnMenu_Click(0);
            
            // Cleared before the refill; the refill itself raises no button events.
            InOperationFlg_ = false;
            if (retCode == 0)
            {
                initializeAlarmContact2();
            }
        }

        /// <summary>
        /// The same as the first menu button, passing index 1.
        /// </summary>
        private void btnAlarmContactSecond2_Click(object sender, System.EventArgs e)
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

            GTXForm tmp = (GTXForm)action_;


            int retCode = tmp.btnMenu_Click(1);

            InOperationFlg_ = false;
            if (retCode == 0)
            {
                initializeAlarmContact2();
            }
        }

        /// <summary>
        /// The same as the first menu button, passing index 2.
        /// </summary>
        private void btnAlarmContactSecond3_Click(object sender, System.EventArgs e)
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

            GTXForm tmp = (GTXForm)action_;


            int retCode = tmp.btnMenu_Click(2);

            InOperationFlg_ = false;
            if (retCode == 0)
            {
                initializeAlarmContact2();
            }
        }

        // プルダウンメニューを選択したときの処理

        private void cmbProtection1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only records the index in PullDownList[0]; nothing is redrawn.
            GTXForm act = (GTXForm)action_;

            //初期化中の場合は処理無し
            if (act.screenControl.PullDownList == null)
                return;

            act.screenControl.PullDownList[0].Listindex = cmbProtection1.SelectedIndex;
        }

        /// <summary>
        /// btnMenu_Click gets 0. A return of 0 refills the fail-safe panel, and any other value
        /// leaves it as it is.
        /// </summary>
        private void btnFailSafeDir1_Click(object sender, System.EventArgs e)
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

            GTXForm tmp = (GTXForm)action_;


            int retCode = tmp.btnMenu_Click(0);

            InOperationFlg_ = false;
            if (retCode == 0)
            {
                initializeFailSafeDir();
            }
        }

        /// <summary>
        /// The same as the first fail-safe button, passing index 1.
        /// </summary>
        private void btnFailSafeDir2_Click(object sender, System.EventArgs e)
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

            GTXForm tmp = (GTXForm)action_;


            int retCode = tmp.btnMenu_Click(1);

            InOperationFlg_ = false;
            if (retCode == 0)
            {
                initializeFailSafeDir();
            }
        }

        /// <summary>
        /// 戻るボタンを押したときの処理
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // btnCommand_Click(0) is the Back command. A result of 1 closes the form with
            // ClickBtnCode 1, and 2 runs initialize, which reads the display form from the session
            // again. Any other value leaves the form as it is.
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

            GTXForm tmp = (GTXForm)action_;

            int retCode = tmp.btnCommand_Click(0);
            if (retCode == 1)
            {
                // Set before Close, so the caller reads 1 after the form closes.
                clickBtnCode_ = 1;
                this.Close();
            }
            else if (retCode == 2)
            {
                // A full rebuild: a new action, a possibly different panel, and collectdata again.
                initialize();
            }
            // Cleared after either path, including after Close returns.
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 呼出ボタンを押したときの処理
        /// </summary>
        private void btnRead_Click(object sender, System.EventArgs e)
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

            //  呼出ボタン
            GTXForm tmp = (GTXForm)action_;

            // Command 1 is Read. Its return value is not used; the panel named in the session is
            // refilled through initializeForm, which neither switches panels nor creates a new
            // action.
            tmp.btnCommand_Click(1);

            //デザインを描画するとちらつくので、引数にもたせるほうは見送り
            displayForms nextForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            // Only refills controls; designDisplay is not run again here.
            initializeForm(nextForm);

            InOperationFlg_ = false;

        }

        /// <summary>
        /// 送信ボタンを押したときの処理
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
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

            //  送信ボタン
            GTXForm tmp = (GTXForm)action_;

            // Command 2 is Send, followed by the same refill from the session's display form as
            // Read.
            tmp.btnCommand_Click(2);

            //デザインを描画するとちらつくので、引数にもたせるほうは見送り
            displayForms nextForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            initializeForm(nextForm);
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 保存ボタンを押したときの処理
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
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

            GTXForm tmp = (GTXForm)action_;

            // Command 3 is Save. Unlike Read and Send, no refill follows.
            tmp.btnCommand_Click(3);
            InOperationFlg_ = false;
        }

        #endregion

        private enum ButtonRtnCode : int
        {
            disp = 0,
            ini = 1,
            back = 2,
            backIni = 3,
            backHome = 4,
        }

    }
}
