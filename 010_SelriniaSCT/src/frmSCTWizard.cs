/*
 * Runs a step-by-step wizard on a 240-by-320 form whose pages come from a wizard controller
 * supplied by the session's factory. The constructor copies caption strings from a
 * SeparateSetting, and the Load handler then calls initialize, which creates the controller on
 * first use. On each call, initialize opens any input pads the controller lists, moves the shared
 * controls into the panel matching the current page model's type, and fills their text.
 * btnNext_Click writes the chosen radio text back into the model, advances the controller and
 * calls initialize again. btnSend_Click lets the controller finish and closes the form with OK
 * only when it returns 0.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SELRINIA;

namespace Selrinia.SCT
{
	/// <summary>
	/// SCT_WizardForm の概要の説明です。
	/// </summary>
	public class frmSCTWizard : System.Windows.Forms.Form
	{
        /// <summary>
        /// Application-wide resource manager fetched from the application context; setCaption reads
        /// button captions from it, so it must be assigned before setCaption runs.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private SessionContext session_ = null;
        /// <summary>
        /// The same object as action_, cast to WizardController; it is assigned only on the first
        /// initialize call, and every later call reuses it.
        /// </summary>
        private WizardController wizardController = null;
        /// <summary>
        /// Current page model taken from WizardController.WizardObject; its exact runtime type
        /// picks the panel, the fill-in branch and the Next handling.
        /// </summary>
        private object obj = null;
        private System.Resources.ResourceManager resources = null;
        /// <summary>
        /// Window that was active before this form registered itself; the Closed handler puts it
        /// back in the application context.
        /// </summary>
        private System.Windows.Forms.Form prev_ = null;
        private bool iniFlag_ = false;
        /// <summary>
        /// Shared application context through which the resource managers, session, system
        /// parameters and active window are reached.
        /// </summary>
        private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();
        /// <summary>
        /// Caption slots from the constructor: slots 0 to 4 hold the mid captions and slots 5 and 6
        /// hold right captions 3 and 4.
        /// </summary>
        private String[] str = new String[7];
        private menuBase menuBase_ = new menuBase();

        //change SCT define
        private byte frm_sw_ver;

		/// <summary>
		/// Setting this requires the value to be a SeparateSetting, because the cast throws
		/// otherwise, and it also points the value's curForm back to this form.
		/// </summary>
		public Selrinia.Comm.SFCabst.form.FormBase Action
		{
			set
			{
                action_ = (SeparateSetting)value;
                value.curForm = this;
			}
			get
			{
				return action_;
			}
		}
		/// <summary>
		/// Wizard action; when it is null, initialize obtains it from the factory.
		/// </summary>
		private Selrinia.Comm.SFCabst.form.FormBase action_;
        private System.Windows.Forms.Label lblSubtitle;
        /// <summary>
        /// rdo1 and rdo2 are the two choices on combo and picture pages; operatePanle moves them
        /// into whichever panel is shown.
        /// </summary>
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
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// panelCombo, panelComboPicture and panelComboFormList are stacked at the same position,
        /// and operatePanle leaves only one of them visible.
        /// </summary>
        private System.Windows.Forms.Panel panelCombo;
        private System.Windows.Forms.Panel panelComboPicture;
        private System.Windows.Forms.Panel panelComboFormList;
        /// <summary>
        /// Holds six 192-by-96 images; the picture page chooses one by an index computed from the
        /// model's Picture value and the language.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Creates the form without building controls or setting captions; only the overload below
        /// runs InitializeComponent.
        /// </summary>
        public frmSCTWizard()
		{
		}

        /// <summary>
        /// Builds the controls, attaches the shared menu and stores the caption strings and
        /// software version so that initialize can later pass them to the controller.
        /// </summary>
        public frmSCTWizard(SeparateSetting separateSetting)
        {
            InitializeComponent();

            System.Reflection.Assembly asm = this.GetType().Assembly;
            // Must be assigned before setCaption at the end of this constructor, which reads from
            // rm.
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			
            menuBase_.InitializeComponent(this);

            //ラベルキャプション
            if (separateSetting.getMidLabelCaption(0) != null)
            {
                // A null caption leaves its slot null, and that null is passed on to the
                // controller unchanged.
                str[0] = separateSetting.getMidLabelCaption(0);
            }
            if (separateSetting.getMidLabelCaption(1) != null)
            {
                str[1] = separateSetting.getMidLabelCaption(1);
            }
            if (separateSetting.getMidLabelCaption(2) != null)
            {
                str[2] = separateSetting.getMidLabelCaption(2);
            }
            if (separateSetting.getMidLabelCaption(3) != null)
            {
                str[3] = separateSetting.getMidLabelCaption(3);
            }
            if (separateSetting.getMidLabelCaption(4) != null)
            {
                str[4] = separateSetting.getMidLabelCaption(4);
            }
            if (separateSetting.getRightLabelCaption(3) != null)
            {
                str[5] = separateSetting.getRightLabelCaption(3);
            }
            if (separateSetting.getRightLabelCaption(4) != null)
            {
                str[6] = separateSetting.getRightLabelCaption(4);
            }

            // Kept until initialize copies it into the controller's Wizard_sw_ver.
            frm_sw_ver = separateSetting.Sw_ver;

            setCaption();
        }

        /// <summary>
        /// Registers this form as the active window, remembers the previous one for the Closed
        /// handler, and then builds the first page.
        /// </summary>
        private void frmSCTWizard_Load(object sender, System.EventArgs e)
        {
            System.Reflection.Assembly asm = this.GetType().Assembly;
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            // Hands the 240-by-320 screen area to OperateWindow; the GotFocus handler repeats this
            // with InitWindow.
            OperateWindow.InitWindow2(0, 0, 240, 320);

            session_ = app_.getSession();
            prev_ = (System.Windows.Forms.Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

            initialize();
        }

        /// <summary>
        /// The radio text is stored only when the model's type is exactly WizardCombo or
        /// WizardComboPicture, because GetType().Equals does not match subclasses. Form-list pages
        /// store nothing here.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.rdo1.Checked == true)
            {
                if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
                {
                    Selrinia.Comm.SFCabst.WizardCombo wizardModel = (Selrinia.Comm.SFCabst.WizardCombo)obj;
                    wizardModel.SelectedValue = this.rdo1.Text;
                }
                else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
                {
                    Selrinia.Comm.SFCabst.WizardComboPicture wizardModelPicture = (Selrinia.Comm.SFCabst.WizardComboPicture)obj;
                    wizardModelPicture.SelectedValue = this.rdo1.Text;
                }
            }
            else if (this.rdo2.Checked == true)
            {
                if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
                {
                    Selrinia.Comm.SFCabst.WizardCombo wizardModel = (Selrinia.Comm.SFCabst.WizardCombo)obj;
                    wizardModel.SelectedValue = this.rdo2.Text;
                }
                else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
                {
                    Selrinia.Comm.SFCabst.WizardComboPicture wizardModelPicture = (Selrinia.Comm.SFCabst.WizardComboPicture)obj;
                    wizardModelPicture.SelectedValue = this.rdo2.Text;
                }
            }
            // Runs after SelectedValue is written so that the controller sees the choice.
            // initialize then rebuilds the form from whatever model the controller now exposes.
            this.wizardController.btnNext_Click(this.wizardController.page);
            this.initialize();
        }

        /// <summary>
        /// Creates the controller on the first call, runs the current page's input pads, closes on
        /// a cancelled pad in one case, and otherwise lays out and fills the page before calling
        /// the action's show.
        /// </summary>
        private void initialize()
        {
            System.Resources.ResourceManager resources_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.session_ = app_.getSession();
            // On the first call this fetches the wizard from the factory and passes in the stored
            // captions, using str[5] as Unit, together with the software version.
            if (this.action_ == null)
            {
                this.action_ = getAction();
                this.wizardController = (WizardController)action_;

                //ラベルキャプション
                this.wizardController.SeparateMidCaption1 = str[0];
                this.wizardController.SeparateMidCaption2 = str[1];
                this.wizardController.SeparateMidCaption3 = str[2];
                this.wizardController.SeparateMidCaption4 = str[3];
                this.wizardController.SeparateMidCaption5 = str[4];
                this.wizardController.Unit = str[5];

               this.wizardController.Wizard_sw_ver = frm_sw_ver;
               
            }
            // Refreshed on every call, because btnNext_Click and a cancelled pad both change the
            // controller's current model.
            this.obj = this.wizardController.WizardObject;

            // Starts as true so that an empty or null pad list counts as success.
            bool flag = true;
            // Becomes 1 when a pad is cancelled and is passed to initializeIndicatorWizardForm.
            int needCancelFlg = 0;

            if (this.wizardController.WizardPadList != null && this.wizardController.WizardPadList.Count != 0)
            {
                WizardPadInfo wizardPadInfo = null;

                for (int pos = 0; pos < this.wizardController.WizardPadList.Count; pos++)
                {
                    wizardPadInfo = new WizardPadInfo();

                    // padOpen writes the entered value into this same list entry, where the
                    // controller can read it.
                    wizardPadInfo = (WizardPadInfo)this.wizardController.WizardPadList[pos];
                    // Pads open one after another as modal dialogs, in list order.
                    flag = this.padOpen(wizardPadInfo);

                    if (flag == false)
                    {
                        // Clearing the list stops the pads from reopening. The controller is then
                        // given 99 through btnMenu_Click, its new model is reloaded, and break
                        // skips any remaining pads.
                        this.wizardController.WizardPadList = null;
                        this.wizardController.btnMenu_Click(99);
                        this.obj = this.wizardController.WizardObject;
                        needCancelFlg = 1;
                        break;
                    }

                }

            }

            if (flag == false)
            {
                // lblTitle still holds the title written for the previous page, or setCaption's
                // empty reset on the first pass. So a cancelled pad closes the form only when that
                // earlier title matches resource 10057.
                if (this.lblTitle.Text.Equals(resources_.GetString("10057")) == true)
                {
                    DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }

            // Controls must be moved into the right panel before designDisplay and the text
            // fill-in that follow.
            this.operatePanle();

            // Set again because action_ may have just been created by getAction.
            action_.curForm = this;
            action_.designDisplay();

            this.initializeIndicatorWizardForm(needCancelFlg);
            // Forces a repaint of the filled controls before the action is shown.
            base.Update();
            action_.show();
            this.Focus();

        }

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

        /// <summary>
        /// Reads the factory stored in the session under SESSION_FACTORY; session_ must already be
        /// set, which initialize does just before calling this.
        /// </summary>
        private Selrinia.Comm.SFCabst.form.FormBase getAction()
        {
            Selrinia.Comm.SFCabst.form.FormBase action = null;

            SELRINIAFactory factory = (SELRINIAFactory)session_.getAttribute(Constant.SESSION_FACTORY);

            action = factory.getWizard();
            return action;
        }

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = null;
            resources = new System.Resources.ResourceManager(typeof(frmSCTWizard));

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
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelCombo = new System.Windows.Forms.Panel();
            this.panelComboPicture = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelComboFormList = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList();
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.5f, System.Drawing.FontStyle.Regular));
            this.lblSubtitle.Location = new System.Drawing.Point(0, 32);
            this.lblSubtitle.Size = new System.Drawing.Size(240, 20);
            // 
            // rdo1
            // 
            this.rdo1.Checked = true;
            this.rdo1.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.rdo1.Location = new System.Drawing.Point(30, 64);
            this.rdo1.Size = new System.Drawing.Size(170, 20);
            // 
            // rdo2
            // 
            this.rdo2.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.rdo2.Location = new System.Drawing.Point(30, 88);
            this.rdo2.Size = new System.Drawing.Size(170, 20);
            this.rdo2.CheckedChanged += new System.EventHandler(this.rdo2_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.btnCancel.Location = new System.Drawing.Point(8, 120);
            this.btnCancel.Size = new System.Drawing.Size(83, 20);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.btnNext.Location = new System.Drawing.Point(96, 120);
            this.btnNext.Size = new System.Drawing.Size(136, 20);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSend
            // 
            this.btnSend.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.btnSend.Location = new System.Drawing.Point(96, 176);
            this.btnSend.Size = new System.Drawing.Size(136, 20);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // label1
            // 
            this.label1.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label1.Location = new System.Drawing.Point(0, 64);
            this.label1.Size = new System.Drawing.Size(88, 20);
            // 
            // label2
            // 
            this.label2.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label2.Location = new System.Drawing.Point(88, 64);
            this.label2.Size = new System.Drawing.Size(88, 20);
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label3.Location = new System.Drawing.Point(176, 64);
            this.label3.Size = new System.Drawing.Size(88, 20);
            // 
            // label4
            // 
            this.label4.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label4.Location = new System.Drawing.Point(0, 88);
            this.label4.Size = new System.Drawing.Size(88, 20);
            // 
            // label5
            // 
            this.label5.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label5.Location = new System.Drawing.Point(88, 88);
            this.label5.Size = new System.Drawing.Size(88, 20);
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label6.Location = new System.Drawing.Point(176, 88);
            this.label6.Size = new System.Drawing.Size(88, 20);
            // 
            // label7
            // 
            this.label7.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label7.Location = new System.Drawing.Point(0, 112);
            this.label7.Size = new System.Drawing.Size(88, 20);
            // 
            // label8
            // 
            this.label8.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label8.Location = new System.Drawing.Point(88, 112);
            this.label8.Size = new System.Drawing.Size(88, 20);
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label9.Location = new System.Drawing.Point(176, 112);
            this.label9.Size = new System.Drawing.Size(88, 20);
            // 
            // label10
            // 
            this.label10.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label10.Location = new System.Drawing.Point(0, 136);
            this.label10.Size = new System.Drawing.Size(88, 20);
            // 
            // label11
            // 
            this.label11.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label11.Location = new System.Drawing.Point(88, 136);
            this.label11.Size = new System.Drawing.Size(88, 20);
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.label12.Location = new System.Drawing.Point(176, 136);
            this.label12.Size = new System.Drawing.Size(88, 20);
            // 
            // lblUnit
            // 
            this.lblUnit.Font = (new System.Drawing.Font("ＭＳ ゴシック", 8f, System.Drawing.FontStyle.Regular));
            this.lblUnit.Location = new System.Drawing.Point(48, 116);
            this.lblUnit.Size = new System.Drawing.Size(80, 20);
            // 
            // cmbUnit
            // 
            this.cmbUnit.Font = (new System.Drawing.Font("ＭＳ ゴシック", 8f, System.Drawing.FontStyle.Regular));
            this.cmbUnit.Location = new System.Drawing.Point(128, 112);
            this.cmbUnit.Size = new System.Drawing.Size(104, 21);
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbUnit_SelectIndexChanged);
            // 
            // lblUser
            // 
            this.lblUser.Font = (new System.Drawing.Font("Courier New", 9f, System.Drawing.FontStyle.Regular));
            this.lblUser.Location = new System.Drawing.Point(140, 8);
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = (new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular));
            this.lblTitle.Location = new System.Drawing.Point(0, 8);
            this.lblTitle.Size = new System.Drawing.Size(143, 16);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel1.Controls.Add(this.lblTitle);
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
            this.panelComboPicture.Controls.Add(this.pictureBox1);
            this.panelComboPicture.Location = new System.Drawing.Point(0, 24);
            this.panelComboPicture.Size = new System.Drawing.Size(240, 264);
            // 
            // panelComboFormList
            // 
            this.panelComboFormList.Location = new System.Drawing.Point(0, 24);
            this.panelComboFormList.Size = new System.Drawing.Size(240, 264);
            // 
            // imageList1
            // 
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource3")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource4")));
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource5")));
            this.imageList1.ImageSize = new System.Drawing.Size(192, 96);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(24, 112);
            this.pictureBox1.Size = new System.Drawing.Size(192, 96);
            // 
            // frmSCTWizard
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ClientSize = new System.Drawing.Size(240, 293);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelComboPicture);
            this.Controls.Add(this.panelComboFormList);
            this.Controls.Add(this.panelCombo);
            this.GotFocus += new System.EventHandler(this.frmSCTWizard_GotFocus);
            this.Load += new System.EventHandler(this.frmSCTWizard_Load);
            this.Closed += new System.EventHandler(this.frmSCTWizard_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSCTWizard_Paint);

        }

		#endregion

        /// <summary>
        /// Fills the visible controls for the current model type; each branch matches an exact
        /// runtime type, and a model of any other type gets only the title and user name.
        /// </summary>
        private void initializeIndicatorWizardForm(int inputCancelFlg)
        {
            System.Resources.ResourceManager resources_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            this.lblTitle.Text = wizardController.Title;

            if (this.session_ != null)
            {
                // User name comes from the session and is skipped when no session exists.
                this.lblUser.Text = (String)session_.getAttribute(Constant.SESSION_USERNAME);
            }

            if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
            {
                Selrinia.Comm.SFCabst.WizardCombo wizardModel = (Selrinia.Comm.SFCabst.WizardCombo)obj;

                this.lblSubtitle.Text = wizardModel.Title;
                this.rdo1.Text = wizardModel.Rad1Text;
                this.rdo2.Text = wizardModel.Rad2Text;

                // Resets the default choice on every page so that a choice made on an earlier page
                // does not carry over.
                this.rdo1.Checked = true;

                // The unit-related cases below apply only when the page title matches resource
                // 10057.
                if (resources_.GetString("10057").Equals(this.lblTitle.Text) == true)
                {
                    if (resources_.GetString("10239").Equals(wizardModel.Title) == true)
                    {
                        // For subtitle 10239 the unit controls are hidden, and rdo2 is preselected
                        // when stored caption slot 1 equals resource 10210.
                        this.lblUnit.Visible = false;
                        this.cmbUnit.Visible = false;

                        if (resources_.GetString("10210").Equals(str[1]) == true)
                        {
                            this.rdo2.Checked = true;
                        }
                    }
                    if (resources_.GetString("10242").Equals(wizardModel.Title) == true)
                    {
                        this.lblUnit.Visible = true;
                        // For subtitle 10242 the unit label and list are shown and filled from the
                        // SCT database held by the session's action.
                        this.lblUnit.Text = resources_.GetString("20200");

                        this.cmbUnit.Visible = true;

                        FormBase action = (FormBase)session_.getAttribute(Constant.SESSION_ACTION);
                        if (action != null)
                        {
                            SCTDatabase sctDb = (SCTDatabase)action.ComStack.db;
                            // The list is filled with every unit string the database returns, in
                            // order.
                            string[] unitLitList = sctDb.getSessionEUUnitLit();
                            for (int ii = 0; ii < unitLitList.Length; ii++)
                            {
                                this.cmbUnit.Items.Add(unitLitList[ii]);
                            }
                            // Maps the database's current Unit_EU to its name and back to a list
                            // index. Changing SelectedIndex raises SelectedIndexChanged, which
                            // writes that index back to Unit_EU.
                            this.cmbUnit.SelectedIndex = sctDb.getUnitIndex_EU(sctDb.getUnitName_EU(sctDb.Unit_EU));

                            // When sctDb.sw_ver is 119, the radio texts are replaced with
                            // resources 20268 and 20198.
                            if (sctDb.sw_ver == 119)
                            {
                                this.rdo1.Text = resources_.GetString("20268");
                                this.rdo2.Text = resources_.GetString("20198");
                            }
                        }


                        // When caption slot 2 equals resource 20198 or 20199, rdo2 is preselected.
                        // Otherwise the unit label and list start disabled until
                        // rdo2_CheckedChanged enables them.
                        if (resources_.GetString("20198").Equals(str[2]) == true
                            || resources_.GetString("20199").Equals(str[2]) == true)
                        {
                            this.rdo2.Checked = true;
                        }
                        else
                        {
                            this.lblUnit.Enabled = false;
                            this.cmbUnit.Enabled = false;
                        }
                    }
                }

            }
            else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
            {
                resources = new System.Resources.ResourceManager(typeof(frmSCTWizard));
                Selrinia.Comm.SFCabst.WizardComboPicture wizardModelPicture = (Selrinia.Comm.SFCabst.WizardComboPicture)obj;

                this.lblSubtitle.Text = wizardModelPicture.Title;
                this.rdo1.Text = wizardModelPicture.Rad1Text;
                this.rdo2.Text = wizardModelPicture.Rad2Text;

                this.rdo1.Checked = true;
                string language = "";
                // Picture must parse as an integer. With system parameters present, the image
                // index becomes 2n for the Japanese language setting and 2n+1 for any other, so
                // Picture "1" gives index 2 or 3. Without system parameters, the index stays n.
                int rtime1 = int.Parse(wizardModelPicture.Picture);

                System.Collections.Hashtable sysprm = (System.Collections.Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
                if (sysprm != null)
                {
                    language = (string)sysprm[Constant.SYSPRM_LANG];

                    if (language.Equals(Constant.PRM_LANG_JP))
                    {
                        rtime1 = rtime1 * 2;
                    }
                    else
                    {
                        rtime1 = rtime1 * 2 + 1;
                    }
                }                

                // The index must fall within the six images loaded in InitializeComponent,
                // otherwise the lookup throws.
                this.pictureBox1.Image = imageList1.Images[rtime1];              
            }
            else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboFormList)))
            {
                // Each row fills one triplet of item, value and unit labels. Only rows 0 to 3 are
                // shown, and the subtitle ends up with the last row's lblTitle.
                Selrinia.Comm.SFCabst.WizardComboFormList wizardModelFormList = (Selrinia.Comm.SFCabst.WizardComboFormList)obj;

                ArrayList formList = wizardModelFormList.formList;

                for (int i = 0; i < formList.Count; i++)
                {
                    Selrinia.Comm.SFCabst.WizardComboForm comboForm
                        = (Selrinia.Comm.SFCabst.WizardComboForm)formList[i];

                    this.lblSubtitle.Text = comboForm.lblTitle;

                    if (i == 0)
                    {
                        this.label1.Text = comboForm.lblItem;
                        this.label2.Text = comboForm.lblValue;
                        this.label3.Text = comboForm.lblUnit;
                    }
                    else if (i == 1)
                    {
                        this.label4.Text = comboForm.lblItem;
                        this.label5.Text = comboForm.lblValue;
                        this.label6.Text = comboForm.lblUnit;
                    }
                    else if (i == 2)
                    {
                        this.label7.Text = comboForm.lblItem;
                        this.label8.Text = comboForm.lblValue;

                        // For rows 2 and 3, the unit is shown with a leading space unless the
                        // value equals resource 10212, in which case the unit label keeps its
                        // earlier text.
                        if (resources_.GetString("10212").Equals(comboForm.lblValue) == false)
                        {
                            this.label9.Text = " " + comboForm.lblUnit;
                        }
                    }
                    else if (i == 3)
                    {
                        this.label10.Text = comboForm.lblItem;
                        this.label11.Text = comboForm.lblValue;

                        if (resources_.GetString("10212").Equals(comboForm.lblValue) == false)
                        {
                            this.label12.Text = " " + comboForm.lblUnit;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the button captions from the application resource keys and blanks the title and
        /// form text until initializeIndicatorWizardForm fills them.
        /// </summary>
        private void setCaption()
        {
            this.btnCancel.Text = rm.GetString("00005");
            this.btnNext.Text = rm.GetString("00134");
            this.btnSend.Text = rm.GetString("00089");
    
            this.lblTitle.Text = "";
            this.Text = "";
   
        }

        /// <summary>
        /// Adding a control to a panel's Controls moves it out of its previous parent, so the
        /// shared subtitle, radios and buttons follow the panel chosen for the current model.
        /// </summary>
        private void operatePanle()
        {
            if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
            {
                // Combo pages put Cancel and Next at y 176, picture pages at y 210 below the
                // 96-pixel picture, and form-list pages put Cancel and Send at y 176.
                this.btnCancel.Location = new System.Drawing.Point(8, 176);
                this.btnNext.Location = new System.Drawing.Point(96, 176);
                this.panelCombo.Controls.Add(this.lblSubtitle);
                this.panelCombo.Controls.Add(this.rdo1);
                this.panelCombo.Controls.Add(this.rdo2);
                this.panelCombo.Controls.Add(this.lblUnit);
                this.panelCombo.Controls.Add(this.cmbUnit);
                this.panelCombo.Controls.Add(this.btnCancel);
                this.panelCombo.Controls.Add(this.btnNext);
                this.panelCombo.Size = new System.Drawing.Size(240, 120);

                // All three panels are placed at the same spot and size, so only the Visible flags
                // decide which one is seen.
                this.panelCombo.Top = 34;
                this.panelCombo.Left = 0;
                this.panelCombo.Width = 240;
                this.panelCombo.Height = 264;
                this.panelCombo.Visible = true;
                this.panelComboPicture.Visible = false;
                this.panelComboFormList.Visible = false;
            }
            else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
            {
                this.btnCancel.Location = new System.Drawing.Point(8, 210);
                this.btnNext.Location = new System.Drawing.Point(96, 210);
                this.panelComboPicture.Controls.Add(this.lblSubtitle);
                this.panelComboPicture.Controls.Add(this.rdo1);
                this.panelComboPicture.Controls.Add(this.rdo2);
                this.panelComboPicture.Controls.Add(this.btnCancel);
                this.panelComboPicture.Controls.Add(this.btnNext);

                this.panelComboPicture.Top = 34;
                this.panelComboPicture.Left = 0;
                this.panelComboPicture.Width = 240;
                this.panelComboPicture.Height = 264;
                this.panelComboPicture.Visible = true;
                this.panelCombo.Visible = false;
                this.panelComboFormList.Visible = false;
            }
            else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboFormList)))
            {
                this.btnCancel.Location = new System.Drawing.Point(8, 176);
                this.btnSend.Location = new System.Drawing.Point(96, 176);

                Selrinia.Comm.SFCabst.WizardComboFormList wizardModelFormList = (Selrinia.Comm.SFCabst.WizardComboFormList)obj;
                ArrayList formList = wizardModelFormList.formList;

                this.panelComboFormList.Controls.Add(this.lblSubtitle);
                this.panelComboFormList.Controls.Add(this.btnCancel);
                this.panelComboFormList.Controls.Add(this.btnSend);

                // Only label triplets for rows that exist are added, up to four rows, so rows the
                // model lacks stay off the panel.
                for (int i = 0; i < formList.Count; i++)
                {
                    Selrinia.Comm.SFCabst.WizardComboForm comboForm
                        = (Selrinia.Comm.SFCabst.WizardComboForm)formList[i];

                    if (i == 0)
                    {
                        this.panelComboFormList.Controls.Add(this.label3);
                        this.panelComboFormList.Controls.Add(this.label2);
                        this.panelComboFormList.Controls.Add(this.label1);

                    }
                    else if (i == 1)
                    {
                        this.panelComboFormList.Controls.Add(this.label6);
                        this.panelComboFormList.Controls.Add(this.label5);
                        this.panelComboFormList.Controls.Add(this.label4);
                    }
                    else if (i == 2)
                    {
                        this.panelComboFormList.Controls.Add(this.label9);
                        this.panelComboFormList.Controls.Add(this.label8);
                        this.panelComboFormList.Controls.Add(this.label7);

                    }
                    else if (i == 3)
                    {
                        this.panelComboFormList.Controls.Add(this.label12);
                        this.panelComboFormList.Controls.Add(this.label11);
                        this.panelComboFormList.Controls.Add(this.label10);
                    }
                }

                this.panelComboFormList.Top = 34;
                this.panelComboFormList.Left = 0;
                this.panelComboFormList.Width = 240;
                this.panelComboFormList.Height = 264;
                this.panelComboFormList.Visible = true;

                // Form-list pages finish with Send instead of advancing with Next.
                this.btnNext.Visible = false;
                this.btnSend.Visible = true;
                
                this.panelCombo.Visible = false;
                this.panelComboPicture.Visible = false;

            }
        }

        /// <summary>
        /// Shows a modal input pad set up from the pad info. It returns true and stores the entered
        /// value on OK; on any other result it stores an empty string and returns false.
        /// </summary>
        private bool padOpen(WizardPadInfo wizardPadInfo)
        {
            bool state = true;
            frmInputPad wPad = new frmInputPad();

            wPad.Title = wizardPadInfo.PadTitle;
            wPad.Midashi = wizardPadInfo.PadMidashi;
            wPad.User = wizardPadInfo.PadUser;
            wPad.inputMode = wizardPadInfo.PadMode;
            // Always passed as -9.999999999e+09 before the dialog opens.
            wPad.Genzaiti = -9.999999999e+09;

            String min = wizardPadInfo.PadMin;
            // A blank or non-numeric minimum leaves Kagenti at the pad's own default, and the
            // maximum below follows the same rule for Zyougenti.
            if (min != null && min.Trim().Length != 0)
            {
                if (min.Trim().Length != 0 && Check.checkIsNumeric(min.Trim()))
                {
                    wPad.Kagenti = Double.Parse(min.Trim());
                }
            }

            String max = wizardPadInfo.PadMax;
            if (max != null && max.Trim().Length != 0)
            {
                if (max.Trim().Length != 0 && Check.checkIsNumeric(max.Trim()))
                {
                    wPad.Zyougenti = Double.Parse(max.Trim());
                }
            }
            DialogResult result = wPad.ShowDialog();
            if (result == DialogResult.OK)
            {
                wizardPadInfo.PadInput = wPad.inputValue;
            }
            else
            {
                wizardPadInfo.PadInput = "";
                state = false;
            }
            // The pad is disposed on both outcomes, after its inputValue has been read.
            wPad.Dispose();

            return state;
        }

        /// <summary>
        /// Acts only while the unit label is visible, which is only on the 10242 page, and enables
        /// the unit label and list exactly while rdo2 is checked.
        /// </summary>
        private void rdo2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.lblUnit.Visible == true)
            {
                if (this.rdo2.Checked == true)
                {
                    this.lblUnit.Enabled = true;
                    this.cmbUnit.Enabled = true;
                }
                else
                {
                    this.lblUnit.Enabled = false;
                    this.cmbUnit.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Closes with Cancel and does not involve the controller.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            // The form closes with OK only when the controller returns 0; any other value leaves
            // the page open.
            int state = this.wizardController.btnSend_Click(0);

            if (state == 0)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            // Passes the wizard action's title and this form to the exit command; menuItem1_Click
            // does the same.
            CommonCommand.programExit(Action.Title, this);
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Loads the current log into a log form, shows it modally, and disposes it afterwards.
            frmLog flog = new frmLog();
            flog.nowLog();
            flog.ShowDialog();
            flog.Dispose();
        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            frmLog flog = new frmLog();

            // The log form is shown only when openFile returns true, but it is disposed either
            // way.
            if (flog.openFile() == true)
            {
                flog.ShowDialog();
            }

            flog.Dispose();
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            CommonCommand.openManual();
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            CommonCommand.version();
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
            CommonCommand.supportModel();
        }

        private void menuItem11_Click(object sender, EventArgs e)
        {
        }

        private void mnDeleteLog_Click(object sender, EventArgs e)
        {
            // Deletes the log file through a log form that is never shown.
            frmLog flog = new frmLog();
            flog.deleteFile();
            flog.Dispose();
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            CommonCommand.programExit(Action.Title, this);
        }
        /// <summary>
        /// Each paint pumps pending messages, turns the input-panel button off, and sets iniFlag_.
        /// </summary>
        private void frmSCTWizard_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Application.DoEvents();
            SIPControl.setSipButton(false);
            iniFlag_ = true;

        }
        /// <summary>
        /// Forms GotFocus EventHandle処理  
        /// </summary>
        private void frmSCTWizard_GotFocus(object sender, EventArgs e)
        {
            // Reapplies the 240-by-320 window area each time the form gains focus.
            OperateWindow.InitWindow(0, 0, 240, 320);
        }
        /// <summary>
        /// Forms Closed EventHandle処理  
        /// </summary>
        private void frmSCTWizard_Closed(object sender, EventArgs e)
        {
            // Puts back the window recorded in the Load handler, so the application context points
            // to the previous form again.
            app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, prev_);
        }

        private void cmbUnit_SelectIndexChanged(object sender, System.EventArgs e)
        {
            // Writes the selected list index into the database's Unit_EU, but only when the
            // session holds an action.
            FormBase action = (FormBase)session_.getAttribute(Constant.SESSION_ACTION);

            if (action != null)
            {
                SCTDatabase sctDb = (SCTDatabase)action.ComStack.db;
                sctDb.Unit_EU = this.cmbUnit.SelectedIndex;
            }
        }


	}
}
