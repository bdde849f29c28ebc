/*
 * A Windows Forms dialog that shows one step of a wizard. The step comes from a WizardController
 * taken from the session factory, and the form lays out one of three panels depending on whether
 * the controller's current wizard object is a WizardCombo, WizardComboPicture or
 * WizardComboFormList. The constructor keeps five mid-label captions and a software version from a
 * SeparateSetting. The Load handler makes this form the active window and calls initialize, which
 * hands those values to the controller on its first run. initialize then asks for any listed pad
 * inputs, arranges the panel, fills captions and picks the default radio button; Next writes the
 * chosen text back, advances the controller and runs initialize again. Send closes with OK when
 * the controller returns 0, and Closed restores the window that was active before.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// Summary description for frmWizard.
	/// </summary>
	public class frmWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Built from SELRINIAResourceInfo in both the constructor and Load and read by setCaption;
		/// initialize and initializeIndicatorWizardForm instead use a local rm taken from the
		/// application attributes, which hides this field inside them.
		/// </summary>
		ResourceManager rm;
		/// <summary>
		/// Refreshed from the application context in Load and in every initialize pass; supplies
		/// the factory and the user name.
		/// </summary>
		SessionContext session_;
		/// <summary>
		/// The same object as action_, cast once when initialize first finds action_ null; every
		/// later step goes through it.
		/// </summary>
		Selrinia.Comm.SFCabst.form.WizardController wizardController;
		/// <summary>
		/// Current wizard object; its exact runtime type (GetType().Equals, not an is-test) selects
		/// the branch in btnNext_Click, operatePanle and initializeIndicatorWizardForm, so a
		/// derived type matches none of them.
		/// </summary>
		object obj;
		ResourceManager resources;
		/// <summary>
		/// Window that was active before Load replaced it; Closed writes it back as the active
		/// window.
		/// </summary>
		Form prev_;

		private bool iniFlag_ = false;

		/// <summary>
		/// Application-wide singleton whose attributes hold the active window, the device resource
		/// manager and the system parameters read below.
		/// </summary>
		private Selrinia.Comm.SFCabst.ApplicationContext app_ = Selrinia.Comm.SFCabst.ApplicationContext.GetInstance();

		/// <summary>
		///フォーム共通操作用格納場所
		/// </summary>
		private Selrinia.Comm.SFCabst.form.FormBase action_;

		/// <summary>
		/// The setter casts the value to SeparateSetting, so any other FormBase throws
		/// InvalidCastException, and it points the value's curForm at this form.
		/// </summary>
		public Selrinia.Comm.SFCabst.form.FormBase Action 
		{
			get { return this.action_; }
			set { this.action_ = (Selrinia.Comm.SFCabst.form.SeparateSetting)value; value.curForm = this;}
		}


		/// <summary>
		///必須のデザイナ変数
		/// </summary>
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
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelCombo;
		private System.Windows.Forms.Panel panelComboPicture;
		private System.Windows.Forms.Panel panelComboFormList;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ImageList imageList1;

		// 表示文字列の格納場所
		private String[] str= new String[7];

		private Selrinia.Comm.SFCabst.form.menuBase menuBase_ = new Selrinia.Comm.SFCabst.form.menuBase();

		/// <summary>
		/// Creates no controls, because InitializeComponent is only called by the SeparateSetting
		/// constructor.
		/// </summary>
		public frmWizard()
		{
		}

		/// <summary>
		/// InitializeComponent must run first because setCaption writes into the buttons and labels
		/// it creates.
		/// </summary>
		public frmWizard(Selrinia.Comm.SFCabst.form.SeparateSetting separateSetting)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// The resource name comes from SELRINIAResourceInfo, so the captions follow its choice
			// of language.
			System.Reflection.Assembly myasm =
				this.GetType().Assembly;
			rm = new ResourceManager(
				SELRINIAResourceInfo.getResourceName(),
				myasm);

			// Passes this form to the shared menuBase_ helper once the designer controls exist.
			menuBase_.InitializeComponent(this);

			// All five copies test caption 0, so when caption 0 is null every slot stays null;
			// otherwise captions 1 to 4 are copied as returned, null included.
			if (separateSetting.getMidLabelCaption(0) != null)
			{
				this.str[0] = separateSetting.getMidLabelCaption(0);
			}

			if (separateSetting.getMidLabelCaption(0) != null)
			{
				this.str[1] = separateSetting.getMidLabelCaption(1);
			}

			if (separateSetting.getMidLabelCaption(0) != null)
			{
				this.str[2] = separateSetting.getMidLabelCaption(2);
			}

			if (separateSetting.getMidLabelCaption(0) != null)
			{
				this.str[3] = separateSetting.getMidLabelCaption(3);
			}

			if (separateSetting.getMidLabelCaption(0) != null)
			{
				this.str[4] = separateSetting.getMidLabelCaption(4);
			}

			// リソースマネージャ・ウィザード上ソフトウェアバージョン設定
			this.frm_sw_ver = separateSetting.Sw_ver;

			// Needs both the controls and rm, so it stays last; it also blanks lblTitle, which
			// initialize reads before setting it.
			setCaption();
		}

		/// <summary>
		/// Runs once when the form is first shown; initialize goes last because it ends by showing
		/// the action on this form.
		/// </summary>
		private void frmWizard_Load(object sender, System.EventArgs e)
		{
			System.Reflection.Assembly myasm = 
				this.GetType().Assembly;
			rm = new ResourceManager(
				SELRINIAResourceInfo.getResourceName(),
				myasm);

			OperateWindow.InitWindow2(0, 0, 240, 320);

			this.session_= app_.getSession();
			// The previous window must be read before this form is stored, or prev_ would point to
			// this form itself.
			this.prev_ =  (Form)this.app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			this.app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);

			this.initialize();
		}
		/// <summary>
		/// Handed to the controller as Wizard_sw_ver on the first initialize pass only.
		/// </summary>
		private byte frm_sw_ver;

		/// <summary>
		/// rdo1 wins when checked; its text becomes SelectedValue of a combo or picture object,
		/// while a form-list object gets no value here, since operatePanle hides btnNext for it.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (this.rdo1.Checked)
			{
				if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
				{
					Selrinia.Comm.SFCabst.WizardCombo wizardCombo = (Selrinia.Comm.SFCabst.WizardCombo)this.obj;
					wizardCombo.SelectedValue = this.rdo1.Text;
				}
				else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
				{
					Selrinia.Comm.SFCabst.WizardComboPicture wizardPic = (Selrinia.Comm.SFCabst.WizardComboPicture)this.obj;
					wizardPic.SelectedValue = this.rdo1.Text;
				}
			}
			else if (this.rdo2.Checked)
			{
				if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
				{
					Selrinia.Comm.SFCabst.WizardCombo wizardCombo = (Selrinia.Comm.SFCabst.WizardCombo)this.obj;
					wizardCombo.SelectedValue = this.rdo2.Text;
				}
				else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
				{
					Selrinia.Comm.SFCabst.WizardComboPicture wizardPic = (Selrinia.Comm.SFCabst.WizardComboPicture)this.obj;
					wizardPic.SelectedValue = this.rdo2.Text;
				}
			}

			// 中間処理実施
			this.wizardController.btnNext_Click(this.wizardController.page);

			// action_ is already set, so this pass keeps the same controller and only picks up the
			// WizardObject of its new page.
			initialize();
		}

		/// <summary>
		/// 初期処理
		/// </summary>
		private void initialize()
		{
			// リソースマネージャ取得
			ResourceManager rm = 
				(ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// セッションを取得する
			this.session_ = this.app_.getSession();

			// 現在のアクションからフォーム表示に必要な情報を取得する
			if (this.action_ == null)
			{
				// First pass only: the factory's wizard is cast to WizardController, so a wizard
				// of another type throws InvalidCastException. Captions and version are copied
				// only here.
				this.action_ = this.getAction();
				this.wizardController = (Selrinia.Comm.SFCabst.form.WizardController)this.action_;

				this.wizardController.SeparateMidCaption1 = str[0];
				this.wizardController.SeparateMidCaption2 = str[1];
				this.wizardController.SeparateMidCaption3 = str[2];
				this.wizardController.SeparateMidCaption4 = str[3];
				this.wizardController.SeparateMidCaption5 = str[4];

				// リソースマネージャ・ウィザード上ソフトウェアバージョン設定
				this.wizardController.Wizard_sw_ver = frm_sw_ver;
			}
			// Reread on every pass because the controller may have moved to another page since the
			// last one.
			this.obj = this.wizardController.WizardObject;

			// Stays true when the pad list is null or empty; becomes false at the first pad the
			// user does not confirm.
			bool kensa = true;
			// ウィザードパッドチェック
			int intCancelFlg = 0;
			// Pads open in list order. Each confirmed pad stores its input in its own
			// WizardPadInfo. The first unconfirmed one ends the loop, clears the list and sets
			// intCancelFlg to 1; that flag can later preselect rdo2 on a picture step.
			if (this.wizardController.WizardPadList != null
				&& this.wizardController.WizardPadList.Count != 0)
			{
				Selrinia.Comm.SFCabst.WizardPadInfo wizPadInfo = null;
				for (int i=0; i < this.wizardController.WizardPadList.Count; i++)
				{
					wizPadInfo = new Selrinia.Comm.SFCabst.WizardPadInfo();
					wizPadInfo = (Selrinia.Comm.SFCabst.WizardPadInfo)wizardController.WizardPadList[i];
					kensa = padOpen(wizPadInfo);
					if(!kensa)
					{
						// ウィザード上用PADリストを初期化する。
						this.wizardController.WizardPadList = null;

						// The controller is told through btnMenu_Click(99) and may switch pages,
						// so obj is read again right after.
						wizardController.btnMenu_Click(99);
						this.obj = this.wizardController.WizardObject;
						intCancelFlg = 1;
						break;
					}
				}
			}

			// ＰＡＤ関する「いいえ」の場合
			if (!kensa && this.lblTitle.Text.Equals(rm.GetString("10057")))
			{
				// ダイアログリザルト「Cancel」
				this.DialogResult = DialogResult.Cancel;
				// Reached only after a cancelled pad while lblTitle still shows the previous
				// pass's title, since initializeIndicatorWizardForm refreshes it later; on the
				// first pass it is still empty from setCaption.
				this.Close();
				return;
			}
			
			// ウィザード引き数によるオブジェクト配置操作
			this.operatePanle();

			// operatePanle has to run before designDisplay and the caption step, which both work
			// on the panel it just made visible.
			this.action_.curForm = this;
			this.action_.designDisplay();

			// フォーム画面制御
			this.initializeIndicatorWizardForm( intCancelFlg );
			// Repaints the rearranged controls before the action shows the form.
			this.Update();
			this.action_.show();

			this.Focus();
		}

		/// <summary>
		///構成要素（アクション、ビュー、モデル）作成
		/// </summary>
		private Selrinia.Comm.SFCabst.form.FormBase getAction()
		{
			// Builds the wizard through the SELRINIAFactory stored in the session; with no factory
			// stored, factory is null and getWizard throws NullReferenceException.
			Selrinia.Comm.SFCabst.form.FormBase action = null;

			// セッションよりファクトリー取得
			SELRINIAFactory factory = 
				(SELRINIAFactory)this.session_.getAttribute(Constant.SESSION_FACTORY);
			action = factory.getWizard();

			return action;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmWizard ) );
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
			this.lblSubtitle.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.5F, System.Drawing.FontStyle.Regular );
			this.lblSubtitle.Location = new System.Drawing.Point( 0, 32 );
			this.lblSubtitle.Size = new System.Drawing.Size( 240, 20 );
			//
			// rdo1
			//
			this.rdo1.Checked = true;
			this.rdo1.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.rdo1.Location = new System.Drawing.Point( 30, 64 );
			this.rdo1.Size = new System.Drawing.Size( 170, 20 );
			//
			// rdo2
			//
			this.rdo2.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.rdo2.Location = new System.Drawing.Point( 30, 88 );
			this.rdo2.Size = new System.Drawing.Size( 170, 20 );
			//
			// btnCancel
			//
			this.btnCancel.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.btnCancel.Location = new System.Drawing.Point( 8, 120 );
			this.btnCancel.Size = new System.Drawing.Size( 83, 20 );
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			//
			// btnNext
			//
			this.btnNext.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.btnNext.Location = new System.Drawing.Point( 96, 120 );
			this.btnNext.Size = new System.Drawing.Size( 136, 20 );
			this.btnNext.Click += new System.EventHandler( this.btnNext_Click );
			//
			// btnSend
			//
			this.btnSend.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.btnSend.Location = new System.Drawing.Point( 96, 176 );
			this.btnSend.Size = new System.Drawing.Size( 136, 20 );
			this.btnSend.Click += new System.EventHandler( this.btnSend_Click );
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label1.Location = new System.Drawing.Point( 0, 64 );
			this.label1.Size = new System.Drawing.Size( 88, 20 );
			//
			// label2
			//
			this.label2.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label2.Location = new System.Drawing.Point( 88, 64 );
			this.label2.Size = new System.Drawing.Size( 88, 20 );
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label3
			//
			this.label3.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label3.Location = new System.Drawing.Point( 176, 64 );
			this.label3.Size = new System.Drawing.Size( 88, 20 );
			//
			// label4
			//
			this.label4.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label4.Location = new System.Drawing.Point( 0, 88 );
			this.label4.Size = new System.Drawing.Size( 88, 20 );
			//
			// label5
			//
			this.label5.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label5.Location = new System.Drawing.Point( 88, 88 );
			this.label5.Size = new System.Drawing.Size( 88, 20 );
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label6
			//
			this.label6.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label6.Location = new System.Drawing.Point( 176, 88 );
			this.label6.Size = new System.Drawing.Size( 88, 20 );
			//
			// label7
			//
			this.label7.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label7.Location = new System.Drawing.Point( 0, 112 );
			this.label7.Size = new System.Drawing.Size( 88, 20 );
			//
			// label8
			//
			this.label8.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label8.Location = new System.Drawing.Point( 88, 112 );
			this.label8.Size = new System.Drawing.Size( 88, 20 );
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label9
			//
			this.label9.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label9.Location = new System.Drawing.Point( 176, 112 );
			this.label9.Size = new System.Drawing.Size( 88, 20 );
			//
			// label10
			//
			this.label10.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label10.Location = new System.Drawing.Point( 0, 136 );
			this.label10.Size = new System.Drawing.Size( 88, 20 );
			//
			// label11
			//
			this.label11.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label11.Location = new System.Drawing.Point( 88, 136 );
			this.label11.Size = new System.Drawing.Size( 88, 20 );
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label12
			//
			this.label12.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.label12.Location = new System.Drawing.Point( 176, 136 );
			this.label12.Size = new System.Drawing.Size( 88, 20 );
			//
			// lblUser
			//
			this.lblUser.Font = new System.Drawing.Font( "Courier New", 9F, System.Drawing.FontStyle.Regular );
			this.lblUser.Location = new System.Drawing.Point( 140, 8 );
			this.lblUser.Size = new System.Drawing.Size( 100, 16 );
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lblTitle
			//
			this.lblTitle.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular );
			this.lblTitle.Location = new System.Drawing.Point( 0, 8 );
			this.lblTitle.Size = new System.Drawing.Size( 143, 16 );
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Controls.Add( this.lblTitle );
			this.panel1.Controls.Add( this.lblUser );
			this.panel1.Size = new System.Drawing.Size( 240, 24 );
			//
			// panelCombo
			//
			this.panelCombo.Location = new System.Drawing.Point( 0, 24 );
			this.panelCombo.Size = new System.Drawing.Size( 240, 264 );
			//
			// panelComboPicture
			//
			this.panelComboPicture.Controls.Add( this.pictureBox1 );
			this.panelComboPicture.Location = new System.Drawing.Point( 0, 24 );
			this.panelComboPicture.Size = new System.Drawing.Size( 240, 264 );
			//
			// pictureBox1
			//
			this.pictureBox1.Location = new System.Drawing.Point( 24, 112 );
			this.pictureBox1.Size = new System.Drawing.Size( 192, 96 );
			//
			// panelComboFormList
			//
			this.panelComboFormList.Location = new System.Drawing.Point( 0, 24 );
			this.panelComboFormList.Size = new System.Drawing.Size( 240, 264 );
			//
			// imageList1
			//
			this.imageList1.Images.Add( ( (System.Drawing.Image)( resources.GetObject( "resource" ) ) ) );
			this.imageList1.Images.Add( ( (System.Drawing.Image)( resources.GetObject( "resource1" ) ) ) );
			this.imageList1.Images.Add( ( (System.Drawing.Image)( resources.GetObject( "resource2" ) ) ) );
			this.imageList1.Images.Add( ( (System.Drawing.Image)( resources.GetObject( "resource3" ) ) ) );
			this.imageList1.Images.Add( ( (System.Drawing.Image)( resources.GetObject( "resource4" ) ) ) );
			this.imageList1.Images.Add( ( (System.Drawing.Image)( resources.GetObject( "resource5" ) ) ) );
			this.imageList1.ImageSize = new System.Drawing.Size( 192, 96 );
			//
			// frmWizard
			//
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size( 240, 293 );
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.panelComboPicture );
			this.Controls.Add( this.panelComboFormList );
			this.Controls.Add( this.panelCombo );
			this.GotFocus += new System.EventHandler( this.frmWizard_GotFocus );
			this.Load += new System.EventHandler( this.frmWizard_Load );
			this.Closed += new System.EventHandler( this.frmWizard_Closed );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.frmWizard_Paint );

		}
		#endregion

		/// <summary>
		/// ボタン制御
		/// </summary>
		/// <param name="inputCancelFlg">キャンセルフラグ</param>
		private void initializeIndicatorWizardForm( int inputCancelFlg )
		{
			// リソースマネージャ取得
			ResourceManager rm = 
				(ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// Wizardよりタイトル項目取得
			this.lblTitle.Text = this.wizardController.Title;
			// The user name is shown only when a session exists; with no session the label keeps
			// its previous text.
			if (this.session_ != null)
			{
				this.lblUser.Text = (string) this.session_.getAttribute(Constant.SESSION_USERNAME);
			}

			// Each branch fills the subtitle and radio texts from the wizard object and checks
			// rdo1. It then checks rdo2 only when the title and the kept captions match certain
			// resource strings, so the default answer depends on the stored settings.
			if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
			{
				Selrinia.Comm.SFCabst.WizardCombo wizardCombo = (Selrinia.Comm.SFCabst.WizardCombo)this.obj;
				this.lblSubtitle.Text = wizardCombo.Title;
				this.rdo1.Text = wizardCombo.Rad1Text;
				this.rdo2.Text = wizardCombo.Rad2Text;
				this.rdo1.Checked = true;

				// For the 10059 title, rdo2 is checked whenever caption 0 differs from resource
				// 10208, null caption included.
				if (rm.GetString("10059").Equals(this.lblTitle.Text)
					&& !rm.GetString("10208").Equals(str[0]))
				{
					this.rdo2.Checked = true;
				}

				if ((rm.GetString("10057").Equals(this.lblTitle.Text)))
				{
					if (rm.GetString("10239").Equals(wizardCombo.Title)
						&& rm.GetString("10210").Equals(str[1]))
					{
						this.rdo2.Checked = true;
					}

					if (rm.GetString("10242").Equals(wizardCombo.Title))
					{
						String stl = str[2];
						// On the SLX model, caption 0 is compared in place of caption 2.
						if(Util.getModel() == (int)Util.DEVICE_KIND.SLX)
						{
							stl = str[0];
						}
						if (rm.GetString("10211").Equals(stl))
						{
							this.rdo2.Checked = true;
						}
					}

				}
			}
			else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboPicture)))
			{
				// Rebuilt from the form's own embedded resources each time a picture step is
				// shown.
				resources = new System.Resources.ResourceManager( typeof( frmWizard ) );

				Selrinia.Comm.SFCabst.WizardComboPicture wizardPic = (Selrinia.Comm.SFCabst.WizardComboPicture)this.obj;
				this.lblSubtitle.Text = wizardPic.Title;
				this.rdo1.Text = wizardPic.Rad1Text;
				this.rdo2.Text = wizardPic.Rad2Text;
				this.rdo1.Checked = true;

				// スキャンユニットシリアル番号入力
				if (rm.GetString("10059").Equals(this.lblTitle.Text))
				{
					if (rm.GetString("10247").Equals(wizardPic.Title))
					{
						// rdo2 is also checked after a cancelled pad, whatever caption 1 holds.
						if ((!rm.GetString("10212").Equals(str[1]) 
							&& !rm.GetString("10213").Equals(str[1]))
							|| inputCancelFlg == 1)
						{
							this.rdo2.Checked = true;
						}
					}
					else if (rm.GetString("10250").Equals(wizardPic.Title))
					{
						if ( rm.GetString("10214").Equals(str[2]) )
						{
							this.rdo2.Checked = true;
						}
					}
					else if (rm.GetString("10252").Equals(wizardPic.Title))
					{
						if ( rm.GetString("10258").Equals(str[3]) )
						{
							this.rdo2.Checked = true;
						}
					}
				}

				String strPicName = "";
				// Each picture number has two images, Japanese at the even index and the other
				// language at the next odd one. Picture "1" gives index 2 when the language is
				// PRM_LANG_JP and 3 otherwise. With no system parameters the raw number is used,
				// and a non-numeric Picture makes int.Parse throw FormatException.
				int intPicNum = int.Parse(wizardPic.Picture);

				Hashtable syspram = 
					(Hashtable) app_.getAttribute(Constant.APPLICATION_SYSPRM);
				if (syspram != null)
				{
				    strPicName = (string) syspram[Constant.SYSPRM_LANG];
					// パラメータファイル「Ｊ」の場合
					if ( strPicName.Equals(Constant.PRM_LANG_JP))
					{
						intPicNum = intPicNum * 2;
					}
					else
					{
						intPicNum = intPicNum * 2 + 1;
					}
				}

				// imageList1 holds six images, so only the indexes 0 to 5 can be shown.
				this.pictureBox1.Image = this.imageList1.Images[intPicNum];

			}
			else if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardComboFormList)))
			{
				Selrinia.Comm.SFCabst.WizardComboFormList wizardFormList = (Selrinia.Comm.SFCabst.WizardComboFormList)this.obj;
				// Entries fill up to four rows of item, value and unit labels in order, and
				// entries past the fourth are ignored. The subtitle ends up with the title of the
				// last entry.
				ArrayList formList = wizardFormList.formList;
				for (int i=0; i < formList.Count; i++)
				{
					Selrinia.Comm.SFCabst.WizardComboForm wizardForm = (Selrinia.Comm.SFCabst.WizardComboForm)formList[i];

					this.lblSubtitle.Text = wizardForm.lblTitle;

					if (i == 0)
					{
						this.label1.Text = wizardForm.lblItem;
						this.label2.Text = wizardForm.lblValue;
						this.label3.Text = wizardForm.lblUnit;
					}
					else if (i == 1)
					{
						this.label4.Text = wizardForm.lblItem;
						this.label5.Text = wizardForm.lblValue;
						// When the second value equals resource 10212, label6 keeps its earlier
						// text.
						if (!rm.GetString("10212").Equals(wizardForm.lblValue))
						{
						    this.label6.Text = wizardForm.lblUnit;
						}
					}
					else if (i == 2)
					{
						this.label7.Text = wizardForm.lblItem;
						this.label8.Text = wizardForm.lblValue;
						this.label9.Text = wizardForm.lblUnit;
					}
					else if (i == 3)
					{
						this.label10.Text = wizardForm.lblItem;
						this.label11.Text = wizardForm.lblValue;
						this.label12.Text = wizardForm.lblUnit;
					}
				}
			}
		}

		/// <summary>
		/// キャプション制御
		/// </summary>
		private void setCaption()
		{
			// These button captions are set once from the constructor's rm and are not refreshed
			// by later steps.
			this.btnCancel.Text = rm.GetString("00005");
			this.btnNext.Text = rm.GetString("00134");
			this.btnSend.Text = rm.GetString("00089");
			this.lblTitle.Text = "";
			this.Text = "";
		}

		/// <summary>
		/// パネル制御
		/// </summary>
		private void operatePanle()
		{
			// Adding a control to another panel's Controls moves it there, so the one set of
			// subtitle, radios and buttons moves into whichever panel the current step uses.
			if (this.obj.GetType().Equals(typeof(Selrinia.Comm.SFCabst.WizardCombo)))
			{
				this.btnCancel.Location = new System.Drawing.Point(8, 120);
				this.btnNext.Location = new System.Drawing.Point(96, 120);

				this.panelCombo.Controls.Add(this.lblSubtitle);
				this.panelCombo.Controls.Add(this.rdo1);
				this.panelCombo.Controls.Add(this.rdo2);
				this.panelCombo.Controls.Add(this.btnCancel);
				this.panelCombo.Controls.Add(this.btnNext);

				// Final bounds are x 0, y 34, 240 by 264, because the Height set below replaces
				// the height given here.
				this.panelCombo.Size = new System.Drawing.Size(240, 120);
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
				Selrinia.Comm.SFCabst.WizardComboFormList wizardFormList = (Selrinia.Comm.SFCabst.WizardComboFormList)this.obj;
				ArrayList formList = wizardFormList.formList;

				// Form-list steps use btnSend in place of btnNext, and add label rows only for the
				// entries that are present, up to four.
				this.btnCancel.Location = new System.Drawing.Point(8, 176);
				this.btnSend.Location = new System.Drawing.Point(96, 176);

				this.panelComboFormList.Controls.Add(this.lblSubtitle);
				this.panelComboFormList.Controls.Add(this.btnCancel);
				this.panelComboFormList.Controls.Add(this.btnSend);

				for (int i=0; i < formList.Count; i++)
				{
					Selrinia.Comm.SFCabst.WizardComboForm wizardForm = (Selrinia.Comm.SFCabst.WizardComboForm)formList[i];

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
				this.btnNext.Visible = false;
				this.btnSend.Visible = true;
				this.panelCombo.Visible = false;
				this.panelComboPicture.Visible = false;
			}

		}
		/// <summary>
		/// 「はい」メッセージ制御
		/// </summary>
		/// <param name="wizardPadInfo">入力ＰＡＤ情報</param>
		private bool padOpen(Selrinia.Comm.SFCabst.WizardPadInfo wizardPadInfo)
		{
			// Returns true only when the pad dialog closes with OK; the input, or an empty string,
			// is written back into the given WizardPadInfo.
			bool kensaFlag = true;

			// ＰＡＤインスタンス作成
			frmInputPad frmPad = 
				new frmInputPad();
			frmPad.Title = wizardPadInfo.PadTitle;
			frmPad.Midashi = wizardPadInfo.PadMidashi;
			frmPad.User = wizardPadInfo.PadUser;
			frmPad.inputMode = wizardPadInfo.PadMode;
			// 現在値
			String str = wizardPadInfo.PadCurrent;

			// Only a non-blank value that passes Check.checkIsNumeric is parsed, so double.Parse
			// sees only trimmed numeric text.
			if (str != null
				&& str.Trim().Length != 0
				&& Check.checkIsNumeric(str.Trim()))
			{
				frmPad.Genzaiti = double.Parse(str.Trim());
			}
			else
			{
				// A missing or non-numeric current value is replaced by the fixed value
				// -9.999999999E+9.
				frmPad.Genzaiti = -9.999999999E+9;
			}
			// 下限値
			str = wizardPadInfo.PadMin;
			// Lower and upper limits are set only when numeric; otherwise the pad keeps its own
			// defaults.
			if (str != null 
				&& str.Trim().Length != 0
				&& Check.checkIsNumeric(str.Trim()))
			{
				frmPad.Kagenti = double.Parse(str.Trim());
			}
			// 上限値
			str = wizardPadInfo.PadMax;
			if (str != null 
				&& str.Trim().Length != 0
				&& Check.checkIsNumeric(str.Trim()))
			{
				frmPad.Zyougenti = double.Parse(str.Trim());
			}

			// ＰＡＤ生成
			if ( frmPad.ShowDialog() == DialogResult.OK)
			{
				wizardPadInfo.PadInput = frmPad.inputValue;
			}
			else
			{
				// Any result other than OK clears the input and makes initialize abandon the
				// remaining pads.
				wizardPadInfo.PadInput = "";
				kensaFlag = false;
			}

			// リソースの使用を停止
			frmPad.Dispose();

			return kensaFlag;
		}

		/// <summary>
		/// ボタン制御
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close is what hands Cancel back to the code that opened
			// this form.
			this.DialogResult = DialogResult.Cancel;

			this.Close();
		}

		/// <summary>
		/// ボタン制御
		/// </summary>
		private void btnSend_Click(object sender, System.EventArgs e)
		{
			// 中間処理実施
			int result = this.wizardController.btnSend_Click(0);

			// Any non-zero result from the controller leaves the form open on the same step.
			if (result == 0)
			{
				// ダイアログリザルトのモードを”OK”に設定
				this.DialogResult = DialogResult.OK;

				// フォームを閉じる
				this.Close();
			}
		}

		/// <summary>
		/// 共通メニュー・プログラム終了選択
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// Passes the action's title and this form to the shared exit command.
			CommonCommand.programExit(this.Action.Title, this);
		}

		/// <summary>
		/// 共通メニュー・   最近のログ表示
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			Selrinia.Comm.SFCabst.form.frmLog frmlog =
				new Selrinia.Comm.SFCabst.form.frmLog();

			// Loads the current log before the viewer opens.
			frmlog.nowLog();

			frmlog.ShowDialog();
			frmlog.Dispose();
		}
		/// <summary>
		/// 共通メニュー・   過去のログ表示
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			Selrinia.Comm.SFCabst.form.frmLog frmlog =
				new Selrinia.Comm.SFCabst.form.frmLog();

			// The viewer opens only when openFile returns true; it is disposed either way.
			if (frmlog.openFile())
			{
				frmlog.ShowDialog();
			}

			frmlog.Dispose();
		}
		/// <summary>
		/// 共通メニュー・取扱説明書
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			CommonCommand.openManual();
		}
		/// <summary>
		/// 共通メニュー・バージョン情報
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			CommonCommand.version();
		}

		/// <summary>
		/// 共通メニュー・対応機種
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			CommonCommand.supportModel();
		}
		/// <summary>
		/// 共通メニュー・<<タグシステム
		/// </summary>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			// 実装なし
		}

		private void mnDeleteLog_Click(object sender, System.EventArgs e)
		{
			Selrinia.Comm.SFCabst.form.frmLog frmlog =
				new Selrinia.Comm.SFCabst.form.frmLog();

			// Deletes through a viewer that is never shown, then disposes it.
			frmlog.deleteFile();

			frmlog.Dispose();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Does the same as menuItem4_Click.
			CommonCommand.programExit(this.Action.Title, this);
		}

		private void frmWizard_Paint(
			object sender, 
			System.Windows.Forms.PaintEventArgs e)
		{
			// Handles pending messages before the input panel is hidden, on every repaint.
			System.Windows.Forms.Application.DoEvents();
			//sipが表示されている状態なら、sipを消す。
			Selrinia.Comm.SFCabst.form.SIPControl.setSipButton(false);

			// Set on every Paint.
			iniFlag_ = true;
		}
		/// <summary>
		/// Formがアクティブになったら、ウィンドウサイズとウィンドウ位置を元に戻す。
		/// </summary>
		private void frmWizard_GotFocus(object sender, System.EventArgs e)
		{
			Selrinia.Comm.SFCabst.form.OperateWindow.InitWindow(0,0,240,320);
		}
		private void frmWizard_Closed(object sender, System.EventArgs e)
		{
			// Puts back the window saved in Load, which may be null if none was active then.
			app_.setAttribute(
				Constant.APPLICATION_ACTIVEWINDOW,
				this.prev_);
		}
	}
}
