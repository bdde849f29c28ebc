/*
 * Shows a full-screen wizard window whose content is driven by an action object. On load it reads
 * from the session which screen to show. For the displayLowFlowCutWizard case it builds a grid of
 * 32 labels, 16 drop-downs, 8 text boxes and two buttons, and asks the session's factory for the
 * matching action. Each redraw copies the action's screenControl lists onto the controls by array
 * index. Each user event first copies control state back into those lists, calls the action, then
 * redraws or reruns initialize depending on the returned code. Three flags stop programmatic
 * control changes made during setup or redraw from re-entering the action.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SELRINIA;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.STEAMcube.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;


namespace Selrinia.STEAMcube
{
    /// <summary>
    /// Summary description for frmSTREAMcubeWizard.
    /// </summary>
    public class frmSTREAMcubeWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// Application-wide singleton. The session, the resource managers and the active-window
        /// slot are all read from or written to it.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();

        /// <summary>
        /// Resource manager read from the application context in the constructor. It must be
        /// assigned before setCaption runs, because setCaption looks up the button texts through
        /// it.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// Assigned in frmWizard_Load. It stays null until then, so initialize and the handlers
        /// that read session attributes depend on Load having run first.
        /// </summary>
        private SessionContext session_;
        /// <summary>
        /// Window that was the application's active window before this form took over.
        /// frmWizard_Closed writes it back.
        /// </summary>
        private Form prev_;
		/// <summary>
		/// Cleared while initializeThreeColumnsForm pushes values into the controls. Combo and text
		/// box events raised by that pushing then neither sync data nor call the action, and a text
		/// box gaining focus only raises the software keyboard.
		/// </summary>
		private bool selectFlg = true;
		/// <summary>
		/// True for the whole of initialize. The focus, combo and button handlers return at once
		/// while it is set, so events raised by rebuilding the screen are ignored.
		/// </summary>
		private bool InTransitionFlg_ = false;
		/// <summary>
		/// Re-entrancy guard. A handler sets it before calling into the action and clears it on the
		/// way out, so a nested event raised by a redraw returns immediately.
		/// </summary>
		private bool InOperationFlg_ = false;
        /// <summary>
        /// Window handle given to OperateWindow.InitWindow on each activation and replaced with
        /// what that call returns.
        /// </summary>
        private IntPtr hWnd_ = IntPtr.Zero;
		/// <summary>
		/// Helper bound to this form in the constructor. initialize mirrors InTransitionFlg_ into
		/// it so it sees the same transition state.
		/// </summary>
		private menuBase menuBase_ = new menuBase();

		private System.Windows.Forms.Label lblSubtitle;
		private System.Windows.Forms.RadioButton rdo1;
		private System.Windows.Forms.RadioButton rdo2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelCombo;
		private System.Windows.Forms.Panel panelComboPicture;
		private System.Windows.Forms.Panel panelComboFormList;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panelThreeColumnsForm;
		private System.Windows.Forms.Label lblText;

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
		private System.Windows.Forms.Label lbl3Col29;
		private System.Windows.Forms.Label lbl3Col30;
		private System.Windows.Forms.Label lbl3Col31;
		private System.Windows.Forms.Label lbl3Col32;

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
		private System.Windows.Forms.ComboBox cmb3Col15;
		private System.Windows.Forms.ComboBox cmb3Col16;

		private System.Windows.Forms.TextBox txt3Col1;
		private System.Windows.Forms.TextBox txt3Col2;
		private System.Windows.Forms.TextBox txt3Col3;
		private System.Windows.Forms.TextBox txt3Col4;
		private System.Windows.Forms.TextBox txt3Col5;
		private System.Windows.Forms.TextBox txt3Col6;
		private System.Windows.Forms.TextBox txt3Col7;
		private System.Windows.Forms.TextBox txt3Col8;

		/// <summary>
		/// Control arrays indexed in step with the action's screenControl lists: entry i of each
		/// array pairs with entry i of the matching list. They stay null until
		/// operateControlThreeColumnsForm fills them, and that method uses the null check to build
		/// the controls only once.
		/// </summary>
		private System.Windows.Forms.Button[] threeColumnsButton_;
		private System.Windows.Forms.Label[] threeColumnsLabel_;
		private System.Windows.Forms.ComboBox[] threeColumnsCombo_;
		private System.Windows.Forms.TextBox[] threeColumnsTextBox_;
        
        /// <summary>
        /// The setter casts the value to SeparateSetting, so assigning any other FormBase subtype
        /// throws InvalidCastException. It also points the value's curForm at this form, so the
        /// action can reach its window.
        /// </summary>
        public Selrinia.Comm.SFCabst.form.FormBase Action
        {
            get { return action_; }
            set 
            {
                action_ = (SeparateSetting) value;
                value.curForm = this;
            }

        }
        /// <summary>
        /// Backing field for Action. initialize overwrites it with the action the factory returns
        /// for the current screen.
        /// </summary>
        private Selrinia.Comm.SFCabst.form.FormBase action_;

        #region コンストラクター
		/// <summary>
		/// Order matters here: InitializeComponent must create the buttons and labels, and rm must
		/// be read, before setCaption writes their texts.
		/// </summary>
		public frmSTREAMcubeWizard()
		{
			InitializeComponent();
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			menuBase_.InitializeComponent(this);
            setCaption();
		}
        #endregion

        #region Disposeメソッド
		/// <summary>
		/// Only forwards to the base Form disposal; this class releases nothing of its own here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

        #region InitializeComponent メソッド
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSTREAMcubeWizard));
			this.lblSubtitle = new System.Windows.Forms.Label();
			this.rdo1 = new System.Windows.Forms.RadioButton();
			this.rdo2 = new System.Windows.Forms.RadioButton();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelCombo = new System.Windows.Forms.Panel();
			this.panelComboPicture = new System.Windows.Forms.Panel();
			this.panelThreeColumnsForm = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelComboFormList = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList();

			// 
			// lblSubtitle
			// 
			this.lblSubtitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.5F, System.Drawing.FontStyle.Regular);
			this.lblSubtitle.Location = new System.Drawing.Point(0, 32);
			this.lblSubtitle.Size = new System.Drawing.Size(240, 20);
			// 
			// rdo1
			// 
			this.rdo1.Checked = true;
			this.rdo1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.rdo1.Location = new System.Drawing.Point(30, 64);
			this.rdo1.Size = new System.Drawing.Size(170, 20);
			// 
			// rdo2
			// 
			this.rdo2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.rdo2.Location = new System.Drawing.Point(30, 88);
			this.rdo2.Size = new System.Drawing.Size(170, 20);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(8, 120);
			this.btnCancel.Size = new System.Drawing.Size(83, 20);
			// 
			// btnNext
			// 
			this.btnNext.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnNext.Location = new System.Drawing.Point(96, 120);
			this.btnNext.Size = new System.Drawing.Size(136, 20);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnSend
			// 
			this.btnSend.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSend.Location = new System.Drawing.Point(96, 176);
			this.btnSend.Size = new System.Drawing.Size(136, 20);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(0, 64);
			this.label1.Size = new System.Drawing.Size(88, 20);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(88, 64);
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(176, 64);
			this.label3.Size = new System.Drawing.Size(88, 20);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(0, 88);
			this.label4.Size = new System.Drawing.Size(88, 20);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(88, 88);
			this.label5.Size = new System.Drawing.Size(88, 20);
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(176, 88);
			this.label6.Size = new System.Drawing.Size(88, 20);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(0, 112);
			this.label7.Size = new System.Drawing.Size(88, 20);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(88, 112);
			this.label8.Size = new System.Drawing.Size(88, 20);
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(176, 112);
			this.label9.Size = new System.Drawing.Size(88, 20);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label10.Location = new System.Drawing.Point(0, 136);
			this.label10.Size = new System.Drawing.Size(88, 20);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label11.Location = new System.Drawing.Point(88, 136);
			this.label11.Size = new System.Drawing.Size(88, 20);
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.label12.Location = new System.Drawing.Point(176, 136);
			this.label12.Size = new System.Drawing.Size(88, 20);
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.lblUser.Location = new System.Drawing.Point(140, 8);
			this.lblUser.Size = new System.Drawing.Size(100, 16);
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblText.Location = new System.Drawing.Point(0, 8);
			this.lblText.Size = new System.Drawing.Size(143, 16);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Size = new System.Drawing.Size(240, 24);
			// 
			// panelCombo
			// 
			this.panelCombo.Location = new System.Drawing.Point(0, 24);
			this.panelCombo.Size = new System.Drawing.Size(240, 264);
			// 
			// panelComboPicture
			// 
			this.panelComboPicture.Controls.Add(this.panelThreeColumnsForm);
			this.panelComboPicture.Controls.Add(this.pictureBox1);
			this.panelComboPicture.Location = new System.Drawing.Point(0, 24);
			this.panelComboPicture.Size = new System.Drawing.Size(240, 264);
			// 
			// panelThreeColumnsForm
			// 
			this.panelThreeColumnsForm.Location = new System.Drawing.Point(72, 40);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(24, 112);
			this.pictureBox1.Size = new System.Drawing.Size(192, 96);
			// 
			// panelComboFormList
			// 
			this.panelComboFormList.Location = new System.Drawing.Point(0, 24);
			this.panelComboFormList.Size = new System.Drawing.Size(240, 264);
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageList1.ImageSize = new System.Drawing.Size(192, 96);
			// 
			// frmSTREAMcubeWizard
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(240, 293);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelComboPicture);
			this.Controls.Add(this.panelComboFormList);
			this.Controls.Add(this.panelCombo);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.GotFocus += new System.EventHandler(this.frmWizard_GotFocus);
			this.Load += new System.EventHandler(this.frmWizard_Load);
			this.Closed += new System.EventHandler(this.frmWizard_Closed);

		}		
		#endregion
		/// <summary>
		/// フォームロードイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		 private void frmWizard_Load(object sender, System.EventArgs e)
		{
            // Runs setCaption again, then reads the session, pins the window to 240x320 at the
            // origin and shows the session's user name in the header.
            setCaption();
            session_ = app_.getSession();
            OperateWindow.InitWindow2(0 , 0 , 240 ,320); 
            lblUser.Text = (String)session_.getAttribute(Constant.SESSION_USERNAME);
            // The current active window must be read before this form is stored in its place; the
            // other way round, prev_ would end up holding this form and Closed would restore
            // nothing useful.
            prev_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
            initialize();
        }
		/// <summary>
		/// フォームの初期化処理
		/// </summary>
		/// <returns>
		/// true:正常
		/// false:異常
		/// </returns>
		private bool initialize()
		{
            // Builds or refreshes the whole screen for the session's current display form. Returns
            // false only when the action's collectdata reports failure; the screen drawn from
            // designDisplay then stays as it is.
            bool flg = true;
			// Both flags are raised first, so focus and selection events fired while the controls
			// are created and filled are ignored.
			InTransitionFlg_ = true;
            menuBase_.InTransitionFlg = true;            
            sipOn(0);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
            // The screen to build comes from the session, not from a parameter. Whoever changes
            // SESSION_DISPLAYFORM decides what the next initialize call shows.
            displayForms form = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
            operateControl(form);
			operatePanle(form);
            // The new action is stored in the session and linked to this form before designDisplay
            // runs, so it can find both while laying out the screen.
            action_ = getAction(form);
            session_.setAttribute(Constant.SESSION_ACTION, action_);
            action_.curForm = this;
            action_.designDisplay();
          	lblText.Text = action_.Title;
			// The screen is drawn once from the designed state and Update forces the paint before
			// collectdata starts.
			initializeForm(form);
            this.Update();
            // After collectdata the display form is read again. If the action switched it, say
            // from A to B, initialize recurses and builds B from scratch. Otherwise the same
            // screen is redrawn with the collected values.
            if (action_.collectdata())
            {
                displayForms form2 = (displayForms)session_.getAttribute(Constant.SESSION_DISPLAYFORM);
                if (form != form2) initialize();
                else initializeForm(form);

                this.Update();
                this.Focus();
            }
            else
            {
                flg = false;
            }           
			// The flags are cleared only after every nested rebuild has finished. The window is
			// then pinned again and invalidated so it repaints in its final state.
			InTransitionFlg_ = false;
            menuBase_.InTransitionFlg = false;
            OperateWindow.InitWindow2(0 , 0 , 240 ,320); 
            Invalidate();

            return flg;
           
		}
		/// <summary>
		/// 画面呼出情報よりパネルの表示位置の設定
		/// </summary>
		/// <param name="from">画面情報</param>
		private void operatePanle(displayForms from)
		{
			// Hides the three-column panel, picks the panel for the given screen, and places it at
			// the top-left at 240x264. That overrides the designer location. Only the
			// displayLowFlowCutWizard case chooses a panel.
			Panel visibleFormPanel = null;
            panelThreeColumnsForm.Visible = false;
			switch (from)
			{
                case displayForms.displayLowFlowCutWizard:
					visibleFormPanel = panelThreeColumnsForm;
					break;
			}

			visibleFormPanel.Top = 34;
			visibleFormPanel.Left = 0;
			visibleFormPanel.Width = 240;
			visibleFormPanel.Height = 264;
			visibleFormPanel.Visible = true;
		}
		/// <summary>
		/// 画面呼出情報より表示項目を設定する
		/// </summary>
		/// <param name="from">画面情報</param>
		private void operateControl(displayForms from)
		{
			// Creates the controls for the given screen; only displayLowFlowCutWizard has a case.
			displayForms displayFrom = from;

			switch (displayFrom)
			{
                case displayForms.displayLowFlowCutWizard:
				    operateControlThreeColumnsForm();
		            break;
            }
		}
		/// <summary>
		/// 低流量カットウィザードコントロール定義部処理
		/// </summary>
		private void operateControlThreeColumnsForm()
		{
			// Once all four arrays exist the controls are already on the panel with their handlers
			// attached. Returning here keeps repeated initialize calls from adding duplicate
			// controls and duplicate event subscriptions.
			if (threeColumnsLabel_ != null && threeColumnsCombo_ != null && threeColumnsTextBox_ != null && threeColumnsButton_ != null)
			{
                return;
			}

			// The 56 input and caption controls are created here rather than in
			// InitializeComponent, so they exist only when this screen is first shown.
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
			this.lbl3Col29 = new System.Windows.Forms.Label();
			this.lbl3Col30 = new System.Windows.Forms.Label();
			this.lbl3Col31 = new System.Windows.Forms.Label();
			this.lbl3Col32 = new System.Windows.Forms.Label();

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
			this.cmb3Col15 = new System.Windows.Forms.ComboBox();
			this.cmb3Col16 = new System.Windows.Forms.ComboBox();

			this.txt3Col1 = new System.Windows.Forms.TextBox();
			this.txt3Col2 = new System.Windows.Forms.TextBox();
			this.txt3Col3 = new System.Windows.Forms.TextBox();
			this.txt3Col4 = new System.Windows.Forms.TextBox();
			this.txt3Col5 = new System.Windows.Forms.TextBox();
			this.txt3Col6 = new System.Windows.Forms.TextBox();
			this.txt3Col7 = new System.Windows.Forms.TextBox();
			this.txt3Col8 = new System.Windows.Forms.TextBox();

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
			this.panelThreeColumnsForm.Controls.Add(this.lbl3Col29);
			this.panelThreeColumnsForm.Controls.Add(this.lbl3Col30);
			this.panelThreeColumnsForm.Controls.Add(this.lbl3Col31);
			this.panelThreeColumnsForm.Controls.Add(this.lbl3Col32);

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
			this.panelThreeColumnsForm.Controls.Add(this.cmb3Col15);
			this.panelThreeColumnsForm.Controls.Add(this.cmb3Col16);

			this.panelThreeColumnsForm.Controls.Add(this.txt3Col1);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col2);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col3);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col4);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col5);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col6);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col7);
			this.panelThreeColumnsForm.Controls.Add(this.txt3Col8);

			// The two designer buttons are parented to this panel so they scroll and hide with the
			// rest of the grid.
			this.panelThreeColumnsForm.Controls.Add(this.btnNext);
			this.panelThreeColumnsForm.Controls.Add(this.btnCancel);

			// Layout: column one starts at x=0 and is 100 wide, column two starts at x=104 and is
			// 60 wide, column three starts at x=168 and is 60 wide. Rows are 24 pixels apart. For
			// example, the third row puts its label at y=56 and its drop-down at y=52.
			const int comboButtonSize = 100;
			const int labelSize = 60;
			const int textSize = 60;

			const int labelSize2 = 104;
			const int textSize2 = 168;

			this.lbl3Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col1.Location = new System.Drawing.Point(0, 8);
			this.lbl3Col1.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col2.Location = new System.Drawing.Point(0, 32);
			this.lbl3Col2.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col3.Location = new System.Drawing.Point(0, 56);
			this.lbl3Col3.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col4.Location = new System.Drawing.Point(0, 80);
			this.lbl3Col4.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col5.Location = new System.Drawing.Point(0, 104);
			this.lbl3Col5.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col6.Location = new System.Drawing.Point(0, 128);
			this.lbl3Col6.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col7.Location = new System.Drawing.Point(0, 152);
			this.lbl3Col7.Size = new System.Drawing.Size(comboButtonSize, 16);
			this.lbl3Col8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col8.Location = new System.Drawing.Point(0, 176);
			// The last row's first-column label is 90 wide instead of 100.
			this.lbl3Col8.Size = new System.Drawing.Size(90, 16);

			this.lbl3Col9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col9.Location = new System.Drawing.Point(labelSize2, 8);
			this.lbl3Col9.Size = new System.Drawing.Size(labelSize, 16);
			this.lbl3Col10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col10.Location = new System.Drawing.Point(labelSize2, 32);
			this.lbl3Col10.Size = new System.Drawing.Size(labelSize, 16);
			this.lbl3Col11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col11.Location = new System.Drawing.Point(labelSize2, 56);
			this.lbl3Col11.Size = new System.Drawing.Size(labelSize, 16);
			this.lbl3Col12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col12.Location = new System.Drawing.Point(labelSize2, 80);
			this.lbl3Col12.Size = new System.Drawing.Size(labelSize, 16);
			this.lbl3Col13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col13.Location = new System.Drawing.Point(labelSize2, 104);
			this.lbl3Col13.Size = new System.Drawing.Size(labelSize, 16);
			this.lbl3Col14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col14.Location = new System.Drawing.Point(labelSize2, 128);
			this.lbl3Col14.Size = new System.Drawing.Size(labelSize, 16);
			this.lbl3Col15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col15.Location = new System.Drawing.Point(labelSize2, 152);
			this.lbl3Col15.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col16.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col16.Location = new System.Drawing.Point(labelSize2, 176);
			this.lbl3Col16.Size = new System.Drawing.Size(textSize, 16);

			this.lbl3Col17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col17.Location = new System.Drawing.Point(textSize2, 8);
			this.lbl3Col17.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col18.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col18.Location = new System.Drawing.Point(textSize2, 32);
			this.lbl3Col18.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col19.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col19.Location = new System.Drawing.Point(textSize2, 56);
			this.lbl3Col19.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col20.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col20.Location = new System.Drawing.Point(textSize2, 80);
			this.lbl3Col20.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col21.Location = new System.Drawing.Point(textSize2, 104);
			this.lbl3Col21.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col22.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col22.Location = new System.Drawing.Point(textSize2, 128);
			this.lbl3Col22.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col23.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col23.Location = new System.Drawing.Point(textSize2, 152);
			this.lbl3Col23.Size = new System.Drawing.Size(textSize, 16);
			this.lbl3Col24.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col24.Location = new System.Drawing.Point(textSize2, 176);
			this.lbl3Col24.Size = new System.Drawing.Size(textSize, 16);

			// Labels 25 to 32 span the full 240-pixel width on the same rows as column one, so
			// they overlap the grid. The Visible flags sent by the action decide which set shows.
			this.lbl3Col25.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col25.Location = new System.Drawing.Point(0, 8);
			this.lbl3Col25.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col26.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col26.Location = new System.Drawing.Point(0, 32);
			this.lbl3Col26.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col27.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col27.Location = new System.Drawing.Point(0, 56);
			this.lbl3Col27.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col28.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col28.Location = new System.Drawing.Point(0, 80);
			this.lbl3Col28.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col29.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col29.Location = new System.Drawing.Point(0, 104);
			this.lbl3Col29.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col30.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col30.Location = new System.Drawing.Point(0, 128);
			this.lbl3Col30.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col31.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col31.Location = new System.Drawing.Point(0, 152);
			this.lbl3Col31.Size = new System.Drawing.Size(240, 16);
			this.lbl3Col32.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lbl3Col32.Location = new System.Drawing.Point(0, 176);
			this.lbl3Col32.Size = new System.Drawing.Size(240, 16);

			// Drop-downs 1 to 8 sit in column two and 9 to 16 in column three. Each one is wired
			// to a handler that passes its zero-based position on to
			// cmb3Columns_SelectedIndexChanged.
			this.cmb3Col1.Location = new System.Drawing.Point(labelSize2, 4);
			this.cmb3Col1.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col1.SelectedIndexChanged += new EventHandler(cmb3Col1_SelectedIndexChanged);

			this.cmb3Col2.Location = new System.Drawing.Point(labelSize2, 28);
			this.cmb3Col2.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col2.SelectedIndexChanged += new EventHandler(cmb3Col2_SelectedIndexChanged);

			this.cmb3Col3.Location = new System.Drawing.Point(labelSize2, 52);
			this.cmb3Col3.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col3.SelectedIndexChanged += new EventHandler(cmb3Col3_SelectedIndexChanged);

			this.cmb3Col4.Location = new System.Drawing.Point(labelSize2, 76);
			this.cmb3Col4.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col4.SelectedIndexChanged += new EventHandler(cmb3Col4_SelectedIndexChanged);

			this.cmb3Col5.Location = new System.Drawing.Point(labelSize2, 100);
			this.cmb3Col5.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col5.SelectedIndexChanged += new EventHandler(cmb3Col5_SelectedIndexChanged);

			this.cmb3Col6.Location = new System.Drawing.Point(labelSize2, 124);
			this.cmb3Col6.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col6.SelectedIndexChanged += new EventHandler(cmb3Col6_SelectedIndexChanged);

			this.cmb3Col7.Location = new System.Drawing.Point(labelSize2, 148);
			this.cmb3Col7.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col7.SelectedIndexChanged += new EventHandler(cmb3Col7_SelectedIndexChanged);

			this.cmb3Col8.Location = new System.Drawing.Point(labelSize2, 172);
			this.cmb3Col8.Size = new System.Drawing.Size(labelSize, 21);
			this.cmb3Col8.SelectedIndexChanged += new EventHandler(cmb3Col8_SelectedIndexChanged);

			this.cmb3Col9.Location = new System.Drawing.Point(textSize2, 4);
			this.cmb3Col9.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col9.SelectedIndexChanged += new EventHandler(cmb3Col9_SelectedIndexChanged);

			this.cmb3Col10.Location = new System.Drawing.Point(textSize2, 28);
			this.cmb3Col10.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col10.SelectedIndexChanged += new EventHandler(cmb3Col10_SelectedIndexChanged);

			this.cmb3Col11.Location = new System.Drawing.Point(textSize2, 52);
			this.cmb3Col11.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col11.SelectedIndexChanged += new EventHandler(cmb3Col11_SelectedIndexChanged);

			this.cmb3Col12.Location = new System.Drawing.Point(textSize2, 76);
			this.cmb3Col12.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col12.SelectedIndexChanged += new EventHandler(cmb3Col12_SelectedIndexChanged);

			this.cmb3Col13.Location = new System.Drawing.Point(textSize2, 100);
			this.cmb3Col13.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col13.SelectedIndexChanged += new EventHandler(cmb3Col13_SelectedIndexChanged);

			this.cmb3Col14.Location = new System.Drawing.Point(textSize2, 124);
			this.cmb3Col14.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col14.SelectedIndexChanged += new EventHandler(cmb3Col14_SelectedIndexChanged);

			this.cmb3Col15.Location = new System.Drawing.Point(textSize2, 148);
			// The fifteenth drop-down is 64 wide where its neighbours use textSize.
			this.cmb3Col15.Size = new System.Drawing.Size(64, 21);
			this.cmb3Col15.SelectedIndexChanged += new EventHandler(cmb3Col15_SelectedIndexChanged);

			this.cmb3Col16.Location = new System.Drawing.Point(textSize2, 172);
			this.cmb3Col16.Size = new System.Drawing.Size(textSize, 21);
			this.cmb3Col16.SelectedIndexChanged += new EventHandler(cmb3Col16_SelectedIndexChanged);

			// Text boxes 1 to 8 take the same positions as drop-downs 1 to 8. Which control is
			// seen in a cell depends on the Visible flags the action supplies.
			this.txt3Col1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col1.Location = new System.Drawing.Point(labelSize2, 4);
			this.txt3Col1.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col1.LostFocus += new EventHandler(this.txt3Col1_LostFocus);
			this.txt3Col1.GotFocus += new EventHandler(this.txt3Col1_GotFocus);

			this.txt3Col2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col2.Location = new System.Drawing.Point(labelSize2, 28);
			this.txt3Col2.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col2.LostFocus += new EventHandler(this.txt3Col2_LostFocus);
			this.txt3Col2.GotFocus += new EventHandler(this.txt3Col2_GotFocus);

			this.txt3Col3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col3.Location = new System.Drawing.Point(labelSize2, 52);
			this.txt3Col3.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col3.LostFocus += new EventHandler(this.txt3Col3_LostFocus);
			this.txt3Col3.GotFocus += new EventHandler(this.txt3Col3_GotFocus);

			this.txt3Col4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col4.Location = new System.Drawing.Point(labelSize2, 76);
			this.txt3Col4.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col4.LostFocus += new EventHandler(this.txt3Col4_LostFocus);
			this.txt3Col4.GotFocus += new EventHandler(this.txt3Col4_GotFocus);

			this.txt3Col5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col5.Location = new System.Drawing.Point(labelSize2, 100);
			this.txt3Col5.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col5.LostFocus += new EventHandler(this.txt3Col5_LostFocus);
			this.txt3Col5.GotFocus += new EventHandler(this.txt3Col5_GotFocus);

			this.txt3Col6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col6.Location = new System.Drawing.Point(labelSize2, 124);
			this.txt3Col6.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col6.LostFocus += new EventHandler(this.txt3Col6_LostFocus);
			this.txt3Col6.GotFocus += new EventHandler(this.txt3Col6_GotFocus);

			this.txt3Col7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col7.Location = new System.Drawing.Point(labelSize2, 148);
			this.txt3Col7.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col7.LostFocus += new EventHandler(this.txt3Col7_LostFocus);
			this.txt3Col7.GotFocus += new EventHandler(this.txt3Col7_GotFocus);

			this.txt3Col8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.txt3Col8.Location = new System.Drawing.Point(labelSize2, 172);
			this.txt3Col8.Size = new System.Drawing.Size(labelSize, 20);
			this.txt3Col8.LostFocus += new EventHandler(this.txt3Col8_LostFocus);
			this.txt3Col8.GotFocus += new EventHandler(this.txt3Col8_GotFocus);

			// Both buttons move to y=200 inside the panel, replacing the designer position.
			// Cancel's Click is wired here and Next's in InitializeComponent; since this method
			// builds once, each button has a single handler.
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(8, 200);
			this.btnCancel.Size = new System.Drawing.Size(83, 20);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

			this.btnNext.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnNext.Location = new System.Drawing.Point(96, 200);
			this.btnNext.Size = new System.Drawing.Size(136, 20);

			// Array order is the contract with the action's LabelList: indexes 0 to 7 are column
			// one, 8 to 15 column two, 16 to 23 column three, and 24 to 31 the full-width labels.
			this.threeColumnsLabel_ = new Label[32] {
				                          this.lbl3Col1,  this.lbl3Col2,  this.lbl3Col3,  this.lbl3Col4,
				                          this.lbl3Col5,  this.lbl3Col6,  this.lbl3Col7,  this.lbl3Col8,
				                          this.lbl3Col9, this.lbl3Col10, this.lbl3Col11, this.lbl3Col12,
				                         this.lbl3Col13, this.lbl3Col14, this.lbl3Col15, this.lbl3Col16,
				                         this.lbl3Col17, this.lbl3Col18, this.lbl3Col19, this.lbl3Col20,
				                         this.lbl3Col21, this.lbl3Col22, this.lbl3Col23, this.lbl3Col24,
				                         this.lbl3Col25, this.lbl3Col26, this.lbl3Col27, this.lbl3Col28,
				                         this.lbl3Col29, this.lbl3Col30, this.lbl3Col31, this.lbl3Col32};

			// Indexes 0 to 7 are column two and 8 to 15 column three. This matches the index
			// handed to selectChange and the PullDownList order.
			this.threeColumnsCombo_ = new ComboBox[16] {
				                         this.cmb3Col1,  this.cmb3Col2,  this.cmb3Col3,  this.cmb3Col4,
				                         this.cmb3Col5,  this.cmb3Col6,  this.cmb3Col7,  this.cmb3Col8,
				                         this.cmb3Col9, this.cmb3Col10, this.cmb3Col11, this.cmb3Col12,
				                        this.cmb3Col13, this.cmb3Col14, this.cmb3Col15, this.cmb3Col16};

			this.threeColumnsTextBox_ = new TextBox[8] {
				                           this.txt3Col1,  this.txt3Col2,  this.txt3Col3,  this.txt3Col4,
				                           this.txt3Col5,  this.txt3Col6,  this.txt3Col7,  this.txt3Col8};

			// Index 0 is Next and index 1 is Cancel. setButtonControl applies ButtonList entries
			// in this order.
			this.threeColumnsButton_ = new Button[2] {this.btnNext, this.btnCancel};
			this.btnNext.Visible = true;
		}
		/// <summary>
		/// アクションインスタンスの返却
		/// </summary>
		/// <param name="from">画面情報</param>
		/// <returns>アクションインスタンス</returns>
		private Selrinia.Comm.SFCabst.form.FormBase getAction(displayForms nextDisplay)
		{
            // Fetches the screen's action from the factory stored in the session. For any display
            // form without a case, this returns null.
            STEAMcubeFactory factory = (STEAMcubeFactory)  session_.getAttribute(Constant.SESSION_FACTORY);
			Selrinia.Comm.SFCabst.form.FormBase action = null;

			displayForms displayFrom = nextDisplay;

			switch (displayFrom)
            {
                case displayForms.displayLowFlowCutWizard:         //低流量カットウィザード
                    action = factory.getSTEAMcubeWizard(); 
		            break; 
            }
            return action;
		}
        /// <summary>
        /// ソフトウェアキーパネル制御
        /// </summary>
        /// <param name="flg">0=非表示、1=表示、２=閉じる</param>
        private void sipOn ( int flg )
        {
	        // Passes the flag straight to SIPControl: 0 hides the software keyboard, 1 shows it, 2
	        // closes it, as the summary states.
	        SIPControl.visible ( flg );
	        return;
        }
		/// <summary>
		/// ラベルとボタンの表示文字設定
		/// </summary>
		private void setCaption()
		{
            // Button texts come from the resource manager by key. The header label and the window
            // caption are blanked here; initialize later puts the action's title in the header.
            btnCancel.Text = rm.GetString("00005");
            btnNext.Text = rm.GetString("00134");
            btnSend.Text = rm.GetString("00089");
			lblText.Text = "";
			Text = "";
		}
        /// <summary>
        /// 画面再描画処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWizard_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Lets pending messages run and then turns off the software keyboard button.
            Application.DoEvents();
            SIPControl.setSipButton(false);
        }
        /// <summary>
        /// フォームを閉じた際のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWizard_Closed(object sender, EventArgs e)
        {
            // Hands the active-window slot back to the window that held it before this form
            // loaded.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
        }
        /// <summary>
        /// フォームアクティブイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void frmWizard_GotFocus(object sender, EventArgs e)
		{
			// Ignored during initialize. Otherwise every activation re-pins the window to 240x320
			// and brings it to the front before the re-entrancy guard is checked, so a busy
			// handler does not stop the window from being placed.
			if ( InTransitionFlg_ )
				return;

            hWnd_ = OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);

            BringToFront(); 

			if ( InOperationFlg_ )
				return;

			InOperationFlg_ = true;

			// With an action present, the session's next-display value is looked at. If it is not
			// a displayForms value, the method returns early; either way the guard is cleared
			// before it returns.
			app_.getSession();

			if ( action_ != null )
            {
                Object ret = session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
				if ( !ret.GetType().Equals ( typeof ( displayForms ) ) )
                {
					InOperationFlg_ = false;
                    return;
                }
            }

			InOperationFlg_ = false;
		}
		/// <summary>
		/// 画面ごとに初期化を行う。
		/// </summary>
		/// <param name="nextDisplay">次画面情報</param>
		private void initializeForm(displayForms nextDisplay)
		{
			// Redraws the controls of the given screen from the action's lists; only
			// displayLowFlowCutWizard has a case.
			displayForms displayFrom = nextDisplay;
			
			switch (displayFrom)
            {
                case displayForms.displayLowFlowCutWizard:        //低流量カットウィザード
					initializeThreeColumnsForm();
		            break; 
            }
		}

		/// <summary>
		/// 低流量カットウィザード
		/// </summary>
		private void initializeThreeColumnsForm()
		{
			// selectFlg stays false across the whole push. The SelectedIndexChanged events raised
			// when setComboBoxControl clears and refills the items therefore do not call the
			// action. Focus then moves to the form, so no text box keeps focus after a redraw.
			selectFlg = false;
            STEAMcubeWizardForm form = (STEAMcubeWizardForm)action_;
            setTitle();
			setButtonControl(threeColumnsButton_, form.screenControl.ButtonList);
			setLabelControl(threeColumnsLabel_, form.screenControl.LabelList);
			setComboBoxControl(threeColumnsCombo_, form.screenControl.PullDownList);
			setTextBoxControl(threeColumnsTextBox_, form.screenControl.TextBoxList);
			selectFlg = true;
            this.Focus();
		}

		/// <summary>
		/// 低流量カットウィザード
		/// </summary>
		private void getThreeColumnsData()
		{
			// Copies the screen back into the action before it is asked to act. This covers label
			// texts (32), text box texts (8) and drop-down SelectedIndex values (16), so the lists
			// must have at least that many entries. An empty selection is copied as -1.
			STEAMcubeWizardForm form = (STEAMcubeWizardForm)action_;

			for (int i = 0; i < threeColumnsLabel_.Length; ++i)
			{
				form.screenControl.LabelList[i].Value = threeColumnsLabel_[i].Text;
			}

			for (int i = 0; i < threeColumnsTextBox_.Length; ++i)
			{
				form.screenControl.TextBoxList[i].Value = threeColumnsTextBox_[i].Text;
			}

			for (int i = 0; i < threeColumnsCombo_.Length; ++i)
			{
				form.screenControl.PullDownList[i].Listindex = threeColumnsCombo_[i].SelectedIndex;
			}
		}
		/// <summary>
		/// セレクトインデックスチェンジ時の処理
		/// </summary>
		/// <param name="index">インデックス</param>
		private void cmb3Columns_SelectedIndexChanged(int index)
		{
			// Common handler for all 16 drop-downs; index is the drop-down's position, 0 to 15. A
			// nonzero result from selectChange means the screen may have changed, so initialize
			// rebuilds everything. Zero means only a redraw from the updated lists is needed.
			if (InTransitionFlg_)
				return;

			if (InOperationFlg_)
				return;

			InOperationFlg_ = true;

			if (selectFlg == true)
			{
				STEAMcubeWizardForm action = (STEAMcubeWizardForm)action_;

				// The controls must be synced into the lists first, because selectChange reads
				// them and the redraw that follows would otherwise overwrite the user's entries.
				getThreeColumnsData();

				int ind = action.selectChange (index);
				if ( ind != 0 )
				{
                    initialize();     
				}
				else
				{
                    initializeThreeColumnsForm();
				}
			}

			InOperationFlg_ = false;
		}

		/// <summary>
		/// Each wrapper maps its control to a zero-based index, so cmb3Col10 passes 9. The index
		/// must match the control's slot in threeColumnsCombo_.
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

		private void cmb3Col15_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmb3Columns_SelectedIndexChanged(14);
		}

		private void cmb3Col16_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmb3Columns_SelectedIndexChanged(15);
		}

		/// <summary>
		/// 入力フォーカス取得
		/// </summary>
		/// <param name="textBox">入力フォーカスが当たったテキストボックス</param>
		/// <param name="index">テキストボックス表示データ保持用配列距離の添字</param>
		private void txt3Columns_GotFocus(TextBox textBox, int index)
		{
			// During a redraw (selectFlg false) a text box gaining focus only raises the software
			// keyboard. Otherwise, if the entry's InputVisible is set, the action prepares the
			// pad, the modal pad is shown and the screen is redrawn from the lists. If
			// InputVisible is clear, nothing happens.
			if ( selectFlg )
			{
				STEAMcubeWizardForm action = (STEAMcubeWizardForm)action_;
                ResourceManager rm = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                if (action.screenControl.TextBoxList[index].InputVisible)
				{
                    action.setInputPadInfo(index);
					showInputPad(textBox, action.screenControl.TextBoxList[index]);
					// The redraw after the pad closes also moves focus back to the form, so the
					// same text box can be tapped again to reopen the pad.
					initializeThreeColumnsForm();
				}
			}
			else
			{
				sipOn ( 1 );
			}
		}

		/// <summary>
		/// Each wrapper passes its own text box and zero-based slot; txt3Col3 passes index 2, which
		/// selects TextBoxList[2].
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

		private void txt3Col8_GotFocus(object sender, System.EventArgs e)
		{
			txt3Columns_GotFocus(txt3Col8, 7);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col1_LostFocus(object sender, System.EventArgs e)
		{
			// Leaving any of the eight text boxes hides the software keyboard again.
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col2_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col3_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col4_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col5_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col6_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col7_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}
		/// <summary>
		/// テキストボックスフォーカスアウト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt3Col8_LostFocus(object sender, System.EventArgs e)
		{
			sipOn(0);
		}

		/// <summary>
		/// 次へボタン処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Next: after syncing the controls, code 1 goes to the action. The returned code
			// chooses what follows: 0 redraws the current screen, 1 reruns initialize for whatever
			// screen the session now names, and 2 closes with OK. Any other value leaves the
			// screen untouched.
			if (InTransitionFlg_)
				return;

			if (InOperationFlg_)
				return;

			InOperationFlg_ = true;

			if (selectFlg == true)
			{
				STEAMcubeWizardForm action = (STEAMcubeWizardForm)action_;

				getThreeColumnsData();

				int ind = action.btnCommand_Click(1);
				if (ind == 0)
				{
					initializeThreeColumnsForm();
				}
				else if (ind == 1)
				{
                    initialize();
				}
                else if (ind == 2)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
			}
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 戻るボタン処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Back: code 0 goes to the action. Only a return of 2 closes the form, with Cancel;
			// any other value leaves the screen without a redraw, even if the action changed its
			// lists.
			if (InTransitionFlg_)
				return;

			if (InOperationFlg_)
				return;

			InOperationFlg_ = true;

			if (selectFlg == true)
			{
				STEAMcubeWizardForm action = (STEAMcubeWizardForm)action_;

				getThreeColumnsData();

				int ind = action.btnCommand_Click(0);
                if (ind == 2)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
			}
			InOperationFlg_ = false;
		}
        /// <summary>
		/// 画面タイトル設定処理
		/// </summary>
        private void setTitle()
        {
            // Writes the action's title to the header only when it differs, avoiding an extra
            // repaint of the header.
            ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			String title = action_.Title;
			if (!title.Equals(lblText.Text))
				lblText.Text = action_.Title;
        }
        /// <summary>
        /// ラベル情報セット処理
        /// </summary>
        /// <param name="labelList">Labelオブジェクト配列</param>
        /// <param name="actLabelList">ColControl配列</param>
        private void setLabelControl(Label[] labelList, STEAMcubeForm.ColControl[] actLabelList)
        {
            // Font name and size are declared outside the loop, so an override carries forward. If
            // label 3 sets FontSize 12 and label 4 leaves it at 0, label 4 is also drawn at 12.
            // The same holds for FontName.
            String caption = "";
            bool bvalue = false; 
            bool benable = false; 
            int ivalue = 0; 
            ContentAlignment align = ContentAlignment.TopLeft;
            Font font = null;
            String fontName = "ＭＳ ゴシック";
            float fontSize = 9.75F;
            bool bold = false;

			for (int i = 0; i < labelList.Length; i++) 
			{
				// A null Value leaves the label's current text in place instead of clearing it.
				caption = (String)actLabelList[i].Value;
                if (caption != null && !caption.Equals(labelList[i].Text))
                {
					labelList[i].Text = caption;
				}

				bvalue = (Boolean)actLabelList[i].Visible;
				if (bvalue != labelList[i].Visible)
				{
					labelList[i].Visible = bvalue;
				}

				benable = (Boolean)actLabelList[i].Enabled;
				if (benable != labelList[i].Enabled)
				{
					labelList[i].Enabled = benable;
				}

				// 種別毎の位置と文字寄せの設定
				if (actLabelList[i].Type == STEAMcubeForm.ColControl.DataType.longMidLabel)
				{
					// Width is changed only for longMidLabel entries; labels of other types keep
					// whatever width they already have.
					labelList[i].Width = 100;
				}

				// Align code 2 maps to right, 1 to centre, and anything else to left.
				ivalue = actLabelList[i].Align;
				if (ivalue == 2)
				{
					align = ContentAlignment.TopRight;
				}
				else if (ivalue == 1)
				{
					align = ContentAlignment.TopCenter;
				}
				else
				{
					align = ContentAlignment.TopLeft;
				}

				if (align != labelList[i].TextAlign)
				{
					labelList[i].TextAlign = align;
				}

                // フォント設定
                if (!actLabelList[i].FontName.Equals(""))
                {
                    fontName = actLabelList[i].FontName;
                }

                if (actLabelList[i].FontSize > 0)
                {
                    fontSize = actLabelList[i].FontSize;

                }
                bold = (Boolean)actLabelList[i].Bold;
                if (bold)
                {
                    font = new Font(fontName, fontSize, FontStyle.Bold);
                }
                else
                {
                    font = new Font(fontName, fontSize, FontStyle.Regular);
                }
                // A new font is assigned only when name, size or style differ from the current
                // one, so unchanged labels are not re-laid out on every redraw.
                if (font.Name != null && !font.Name.Equals(labelList[i].Font.Name) || 
                    font.Size != labelList[i].Font.Size ||
                    font.Style != labelList[i].Font.Style)
                {
                    labelList[i].Font = font;
                }

                // 文字色設定
                labelList[i].ForeColor = actLabelList[i].FontColor;

            }
        }
        /// <summary>
        /// テキストボックス情報セット処理
        /// </summary>
        /// <param name="textBoxList">TextBoxオブジェクト配列</param>
        /// <param name="actTextBoxList">ColControl配列</param>
        private void setTextBoxControl(TextBox[] textBoxList, STEAMcubeForm.ColControl[] actTextBoxList)
        {
            // Applies text, visibility and enabled state to the eight text boxes in index order. A
            // null Value keeps the box's current text.
            String caption = "";
            bool bvalue = false; 
            bool benable = false; 

			for (int i = 0; i < textBoxList.Length; i++) 
			{
				caption = (String)actTextBoxList[i].Value;
                if (caption != null && !caption.Equals(textBoxList[i].Text))
                {
					textBoxList[i].Text = caption;
				}

				bvalue = (Boolean)actTextBoxList[i].Visible;
				if (bvalue != textBoxList[i].Visible)
				{
					textBoxList[i].Visible = bvalue;
				}

				benable = (Boolean)actTextBoxList[i].Enabled;
				if (benable != textBoxList[i].Enabled)
				{
					textBoxList[i].Enabled = benable;
				}

                // Multiline is reset on every pass. Disabled boxes become multiline with centred
                // text. TextAlign is not set for enabled boxes, so a centred alignment stays until
                // something else changes it.
                textBoxList[i].Multiline = false;
                if ( !benable )
                {
                    textBoxList[i].Multiline = true;
                    textBoxList[i].TextAlign = HorizontalAlignment.Center;
                }
            }
        }
        /// <summary>
        /// コンボボックス情報セット処理
        /// </summary>
        /// <param name="comboBoxList">ComboBoxオブジェクト配列</param>
        /// <param name="actComboBoxList">ColControl配列</param>
        private void setComboBoxControl(ComboBox[] comboBoxList, STEAMcubeForm.ColControl[] actComboBoxList)
        {
			// Rebuilds every drop-down's item list from the action on each redraw; the items are
			// cleared first so entries are not doubled.
			String caption = "";
			bool bvalue = false; 
			bool benable = false; 
			int ivalue = 0;

            Font font = null;
            String fontName = "ＭＳ ゴシック";
            float fontSize = 9.75F;

            int[] beforeIndexList = new int[comboBoxList.Length];
            // 乱れ防止のリストの再作成前のインデックスを取っておく
            for (int i = 0; i < comboBoxList.Length; i++)
            {
				// The index saved here is the action's Listindex, the value getThreeColumnsData
				// last copied from the control.
				beforeIndexList[i] = actComboBoxList[i].Listindex;
            }

            for (int i = 0; i < comboBoxList.Length; i++)
            {

				// DropDownList style keeps the user from typing text that is not one of the items.
				comboBoxList[i].DropDownStyle = ComboBoxStyle.DropDownList;
				if (comboBoxList[i].Items.Count > 0)
				{
					comboBoxList[i].Items.Clear();
				}

				// 表示・非表示
				bvalue = (Boolean)actComboBoxList[i].Visible;
				if (bvalue != comboBoxList[i].Visible)
				{
					comboBoxList[i].Visible = bvalue;
				}

				// 種別毎の位置と文字寄せの設定
				if (actComboBoxList[i].Type == STEAMcubeForm.ColControl.DataType.longPullDown)
				{
					// longPullDown moves to x=30 and widens to 210. longMidPullDown moves to x=60
					// and is 120 wide. rightFixedPullDown keeps its x and is 120 wide. Other types
					// keep their current bounds.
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

				// Hidden drop-downs are left with no items; only visible ones are filled.
				if (bvalue)
				{
					// 禁止・許可
					benable = (Boolean)actComboBoxList[i].Enabled;
					if (benable != comboBoxList[i].Enabled)
					{
						comboBoxList[i].Enabled = benable;
					}
					if (benable)
					{

                        for (int j = 0; j < actComboBoxList[i].ListItem.Length; j++)
						{
                            comboBoxList[i].Items.Add(actComboBoxList[i].ListItem[j]);
						}

                        // The saved index is restored only when the new list is long enough. A
                        // saved 3 with 5 items selects the fourth item; a saved 5 with 5 items
                        // leaves nothing selected.
                        if (comboBoxList[i].Items.Count > beforeIndexList[i])
                        {
                            comboBoxList[i].SelectedIndex = beforeIndexList[i];
                        }
                    }
					else
					{
                        // A disabled drop-down shows a single fixed entry taken from the device
                        // resources, and that entry is selected.
                        ResourceManager res = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
						comboBoxList[i].Items.Add(res.GetString("10212"));
						comboBoxList[i].SelectedIndex = 0;
					}

					// 値設定
					caption = (String)actComboBoxList[i].Value;
					if (caption != null && !caption.Equals(comboBoxList[i].Text))
					{
						comboBoxList[i].Text = caption;
					}
				}

                // フォント設定
                if (actComboBoxList[i].FontSize > 0)
                {
                    fontSize = actComboBoxList[i].FontSize;
                }
                font = new Font(fontName, fontSize, FontStyle.Regular);

                if (font.Name != null && !font.Name.Equals(comboBoxList[i].Font.Name) || 
                    font.Size != comboBoxList[i].Font.Size ||
                    font.Style != comboBoxList[i].Font.Style)
                {
                    comboBoxList[i].Font = font;
                }
            }
        }
		/// <summary>
		/// ボタン情報セット処理
		/// </summary>
		/// <param name="buttonList">Buttonオブジェクト配列</param>
		/// <param name="actButtonList">ColControl配列</param>
		private void setButtonControl(Button[] buttonList, STEAMcubeForm.ColControl[] actButtonList)
		{
			// Applies the two ButtonList entries to Next (index 0) and Cancel (index 1).
			String caption = "";
			bool bvalue = false; 
			bool benable = false;

            Font font = null;
            String fontName = "ＭＳ ゴシック";
            float fontSize = 9.75F;
            bool bold = false;


			for (int i = 0; i < buttonList.Length; i++)
			{
				caption = (String)actButtonList[i].Value;
                if (caption != null && !caption.Equals(buttonList[i].Text))
                {
                    buttonList[i].Text = caption;
				}

				bvalue = (Boolean)actButtonList[i].Visible;
				if (bvalue != buttonList[i].Visible)
				{
					buttonList[i].Visible = bvalue;
				}

				benable = (Boolean)actButtonList[i].Enabled;
				if (benable != buttonList[i].Enabled)
				{
					buttonList[i].Enabled = benable;
				}

				// The font is replaced only when the bold setting changes the style; name and size
				// always stay at the defaults declared above.
				bold = (Boolean)actButtonList[i].Bold;
				if (bold)
				{
					font = new Font(fontName, fontSize, FontStyle.Bold);
				}
				else
				{
					font = new Font(fontName, fontSize, FontStyle.Regular);
				}
				if (font.Style != buttonList[i].Font.Style)
				{
					buttonList[i].Font = font;
				}

                // ロングボタンの配置設定
				if (actButtonList[i].Type == STEAMcubeForm.ColControl.DataType.longButton)
				{
					buttonList[i].Left = 128;
					buttonList[i].Width = 112;
				}
			}
		}
		/// <summary>
		/// テンキー呼び出し処理
		/// </summary>
		/// <param name="currentTxt">対象テキストボックスコントロール</param>
		/// <param name="col">テキストボックス情報</param>
        private void showInputPad(TextBox currentTxt, STEAMcubeForm.ColControl col)
        {
            // Opens the modal numeric pad for one text box. The pad takes its settings from the
            // box's list entry and the header, and on OK writes the formatted result back into the
            // box.
            STEAMcubeDatabase dba = (STEAMcubeDatabase)action_.ComStack.db;
            frmInputPad inputPad = new frmInputPad();

            inputPad.Title = col.InputPadTitle;
            inputPad.Midashi = lblText.Text;

            inputPad.User = lblUser.Text;

			inputPad.inputMode = col.InputPadMode;
			inputPad.Adjustment = col.Adjustment;
            inputPad.OverRangeMaxPermission = col.OverRangMax;
            inputPad.OverRangeMinPermission = col.OverRangMin;
            inputPad.inputDigit = col.InputDigit;

			// Limits are passed only when the trimmed text is numeric. For example, " 10.5 "
			// becomes 10.5, while an empty or non-numeric limit leaves the pad's own default.
			String strMin = (String)col.InputPadMin;
            if (strMin != null && strMin.Trim().Length != 0 && Check.checkIsNumeric(strMin.Trim()))
            {
                inputPad.Kagenti = Convert.ToDouble(strMin.Trim());
            }
			String strMax = (String)col.InputPadMax;
            if (strMax != null && strMax.Trim().Length != 0 && Check.checkIsNumeric(strMax.Trim()))
            {
                inputPad.Zyougenti = Convert.ToDouble(strMax.Trim());
            }

            String txtStr = "";
            if (currentTxt != null)
            {
                txtStr = currentTxt.Text.Trim();
            }

            // When the box is empty or not numeric, -9999999999.0 is passed as the current value
            // instead of a parsed number.
            if ((txtStr.Length == 0) || (!Check.checkIsNumeric(txtStr)))
            {
                inputPad.Genzaiti = -9999999999.0;
            }
            else
            {
                inputPad.Genzaiti = Double.Parse(txtStr);
            }

            if (inputPad.ShowDialog() == DialogResult.OK)
            {
                ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
                // The caller redraws from TextBoxList as soon as this returns. A text box whose
                // entry has a non-null Value different from the typed text therefore gets that
                // Value back.
                if (currentTxt != null)
                {
                    currentTxt.Text = StringUtil.formatString(inputPad.inputValue);
                }

                // When the header and the pad title match the resource texts tested here, the
                // result is also written into TextBoxList entry 2, 5 or 6, so it survives that
                // redraw. For entry 6 the action's show is called as well.
                if (res.GetString("10429").Equals(inputPad.Midashi))
                {
                    STEAMcubeWizardForm action = (STEAMcubeWizardForm)action_;
                    if (res.GetString("10580").Equals(inputPad.Title))
                    {
                        action.screenControl.TextBoxList[2].Value = StringUtil.formatString(inputPad.inputValue);
                    }
                    else if (res.GetString("10585").Equals(inputPad.Title))
                    {
                        action.screenControl.TextBoxList[5].Value = StringUtil.formatString(inputPad.inputValue);
                    }
                    else if (res.GetString("10586").Equals(inputPad.Title))
                    {
                        action.screenControl.TextBoxList[6].Value = StringUtil.formatString(inputPad.inputValue);
                        action.show();
                    }
                }
            }

            // The pad is disposed whether the user confirmed or cancelled.
            inputPad.Dispose();
        }
    }
}
