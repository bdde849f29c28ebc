/*
 * Hosts one device-setting screen in a 240 by 320 window. It draws that screen in either a
 * two-column or a three-column panel, picked from the display form stored in the session. The
 * screen's content and rules live in a FormBase action taken from the session factory. This form
 * copies the action's screenControl lists onto fixed arrays of buttons, labels, combo boxes, text
 * boxes, pictures and panels, and copies user input back before asking the action what to do.
 * Click and selection handlers run behind two shared flags, InTransitionFlg_ during a rebuild and
 * InOperationFlg_ during an action call, so events that arrive meanwhile are dropped. The integer
 * codes the action returns go to btnControl, which redraws, runs initialize again, or closes the
 * form with a code left in ClickBtnCode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.STEAMcube.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.STEAMcube
{
    /// <summary>
    /// A form whose screen parts are mostly built at run time. InitializeComponent creates only the
    /// header, the status row, the footer buttons and two empty layout panels. The row controls of
    /// a panel are created the first time that layout is needed, and after that the same controls
    /// are reused for every redraw of this instance. ClickBtnCode carries the reason for closing
    /// out of the form.
    /// </summary>
    public class frmSTEAMcubeIndividual : Form
    {

        #region インテリセンスからコメント可能

        /// <summary>	
        /// 画面遷移用
        /// </summary>
        public enum ButtonRtnCode { disp = 0, ini = 1, back = 2, backIni = 3, backHome = 4 };

        #endregion

        #region プロパティ

        /// <summary>
        /// The current screen action. initialize replaces it on every run and also stores it in the
        /// session under SESSION_ACTION. Handlers cast it to STEAMcubeTwoColumnsForm or
        /// STEAMcubeThreeColumnsForm according to the layout on show, so the visible layout and the
        /// action type must always match.
        /// </summary>
        FormBase action_ = null;
        bool iniFlag_ = false;
        /// <summary>
        /// The setter casts the value to SeparateSetting, so any FormBase of another type throws
        /// InvalidCastException. A null value passes the cast but fails when curForm is set on it.
        /// The setter also points the action's curForm back at this form; initialize assigns
        /// action_ directly and makes the same link itself.
        /// </summary>
        public FormBase Action { get { return action_; } set { action_ = (SeparateSetting)value; value.curForm = this; } }
        /// <summary>
        /// ユーザーネーム
        /// </summary>
        public string userName { set { userName_ = value; } }
        private string userName_ = null;
        /// <summary>
        /// selectedIndexChangedイベント発生制御用
        /// </summary>
        private bool selectFlg = true;
        /// <summary>
        /// 戻り要求押下制御用
        /// </summary>
        private int clickBtnCode_ = ((int)ButtonRtnCode.ini);
        /// <summary>
        /// The close reason read from outside the form. It starts at ini. btnControl stores any
        /// code other than disp or ini here before closing. The footer buttons store back, backIni,
        /// backHome or 5, and the command handlers may overwrite the value after btnControl
        /// returns. The value is a plain int, so codes with no ButtonRtnCode name, such as 5 or 99,
        /// pass through unchanged.
        /// </summary>
        public int ClickBtnCode { get { return clickBtnCode_; } set { clickBtnCode_ = value; } }

        /// <summary>
        /// ２カラム用呼出ボタン画面部品
        /// </summary>
        private System.Windows.Forms.Button[] twoColumnsButton_ = null;
        /// <summary>
        /// ２カラム用表示画面ラベル部品
        /// </summary>
        private System.Windows.Forms.Label[]  twoColumnsLabel_ = null;
        /// <summary>
        /// ２カラム用表示画面コンボボックス部品
        /// </summary>
        private System.Windows.Forms.ComboBox[] twoColumnsCombo_ = null;
        /// <summary>
        /// ２カラム用コマンドボタン部品
        /// </summary>
        private System.Windows.Forms.Button[] commandTwoColumnsButton_ = null;
        /// <summary>
        /// ３カラム用呼出ボタン画面部品
        /// </summary>
        private System.Windows.Forms.Button[] threeColumnsButton_ = null;
        /// <summary>
        /// ３カラム用表示画面ラベル部品
        /// </summary>
        private System.Windows.Forms.Label[]  threeColumnsLabel_ = null;
        /// <summary>
        /// ３カラム用表示画面コンボボックス部品
        /// </summary>
        private System.Windows.Forms.ComboBox[] threeColumnsCombo_ = null;
        /// <summary>
        /// ３カラム用表示画面テキストボックス部品
        /// </summary>
        private System.Windows.Forms.TextBox[] threeColumnsTextBox_ = null;
        /// <summary>
        /// ３カラム用表示画面ピクチャボックス部品
        /// </summary>
        private System.Windows.Forms.PictureBox[] threeColumnsPictureBox_ = null;
        /// <summary>
        /// ３カラム用表示画面パネル部品
        /// </summary>
        private System.Windows.Forms.Panel[] threeColumnsPanel_ = null;
        /// <summary>
        /// ３カラム用コマンドボタン部品
        /// </summary>
        private System.Windows.Forms.Button[] commandThreeColumnsButton_ = null;

        /// <summary>
        /// The header bar is 24 pixels high and spans the full 240-pixel width. The title label
        /// sits at its left, 143 wide, and the user label is right-aligned from x 140, 100 wide.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblUser;
        /// <summary>
        /// Shows action_.ComStack.db.id, which initialize writes on every rebuild.
        /// </summary>
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSindan;
        /// <summary>
        /// Filled once on Load from the session's SESSION_DEVICE attribute.
        /// </summary>
        private System.Windows.Forms.Label lblKishu;
        /// <summary>
        /// Shows one of the three imageList1 images, chosen in setGrossStatus by the database's
        /// gross status value.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Shows the text DE when setDEMode finds ComStack.Mode equal to 1, and is empty otherwise.
        /// </summary>
        private System.Windows.Forms.Label lblDE;
        /// <summary>
        /// The four footer buttons sit side by side at y 268, each 60 wide: Home at x 0, Summary at
        /// 60, Setting at 120 and View at 180. Each one checks both flags first and then lets the
        /// action answer before the form decides to close.
        /// </summary>
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.Button btnHome;
        /// <summary>
        /// Holds three images of 27 by 11 pixels, indexed by the gross status value; pictureBox1
        /// stretches the chosen image to 30 by 15.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Taken from the application context in Load, before initialize runs. Every later read of
        /// the display form, the factory or the next display goes through this reference, so
        /// initialize cannot run before Load.
        /// </summary>
        private SessionContext session_;
        #endregion

        #region 定数

        private Label lblText;
        /// <summary>
        /// Interval of 1 millisecond. It is enabled only when initialize fails during Load, and its
        /// tick closes the form once.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Shows the status text that getMode builds from db.status2 after each rebuild and after
        /// each input-pad entry or command button.
        /// </summary>
        private System.Windows.Forms.Label lblMode;
        /// <summary>
        /// menuBase
        /// </summary>
        private menuBase menuBase_ = new menuBase();
        /// <summary>
        /// ApplicationContext
        /// </summary>
        ApplicationContext app_ = ApplicationContext.GetInstance();
        /// <summary>
        /// resource
        /// </summary>
        ResourceManager rm;
        /// <summary>
        /// The active window recorded on Load before this form takes its place; the Closed handler
        /// writes it back to APPLICATION_ACTIVEWINDOW.
        /// </summary>
        Form prev_;
        /// <summary>
        /// 遷移中フラグ
        /// </summary>
        bool InTransitionFlg_ = false;
        /// <summary>
        /// 動作中フラグ
        /// </summary>
        bool InOperationFlg_ = false;

        /// <summary>
        /// Starts at IntPtr.Zero. On each focus gain it is passed to OperateWindow.InitWindow and
        /// replaced by the returned handle.
        /// </summary>
        IntPtr hWnd_ = IntPtr.Zero;
        #endregion

        #region ファンクション

        /// <summary>
        /// コンストラクタ	
        /// </summary>
        /// <remarks>
        /// </remarks>
        public frmSTEAMcubeIndividual()
        {
            // rm has to be loaded here, before Load, because setCaption and every message box and
            // log line read their text from it.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            InitializeComponent();
            
            // menuBase_ adds its own parts to this form once the designer controls exist.
            // initialize keeps its InTransitionFlg in step with InTransitionFlg_.
            menuBase_.InitializeComponent((System.Windows.Forms.Form)this);
            
        }

        /// <summary>
        /// リソースの破棄	
        /// </summary>
        /// <remarks>
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds only the fixed frame: the header bar, the status row, the footer buttons and the
        /// two hidden layout panels, plus the two pict_height pictures inside the three-column
        /// panel. It turns on the wait cursor, and Load sets the default cursor back once the
        /// session values have been read.
        /// </summary>
        private void InitializeComponent() 
        {
            Cursor.Current = Cursors.WaitCursor;
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSTEAMcubeIndividual));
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
            this.panelTwoColumnsForm = new System.Windows.Forms.Panel();
            this.panelThreeColumnsForm = new System.Windows.Forms.Panel();
            this.pict_height_us = new System.Windows.Forms.PictureBox();
            this.pict_height_jp = new System.Windows.Forms.PictureBox();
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
            this.lblText.Size = new System.Drawing.Size(143, 16);
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(140, 8);
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.Text = "label1";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTag
            // 
            this.lblTag.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblTag.Location = new System.Drawing.Point(0, 48);
            this.lblTag.Size = new System.Drawing.Size(64, 16);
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
            // lblKishu
            // 
            this.lblKishu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblKishu.Location = new System.Drawing.Point(0, 32);
            this.lblKishu.Size = new System.Drawing.Size(72, 16);
            this.lblKishu.Text = "label1";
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
            // imageList1
            // 
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList1.ImageSize = new System.Drawing.Size(27, 11);
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblMode
            // 
            this.lblMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblMode.Location = new System.Drawing.Point(64, 50);
            this.lblMode.Size = new System.Drawing.Size(114, 14);
            // 
            // panelTwoColumnsForm
            // 
            this.panelTwoColumnsForm.Visible = false;
            // 
            // panelThreeColumnsForm
            // 
            this.panelThreeColumnsForm.Controls.Add(this.pict_height_us);
            this.panelThreeColumnsForm.Controls.Add(this.pict_height_jp);
            this.panelThreeColumnsForm.Size = new System.Drawing.Size(240, 256);
            this.panelThreeColumnsForm.Visible = false;
            // 
            // pict_height_us
            // 
            this.pict_height_us.Image = ((System.Drawing.Image)(resources.GetObject("pict_height_us.Image")));
            this.pict_height_us.Location = new System.Drawing.Point(8, 52);
            this.pict_height_us.Size = new System.Drawing.Size(225, 115);
            // 
            // pict_height_jp
            // 
            this.pict_height_jp.Image = ((System.Drawing.Image)(resources.GetObject("pict_height_jp.Image")));
            this.pict_height_jp.Location = new System.Drawing.Point(8, 52);
            this.pict_height_jp.Size = new System.Drawing.Size(225, 115);
            // 
            // frmSTEAMcubeIndividual
            // 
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
            this.Controls.Add(this.panelTwoColumnsForm);
            this.Controls.Add(this.panelThreeColumnsForm);
            this.Text = "frmSTEAMcubeIndividual";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.GotFocus += new System.EventHandler(this.frmSTEAMcubeIndividual_GotFocus);
            this.Load += new System.EventHandler(this.frmSTEAMcubeIndividual_Load);
            this.Closed += new System.EventHandler(this.frmSTEAMcubeIndividual_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSTEAMcubeIndividual_Paint);

        }

        ///<summary>
        /// ロード処理.
        /// </summary>
        private void frmSTEAMcubeIndividual_Load(object sender, System.EventArgs e) 
        {
            // Captions come from rm, which the constructor loaded, so this can run before the
            // session is read.
            setCaption();

            session_ = app_.getSession();
            // The user and device names are read only here. Later rebuilds leave these two labels
            // as they are.
            lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
            lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);

            // Places the window at 0,0 with a size of 240 by 320; initialize repeats this call
            // after every rebuild.
            OperateWindow.InitWindow2(0, 0, 240, 320);
            // The previous active window is saved before this form claims the slot, so that
            // frmSTEAMcubeIndividual_Closed can restore it.
            prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
            Cursor.Current = Cursors.Default;
            // A false result means the action's collectdata failed. The Close call is moved to
            // timer1's first tick, so the Load handler finishes before the form closes.
            if (!initialize())
            {
                timer1.Enabled = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before Close so that a second tick cannot reach Close again.
            this.timer1.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// 初期処理。
        /// </summary>
        private bool initialize()
        {
            // Rebuilds the screen for the display form now in the session. It returns false only
            // when the action's collectdata fails. Both transition flags stay set for the whole
            // rebuild, so clicks and selection changes raised while controls are filled return at
            // once.
            bool ret = true;

            InTransitionFlg_ = true;//遷移中フラグ
            menuBase_.InTransitionFlg = true;//遷移中フラグ
            // Calls sipOn(0) at the start of every rebuild; text-box focus handling calls sipOn(1)
            // later.
            sipOn(0);

            // Claims the active-window slot again on every rebuild, not only on Load.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

            // Everything below depends on this value. It must map to the two- or three-column
            // layout. A form that getAbstForm maps to notApply leaves operatePanle with no panel,
            // and that call then throws NullReferenceException.
            displayForms curDisplayForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);

            // The row controls and their arrays have to exist before initializeForm writes into
            // them, so operateControl runs first.
            operateControl(curDisplayForm);
            operatePanle(curDisplayForm);
            // The action comes from the session factory on every call. It is stored under
            // SESSION_ACTION so other code reads the same object.
            action_ = getAction(curDisplayForm);

            session_.setAttribute(Constant.SESSION_ACTION, action_);
            action_.curForm = this;
            // designDisplay runs before Title and ComStack are read here and before any control is
            // filled from the action.
            action_.designDisplay();
            lblText.Text = action_.Title;
            lblTag.Text = action_.ComStack.db.id;

            // A first fill uses whatever the action holds before collecting data. Update then
            // paints it at once, so the layout is on screen while collectdata runs.
            initializeForm(curDisplayForm);
            Update();

            // If collectdata succeeds, the session's display form is read again, because the
            // action may have changed it. A different form restarts the whole rebuild; the same
            // form just refills the controls with the collected values.
            if (action_.collectdata())
            {
                displayForms nextDisplayForm = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
                if (!curDisplayForm.Equals(nextDisplayForm))
                {
                    // The nested call's result is discarded, and that call clears both transition
                    // flags when it ends. This outer call then still runs setDEMode,
                    // setGrossStatus and getMode, and clears the flags a second time.
                    initialize();
                }
                else
                {
                    initializeForm(curDisplayForm);
                }
                Update();
                Focus();
            }
            else
            {
                // On failure the status and mode steps below still run, so the header rows are
                // filled even though Load will close the form.
                ret = false;
            }

            setDEMode();

            setGrossStatus();
            
            getMode();
            InTransitionFlg_ = false;//遷移中フラグ
            menuBase_.InTransitionFlg = false;//遷移中フラグ

            // The window placement is reset after the rebuild, the same call Load makes before it.
            OperateWindow.InitWindow2(0, 0, 240, 320);

            // Invalidate queues a repaint, which runs the Paint handler again and redraws the
            // divider line.
            this.Invalidate();
            return ret;
        }
        /// <summary>
        /// Hides both layout panels and then shows the one that matches the display form. It sits
        /// below the 24-pixel bar at top 68 with a height of 196, so it ends at y 264, just above
        /// the footer buttons at y 268.
        /// </summary>
        private void operatePanle(displayForms from)
        {
            System.Windows.Forms.Panel dspPanel = null;

            // Both panels are hidden first, so a switch between layouts never leaves the old panel
            // showing.
            panelTwoColumnsForm.Visible = false;
            panelThreeColumnsForm.Visible = false;

            displayAbstForms fromAbst = getAbstForm(from);
            // Only the two-column and three-column cases set dspPanel. For notApply it stays null
            // and the next assignment throws.
            switch (fromAbst)
            {
                case displayAbstForms.displayTwoColumns:
                    dspPanel = panelTwoColumnsForm;
                    break;
                case displayAbstForms.displayThreeColumns:
                    dspPanel = panelThreeColumnsForm;
                    break;
            }
            dspPanel.Top = 24 + 44; //新ツールヘッダー対応 44：新ツールヘッダーの高さ
            dspPanel.Left = 0;
            dspPanel.Width = 240;
            dspPanel.Height = 196;
            dspPanel.Visible = true;
        }
        /// <summary>
        /// Creates the row controls for the needed layout. The default branch creates nothing, so a
        /// notApply form reaches operatePanle with no controls.
        /// </summary>
        private void operateControl(displayForms from)
        {
            displayAbstForms fromAbst = getAbstForm(from);
            switch (fromAbst)
            {
                case displayAbstForms.displayTwoColumns:
                    operateControlTwoColumnsForm();
                    break;
                case displayAbstForms.displayThreeColumns:
                    operateControlThreeColumnsForm();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 画面部品の割り当て(TwoColumns)。
        /// </summary>
        private void operateControlTwoColumnsForm()
        {

            // All four arrays are assigned together at the end of this block, so the block runs
            // once per form instance. Later calls keep the same controls, the same event wiring
            // and the same array order.
            if (twoColumnsButton_ == null
            || twoColumnsLabel_ == null
            || twoColumnsCombo_ == null
            || commandTwoColumnsButton_ == null)
            {

                // Creates seven rows, each with a menu button, two labels and a combo box, plus
                // four command buttons along the bottom. The action's Visible flags decide later
                // which of them appear.
                this.btn2Col1 = new System.Windows.Forms.Button();
                this.btn2Col2 = new System.Windows.Forms.Button();
                this.btn2Col3 = new System.Windows.Forms.Button();
                this.btn2Col4 = new System.Windows.Forms.Button();
                this.btn2Col5 = new System.Windows.Forms.Button();
                this.btn2Col6 = new System.Windows.Forms.Button();
                this.btn2Col7 = new System.Windows.Forms.Button();
                this.lbl2Col1 = new System.Windows.Forms.Label();
                this.lbl2Col2 = new System.Windows.Forms.Label();
                this.lbl2Col3 = new System.Windows.Forms.Label();
                this.lbl2Col4 = new System.Windows.Forms.Label();
                this.lbl2Col5 = new System.Windows.Forms.Label();
                this.lbl2Col6 = new System.Windows.Forms.Label();
                this.lbl2Col7 = new System.Windows.Forms.Label();
                this.lbl2Col8 = new System.Windows.Forms.Label();
                this.lbl2Col9 = new System.Windows.Forms.Label();
                this.lbl2Col10 = new System.Windows.Forms.Label();
                this.lbl2Col11 = new System.Windows.Forms.Label();
                this.lbl2Col12 = new System.Windows.Forms.Label();
                this.lbl2Col13 = new System.Windows.Forms.Label();
                this.lbl2Col14 = new System.Windows.Forms.Label();
                this.cmb2Col1 = new System.Windows.Forms.ComboBox();
                this.cmb2Col2 = new System.Windows.Forms.ComboBox();
                this.cmb2Col3 = new System.Windows.Forms.ComboBox();
                this.cmb2Col4 = new System.Windows.Forms.ComboBox();
                this.cmb2Col5 = new System.Windows.Forms.ComboBox();
                this.cmb2Col6 = new System.Windows.Forms.ComboBox();
                this.cmb2Col7 = new System.Windows.Forms.ComboBox();
                this.btnCom2Col1 = new System.Windows.Forms.Button();
                this.btnCom2Col2 = new System.Windows.Forms.Button();
                this.btnCom2Col3 = new System.Windows.Forms.Button();
                this.btnCom2Col4 = new System.Windows.Forms.Button();
                // 
                // panelTwoColumnsForm
                // 
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col1);
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col2);
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col3);
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col4);
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col5);
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col6);
                this.panelTwoColumnsForm.Controls.Add(this.btn2Col7);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col1);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col2);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col3);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col4);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col5);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col6);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col7);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col8);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col9);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col10);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col11);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col12);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col13);
                this.panelTwoColumnsForm.Controls.Add(this.lbl2Col14);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col1);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col2);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col3);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col4);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col5);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col6);
                this.panelTwoColumnsForm.Controls.Add(this.cmb2Col7);
                this.panelTwoColumnsForm.Controls.Add(this.btnCom2Col1);
                this.panelTwoColumnsForm.Controls.Add(this.btnCom2Col2);
                this.panelTwoColumnsForm.Controls.Add(this.btnCom2Col3);
                this.panelTwoColumnsForm.Controls.Add(this.btnCom2Col4);
                // 
                // btn2Col1
                // 
                this.btn2Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Menu buttons start at x 40 and are 168 wide, centred in the 240-pixel panel,
                // with one row every 24 pixels from y 5 to y 149. setButtonControl restores
                // exactly this geometry for defaultMidButton.
                this.btn2Col1.Location = new System.Drawing.Point(40, 5);
                this.btn2Col1.Size = new System.Drawing.Size(168, 20);
                this.btn2Col1.Click += new System.EventHandler(this.btn2Col1_Click);
                // 
                // btn2Col2
                // 
                this.btn2Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn2Col2.Location = new System.Drawing.Point(40, 29);
                this.btn2Col2.Size = new System.Drawing.Size(168, 20);
                this.btn2Col2.Click += new System.EventHandler(this.btn2Col2_Click);
                // 
                // btn2Col3
                // 
                this.btn2Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn2Col3.Location = new System.Drawing.Point(40, 53);
                this.btn2Col3.Size = new System.Drawing.Size(168, 20);
                this.btn2Col3.Click += new System.EventHandler(this.btn2Col3_Click);
                // 
                // btn2Col4
                // 
                this.btn2Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn2Col4.Location = new System.Drawing.Point(40, 77);
                this.btn2Col4.Size = new System.Drawing.Size(168, 20);
                this.btn2Col4.Click += new System.EventHandler(this.btn2Col4_Click);
                // 
                // btn2Col5
                // 
                this.btn2Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn2Col5.Location = new System.Drawing.Point(40, 101);
                this.btn2Col5.Size = new System.Drawing.Size(168, 20);
                this.btn2Col5.Click += new System.EventHandler(this.btn2Col5_Click);
                // 
                // btn2Col6
                // 
                this.btn2Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn2Col6.Location = new System.Drawing.Point(40, 125);
                this.btn2Col6.Size = new System.Drawing.Size(168, 20);
                this.btn2Col6.Click += new System.EventHandler(this.btn2Col6_Click);
                // 
                // btn2Col7
                // 
                this.btn2Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn2Col7.Location = new System.Drawing.Point(40, 149);
                this.btn2Col7.Size = new System.Drawing.Size(168, 20);
                this.btn2Col7.Click += new System.EventHandler(this.btn2Col7_Click);
                // 
                // lbl2Col1
                // 
                this.lbl2Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Labels 1 to 7 form the left column at x 8, and labels 8 to 14 the right column
                // at x 120, each 112 wide, on rows from y 8 to y 152.
                this.lbl2Col1.Location = new System.Drawing.Point(8, 8);
                this.lbl2Col1.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col2
                // 
                this.lbl2Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col2.Location = new System.Drawing.Point(8, 32);
                this.lbl2Col2.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col3
                // 
                this.lbl2Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col3.Location = new System.Drawing.Point(8, 56);
                this.lbl2Col3.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col4
                // 
                this.lbl2Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col4.Location = new System.Drawing.Point(8, 80);
                this.lbl2Col4.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col5
                // 
                this.lbl2Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col5.Location = new System.Drawing.Point(8, 104);
                this.lbl2Col5.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col6
                // 
                this.lbl2Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col6.Location = new System.Drawing.Point(8, 128);
                this.lbl2Col6.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col7
                // 
                this.lbl2Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col7.Location = new System.Drawing.Point(8, 152);
                this.lbl2Col7.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col8
                // 
                this.lbl2Col8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Right-column labels share x 120 and the 24-pixel row spacing with the combo
                // boxes; each label's top is 4 pixels below its row's combo, for example y 8
                // against y 4.
                this.lbl2Col8.Location = new System.Drawing.Point(120, 8);
                this.lbl2Col8.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col9
                // 
                this.lbl2Col9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col9.Location = new System.Drawing.Point(120, 32);
                this.lbl2Col9.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col10
                // 
                this.lbl2Col10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col10.Location = new System.Drawing.Point(120, 56);
                this.lbl2Col10.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col11
                // 
                this.lbl2Col11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col11.Location = new System.Drawing.Point(120, 80);
                this.lbl2Col11.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col12
                // 
                this.lbl2Col12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col12.Location = new System.Drawing.Point(120, 104);
                this.lbl2Col12.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col13
                // 
                this.lbl2Col13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col13.Location = new System.Drawing.Point(120, 128);
                this.lbl2Col13.Size = new System.Drawing.Size(112, 16);
                // 
                // lbl2Col14
                // 
                this.lbl2Col14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl2Col14.Location = new System.Drawing.Point(120, 152);
                this.lbl2Col14.Size = new System.Drawing.Size(112, 16);
                // 
                // cmb2Col1
                // 
                this.cmb2Col1.Location = new System.Drawing.Point(120, 4);
                // The combo boxes sit in the right column from x 120 and are 112 wide, ending at x
                // 232. setComboBoxControl may move or widen them according to the entry type.
                this.cmb2Col1.Size = new System.Drawing.Size(112, 21);
                // Each combo sends its own zero-based row to cmbTwoColumns_SelectIndexChanged, and
                // that row number is the PullDownList index.
                this.cmb2Col1.SelectedIndexChanged += new System.EventHandler(this.cmb2Col1_SelectedIndexChanged);
                // 
                // cmb2Col2
                // 
                this.cmb2Col2.Location = new System.Drawing.Point(120, 28);
                this.cmb2Col2.Size = new System.Drawing.Size(112, 21);
                this.cmb2Col2.SelectedIndexChanged += new System.EventHandler(this.cmb2Col2_SelectedIndexChanged);
                // 
                // cmb2Col3
                // 
                this.cmb2Col3.Location = new System.Drawing.Point(120, 52);
                this.cmb2Col3.Size = new System.Drawing.Size(112, 21);
                this.cmb2Col3.SelectedIndexChanged += new System.EventHandler(this.cmb2Col3_SelectedIndexChanged);
                // 
                // cmb2Col4
                // 
                this.cmb2Col4.Location = new System.Drawing.Point(120, 76);
                this.cmb2Col4.Size = new System.Drawing.Size(112, 21);
                this.cmb2Col4.SelectedIndexChanged += new System.EventHandler(this.cmb2Col4_SelectedIndexChanged);
                // 
                // cmb2Col5
                // 
                this.cmb2Col5.Location = new System.Drawing.Point(120, 100);
                this.cmb2Col5.Size = new System.Drawing.Size(112, 21);
                this.cmb2Col5.SelectedIndexChanged += new System.EventHandler(this.cmb2Col5_SelectedIndexChanged);
                // 
                // cmb2Col6
                // 
                this.cmb2Col6.Location = new System.Drawing.Point(120, 124);
                this.cmb2Col6.Size = new System.Drawing.Size(112, 21);
                this.cmb2Col6.SelectedIndexChanged += new System.EventHandler(this.cmb2Col6_SelectedIndexChanged);
                // 
                // cmb2Col7
                // 
                this.cmb2Col7.Location = new System.Drawing.Point(120, 148);
                this.cmb2Col7.Size = new System.Drawing.Size(112, 21);
                this.cmb2Col7.SelectedIndexChanged += new System.EventHandler(this.cmb2Col7_SelectedIndexChanged);
                // 
                // btnCom2Col1
                // 
                this.btnCom2Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // The four command buttons fill the bottom row at y 172 with widths of 60, at x 0,
                // 60, 120 and 180. They end at y 196, the panel height that operatePanle sets.
                this.btnCom2Col1.Location = new System.Drawing.Point(0, 172);
                this.btnCom2Col1.Size = new System.Drawing.Size(60, 24);
                this.btnCom2Col1.Click += new System.EventHandler(this.btnCom2Col1_Click);
                // 
                // btnCom2Col2
                // 
                this.btnCom2Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btnCom2Col2.Location = new System.Drawing.Point(60, 172);
                this.btnCom2Col2.Size = new System.Drawing.Size(60, 24);
                this.btnCom2Col2.Click += new System.EventHandler(this.btnCom2Col2_Click);
                // 
                // btnCom2Col3
                // 
                this.btnCom2Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btnCom2Col3.Location = new System.Drawing.Point(120, 172);
                this.btnCom2Col3.Size = new System.Drawing.Size(60, 24);
                this.btnCom2Col3.Click += new System.EventHandler(this.btnCom2Col3_Click);
                // 
                // btnCom2Col4
                // 
                this.btnCom2Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btnCom2Col4.Location = new System.Drawing.Point(180, 172);
                this.btnCom2Col4.Size = new System.Drawing.Size(60, 24);
                this.btnCom2Col4.Click += new System.EventHandler(this.btnCom2Col4_Click);

                // Array order is the index contract with the action. twoColumnsButton_[i] pairs
                // with ButtonList[i], twoColumnsLabel_[i] with LabelList[i], twoColumnsCombo_[i]
                // with PullDownList[i], and commandTwoColumnsButton_[i] with CmdButtonList[i].
                this.twoColumnsButton_ = new System.Windows.Forms.Button[] { 
                                    btn2Col1, btn2Col2, btn2Col3, btn2Col4, btn2Col5, btn2Col6, btn2Col7, 
                                    };

                // Labels run down the left column first (1 to 7) and then down the right column (8
                // to 14). So LabelList[7] is the right-hand label of the first row.
                this.twoColumnsLabel_ = new System.Windows.Forms.Label[] {  lbl2Col1, lbl2Col2, lbl2Col3, lbl2Col4, lbl2Col5, lbl2Col6, lbl2Col7, lbl2Col8,
                                                       lbl2Col9, lbl2Col10, lbl2Col11, lbl2Col12, lbl2Col13, lbl2Col14 };

                this.twoColumnsCombo_ = new System.Windows.Forms.ComboBox[] { cmb2Col1, cmb2Col2, cmb2Col3, cmb2Col4, cmb2Col5, cmb2Col6, cmb2Col7 };

                this.commandTwoColumnsButton_ = new System.Windows.Forms.Button[] { btnCom2Col1, btnCom2Col2, btnCom2Col3, btnCom2Col4 };

            }

        }

        /// <summary>
        /// The same one-time build as the two-column version, for the three-column panel: seven
        /// menu buttons, 28 labels, 14 combo boxes, seven text boxes, one sub-panel and four
        /// command buttons. The two pictures it places in an array were already created by
        /// InitializeComponent.
        /// </summary>
        private void operateControlThreeColumnsForm()
        {
            // All seven arrays are assigned together at the end of this block, so the block runs
            // once per form instance.
            if (threeColumnsButton_ == null
            || threeColumnsLabel_ == null
            || threeColumnsCombo_ == null
            || threeColumnsPictureBox_ == null
            || threeColumnsTextBox_ == null
            || threeColumnsPanel_ == null
            || commandThreeColumnsButton_ == null)
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSTEAMcubeIndividual));

                this.btn3Col1 = new System.Windows.Forms.Button();
                this.btn3Col2 = new System.Windows.Forms.Button();
                this.btn3Col3 = new System.Windows.Forms.Button();
                this.btn3Col4 = new System.Windows.Forms.Button();
                this.btn3Col5 = new System.Windows.Forms.Button();
                this.btn3Col6 = new System.Windows.Forms.Button();
                this.btn3Col7 = new System.Windows.Forms.Button();
                this.lbl3Col1 = new System.Windows.Forms.Label();
                this.lbl3Col2 = new System.Windows.Forms.Label();
                this.lbl3Col3 = new System.Windows.Forms.Label();
                this.lbl3Col4 = new System.Windows.Forms.Label();
                this.lbl3Col5 = new System.Windows.Forms.Label();
                this.lbl3Col6 = new System.Windows.Forms.Label();
                this.lbl3Col7 = new System.Windows.Forms.Label();
                this.lbl3Col8 = new System.Windows.Forms.Label();
                this.lbl3Col9 = new System.Windows.Forms.Label();
                this.lbl3Col10 = new System.Windows.Forms.Label();
                this.lbl3Col11 = new System.Windows.Forms.Label();
                this.lbl3Col12 = new System.Windows.Forms.Label();
                this.lbl3Col13 = new System.Windows.Forms.Label();
                this.lbl3Col14 = new System.Windows.Forms.Label();
                this.lbl3Col15 = new System.Windows.Forms.Label();
                this.lbl3Col16 = new System.Windows.Forms.Label();
                this.lbl3Col17 = new System.Windows.Forms.Label();
                this.lbl3Col18 = new System.Windows.Forms.Label();
                this.lbl3Col19 = new System.Windows.Forms.Label();
                this.lbl3Col20 = new System.Windows.Forms.Label();
                this.lbl3Col21 = new System.Windows.Forms.Label();
                this.lbl3Col22 = new System.Windows.Forms.Label();
                this.lbl3Col23 = new System.Windows.Forms.Label();
                this.lbl3Col24 = new System.Windows.Forms.Label();
                this.lbl3Col25 = new System.Windows.Forms.Label();
                this.lbl3Col26 = new System.Windows.Forms.Label();
                this.lbl3Col27 = new System.Windows.Forms.Label();
                this.lbl3Col28 = new System.Windows.Forms.Label();
                this.cmb3Col1 = new System.Windows.Forms.ComboBox();
                this.cmb3Col2 = new System.Windows.Forms.ComboBox();
                this.cmb3Col3 = new System.Windows.Forms.ComboBox();
                this.cmb3Col4 = new System.Windows.Forms.ComboBox();
                this.cmb3Col5 = new System.Windows.Forms.ComboBox();
                this.cmb3Col6 = new System.Windows.Forms.ComboBox();
                this.cmb3Col7 = new System.Windows.Forms.ComboBox();
                this.cmb3Col8 = new System.Windows.Forms.ComboBox();
                this.cmb3Col9 = new System.Windows.Forms.ComboBox();
                this.cmb3Col10 = new System.Windows.Forms.ComboBox();
                this.cmb3Col11 = new System.Windows.Forms.ComboBox();
                this.cmb3Col12 = new System.Windows.Forms.ComboBox();
                this.cmb3Col13 = new System.Windows.Forms.ComboBox();
                this.cmb3Col14 = new System.Windows.Forms.ComboBox();
                this.txt3Col1 = new System.Windows.Forms.TextBox();
                this.txt3Col2 = new System.Windows.Forms.TextBox();
                this.txt3Col3 = new System.Windows.Forms.TextBox();
                this.txt3Col4 = new System.Windows.Forms.TextBox();
                this.txt3Col5 = new System.Windows.Forms.TextBox();
                this.txt3Col6 = new System.Windows.Forms.TextBox();
                this.txt3Col7 = new System.Windows.Forms.TextBox();
                this.pnlSub3Col = new System.Windows.Forms.Panel();
                this.btnCom3Col1 = new System.Windows.Forms.Button();
                this.btnCom3Col2 = new System.Windows.Forms.Button();
                this.btnCom3Col3 = new System.Windows.Forms.Button();
                this.btnCom3Col4 = new System.Windows.Forms.Button();
                // 
                // panelThreeColumnsForm
                // 
                this.panelThreeColumnsForm.Controls.Add(this.pnlSub3Col);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col1);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col2);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col3);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col4);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col5);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col6);
                this.panelThreeColumnsForm.Controls.Add(this.btn3Col7);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col1);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col2);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col3);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col4);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col5);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col6);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col7);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col8);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col9);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col10);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col11);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col12);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col13);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col14);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col15);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col16);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col17);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col18);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col19);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col20);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col21);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col22);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col23);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col24);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col25);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col26);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col27);
                this.panelThreeColumnsForm.Controls.Add(this.lbl3Col28);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col1);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col2);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col3);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col4);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col5);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col6);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col7);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col8);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col9);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col10);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col11);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col12);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col13);
                this.panelThreeColumnsForm.Controls.Add(this.cmb3Col14);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col1);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col2);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col3);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col4);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col5);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col6);
                this.panelThreeColumnsForm.Controls.Add(this.txt3Col7);
                this.panelThreeColumnsForm.Controls.Add(this.btnCom3Col1);
                this.panelThreeColumnsForm.Controls.Add(this.btnCom3Col2);
                this.panelThreeColumnsForm.Controls.Add(this.btnCom3Col3);
                this.panelThreeColumnsForm.Controls.Add(this.btnCom3Col4);
                // 
                // pnlSub3Col
                // 
                this.pnlSub3Col.Location = new System.Drawing.Point(0, 75);
                // The sub-panel spans the full width from y 75 to y 170. That covers the fourth to
                // seventh rows, which start at y 76, 100, 124 and 148. Its visibility comes from
                // PanelList[0].
                this.pnlSub3Col.Size = new System.Drawing.Size(240, 95);
                // 
                // btn3Col1
                // 
                this.btn3Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col1.Location = new System.Drawing.Point(40, 5);
                // Menu buttons use the same geometry as in the two-column layout: x 40, width 168,
                // rows 24 pixels apart from y 5.
                this.btn3Col1.Size = new System.Drawing.Size(168, 20);
                this.btn3Col1.Click += new System.EventHandler(this.btn3Col1_Click);
                // 
                // btn3Col2
                // 
                this.btn3Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col2.Location = new System.Drawing.Point(40, 29);
                this.btn3Col2.Size = new System.Drawing.Size(168, 20);
                this.btn3Col2.Click += new System.EventHandler(this.btn3Col2_Click);
                // 
                // btn3Col3
                // 
                this.btn3Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col3.Location = new System.Drawing.Point(40, 53);
                this.btn3Col3.Size = new System.Drawing.Size(168, 20);
                this.btn3Col3.Click += new System.EventHandler(this.btn3Col3_Click);
                // 
                // btn3Col4
                // 
                this.btn3Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col4.Location = new System.Drawing.Point(40, 77);
                this.btn3Col4.Size = new System.Drawing.Size(168, 20);
                this.btn3Col4.Click += new System.EventHandler(this.btn3Col4_Click);
                // 
                // btn3Col5
                // 
                this.btn3Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col5.Location = new System.Drawing.Point(40, 101);
                this.btn3Col5.Size = new System.Drawing.Size(168, 20);
                this.btn3Col5.Click += new System.EventHandler(this.btn3Col5_Click);
                // 
                // btn3Col6
                // 
                this.btn3Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col6.Location = new System.Drawing.Point(40, 125);
                this.btn3Col6.Size = new System.Drawing.Size(168, 20);
                this.btn3Col6.Click += new System.EventHandler(this.btn3Col6_Click);
                // 
                // btn3Col7
                // 
                this.btn3Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btn3Col7.Location = new System.Drawing.Point(40, 149);
                this.btn3Col7.Size = new System.Drawing.Size(168, 20);
                this.btn3Col7.Click += new System.EventHandler(this.btn3Col7_Click);
                // 
                // lbl3Col1
                // 
                this.lbl3Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col1.Location = new System.Drawing.Point(0, 8);
                // Labels 1 to 7 are the left column at x 0 with width 80. Labels 8 to 14 are the
                // middle column at x 80. Labels 15 to 21 are the right column at x 168 with width
                // 72. All three columns use rows from y 8 to y 152.
                this.lbl3Col1.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col2
                // 
                this.lbl3Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col2.Location = new System.Drawing.Point(0, 32);
                this.lbl3Col2.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col3
                // 
                this.lbl3Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col3.Location = new System.Drawing.Point(0, 56);
                this.lbl3Col3.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col4
                // 
                this.lbl3Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col4.Location = new System.Drawing.Point(0, 80);
                this.lbl3Col4.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col5
                // 
                this.lbl3Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col5.Location = new System.Drawing.Point(0, 104);
                this.lbl3Col5.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col6
                // 
                this.lbl3Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col6.Location = new System.Drawing.Point(0, 128);
                this.lbl3Col6.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col7
                // 
                this.lbl3Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col7.Location = new System.Drawing.Point(0, 152);
                this.lbl3Col7.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col8
                // 
                this.lbl3Col8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col8.Location = new System.Drawing.Point(80, 8);
                this.lbl3Col8.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col9
                // 
                this.lbl3Col9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col9.Location = new System.Drawing.Point(80, 32);
                this.lbl3Col9.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col10
                // 
                this.lbl3Col10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col10.Location = new System.Drawing.Point(80, 56);
                this.lbl3Col10.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col11
                // 
                this.lbl3Col11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col11.Location = new System.Drawing.Point(80, 80);
                this.lbl3Col11.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col12
                // 
                this.lbl3Col12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col12.Location = new System.Drawing.Point(80, 104);
                this.lbl3Col12.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col13
                // 
                this.lbl3Col13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col13.Location = new System.Drawing.Point(80, 128);
                this.lbl3Col13.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col14
                // 
                this.lbl3Col14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col14.Location = new System.Drawing.Point(80, 152);
                this.lbl3Col14.Size = new System.Drawing.Size(80, 16);
                // 
                // lbl3Col15
                // 
                this.lbl3Col15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col15.Location = new System.Drawing.Point(168, 8);
                this.lbl3Col15.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col16
                // 
                this.lbl3Col16.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col16.Location = new System.Drawing.Point(168, 32);
                this.lbl3Col16.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col17
                // 
                this.lbl3Col17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col17.Location = new System.Drawing.Point(168, 56);
                this.lbl3Col17.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col18
                // 
                this.lbl3Col18.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col18.Location = new System.Drawing.Point(168, 80);
                this.lbl3Col18.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col19
                // 
                this.lbl3Col19.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col19.Location = new System.Drawing.Point(168, 104);
                this.lbl3Col19.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col20
                // 
                this.lbl3Col20.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col20.Location = new System.Drawing.Point(168, 128);
                this.lbl3Col20.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col21
                // 
                this.lbl3Col21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col21.Location = new System.Drawing.Point(168, 152);
                this.lbl3Col21.Size = new System.Drawing.Size(72, 16);
                // 
                // lbl3Col22
                // 
                this.lbl3Col22.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col22.Location = new System.Drawing.Point(0, 8);
                // Labels 22 to 28 span the full 240 pixels on the same rows as the left column, so
                // each lies over the three column labels of its row. The Visible flags from the
                // action decide which of them are seen.
                this.lbl3Col22.Size = new System.Drawing.Size(240, 16);
                // 
                // lbl3Col23
                // 
                this.lbl3Col23.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col23.Location = new System.Drawing.Point(0, 32);
                this.lbl3Col23.Size = new System.Drawing.Size(240, 16);
                // 
                // lbl3Col24
                // 
                this.lbl3Col24.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col24.Location = new System.Drawing.Point(0, 56);
                this.lbl3Col24.Size = new System.Drawing.Size(240, 16);
                // 
                // lbl3Col25
                // 
                this.lbl3Col25.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col25.Location = new System.Drawing.Point(0, 80);
                this.lbl3Col25.Size = new System.Drawing.Size(240, 16);
                // 
                // lbl3Col26
                // 
                this.lbl3Col26.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col26.Location = new System.Drawing.Point(0, 104);
                this.lbl3Col26.Size = new System.Drawing.Size(240, 16);
                // 
                // lbl3Col27
                // 
                this.lbl3Col27.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col27.Location = new System.Drawing.Point(0, 128);
                this.lbl3Col27.Size = new System.Drawing.Size(240, 16);
                // 
                // lbl3Col28
                // 
                this.lbl3Col28.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lbl3Col28.Location = new System.Drawing.Point(0, 152);
                this.lbl3Col28.Size = new System.Drawing.Size(240, 16);
                // 
                // cmb3Col1
                // 
                this.cmb3Col1.Location = new System.Drawing.Point(168, 4);
                // Combo boxes 1 to 7 sit in the right column at x 168, and combo boxes 8 to 14 in
                // the middle column at x 80, all 72 wide. So threeColumnsCombo_[0] is the
                // right-hand combo of row 1 and threeColumnsCombo_[7] the middle one.
                this.cmb3Col1.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col1.SelectedIndexChanged += new System.EventHandler(this.cmb3Col1_SelectedIndexChanged);
                // 
                // cmb3Col2
                // 
                this.cmb3Col2.Location = new System.Drawing.Point(168, 28);
                this.cmb3Col2.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col2.SelectedIndexChanged += new System.EventHandler(this.cmb3Col2_SelectedIndexChanged);
                // 
                // cmb3Col3
                // 
                this.cmb3Col3.Location = new System.Drawing.Point(168, 52);
                this.cmb3Col3.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col3.SelectedIndexChanged += new System.EventHandler(this.cmb3Col3_SelectedIndexChanged);
                // 
                // cmb3Col4
                // 
                this.cmb3Col4.Location = new System.Drawing.Point(168, 76);
                this.cmb3Col4.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col4.SelectedIndexChanged += new System.EventHandler(this.cmb3Col4_SelectedIndexChanged);
                // 
                // cmb3Col5
                // 
                this.cmb3Col5.Location = new System.Drawing.Point(168, 100);
                this.cmb3Col5.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col5.SelectedIndexChanged += new System.EventHandler(this.cmb3Col5_SelectedIndexChanged);
                // 
                // cmb3Col6
                // 
                this.cmb3Col6.Location = new System.Drawing.Point(168, 124);
                this.cmb3Col6.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col6.SelectedIndexChanged += new System.EventHandler(this.cmb3Col6_SelectedIndexChanged);
                // 
                // cmb3Col7
                // 
                this.cmb3Col7.Location = new System.Drawing.Point(168, 148);
                this.cmb3Col7.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col7.SelectedIndexChanged += new System.EventHandler(this.cmb3Col7_SelectedIndexChanged);
                // 
                // cmb3Col8
                // 
                this.cmb3Col8.Location = new System.Drawing.Point(80, 4);
                this.cmb3Col8.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col8.SelectedIndexChanged += new System.EventHandler(this.cmb3Col8_SelectedIndexChanged);
                // 
                // cmb3Col9
                // 
                this.cmb3Col9.Location = new System.Drawing.Point(80, 28);
                this.cmb3Col9.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col9.SelectedIndexChanged += new System.EventHandler(this.cmb3Col9_SelectedIndexChanged);
                // 
                // cmb3Col10
                // 
                this.cmb3Col10.Location = new System.Drawing.Point(80, 52);
                this.cmb3Col10.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col10.SelectedIndexChanged += new System.EventHandler(this.cmb3Col10_SelectedIndexChanged);
                // 
                // cmb3Col11
                // 
                this.cmb3Col11.Location = new System.Drawing.Point(80, 76);
                this.cmb3Col11.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col11.SelectedIndexChanged += new System.EventHandler(this.cmb3Col11_SelectedIndexChanged);
                // 
                // cmb3Col12
                // 
                this.cmb3Col12.Location = new System.Drawing.Point(80, 100);
                this.cmb3Col12.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col12.SelectedIndexChanged += new System.EventHandler(this.cmb3Col12_SelectedIndexChanged);
                // 
                // cmb3Col13
                // 
                this.cmb3Col13.Location = new System.Drawing.Point(80, 124);
                this.cmb3Col13.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col13.SelectedIndexChanged += new System.EventHandler(this.cmb3Col13_SelectedIndexChanged);
                // 
                // cmb3Col14
                // 
                this.cmb3Col14.Location = new System.Drawing.Point(80, 148);
                this.cmb3Col14.Size = new System.Drawing.Size(72, 21);
                this.cmb3Col14.SelectedIndexChanged += new System.EventHandler(this.cmb3Col14_SelectedIndexChanged);
                // 
                // txt3Col1
                // 
                this.txt3Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col1.Location = new System.Drawing.Point(80, 4);
                // Text boxes take the middle column at x 80 with width 80, on the same rows and
                // positions as combo boxes 8 to 14.
                this.txt3Col1.Size = new System.Drawing.Size(80, 20);
                // LostFocus calls sipOn(0). GotFocus goes to txt3Columns_GotFocus, which may open
                // the input pad.
                this.txt3Col1.LostFocus += new System.EventHandler(this.txt3Col1_LostFocus);
                this.txt3Col1.GotFocus += new System.EventHandler(this.txt3Col1_GotFocus);
                // 
                // txt3Col2
                // 
                this.txt3Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col2.Location = new System.Drawing.Point(80, 28);
                this.txt3Col2.Size = new System.Drawing.Size(80, 20);
                this.txt3Col2.LostFocus += new System.EventHandler(this.txt3Col2_LostFocus);
                this.txt3Col2.GotFocus += new System.EventHandler(this.txt3Col2_GotFocus);
                // 
                // txt3Col3
                // 
                this.txt3Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col3.Location = new System.Drawing.Point(80, 52);
                this.txt3Col3.Size = new System.Drawing.Size(80, 20);
                this.txt3Col3.LostFocus += new System.EventHandler(this.txt3Col3_LostFocus);
                this.txt3Col3.GotFocus += new System.EventHandler(this.txt3Col3_GotFocus);
                // 
                // txt3Col4
                // 
                this.txt3Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col4.Location = new System.Drawing.Point(80, 76);
                this.txt3Col4.Size = new System.Drawing.Size(80, 20);
                this.txt3Col4.LostFocus += new System.EventHandler(this.txt3Col4_LostFocus);
                this.txt3Col4.GotFocus += new System.EventHandler(this.txt3Col4_GotFocus);
                // 
                // txt3Col5
                // 
                this.txt3Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col5.Location = new System.Drawing.Point(80, 100);
                this.txt3Col5.Size = new System.Drawing.Size(80, 20);
                this.txt3Col5.LostFocus += new System.EventHandler(this.txt3Col5_LostFocus);
                this.txt3Col5.GotFocus += new System.EventHandler(this.txt3Col5_GotFocus);
                // 
                // txt3Col6
                // 
                this.txt3Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col6.Location = new System.Drawing.Point(80, 124);
                this.txt3Col6.Size = new System.Drawing.Size(80, 20);
                this.txt3Col6.LostFocus += new System.EventHandler(this.txt3Col6_LostFocus);
                this.txt3Col6.GotFocus += new System.EventHandler(this.txt3Col6_GotFocus);
                // 
                // txt3Col7
                // 
                this.txt3Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txt3Col7.Location = new System.Drawing.Point(80, 148);
                this.txt3Col7.Size = new System.Drawing.Size(80, 20);
                this.txt3Col7.LostFocus += new System.EventHandler(this.txt3Col7_LostFocus);
                this.txt3Col7.GotFocus += new System.EventHandler(this.txt3Col7_GotFocus);
                // 
                // btnCom3Col1
                // 
                this.btnCom3Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // The bottom command row matches the two-column layout: four buttons 60 wide at y
                // 172.
                this.btnCom3Col1.Location = new System.Drawing.Point(0, 172);
                this.btnCom3Col1.Size = new System.Drawing.Size(60, 24);
                this.btnCom3Col1.Click += new System.EventHandler(this.btnCom3Col1_Click);
                // 
                // btnCom3Col2
                // 
                this.btnCom3Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btnCom3Col2.Location = new System.Drawing.Point(60, 172);
                this.btnCom3Col2.Size = new System.Drawing.Size(60, 24);
                this.btnCom3Col2.Click += new System.EventHandler(this.btnCom3Col2_Click);
                // 
                // btnCom3Col3
                // 
                this.btnCom3Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btnCom3Col3.Location = new System.Drawing.Point(120, 172);
                this.btnCom3Col3.Size = new System.Drawing.Size(60, 24);
                this.btnCom3Col3.Click += new System.EventHandler(this.btnCom3Col3_Click);
                // 
                // btnCom3Col4
                // 
                this.btnCom3Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.btnCom3Col4.Location = new System.Drawing.Point(180, 172);
                this.btnCom3Col4.Size = new System.Drawing.Size(60, 24);
                this.btnCom3Col4.Click += new System.EventHandler(this.btnCom3Col4_Click);

                this.threeColumnsButton_ = new System.Windows.Forms.Button[] { 
                    btn3Col1, btn3Col2, btn3Col3, btn3Col4, btn3Col5, btn3Col6, btn3Col7 
                };

                // Label indices run down the left column (0 to 6), the middle column (7 to 13) and
                // the right column (14 to 20), then the full-width rows (21 to 27). The action's
                // LabelList must follow the same order and have at least 28 entries.
                this.threeColumnsLabel_ = new System.Windows.Forms.Label[] {
                                        // 上段
                                        lbl3Col1, lbl3Col2, lbl3Col3, lbl3Col4, lbl3Col5, lbl3Col6, lbl3Col7, lbl3Col8,
                                        lbl3Col9, lbl3Col10, lbl3Col11, lbl3Col12, lbl3Col13, lbl3Col14, lbl3Col15, lbl3Col16,
                                        lbl3Col17, lbl3Col18, lbl3Col19, lbl3Col20, lbl3Col21,
                                        // 下段
                                        lbl3Col22, lbl3Col23, lbl3Col24, lbl3Col25, lbl3Col26, lbl3Col27, lbl3Col28 };
                // Combo index 0 to 6 is the right column and 7 to 13 the middle column, which
                // matches the index that each cmb3ColN handler passes on.
                this.threeColumnsCombo_ = new System.Windows.Forms.ComboBox[] { cmb3Col1, cmb3Col2, cmb3Col3, cmb3Col4, cmb3Col5, 
                                        cmb3Col6, cmb3Col7, cmb3Col8, cmb3Col9, cmb3Col10, cmb3Col11, cmb3Col12, cmb3Col13, 
                                        cmb3Col14 
                                    };
                this.threeColumnsTextBox_ = new System.Windows.Forms.TextBox[] { txt3Col1, txt3Col2, txt3Col3, txt3Col4, txt3Col5, txt3Col6, txt3Col7
                                    };
                // Index 0 is pict_height_jp and index 1 is pict_height_us, the reverse of the
                // order InitializeComponent added them to the panel. PictureList entries follow
                // this array order.
                this.threeColumnsPictureBox_ = new System.Windows.Forms.PictureBox[] { pict_height_jp, pict_height_us
                                    };
                this.threeColumnsPanel_ = new System.Windows.Forms.Panel[] { pnlSub3Col
                                    };
                this.commandThreeColumnsButton_ = new System.Windows.Forms.Button[] { btnCom3Col1, btnCom3Col2, btnCom3Col3, btnCom3Col4 
                                    };
            }
        }

        /// <summary>
        /// Fields for the two-column panel and its row controls. The row controls stay null until
        /// operateControlTwoColumnsForm first runs.
        /// </summary>
        private System.Windows.Forms.Panel panelTwoColumnsForm;
        private System.Windows.Forms.Button btn2Col1;
        private System.Windows.Forms.Button btn2Col2;
        private System.Windows.Forms.Button btn2Col3;
        private System.Windows.Forms.Button btn2Col4;
        private System.Windows.Forms.Button btn2Col5;
        private System.Windows.Forms.Button btn2Col6;
        private System.Windows.Forms.Button btn2Col7;
        private System.Windows.Forms.Label lbl2Col1;
        private System.Windows.Forms.Label lbl2Col2;
        private System.Windows.Forms.Label lbl2Col3;
        private System.Windows.Forms.Label lbl2Col4;
        private System.Windows.Forms.Label lbl2Col5;
        private System.Windows.Forms.Label lbl2Col6;
        private System.Windows.Forms.Label lbl2Col7;
        private System.Windows.Forms.Label lbl2Col8;
        private System.Windows.Forms.Label lbl2Col9;
        private System.Windows.Forms.Label lbl2Col10;
        private System.Windows.Forms.Label lbl2Col11;
        private System.Windows.Forms.Label lbl2Col12;
        private System.Windows.Forms.Label lbl2Col13;
        private System.Windows.Forms.Label lbl2Col14;
        private System.Windows.Forms.ComboBox cmb2Col1;
        private System.Windows.Forms.ComboBox cmb2Col2;
        private System.Windows.Forms.ComboBox cmb2Col3;
        private System.Windows.Forms.ComboBox cmb2Col4;
        private System.Windows.Forms.ComboBox cmb2Col5;
        private System.Windows.Forms.ComboBox cmb2Col6;
        private System.Windows.Forms.ComboBox cmb2Col7;
        private System.Windows.Forms.Button btnCom2Col1;
        private System.Windows.Forms.Button btnCom2Col2;
        private System.Windows.Forms.Button btnCom2Col3;
        private System.Windows.Forms.Button btnCom2Col4;
        /// <summary>
        /// Fields for the three-column panel. pict_height_jp and pict_height_us are created with
        /// the form; the other controls are created on first use of this layout.
        /// </summary>
        private System.Windows.Forms.Panel panelThreeColumnsForm;
        private System.Windows.Forms.Button btn3Col1;
        private System.Windows.Forms.Button btn3Col2;
        private System.Windows.Forms.Button btn3Col3;
        private System.Windows.Forms.Button btn3Col4;
        private System.Windows.Forms.Button btn3Col5;
        private System.Windows.Forms.Button btn3Col6;
        private System.Windows.Forms.Button btn3Col7;
        private System.Windows.Forms.Label lbl3Col1;
        private System.Windows.Forms.Label lbl3Col2;
        private System.Windows.Forms.Label lbl3Col3;
        private System.Windows.Forms.Label lbl3Col4;
        private System.Windows.Forms.Label lbl3Col5;
        private System.Windows.Forms.Label lbl3Col6;
        private System.Windows.Forms.Label lbl3Col7;
        private System.Windows.Forms.Label lbl3Col8;
        private System.Windows.Forms.Label lbl3Col9;
        private System.Windows.Forms.Label lbl3Col10;
        private System.Windows.Forms.Label lbl3Col11;
        private System.Windows.Forms.Label lbl3Col12;
        private System.Windows.Forms.Label lbl3Col13;
        private System.Windows.Forms.Label lbl3Col14;
        private System.Windows.Forms.Label lbl3Col15;
        private System.Windows.Forms.Label lbl3Col16;
        private System.Windows.Forms.Label lbl3Col17;
        private System.Windows.Forms.Label lbl3Col18;
        private System.Windows.Forms.Label lbl3Col19;
        private System.Windows.Forms.Label lbl3Col20;
        private System.Windows.Forms.Label lbl3Col21;
        private System.Windows.Forms.Label lbl3Col22;
        private System.Windows.Forms.Label lbl3Col23;
        private System.Windows.Forms.Label lbl3Col24;
        private System.Windows.Forms.Label lbl3Col25;
        private System.Windows.Forms.Label lbl3Col26;
        private System.Windows.Forms.Label lbl3Col27;
        private System.Windows.Forms.Label lbl3Col28;
        private System.Windows.Forms.ComboBox cmb3Col1;
        private System.Windows.Forms.ComboBox cmb3Col2;
        private System.Windows.Forms.ComboBox cmb3Col3;
        private System.Windows.Forms.ComboBox cmb3Col4;
        private System.Windows.Forms.ComboBox cmb3Col5;
        private System.Windows.Forms.ComboBox cmb3Col6;
        private System.Windows.Forms.ComboBox cmb3Col7;
        private System.Windows.Forms.ComboBox cmb3Col8;
        private System.Windows.Forms.ComboBox cmb3Col9;
        private System.Windows.Forms.ComboBox cmb3Col10;
        private System.Windows.Forms.ComboBox cmb3Col11;
        private System.Windows.Forms.ComboBox cmb3Col12;
        private System.Windows.Forms.ComboBox cmb3Col13;
        private System.Windows.Forms.ComboBox cmb3Col14;
        private System.Windows.Forms.TextBox txt3Col1;
        private System.Windows.Forms.TextBox txt3Col2;
        private System.Windows.Forms.TextBox txt3Col3;
        private System.Windows.Forms.TextBox txt3Col4;
        private System.Windows.Forms.TextBox txt3Col5;
        private System.Windows.Forms.TextBox txt3Col6;
        private System.Windows.Forms.TextBox txt3Col7;
        private System.Windows.Forms.PictureBox pict_height_jp;
        private System.Windows.Forms.PictureBox pict_height_us;
        private System.Windows.Forms.Panel pnlSub3Col;
        private System.Windows.Forms.Button btnCom3Col1;
        private System.Windows.Forms.Button btnCom3Col2;
        private System.Windows.Forms.Button btnCom3Col3;
        private System.Windows.Forms.Button btnCom3Col4;

        /// <summary>
        /// Asks the session's factory for the action that matches the layout of the given display
        /// form. A notApply form leaves the result null.
        /// </summary>
        private FormBase getAction(displayForms nextDisplay)
        {
            FormBase ret = null;
            STEAMcubeFactory factory = (STEAMcubeFactory)session_.getAttribute(Constant.SESSION_FACTORY);
            displayAbstForms fromAbst = getAbstForm(nextDisplay);
            switch (fromAbst)
            {
                case displayAbstForms.displayTwoColumns:
                    ret = factory.getSTEAMcubeTwoColumnsForm();
                    break;
                case displayAbstForms.displayThreeColumns:
                    ret = factory.getSTEAMcubeThreeColumnsForm();
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Passes the flag unchanged to SIPControl.visible. This form passes 0 on every rebuild and
        /// whenever a text box loses focus, and 1 when a text box gains focus while selectFlg is
        /// false.
        /// </summary>
        private void sipOn(int flg)
        {
            SIPControl.visible(flg);

        }
        /// <summary>
        /// ボタン表示名称変更.
        /// </summary>
        private void setCaption()
        {
            // Captions for the diagnosis, help and footer buttons come from application resource
            // keys. setCaption runs only from Load.
            this.btnSindan.Text = rm.GetString("00132");
            this.btnHelp.Text = rm.GetString("00115");
            this.btnHome.Text = rm.GetString("00079");
            this.btnSummary.Text = rm.GetString("00071");
            this.btnSetting.Text = rm.GetString("00076");
            this.btnView.Text = rm.GetString("00077");
        }

        /// <summary>
        /// Draws a black divider at y 65 across the width, under the header rows, then calls
        /// SIPControl.setSipButton(false). It runs on every repaint, including the one that
        /// initialize queues.
        /// </summary>
        private void frmSTEAMcubeIndividual_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = this.CreateGraphics();
            Pen newGcPen = new Pen(Color.Black);
            g.DrawLine(newGcPen, 0, 65, 246, 65);
            newGcPen.Dispose();
            g.Dispose();
            Application.DoEvents();
            SIPControl.setSipButton(false);
            iniFlag_ = true;
        }

        /// <summary>
        /// Central handling of the codes the action returns. disp refills the controls of the
        /// current layout without collecting data. ini runs the full initialize. Any other value is
        /// stored in clickBtnCode_ and closes the form.
        /// </summary>
        private void btnControl(int ret)
        {
            // The display form is read before initialize runs. In the fallback below, it is
            // therefore the form in effect when the control was used, not one that initialize may
            // have set since.
            displayForms nextDisplay = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (ret == (int)frmSTEAMcubeIndividual.ButtonRtnCode.disp)
            {
                initializeForm(nextDisplay);
            }
            else if (ret == (int)frmSTEAMcubeIndividual.ButtonRtnCode.ini)
            {
                // When the rebuild fails, displayDPCalibration and displayPPCalibration close with
                // back. displayFlowRange, displayPressureRange, displayTemperatureRange and
                // displayPeek try initialize once more and ignore its result. Every other display
                // form stays as it is.
                if (!initialize())
                {
                    displayForms disp = nextDisplay;
                    switch (disp)
                    {
                        case displayForms.displayDPCalibration:
                        case displayForms.displayPPCalibration:
                            clickBtnCode_ = ((int)ButtonRtnCode.back);
                            Close();
                            break;

                        case displayForms.displayFlowRange:
                        case displayForms.displayPressureRange:
                        case displayForms.displayTemperatureRange:
                        case displayForms.displayPeek:
                            initialize();
                            break;
                        default:
                            break;
                    }

                }
            }
            else
            {
                // Codes back, backIni, backHome and any value with no name, such as 99, end up
                // here and close the form.
                clickBtnCode_ = ret;
                Close();
            }
        }

        /// <summary>
        /// 診断ボタン押下
        /// </summary>
        private void btnSindan_Click(object sender, System.EventArgs e)
        {
            // Both guards come first, as in every click handler here: during a rebuild or an
            // action call already in progress, the click does nothing.
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            // The flag is set before the modal status form opens, so any of this form's handlers
            // reached before the status form returns do nothing. It is cleared only after the icon
            // has been refreshed.
            InOperationFlg_ = true;
            STEAMcubeFactory factory = (STEAMcubeFactory)session_.getAttribute(Constant.SESSION_FACTORY);
            StatusForm statusForm = factory.getStatusForm();
            frmStatus status = new frmStatus(statusForm);
            // ShowDialog blocks until the status form closes. The form is then disposed and
            // setGrossStatus reads the database status again.
            status.ShowDialog();
            status.Dispose();
            setGrossStatus();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// ヘルプボタン押下
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            // This cast has no type check, so action_ must derive from STEAMcubeForm here. The
            // other footer handlers test the type before they cast.
            STEAMcubeForm form = (STEAMcubeForm)action_;
            form.dispManual();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// ホームボタン押下
        /// </summary>
        private void btnHome_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            int ret = 0;
            displayForms curDisplay = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            // ret stays 0 when action_ does not derive from STEAMcubeForm, because IsSubclassOf is
            // false for the type itself and for unrelated types. In that case the confirmation
            // path below runs.
            if (action_.GetType().IsSubclassOf(typeof(STEAMcubeForm)))
            {
                STEAMcubeForm form = (STEAMcubeForm)action_;
                ret = form.btnHome_Click(0);
            }
            // The action's answer picks the route. 0 asks the user to confirm, 2 closes at once
            // with back, and any other value leaves the form open.
            if (ret == 0)
            {
                LogOut logger = LogOut.GetInstance();
                // The question is built from two application strings joined by a newline, and its
                // second button is the default.
                DialogResult dr = CommonCommand.QuestionMessage(rm.GetString("00057") + "\n" + rm.GetString("00129"), "", MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // Both answers are logged under the action title. The text differs only in the
                    // final resource key, 00002 here and 00003 for the other answer.
                    logger.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00002"));
                    ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                    string title = action_.Title;
                    // For a title equal to device key 10438, checkBack decides, and for titles
                    // 10435 or 10436, clearCalibMode decides. A result of 1 from either keeps the
                    // form open.
                    if (title.Equals(device_rm.GetString("10438")))
                    {
                        STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                        ret = tcForm.checkBack();
                    }
                    if (title.Equals(device_rm.GetString("10435")) || title.Equals(device_rm.GetString("10436")))
                    {
                        STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                        ret = tcForm.clearCalibMode();
                    }
                    // On any other screen ret is still 0 here, so confirming always closes with
                    // back.
                    if (ret != 1)
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.back);
                        Close();
                    }
                }
                else
                {
                    logger.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00003"));
                }
            }
            else if (ret == 2)
            {
                clickBtnCode_ = ((int)ButtonRtnCode.back);
                Close();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// サマリボタン押下
        /// </summary>
        private void btnSummary_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            int ret = 0;
            displayForms curDisplay = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (action_.GetType().IsSubclassOf(typeof(STEAMcubeForm)))
            {
                STEAMcubeForm form = (STEAMcubeForm)action_;
                ret = form.btnSummary_Click(0);
            }
            // After the action returns 0, the close code depends on ret. No check, or a checkBack
            // result of 0, closes with backIni. A result of 1 keeps the form open, and any other
            // value closes with back.
            if (ret == 0)
            {
                ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                string title = action_.Title;
                if (title.Equals(device_rm.GetString("10438")))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    ret = tcForm.checkBack();
                }
                if (ret != 1)
                {
                    if (ret == 0)
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.backIni);
                    }
                    else
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.back);
                    }
                    Close();
                }
            }
            else if (ret == 2)
            {
                clickBtnCode_ = ((int)ButtonRtnCode.back);
                Close();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 設定ボタン押下
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            int ret = 0;
            displayForms curDisplay = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (action_.GetType().IsSubclassOf(typeof(STEAMcubeForm)))
            {
                STEAMcubeForm form = (STEAMcubeForm)action_;
                ret = form.btnSetting_Click(0);
            }
            // Same rule as the Summary button, except that a result of 0 closes with backHome
            // instead of backIni.
            if (ret == 0)
            {
                ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                string title = action_.Title;
                if (title.Equals(device_rm.GetString("10438")))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    ret = tcForm.checkBack();
                }
                if (ret != 1)
                {
                    if (ret == 0)
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.backHome);
                    }
                    else
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.back);
                    }
                    Close();
                }
            }
            else if (ret == 2)
            {
                clickBtnCode_ = ((int)ButtonRtnCode.back);
                Close();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 表示ボタン押下
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            int ret = 0;
            displayForms curDisplay = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            if (action_.GetType().IsSubclassOf(typeof(STEAMcubeForm)))
            {
                STEAMcubeForm form = (STEAMcubeForm)action_;
                ret = form.btnView_Click(0);
            }
            if (ret == 0)
            {
                LogOut logger = LogOut.GetInstance();
                // The same confirmation, logging and screen checks as the Home button, asked with
                // a single application string.
                DialogResult dr = CommonCommand.QuestionMessage(rm.GetString("00080"), "", MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    logger.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00002"));
                    ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                    string title = action_.Title;
                    if (title.Equals(device_rm.GetString("10438")))
                    {
                        STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                        ret = tcForm.checkBack();
                    }
                    if (title.Equals(device_rm.GetString("10435")) || title.Equals(device_rm.GetString("10436")))
                    {
                        STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                        ret = tcForm.clearCalibMode();
                    }
                    if (ret != 1)
                    {
                        if (ret == 0)
                        {
                            // A result of 0 closes with code 5, which has no ButtonRtnCode name.
                            // Any other value except 1 closes with back.
                            clickBtnCode_ = 5;
                        }
                        else
                        {
                            clickBtnCode_ = ((int)ButtonRtnCode.back);
                        }
                        Close();
                    }
                }
                else
                {
                    logger.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00003"));
                }
            }
            else if (ret == 2)
            {
                clickBtnCode_ = ((int)ButtonRtnCode.back);
                Close();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// クローズ処理
        /// </summary>
        private void frmSTEAMcubeIndividual_Closed(object sender, System.EventArgs e)
        {
            // Restores the window saved on Load. This runs on every close, including the timer
            // close after a failed initialize.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
        }

        /// <summary>
        /// フォーカス取得処理
        /// </summary>
        private void frmSTEAMcubeIndividual_GotFocus(object sender, System.EventArgs e)
        {
            // Returns at once during a rebuild, so focus changes caused by filling controls do not
            // move the window.
            if (InTransitionFlg_)
            {
                return;
            }
            // The handle returned by InitWindow is kept and passed back on the next focus gain.
            hWnd_ = OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);
            BringToFront();
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            app_.getSession();
            if (action_ != null)
            {
                object next = session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
                next.GetType().Equals(typeof(displayForms));
            }
            InOperationFlg_ = false;
        }

        #region TwoColumns処理

        /// <summary>
        /// TwoColumns画面の初期化処理 
        /// </summary>
        protected void initializeTwoColumnsForm()
        {
            // selectFlg is false while the combo boxes are cleared and refilled, so the
            // SelectedIndexChanged events this raises never reach the action. It turns true again
            // only after every control is written.
            selectFlg = false;
            STEAMcubeTwoColumnsForm th = (STEAMcubeTwoColumnsForm)action_;
            setTitle();
            // Fill order is buttons, labels, combos, then command buttons. Each setter walks the
            // control array, so the action's lists need at least 7, 14, 7 and 4 entries.
            setButtonControl(twoColumnsButton_, th.screenControl.ButtonList);
            setLabelControl(twoColumnsLabel_, th.screenControl.LabelList);
            setComboBoxControl(twoColumnsCombo_, th.screenControl.PullDownList);
            setButtonControl(commandTwoColumnsButton_, th.screenControl.CmdButtonList);
            // The status icon is refreshed on every redraw, not only during initialize.
            setGrossStatus();
            selectFlg = true;
            Focus();
        }
        /// <summary>
        /// Copies only the combo selections back into PullDownList. selectChange then sees every
        /// row's current choice, not just the row that changed. A combo with no selection gives -1.
        /// </summary>
        private void getTwoColumnsData()
        {
            STEAMcubeTwoColumnsForm th = (STEAMcubeTwoColumnsForm)action_;
            for (int i = 0; i < twoColumnsCombo_.Length; i++)
            {
                th.screenControl.PullDownList[i].Listindex = twoColumnsCombo_[i].SelectedIndex;
            }
        }
        /// <summary>
        /// Passes a row button's zero-based row to the action's btnMenu_Click and hands the
        /// returned code to btnControl. btnControl may rebuild or close the form before
        /// InOperationFlg_ is cleared.
        /// </summary>
        private void btn2Columns_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            STEAMcubeTwoColumnsForm th = (STEAMcubeTwoColumnsForm)action_;
            int ret = th.btnMenu_Click(index);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        /// <summary>
        /// btn2Col1 to btn2Col7 pass rows 0 to 6.
        /// </summary>
        private void btn2Col1_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(0);
        }
        private void btn2Col2_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(1);
        }
        private void btn2Col3_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(2);
        }
        private void btn2Col4_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(3);
        }
        private void btn2Col5_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(4);
        }
        private void btn2Col6_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(5);
        }
        private void btn2Col7_Click(object sender, System.EventArgs e)
        {
            btn2Columns_Click(6);
        }

        /// <summary>
        /// selectChange's code is read differently from btnControl's codes. 0 redraws the
        /// two-column controls from the action. Any other value runs the full initialize, which may
        /// switch to the three-column layout.
        /// </summary>
        private void cmbTwoColumns_SelectIndexChanged(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            // InOperationFlg_ is set before the selectFlg test. Events raised while this handler
            // redraws, or during any other action call, therefore return at the second guard.
            InOperationFlg_ = true;
            if (selectFlg)
            {
                STEAMcubeTwoColumnsForm th = (STEAMcubeTwoColumnsForm)action_;
                getTwoColumnsData();
                int ret = th.selectChange(index);
                switch (ret)
                {
                    case 0:
                        initializeTwoColumnsForm();
                        break;
                    default:
                        initialize();
                        break;
                }
            }
            InOperationFlg_ = false;
        }
        /// <summary>
        /// cmb2Col1 to cmb2Col7 pass rows 0 to 6.
        /// </summary>
        private void cmb2Col1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(0);
        }
        private void cmb2Col2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(1);
        }
        private void cmb2Col3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(2);
        }
        private void cmb2Col4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(3);
        }
        private void cmb2Col5_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(4);
        }
        private void cmb2Col6_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(5);
        }
        private void cmb2Col7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbTwoColumns_SelectIndexChanged(6);
        }

        /// <summary>
        /// Hands the command index to the action's btnCommand_Click and the returned code to
        /// btnControl. For index 0, clickBtnCode_ is then reset to ini whatever was returned. For
        /// example, a returned back makes btnControl store 2 and close, and the line below turns it
        /// into 1.
        /// </summary>
        private void btnCom2Columns_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            STEAMcubeTwoColumnsForm th = (STEAMcubeTwoColumnsForm)action_;
            int ret = th.btnCommand_Click(index);
            btnControl(ret);
            if (index == 0)
            {
                clickBtnCode_ = ((int)ButtonRtnCode.ini);
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// btnCom2Col1 to btnCom2Col4 pass commands 0 to 3.
        /// </summary>
        private void btnCom2Col1_Click(object sender, System.EventArgs e)
        {
            btnCom2Columns_Click(0);
        }
        private void btnCom2Col2_Click(object sender, System.EventArgs e)
        {
            btnCom2Columns_Click(1);
        }
        private void btnCom2Col3_Click(object sender, System.EventArgs e)
        {
            btnCom2Columns_Click(2);
        }
        private void btnCom2Col4_Click(object sender, System.EventArgs e)
        {
            btnCom2Columns_Click(3);
        }

        #endregion


        #region ThreeColumnsForm処理

        /// <summary>
        /// ThreeColumns画面の初期化処理 
        /// </summary>
        protected void initializeThreeColumnsForm()
        {
            // The same guarded fill as initializeTwoColumnsForm with three more setters. The
            // action's lists need at least 7 buttons, 28 labels, 14 combos, 7 text boxes, 2
            // pictures, 1 panel and 4 command buttons.
            selectFlg = false;
            STEAMcubeThreeColumnsForm th = (STEAMcubeThreeColumnsForm)action_;
            setTitle();
            setButtonControl(threeColumnsButton_, th.screenControl.ButtonList);
            setLabelControl(threeColumnsLabel_, th.screenControl.LabelList);
            setComboBoxControl(threeColumnsCombo_, th.screenControl.PullDownList);
            setTextBoxControl(threeColumnsTextBox_, th.screenControl.TextBoxList);
            setPictureBoxControl(threeColumnsPictureBox_, th.screenControl.PictureList);
            setPanelControl(threeColumnsPanel_, th.screenControl.PanelList);
            setButtonControl(commandThreeColumnsButton_, th.screenControl.CmdButtonList);
            setGrossStatus();
            selectFlg = true;
            Focus();
        }
        /// <summary>
        /// Writes back more than the two-column version does: label text and colour, text box text,
        /// combo selections and command-button enabled state. The action's selectChange then works
        /// on what is shown, including values the input pad wrote into the boxes.
        /// </summary>
        private void getThreeColumnsData()
        {
            STEAMcubeThreeColumnsForm th = (STEAMcubeThreeColumnsForm)action_;
            for (int i = 0; i < threeColumnsLabel_.Length; i++)
            {
                th.screenControl.LabelList[i].Value = threeColumnsLabel_[i].Text;
                th.screenControl.LabelList[i].FontColor = threeColumnsLabel_[i].ForeColor;
            }
            for (int i = 0; i < threeColumnsTextBox_.Length; i++)
            {
                th.screenControl.TextBoxList[i].Value = threeColumnsTextBox_[i].Text;
            }
            for (int i = 0; i < threeColumnsCombo_.Length; i++)
            {
                th.screenControl.PullDownList[i].Listindex = threeColumnsCombo_[i].SelectedIndex;
            }
            for (int i = 0; i < commandThreeColumnsButton_.Length; i++)
            {
                th.screenControl.CmdButtonList[i].Enabled = commandThreeColumnsButton_[i].Enabled;
            }
        }
        /// <summary>
        /// Rows 0 to 6 go to the action's btnMenu_Click, and the returned code goes through
        /// btnControl.
        /// </summary>
        private void btn3Columns_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            STEAMcubeThreeColumnsForm th = (STEAMcubeThreeColumnsForm)action_;
            int ret = th.btnMenu_Click(index);
            btnControl(ret);
            InOperationFlg_ = false;
        }
        /// <summary>
        /// btn3Col1 to btn3Col7 pass rows 0 to 6.
        /// </summary>
        private void btn3Col1_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(0);
        }
        private void btn3Col2_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(1);
        }
        private void btn3Col3_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(2);
        }
        private void btn3Col4_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(3);
        }
        private void btn3Col5_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(4);
        }
        private void btn3Col6_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(5);
        }
        private void btn3Col7_Click(object sender, System.EventArgs e)
        {
            btn3Columns_Click(6);
        }
        /// <summary>
        /// Same code rule as the two-column handler, after the wider write-back. 0 redraws the
        /// three-column controls; anything else runs initialize.
        /// </summary>
        private void cmb3Columns_SelectedIndexChanged(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            if (selectFlg)
            {
                STEAMcubeThreeColumnsForm th = (STEAMcubeThreeColumnsForm)action_;
                getThreeColumnsData();
                int ret = th.selectChange(index);
                switch (ret)
                {
                    case 0:
                        initializeThreeColumnsForm();
                        break;
                    default:
                        initialize();
                        break;
                }
            }
            InOperationFlg_ = false;
        }
        /// <summary>
        /// cmb3Col1 to cmb3Col14 pass 0 to 13, where 0 to 6 are the right column and 7 to 13 the
        /// middle column.
        /// </summary>
        private void cmb3Col1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(0);
        }
        private void cmb3Col2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(1);
        }
        private void cmb3Col3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(2);
        }
        private void cmb3Col4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(3);
        }
        private void cmb3Col5_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(4);
        }
        private void cmb3Col6_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(5);
        }
        private void cmb3Col7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(6);
        }
        private void cmb3Col8_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(7);
        }
        private void cmb3Col9_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(8);
        }
        private void cmb3Col10_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(9);
        }
        private void cmb3Col11_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(10);
        }
        private void cmb3Col12_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(11);
        }
        private void cmb3Col13_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(12);
        }
        private void cmb3Col14_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb3Columns_SelectedIndexChanged(13);
        }

        /// <summary>
        /// Opens the input pad when the action marks the text box InputVisible, then redraws the
        /// layout from the action and refreshes the mode label. Unlike the click handlers, it
        /// checks only selectFlg, not InTransitionFlg_ or InOperationFlg_. While selectFlg is
        /// false, as during a redraw, it only calls sipOn(1).
        /// </summary>
        private void txt3Columns_GotFocus(System.Windows.Forms.TextBox textBox, int index)
        {
            if (selectFlg)
            {
                STEAMcubeThreeColumnsForm th = (STEAMcubeThreeColumnsForm)action_;
                ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                if (th.screenControl.TextBoxList[index].InputVisible)
                {
                    // On the screen titled with device key 10440, the user must confirm first.
                    // Declining logs the answer and returns without opening the pad.
                    if (device_rm.GetString("10440").Equals(action_.Title))
                    {
                        LogOut logger = LogOut.GetInstance();
                        string confirm = device_rm.GetString("10490");
                        DialogResult dr = CommonCommand.QuestionMessage(confirm, "", MessageBoxDefaultButton.Button2);
                        if (dr != DialogResult.Yes)
                        {
                            logger.write_log(action_.Title, confirm + " , " + rm.GetString("00003"));
                            return;
                        }
                        logger.write_log(action_.Title, confirm + " , " + rm.GetString("00002"));
                    }
                    // setInputPadInfo runs before showInputPad reads the entry's pad settings. The
                    // redraw afterwards pushes the values that showInputPad wrote into TextBoxList
                    // back onto the controls.
                    th.setInputPadInfo(index);
                    showInputPad(textBox, th.screenControl.TextBoxList[index]);
                    initializeThreeColumnsForm();
                    this.getMode();
                }
            }
            else
            {
                sipOn(1);
            }
        }
        /// <summary>
        /// txt3Col1 to txt3Col7 pass their own control and indices 0 to 6.
        /// </summary>
        private void txt3Col1_GotFocus(object sender, System.EventArgs e)
        {
            txt3Columns_GotFocus(txt3Col1, 0);
        }
        private void txt3Col2_GotFocus(object sender, System.EventArgs e)
        {
            txt3Columns_GotFocus(txt3Col2, 1);
        }
        private void txt3Col3_GotFocus(object sender, System.EventArgs e)
        {
            txt3Columns_GotFocus(txt3Col3, 2);
        }
        private void txt3Col4_GotFocus(object sender, System.EventArgs e)
        {

            txt3Columns_GotFocus(txt3Col4, 3);
        }
        private void txt3Col5_GotFocus(object sender, System.EventArgs e)
        {
            txt3Columns_GotFocus(txt3Col5, 4);
        }
        private void txt3Col6_GotFocus(object sender, System.EventArgs e)
        {
            txt3Columns_GotFocus(txt3Col6, 5);
        }
        private void txt3Col7_GotFocus(object sender, System.EventArgs e)
        {
            txt3Columns_GotFocus(txt3Col7, 6);
        }
        /// <summary>
        /// Every text box calls sipOn(0) when it loses focus.
        /// </summary>
        private void txt3Col1_LostFocus(object sender, System.EventArgs e)
        {
            sipOn(0);
        }
        private void txt3Col2_LostFocus(object sender, System.EventArgs e)
        {

            sipOn(0);
        }
        private void txt3Col3_LostFocus(object sender, System.EventArgs e)
        {

            sipOn(0);
        }
        private void txt3Col4_LostFocus(object sender, System.EventArgs e)
        {

            sipOn(0);
        }
        private void txt3Col5_LostFocus(object sender, System.EventArgs e)
        {

            sipOn(0);
        }
        private void txt3Col6_LostFocus(object sender, System.EventArgs e)
        {

            sipOn(0);
        }
        private void txt3Col7_LostFocus(object sender, System.EventArgs e)
        {

            sipOn(0);
        }

        /// <summary>
        /// getMode runs before btnControl, so the mode label is updated even when btnControl then
        /// closes or rebuilds the form.
        /// </summary>
        private void btnCom3Columns_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                //動作中(API通信中)の場合は終了
                return;
            }
            InOperationFlg_ = true;
            STEAMcubeThreeColumnsForm th = (STEAMcubeThreeColumnsForm)action_;
            int ret = th.btnCommand_Click(index);
            getMode();
            btnControl(ret);
            // For command 0, the code btnControl stored is replaced. A returned back (2) becomes
            // ini, and 99 becomes back; disp and other codes keep what btnControl did. For
            // example, 99 first makes btnControl store 99 and close, and the line below changes it
            // to 2.
            if (index == 0)
            {
                if (ret != (int)ButtonRtnCode.disp)
                {
                    if (ret == (int)ButtonRtnCode.back)
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.ini);
                    }
                    else if (ret == 99)
                    {
                        clickBtnCode_ = ((int)ButtonRtnCode.back);
                    }
                }
            }
            InOperationFlg_ = false;
        }
        /// <summary>
        /// btnCom3Col1 to btnCom3Col4 pass commands 0 to 3.
        /// </summary>
        private void btnCom3Col1_Click(object sender, System.EventArgs e)
        {
            btnCom3Columns_Click(0);
        }
        private void btnCom3Col2_Click(object sender, System.EventArgs e)
        {
            btnCom3Columns_Click(1);
        }
        private void btnCom3Col3_Click(object sender, System.EventArgs e)
        {
            btnCom3Columns_Click(2);
        }
        private void btnCom3Col4_Click(object sender, System.EventArgs e)
        {
            btnCom3Columns_Click(3);
        }
        #endregion


        #region Formの共通処理
        /// <summary>
        /// 共通部分(タイトル)の変更 
        /// </summary>
        private void setTitle()
        {
            // The title label is written only when the action's Title differs from it.
            ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            if (!this.action_.Title.Equals(this.lblText.Text))
            {
                this.lblText.Text = action_.Title;
            }
            // A smaller 8.25-point font is used when the title equals device key 10542 and the OS
            // language equals PRM_LANG_US. Nothing sets the font back, so it stays for later
            // titles on this form.
            if (device_rm.GetString("10542").Equals(lblText.Text) == true && Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                Font font_us = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
                this.lblText.Font = font_us;
            }
        }

        /// <summary>
        /// 共通部分(Label)の変更 
        /// </summary>
        private void setLabelControl(Label[] labelList, STEAMcubeForm.ColControl[] actLabelList)
        {

            // Writes each LabelList entry onto the label at the same index. A property is set only
            // when it differs from the control's current value, except ForeColor.
            string wstr = "";
            bool visible = false;
            bool enabled = false;
            int align = 0;
            ContentAlignment text = ContentAlignment.TopLeft;
            Font damy = null;
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75f;
            bool bold = false;

            // The loop runs to labelList.Length, so actLabelList must be at least as long.
            for (int i = 0; i < labelList.Length; i++)
            {
                //表示文字
                wstr = actLabelList[i].Value;
                // A null Value leaves the label's current text in place.
                if (wstr != null && !wstr.Equals(labelList[i].Text))
                {
                    labelList[i].Text = wstr;
                }
                //表示制御
                visible = actLabelList[i].Visible;
                if (visible != labelList[i].Visible)
                {
                    labelList[i].Visible = visible;
                }
                //enabled
                enabled = actLabelList[i].Enabled;
                if (enabled != labelList[i].Enabled)
                {
                    labelList[i].Enabled = enabled;
                }

                //LongMidのLabelは横幅を調整
                if (actLabelList[i].Type == STEAMcubeForm.ColControl.DataType.longMidLabel)
                {
                    // Width 100 is set for longMidLabel and never reset. A label keeps that width
                    // after its entry changes type, because the controls live as long as the form.
                    labelList[i].Width = 100;
                }

                //配置
                align = actLabelList[i].Align;
                // Align 2 gives right alignment, 1 gives centre, and any other value gives left;
                // for example, Align 5 gives TopLeft.
                if (align == 2)
                {
                    text = ContentAlignment.TopRight;
                }
                else if (align == 1)
                {
                    text = ContentAlignment.TopCenter;
                }
                else
                {
                    text = ContentAlignment.TopLeft;
                }
                if (!text.Equals(labelList[i].TextAlign))
                {
                    labelList[i].TextAlign = text;
                }
                //フォント名称
                if (!actLabelList[i].FontName.Equals(""))
                {
                    // fontName and fontSize are declared outside the loop. A blank FontName, or a
                    // FontSize of 0 or less, keeps the value an earlier entry set. For example, if
                    // entry 0 asks for 12 points and entry 1 for 0, entry 1 also gets 12.
                    fontName = actLabelList[i].FontName;
                }
                //フォントサイズ
                if (actLabelList[i].FontSize > 0)
                {
                    fontSize = actLabelList[i].FontSize;
                }

                //フォントスタイル（太字）
                bold = actLabelList[i].Bold;
                if (bold)
                {
                    // A new Font is built for every label. It replaces the label's font only when
                    // the name, size or style differs.
                    damy = new Font(fontName, fontSize, FontStyle.Bold);
                }
                else
                {
                    damy = new Font(fontName, fontSize, FontStyle.Regular);
                }
                if ((damy.Name != null && !damy.Name.Equals(labelList[i].Font.Name))
                            || damy.Size != labelList[i].Font.Size
                            || damy.Style != labelList[i].Font.Style)
                {
                    labelList[i].Font = damy;
                }

                // ForeColor is assigned on every pass, with no comparison.
                labelList[i].ForeColor = actLabelList[i].FontColor;
            }
        }
        /// <summary>
        /// 共通部分(TextBox)の変更 
        /// </summary>
        private void setTextBoxControl(TextBox[] textBoxList, STEAMcubeForm.ColControl[] actTextBoxList)
        {

            string wstr = "";
            bool visible = false;
            bool enabled = false;

            // Same index pairing and length rule as the label setter. A null Value keeps the
            // current text.
            for (int i = 0; i < textBoxList.Length; i++)
            {
                //表示文字
                wstr = actTextBoxList[i].Value;
                if (wstr != null && !wstr.Equals(textBoxList[i].Text))
                {
                    textBoxList[i].Text = wstr;
                }
                //表示制御
                visible = actTextBoxList[i].Visible;
                if (visible != textBoxList[i].Visible)
                {
                    textBoxList[i].Visible = visible;
                }
                //enabled
                enabled = actTextBoxList[i].Enabled;
                if (enabled != textBoxList[i].Enabled)
                {
                    textBoxList[i].Enabled = enabled;
                }
                // Multiline is set false first and then true only for disabled boxes, which also
                // get centred text. TextAlign is not reset when a box is enabled again, so it
                // stays centred.
                textBoxList[i].Multiline = false;
                if (!enabled)
                {
                    textBoxList[i].Multiline = true;
                    textBoxList[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                }
            }
        }
        /// <summary>
        /// 共通部分(Pulldown)の変更 
        /// </summary>
        private void setComboBoxControl(ComboBox[] comboBoxList, STEAMcubeForm.ColControl[] actComboBoxList)
        {

            string wstr = "";
            bool visible = false;
            bool enabled = false;
            Font damy = null;
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75f;
            // Selection indices are copied from the action up front, before any combo is cleared
            // or refilled, so each index is exactly what the action supplied.
            int[] index = new int[comboBoxList.Length];
            for (int i = 0; i < comboBoxList.Length; i++)
            {
                index[i] = actComboBoxList[i].Listindex;
            }

            for (int i = 0; i < comboBoxList.Length; i++)
            {
                comboBoxList[i].DropDownStyle = ComboBoxStyle.DropDownList;
                //クリア
                if (comboBoxList[i].Items.Count > 0)
                {
                    // Every combo is emptied on each redraw, and only visible ones are refilled,
                    // so a hidden combo ends up with no items.
                    comboBoxList[i].Items.Clear();
                }
                //表示制御
                visible = actComboBoxList[i].Visible;
                if (visible != comboBoxList[i].Visible)
                {
                    comboBoxList[i].Visible = visible;
                }
                if (actComboBoxList[i].Type == STEAMcubeForm.ColControl.DataType.longPullDown)
                {
                    // longPullDown moves to x 30 and reaches the 240 edge. longMidPullDown moves
                    // to x 60 and ends at 180. rightFixedPullDown only widens to 120 from its
                    // current left. Other types keep the position and width they last had.
                    comboBoxList[i].Left = 30;
                    comboBoxList[i].Width = 210;
                }
                else if (actComboBoxList[i].Type == STEAMcubeForm.ColControl.DataType.longMidPullDown)
                {
                    comboBoxList[i].Left = 60;
                    comboBoxList[i].Width = 120;
                }
                else if (actComboBoxList[i].Type == STEAMcubeForm.ColControl.DataType.rightFixedPullDown)
                {
                    comboBoxList[i].Width = 120;
                }
                // Enabled state and list items are applied only to visible combos.
                if (visible)
                {
                    //enabled
                    enabled = actComboBoxList[i].Enabled;
                    if (enabled != comboBoxList[i].Enabled)
                    {
                        comboBoxList[i].Enabled = enabled;
                    }
                    //写像情報
                    if (actComboBoxList[i].ListItem != null)
                    {
                        if (enabled)
                        {
                            for (int j = 0; j < actComboBoxList[i].ListItem.Length; j++)
                            {
                                comboBoxList[i].Items.Add(actComboBoxList[i].ListItem[j]);
                            }
                            // The stored index is applied only when the list is long enough. With
                            // 3 items, index 2 selects the last item and index 3 leaves nothing
                            // selected. Index -1 also passes this check and leaves no selection.
                            if (comboBoxList[i].Items.Count > index[i])
                            {
                                comboBoxList[i].SelectedIndex = index[i];
                            }
                        }
                        else
                        {
                            //nodata
                            ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                            // A disabled combo shows a single item from device key 10212,
                            // selected, instead of the action's list.
                            comboBoxList[i].Items.Add(device_rm.GetString("10212"));
                            comboBoxList[i].SelectedIndex = 0;
                        }
                        // A non-null Value that names an item selects it after the selection has
                        // been made; other text leaves the drop-down list showing its choice.
                        wstr = actComboBoxList[i].Value;
                        if (wstr != null && !wstr.Equals(comboBoxList[i].Text))
                        {
                            comboBoxList[i].Text = wstr;
                        }
                    }

                }
                //フォントサイズ
                if (actComboBoxList[i].FontSize > 0)
                {
                    // fontSize carries over from earlier entries, as in setLabelControl. fontName
                    // never changes here, and bold is not applied to combo boxes.
                    fontSize = actComboBoxList[i].FontSize;
                }

                //フォントスタイル（太字）一旦設定しない
                damy = new Font(fontName, fontSize, FontStyle.Regular);

                if ((damy.Name != null && !damy.Name.Equals(comboBoxList[i].Font.Name))
                            || damy.Size != comboBoxList[i].Font.Size
                            || damy.Style != comboBoxList[i].Font.Style)
                {
                    comboBoxList[i].Font = damy;
                }
            }
        }
        /// <summary>
        /// 共通部分(ボタン)の変更 
        /// </summary>
        private void setButtonControl(Button[] buttonList, STEAMcubeForm.ColControl[] actButtonList)
        {

            string wstr = "";
            bool visible = false;
            bool enabled = false;
            Font damy = null;
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75f;
            bool bold = false;
            // Same index pairing and length rule as the other setters. A null Value keeps the
            // current caption.
            for (int i = 0; i < buttonList.Length; i++)
            {
                //表示文字
                wstr = actButtonList[i].Value;
                if (wstr != null && !wstr.Equals(buttonList[i].Text))
                {
                    buttonList[i].Text = wstr;
                }
                //表示制御
                visible = actButtonList[i].Visible;
                if (visible != buttonList[i].Visible)
                {
                    buttonList[i].Visible = visible;
                }
                //enabled
                enabled = actButtonList[i].Enabled;
                if (enabled != buttonList[i].Enabled)
                {
                    buttonList[i].Enabled = enabled;
                }
                //フォントスタイル（太字）
                bold = actButtonList[i].Bold;
                if (bold)
                {
                    damy = new Font(fontName, fontSize, FontStyle.Bold);
                }
                else
                {
                    damy = new Font(fontName, fontSize, FontStyle.Regular);
                }
                // Only the style is compared, because the name and size are fixed in this method.
                if (!damy.Style.Equals(buttonList[i].Font.Style))
                {
                    buttonList[i].Font = damy;
                }
                // defaultMidButton restores the designer geometry, x 40 and width 168. longButton
                // moves to x 128 with width 112, ending at the 240 edge. Other types keep their
                // last geometry.
                if (actButtonList[i].Type == STEAMcubeForm.ColControl.DataType.defaultMidButton)
                {
                    buttonList[i].Left = 40;
                    buttonList[i].Width = 168;
                }
                else if (actButtonList[i].Type == STEAMcubeForm.ColControl.DataType.longButton)
                {
                    buttonList[i].Left = 128;
                    buttonList[i].Width = 112;
                }

            }
        }
        /// <summary>
        /// Copies only the Visible flag from each PictureList entry to the picture at the same
        /// index; PictureList needs at least two entries.
        /// </summary>
        private void setPictureBoxControl(PictureBox[] pictureBoxList, STEAMcubeForm.ColControl[] actPictureBoxList)
        {
            bool visible = false;
            for (int i = 0; i < pictureBoxList.Length; i++)
            {
                visible = actPictureBoxList[i].Visible;
                if (visible != pictureBoxList[i].Visible)
                {
                    pictureBoxList[i].Visible = visible;
                }
            }
        }
        /// <summary>
        /// Copies each PanelList entry's Visible flag, not its Enabled flag, onto the panel at the
        /// same index.
        /// </summary>
        private void setPanelControl(Panel[] panelList, STEAMcubeForm.ColControl[] actPanelList)
        {
            bool enabled = false;
            for (int i = 0; i < panelList.Length; i++)
            {
                enabled = actPanelList[i].Visible;
                if (enabled != panelList[i].Visible)
                {
                    panelList[i].Visible = enabled;
                }
            }
        }
        /// <summary>
        /// 総合診断結果の変更 
        /// </summary>
        private void setGrossStatus()
        {
            // getGrossStatus indexes imageList1, which holds three images, so it must return 0, 1
            // or 2. The logger's Status is set from db.gs on each call.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            LogOut logger = LogOut.GetInstance();
            logger.Status = (int)action_.ComStack.db.gs;

        }
        private void setDEMode()
        {
            // Mode 1 shows DE. Every other mode clears the label, so the text never lingers after
            // the mode changes.
            string mode = "";
            if (action_.ComStack.Mode == 1)
            {
                mode = "DE";
            }
            lblDE.Text = mode;
        }
        /// <summary>
        /// Opens frmInputPad for a three-column text box, set up from the ColControl entry, and on
        /// OK writes the formatted result into the box. It then updates the action's TextBoxList
        /// and Work1 or Work2. The branch is chosen by the screen heading in inputPad.Midashi and
        /// by the pad title, each compared with device resource strings.
        /// </summary>
        private void showInputPad(TextBox currentTxt, STEAMcubeForm.ColControl col)
        {
            double inputDP = 0.0;
            // The cast requires the action's database to be a STEAMcubeDatabase.
            STEAMcubeDatabase db = (STEAMcubeDatabase)action_.ComStack.db;

            frmInputPad inputPad = new frmInputPad();
            inputPad.Title = col.InputPadTitle;
            inputPad.Midashi = lblText.Text;
            inputPad.User = lblUser.Text;
            inputPad.inputMode = col.InputPadMode;
            inputPad.Adjustment = col.Adjustment;
            inputPad.OverRangeMaxPermission = col.OverRangMax;
            inputPad.OverRangeMinPermission = col.OverRangMin;
            inputPad.inputDigit = col.InputDigit;
            string min = col.InputPadMin;
            // The lower and upper limits are set only when their strings are non-blank and
            // numeric; otherwise the pad's own values stay.
            if ((min != null && min.Trim().Length > 0) && Check.checkIsNumeric(min.Trim()))
            {
                inputPad.Kagenti = System.Convert.ToDouble(min.Trim());
            }
            string max = col.InputPadMax;
            if ((max != null && max.Trim().Length > 0) && Check.checkIsNumeric(max.Trim()))
            {
                inputPad.Zyougenti = System.Convert.ToDouble(max.Trim());
            }

            string wstr = "";
            if (null != currentTxt)
            {
                wstr = currentTxt.Text.Trim();
            }
            // A blank or non-numeric current value is sent as the fixed number -9999999999.0
            // instead of a parsed one.
            if (wstr.Length == 0 || !Check.checkIsNumeric(wstr))
            {
                inputPad.Genzaiti = -9999999999.0;
            }
            else
            {
                inputPad.Genzaiti = Double.Parse(wstr);
            }
            
            if (inputPad.ShowDialog() == DialogResult.OK)
            {
                ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                // The box text is set directly as well as through TextBoxList, so the control
                // shows the new value even before txt3Columns_GotFocus redraws.
                currentTxt.Text = StringUtil.formatString(inputPad.inputValue);
                if (device_rm.GetString("10438").Equals(inputPad.Midashi))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    string workDp = "";
                    if (device_rm.GetString("10472").Equals(inputPad.Title))
                    {
                        // The old value is saved, the raw input stored, and the input converted
                        // through getValueInputDP. If setDPInputMode refuses the converted number,
                        // the old value is put back.
                        workDp = tcForm.screenControl.TextBoxList[0].Value;
                        tcForm.screenControl.TextBoxList[0].Value = inputPad.inputValue;
                        inputDP = db.getValueInputDP(Double.Parse(inputPad.inputValue));
                        if (!tcForm.setDPInputMode(inputDP))
                        {
                            tcForm.screenControl.TextBoxList[0].Value = workDp;
                        }
                    }
                    else if (device_rm.GetString("10473").Equals(inputPad.Title))
                    {
                        // Same save and restore as the branch above, but the stored text is
                        // formatted and the conversion also uses PullDownList[1]'s selection. An
                        // accepted converted value is kept in Work1.
                        workDp = tcForm.screenControl.TextBoxList[1].Value;
                        tcForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                        inputDP = db.getValueInputPP(Double.Parse(inputPad.inputValue), tcForm.screenControl.PullDownList[1].Listindex);
                        if (tcForm.setPPInputMode(inputDP))
                        {
                            tcForm.Work1 = inputDP;
                        }
                        else
                        {
                            tcForm.screenControl.TextBoxList[1].Value = workDp;
                        }
                    }
                }
                else if (device_rm.GetString("10436").Equals(inputPad.Midashi))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    FLP data = new FLP();
                    if (device_rm.GetString("10547").Equals(inputPad.Title))
                    {
                        //下限
                        double wLRV = db.getValue_LRVPP(db.Unit_PP, tcForm.Work1);
                        // The span comes from the current Work1 and Work2 before Work1 is
                        // overwritten. The upper value therefore keeps the old width and moves
                        // with the new lower value. TextBoxList[3] gets the lower value and [4]
                        // the computed upper.
                        double wSpan = db.getValue_SPANPP(db.Unit_PP, tcForm.Work2, wLRV);
                        double URV = this.getPP_URV(Double.Parse(inputPad.inputValue), wSpan);
                        tcForm.screenControl.TextBoxList[3].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.screenControl.TextBoxList[4].Value = data.Convert2SFNString(URV);
                        tcForm.Work1 = (Double.Parse(inputPad.inputValue));
                        tcForm.Work2 = URV;
                    }
                    else if (device_rm.GetString("10548").Equals(inputPad.Title))
                    {
                        // Entering the upper value directly sets only TextBoxList[4] and Work2,
                        // and leaves the lower value alone.
                        tcForm.screenControl.TextBoxList[4].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.Work2 = (Double.Parse(inputPad.inputValue));
                    }
                }
                else if (device_rm.GetString("10435").Equals(inputPad.Midashi))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    FLP data = new FLP();
                    if (device_rm.GetString("10524").Equals(inputPad.Title))
                    {
                        //下限
                        double wSpan = db.getValue_SPAN(db.Unit_DP, tcForm.Work2, tcForm.Work1);
                        // Same order as the branch above for heading key 10435. The span is read
                        // from Work2 and Work1 first, then getDP_URV adds it to the new lower
                        // value, and both results replace Work1 and Work2.
                        double URV = this.getDP_URV(Double.Parse(inputPad.inputValue), wSpan);
                        tcForm.screenControl.TextBoxList[3].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.screenControl.TextBoxList[4].Value = data.Convert2SFNString(URV);
                        tcForm.Work1 = (Double.Parse(inputPad.inputValue));
                        tcForm.Work2 = URV;
                    }
                    else if (device_rm.GetString("10525").Equals(inputPad.Title))
                    {
                        tcForm.screenControl.TextBoxList[4].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.Work2 = (Double.Parse(inputPad.inputValue));
                    }
                }
                else if (device_rm.GetString("10540").Equals(inputPad.Midashi))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    FLP data = new FLP();
                    if (device_rm.GetString("10010").Equals(inputPad.Title))
                    {
                        // For heading key 10540, title 10010 only updates TextBoxList[1]. Title
                        // 10598 also stores a value converted by getValueInputPP in Work1.
                        tcForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                    }
                    else if (device_rm.GetString("10598").Equals(inputPad.Title))
                    {
                        tcForm.screenControl.TextBoxList[3].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.Work1 = (db.getValueInputPP(Double.Parse(inputPad.inputValue), db.Unit_PP));
                    }
                }
                else if (device_rm.GetString("10541").Equals(inputPad.Midashi))
                {
                    // Same lower and upper logic as heading 10436, but written to TextBoxList[0]
                    // and [1].
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    FLP data = new FLP();
                    double URV = 0;
                    if (device_rm.GetString("10547").Equals(inputPad.Title))
                    {
                        //下限
                        double wLRV = db.getValue_LRVPP(db.Unit_PP, tcForm.Work1);
                        double wSpan = db.getValue_SPANPP(db.Unit_PP, tcForm.Work2, wLRV);
                        URV = this.getPP_URV(Double.Parse(inputPad.inputValue), wSpan);
                        tcForm.screenControl.TextBoxList[0].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.screenControl.TextBoxList[1].Value = data.Convert2SFNString(URV);
                        tcForm.Work1 = (Double.Parse(inputPad.inputValue));
                        tcForm.Work2 = URV;
                    }
                    else if (device_rm.GetString("10548").Equals(inputPad.Title))
                    {
                        tcForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.Work2 = (Double.Parse(inputPad.inputValue));
                    }
                }

                else if (device_rm.GetString("10542").Equals(inputPad.Midashi))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    FLP data = new FLP();
                    if (device_rm.GetString("10568").Equals(inputPad.Title))
                    {
                        // The temperature span is read from the current Work2 and Work1, and the
                        // upper value is shown through db.getDisplayPT. Any title other than 10568
                        // is taken as an upper value.
                        double wSpan = db.getValue_SPANTemp(db.Unit_Temp, tcForm.Work2, tcForm.Work1);
                        double URV = this.getTemp_URV(Double.Parse(inputPad.inputValue), wSpan);
                        tcForm.screenControl.TextBoxList[0].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.screenControl.TextBoxList[1].Value = db.getDisplayPT(URV);
                        tcForm.Work1 = (Double.Parse(inputPad.inputValue));
                        tcForm.Work2 = URV;
                    }
                    else
                    {
                        tcForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.Work2 = (Double.Parse(inputPad.inputValue));
                    }
                }
                else if (device_rm.GetString("10406").Equals(inputPad.Midashi))
                {
                    // The remaining headings each copy the formatted input into one TextBoxList
                    // slot: 10406 and 10433 into slot 1, 10440 into slot 3, and 10431 into slot 0,
                    // where the number is also kept in Work1.
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    if (device_rm.GetString("10478").Equals(inputPad.Title))
                    {
                        tcForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                    }
                }
                else if (device_rm.GetString("10440").Equals(inputPad.Midashi))
{
    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
    if (device_rm.GetString("10485").Equals(inputPad.Title))
    {
        tcForm.screenControl.TextBoxList[3].Value = StringUtil.formatString(inputPad.inputValue);
    }
}
else if (device_rm.GetString("10433").Equals(inputPad.Midashi))
{
    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
    if (device_rm.GetString("10463").Equals(inputPad.Title))
    {
                        tcForm.screenControl.TextBoxList[1].Value = StringUtil.formatString(inputPad.inputValue);
                    }
                }
                else if (device_rm.GetString("10431").Equals(inputPad.Midashi))
                {
                    STEAMcubeThreeColumnsForm tcForm = (STEAMcubeThreeColumnsForm)action_;
                    if (device_rm.GetString("10492").Equals(inputPad.Title))
                    {
                        tcForm.screenControl.TextBoxList[0].Value = StringUtil.formatString(inputPad.inputValue);
                        tcForm.Work1 = (Double.Parse(inputPad.inputValue));
                    }
                }
            }
            // The pad is disposed whether or not the user pressed OK.
            inputPad.Dispose();
        }
        private void getMode()
        {
            ResourceManager device_rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // status2 is turned into text by STEAMcubeDatabase.getStatusMode. When the OS language
            // equals PRM_LANG_JP and that text equals device key 10412, the label switches to an
            // 8.25-point font, which is never switched back.
            string strStatus2 = STEAMcubeDatabase.getStatusMode(action_.ComStack.db.status2);
            //言語名称取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()) && device_rm.GetString("10412").Equals(strStatus2))
            {
                lblMode.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular);
            }
            lblMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lblMode.Text = strStatus2;
            lblMode.Visible = true;
        }

        #endregion
        /// <summary>
        /// notApply is what getAbstForm returns for any display form it does not list. The switches
        /// in this form give it no layout.
        /// </summary>
        enum displayAbstForms { displayTwoColumns, displayThreeColumns, notApply };
        /// <summary>
        /// displayFormに対応した画面部品の初期化
        /// 2カラムと3カラムの設定を切り替える
        /// </summary>
        private void initializeForm(displayForms nextDisplay)
        {
            // Only refills the controls. It neither creates controls nor changes the visible
            // panel, so operateControl and operatePanle must already have run for the same layout.
            displayAbstForms fromAbst = getAbstForm(nextDisplay);
            switch (fromAbst)
            {
                case displayAbstForms.displayTwoColumns:
                    initializeTwoColumnsForm();
                    break;
                case displayAbstForms.displayThreeColumns:
                    initializeThreeColumnsForm();
                    break;
            }
        }
        /// <summary>
        /// Four display forms use the two-column layout and fourteen use the three-column layout.
        /// For example, displayHeight maps to three columns, and any form not listed maps to
        /// notApply.
        /// </summary>
        private displayAbstForms getAbstForm(displayForms nextDisplay)
        {
            displayAbstForms ret = displayAbstForms.notApply;
            displayForms disp = nextDisplay;
            switch (disp)
            {
                case displayForms.displayRange:
                case displayForms.displayFlowRateOutput:
                case displayForms.displayLCDDisplay:
                case displayForms.displayFailSafeDir:
                    ret = displayAbstForms.displayTwoColumns;
                    break;
                case displayForms.displayFlowRange:
                case displayForms.displayPressureRange:
                case displayForms.displayTemperatureRange:
                case displayForms.displayPeek:
                case displayForms.displayZeroAdjustment:
                case displayForms.displayPulse:
                case displayForms.displayTotalizedValueReset:
                case displayForms.displayHeight:
                case displayForms.displayCorrect:
                case displayForms.displayDPCalibration:
                case displayForms.displayPPCalibration:
                case displayForms.displaySimulation:
                case displayForms.displayDensity:
                case displayForms.displayDetector:
                    ret = displayAbstForms.displayThreeColumns;
                    break;
            }
            return ret;
        }

        #region PP-URV算出
        /// <summary>
        /// PP-URV値算出(規定単位変換後)
        /// (レンジ下限値[unit_PP] + スパン値[unit_DP] * URV[MPa] * 係数)
        /// </summary>
        /// <param name="inputLrv">下限レンジ値(規定単位)</param>
        /// <param name="span">レンジ幅</param>
        private double getPP_URV(double inputLrv, double span)
        {
            // Returns inputLrv + span * pp_url * getPPCoefficient(). For example, inputLrv 0.2,
            // span 1.0, pp_url 0.5 and a coefficient of 1.0 give 0.2 + 1.0 * 0.5 * 1.0 = 0.7.
            STEAMcubeDatabase db = ((STEAMcubeDatabase)action_.ComStack.db);
            //規定単位はあらかじめ切り替わっている
            double URV = inputLrv + span * db.pp_url.FLP2Double() * db.getPPCoefficient();
            return URV;
        }
        #endregion

        #region DP-URV算出

        /// <summary>
        /// 差圧URV値算出(規定単位変換後)
        /// (レンジ下限値[unit_DP] + スパン値 * URV * 係数)
        /// </summary>
        /// <param name="inputLrv">下限レンジ値</param>
        /// <param name="span">レンジ幅</param>
        private double getDP_URV(double inputLrv, double span)
        {
            STEAMcubeDatabase db = ((STEAMcubeDatabase)action_.ComStack.db);
            double URV = 0;
            // Same shape using url and getCoefficient(). For example, a lower value of 10, span
            // 50, url 1.0 and a coefficient of 1.0 give 10 + 50 * 1.0 * 1.0 = 60.
            URV = inputLrv + span * db.url.FLP2Double() * db.getCoefficient();
            return URV;
        }

        #endregion

        #region Temp-URV値算出

        /// <summary>
        /// Temp-URV値算出
        /// [(レンジ下限値[unit_DP] + スパン値[℃、℉] * URV[℃] * 係数) + コンバーター補正値(Temp)[K] - 273.15]→℃換算
        /// </summary>
        /// <param name="inputLrv">下限レンジ値</param>
        /// <param name="span">レンジ幅</param>
        private double getTemp_URV(double inputLrv, double span)
        {

            STEAMcubeDatabase db = ((STEAMcubeDatabase)action_.ComStack.db);
            double URV = 0;
            //URV[℃] = [(レンジ下限値[℃、℉] + スパン値[℃、℉]) * URV[%] * 係数 + コンバーター補正値(Temp)[K]] - 273.15]
            URV = db.getValue_LRVTemp(db.Unit_Temp, inputLrv);
            // The lower value is first converted by getValue_LRVTemp for Unit_Temp. The sum with
            // span is then scaled by pt_url and getTempCoefficient, the getTempRevision value is
            // added and 273.15 is subtracted. For example, a converted 20, span 80, both factors
            // 1.0 and a correction of 273.15 give (20 + 80) * 1.0 * 1.0 + 273.15 - 273.15 = 100.
            return (URV + span) * db.pt_url.FLP2Double() * db.getTempCoefficient() + db.getTempRevision() - 273.15;
        }
        #endregion PT

        #endregion
    }

}
